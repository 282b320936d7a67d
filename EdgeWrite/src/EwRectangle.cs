/*
 * Value type for a float rectangle stored as x, y, width and height, convertible to and from
 * System.Drawing rectangles. Equality compares all four fields exactly, while the text form and
 * the hash go through RectangleF. Edges, corners and center are computed on each read. Contains
 * gives a strict hit test and Path gives a closed outline.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace EdgeWrite
{
[ComVisible( true )]
public struct EwRectangle
{
	public EwRectangle( float x, float y, float width, float height )
	{
		_x = x;
		_y = y;
		_width = width;
		_height = height;
	}

	public EwRectangle( PointF location, SizeF size )
	{
		_x = location.X;
		_y = location.Y;
		_width = size.Width;
		_height = size.Height;
	}

	// object overrides

	public override string ToString()
	{
		return ((RectangleF)this).ToString();
	}

	public override int GetHashCode()
	{
		return ((RectangleF)this).GetHashCode();
	}

	public override bool Equals( object obj )
	{
		if( (obj is EwRectangle) )
		{
			EwRectangle a = (EwRectangle)obj;
			// Floats are compared exactly, so a rectangle with any NaN field is not equal even to
			// itself.
			return this == a;
		}
		else
			return false;
	}

	public static bool operator ==( EwRectangle left, EwRectangle right )
	{
		return left._x == right._x &&
			left._y == right._y &&
			left._width == right._width &&
			left._height == right._height;
	}

	public static bool operator !=( EwRectangle left, EwRectangle right )
	{
		return left._x != right._x ||
			left._y != right._y ||
			left._width != right._width ||
			left._height != right._height;
	}

	// implicit conversion operators

	public static implicit operator RectangleF( EwRectangle r )
	{
		return new RectangleF( r._x, r._y, r._width, r._height );
	}

	public static implicit operator EwRectangle( RectangleF r )
	{
		return new EwRectangle( r.X, r.Y, r.Width, r.Height );
	}

	public static implicit operator EwRectangle( Rectangle r )
	{
		return new EwRectangle( r.X, r.Y, r.Width, r.Height );
	}

	// explicit conversion operators

	public static explicit operator Rectangle( EwRectangle r )
	{
		// Position is floored and size is ceiled, so (1.5, 2.2, 3.1, 4.0) becomes (1, 2, 4, 4);
		// the right edge moves from 4.6 to 5.
		return new Rectangle(
			(int)Math.Floor( r._x ),
			(int)Math.Floor( r._y ),
			(int)Math.Ceiling( r._width ),
			(int)Math.Ceiling( r._height ) );
	}

	// properties

	public float X
	{
		get { return _x; }
		set { _x = value; }
	}

	public float Y
	{
		get { return _y; }
		set { _y = value; }
	}

	public float Left
	{
		get { return _x; }
	}

	public float Top
	{
		get { return _y; }
	}

	public float Width
	{
		get { return _width; }
		set { _width = value; }
	}

	public float Height
	{
		get { return _height; }
		set { _height = value; }
	}

	public float Right
	{
		get { return _x + _width; }
	}

	public float Bottom
	{
		get { return _y + _height; }
	}

	public bool IsEmpty
	{
		// Only the all-zero rectangle counts as empty; a zero-size rectangle away from the origin
		// does not.
		get { return _x == 0 && _y == 0 && _width == 0 && _height == 0; }
	}

	public GraphicsPath Path
	{
		get
		{
			// Corners go clockwise on a y-down screen, and the flag on the last point closes the
			// figure back to TopLeft.
			PointF[] p = new PointF[] { TopLeft, TopRight, BottomRight, BottomLeft };
			byte[] t = new byte[] { (byte)PathPointType.Start,
				(byte)PathPointType.Line, (byte)PathPointType.Line,
				(byte)PathPointType.Line | (byte)PathPointType.CloseSubpath };
			return new GraphicsPath( p, t );
		}
	}

	public PointF Center
	{
		get { return new PointF( _x + _width / 2, _y + _height / 2 ); }
	}

	public PointF TopLeft
	{
		get { return new PointF( _x, _y ); }
	}

	public PointF TopRight
	{
		get { return new PointF( _x + _width, _y ); }
	}

	public PointF BottomRight
	{
		get { return new PointF( _x + _width, _y + _height ); }
	}

	public PointF BottomLeft
	{
		get { return new PointF( _x, _y + _height ); }
	}

	/// <summary>
	/// Left at its default, Empty is all zero, so Empty.IsEmpty is true.
	/// </summary>
	public static readonly EwRectangle Empty;

	// methods

	public bool Contains( PointF pt )
	{
		// Border points are excluded, and a negative width or height makes every test false.
		return ( _x < pt.X && pt.X < (_x + _width) && _y < pt.Y && pt.Y < (_y + _height) );
	}

	
	// private data members
	private float _x, _y, _width, _height;
}
}
