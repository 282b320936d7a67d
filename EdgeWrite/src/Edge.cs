/*
 * Models one edge band of a rectangular plane as a rectangle that runs the full length of that
 * side. Its depth is a fraction of the plane's width or height. Calculate derives the rectangle,
 * and the region, plane and Percent setters rerun it. With IsInfinite set, HitTest checks only the
 * band's inner boundary.
 */
using System;
using System.Drawing;

namespace EdgeWrite
{
internal class Edge
{
	/// <summary>
	/// The default depth is 10%; on a 200×100 plane the left band is 20×100 and the top band is
	/// 200×10.
	/// </summary>
	public Edge( EwRegion which, EwRectangle plane )
		: this( which, plane, 0.1f )
	{
	}

	/// <summary>
	/// Unlike the Percent setter, the constructor does not clamp percent.
	/// </summary>
	public Edge( EwRegion which, EwRectangle plane, float percent )
	{
		_which = which;
		_plane = plane;
		_percent = percent;
		_infinite = true;
		
		Calculate();
	}


	private void Calculate()
	{
		// A region that is not one of the four edges leaves _rect unchanged.
		switch( _which )
		{
			case EwRegion.LeftEdge:
				_rect = new EwRectangle( _plane.Left, _plane.Top, _percent * _plane.Width, _plane.Height );
				break;
			case EwRegion.TopEdge:
				_rect = new EwRectangle( _plane.Left, _plane.Top, _plane.Width, _percent * _plane.Height );
				break;
			case EwRegion.RightEdge:
				_rect = new EwRectangle( _plane.Right - (_percent * _plane.Width), _plane.Top, _percent * _plane.Width, _plane.Height );
				break;
			case EwRegion.BottomEdge:
				_rect = new EwRectangle( _plane.Left, _plane.Bottom - (_percent * _plane.Height), _plane.Width, _percent * _plane.Height );
				break;
		}
	}

	// public properties

	public EwRegion Which
	{
		get { return _which; }
		set
		{
			_which = value;
			Calculate();
		}
	}

	public EwRectangle Plane
	{
		get { return _plane; }
		set
		{
			_plane = value;
			Calculate();
		}
	}

	public EwRectangle Area
	{
		get { return _rect; }
	}

	public float Percent
	{
		get { return _percent; }
		set
		{
			if( value < 0 )
				value = 0;
			else if( value > 1 )
				value = 1;

			_percent = value;
			Calculate();
		}
	}

	public bool IsInfinite
	{
		get { return _infinite; }
		set { _infinite = value; }
	}

	public PointF Center
	{
		get { return _rect.Center; }
	}

	public void Paint( Graphics g )
	{
		g.DrawRectangle( Pens.Black, _rect.Left, _rect.Top, _rect.Width, _rect.Height );
	}

	public bool HitTest( PointF pt )
	{
		bool result = false;

		// first check any infinite space
		if( _infinite )
		{
			switch( _which )
			{
				// Only the inner side is checked. A left band with right 20 is hit by any point
				// with X < 20, even far above or below the plane, so it also covers the corner
				// zones on that side.
				case EwRegion.LeftEdge:     result = pt.X < _rect.Right; break;
				case EwRegion.TopEdge:      result = pt.Y < _rect.Bottom; break;
				case EwRegion.RightEdge:    result = pt.X > _rect.Left; break;
				case EwRegion.BottomEdge:   result = pt.Y > _rect.Top; break;
			}
			return result;
		}
		// bounded edges
		else
		{
			// The test is strict, so points on the band's border miss.
			result = _rect.Contains( pt );
			return result;
		}
	}


	// private data members

	private EwRegion _which;
	private EwRectangle _plane;
	private float _percent;
	private EwRectangle _rect;
	private bool _infinite;
}
}
