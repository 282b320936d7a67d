/*
 * Value type for a triangle given by three vertices, with exact equality, a text form, a closed
 * path, the centroid and a point-in-triangle test. Contains compares signed sub-areas against the
 * whole area, so it works for either vertex winding.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace EdgeWrite
{
[ComVisible( true )]
public struct EwTriangle
{
	public EwTriangle( float x1, float y1, float x2, float y2, float x3, float y3 )
	{
		_v1 = new PointF( x1, y1 );
		_v2 = new PointF( x2, y2 );
		_v3 = new PointF( x3, y3 );
	}

	public EwTriangle( PointF v1, PointF v2, PointF v3 )
	{
		_v1 = v1;
		_v2 = v2;
		_v3 = v3;
	}

	// object overrides

	public override string ToString()
	{
		return String.Format( "[({0},{1}), ({2},{3}), ({4},{5})]", _v1.X, _v1.Y, _v2.X, _v2.Y, _v3.X, _v3.Y );
	}

	public override int GetHashCode()
	{
		// The hash comes from the formatted text of all six coordinates.
		return ToString().GetHashCode();
	}

	public override bool Equals( object obj )
	{
		if( (obj is EwTriangle) )
		{
			EwTriangle t = (EwTriangle)obj;
			return this == t;
		}
		else
			return false;
	}

	public static bool operator ==( EwTriangle left, EwTriangle right )
	{
		return left._v1 == right._v1 &&
			left._v2 == right._v2 &&
			left._v3 == right._v3;
	}

	public static bool operator !=( EwTriangle left, EwTriangle right )
	{
		return left._v1 != right._v1 ||
			left._v2 != right._v2 ||
			left._v3 != right._v3;
	}

	// properties

	public PointF V1
	{
		get { return _v1; }
		set { _v1 = value; }
	}

	public PointF V2
	{
		get { return _v2; }
		set { _v2 = value; }
	}

	public PointF V3
	{
		get { return _v3; }
		set { _v3 = value; }
	}

	public bool IsEmpty
	{
		get { return _v1.IsEmpty && _v2.IsEmpty && _v3.IsEmpty; }
	}

	static public readonly EwTriangle Empty;

	public GraphicsPath Path
	{
		get
		{
			PointF[] p = new PointF[] { V1, V2, V3 };
			byte[] t = new byte[] { (byte)PathPointType.Start,
				(byte)PathPointType.Line,
				(byte)PathPointType.Line | (byte)PathPointType.CloseSubpath };
			return new GraphicsPath( p, t );
		}
	}

	public PointF Centroid
	{
		// Plain average of the vertices, for example (0,0), (3,0), (0,3) gives (1,1).
		get { return new PointF( (_v1.X + _v2.X + _v3.X) / 3f, (_v1.Y + _v2.Y + _v3.Y) / 3f ); }
	}

	// methods

	public bool Contains( PointF pt )
	{
		// A is twice the signed area, and s, t and u are the sub-areas opposite each vertex
		// divided by A, so they sum to 1. All three are positive only strictly inside. For
		// example, (0,0), (4,0), (0,4) with point (1,1) gives A = 16, s = 0.5, t = 0.25 and u =
		// 0.25. When A is 0 the numerators sum to 0 and cannot all be positive, so a degenerate
		// triangle contains nothing.
		float A = (_v2.X - _v1.X) * (_v3.Y - _v1.Y) - (_v3.X - _v1.X) * (_v2.Y - _v1.Y);
		float s = ((_v2.X - pt.X) * (_v3.Y - pt.Y) - (_v3.X - pt.X) * (_v2.Y - pt.Y)) / A;
		float t = ((_v3.X - pt.X) * (_v1.Y - pt.Y) - (_v1.X - pt.X) * (_v3.Y - pt.Y)) / A;
		float u = ((_v1.X - pt.X) * (_v2.Y - pt.Y) - (_v2.X - pt.X) * (_v1.Y - pt.Y)) / A;
		return s > 0 && t > 0 && u > 0;
	}


	// private data members

	private PointF _v1, _v2, _v3;
}
}
