/*
 * Models one corner target of a rectangular plane in two shapes: an axis-aligned rectangle
 * anchored at that corner (inflated) and a right triangle whose legs lie along the two edges
 * meeting there (deflated). Calculate derives both shapes from the plane and the two fractional
 * sizes. Every setter of region, plane or fraction reruns it, so the shapes always match the
 * current settings. Inflate and Deflate only choose which shape Center, Paint and the one-argument
 * HitTest use. IsInfinite makes hit tests reach outward past the plane's edges.
 */
using System;
using System.Drawing;

namespace EdgeWrite
{
internal class Corner
{
	/// <summary>
	/// Default fractions are 35% by 33% for the rectangle and 42.5% by 40% for the triangle; on a
	/// 200×100 plane that gives a 70×33 rectangle and a triangle with legs 85 wide and 40 tall.
	/// </summary>
	public Corner( EwRegion which, EwRectangle plane )
		: this( which, plane, new SizeF( 0.35f, 0.33f ),
			new SizeF( 0.425f, 0.4f ) )
	{
	}

	public Corner( EwRegion which, EwRectangle plane, SizeF inflatedPct, SizeF deflatedPct )
	{
		_which = which;
		_plane = plane;
		_inflatedPct = inflatedPct;
		_deflatedPct = deflatedPct;
		_inflated = true;
		// A new corner starts inflated and unbounded.
		_infinite = true;
		
		// Calculate reads every field set above, so it has to run after them.
		Calculate();
	}


	private void Calculate()
	{
		float infl_w = _inflatedPct.Width * _plane.Width;
		float infl_h = _inflatedPct.Height * _plane.Height;
		float defl_w = _deflatedPct.Width * _plane.Width;
		float defl_h = _deflatedPct.Height * _plane.Height;

		// A region other than the four corners leaves _rect and _tri as they were, which is
		// all-zero on first construction.
		switch( _which )
		{
			case EwRegion.TopLeft:     // L3 N (TL)
				_rect = new EwRectangle( _plane.Left, _plane.Top, infl_w, infl_h );
				// In every case V2 is the plane corner itself, and V1 and V3 sit on the two edges
				// that meet there, defl_h and defl_w away from it.
				_tri = new EwTriangle( _plane.Left, _plane.Top + defl_h, _plane.Left, _plane.Top, _plane.Left + defl_w, _plane.Top );
				break;
			case EwRegion.TopRight:     // R4 N (TR)
				_rect = new EwRectangle( _plane.Right - infl_w, _plane.Top, infl_w, infl_h );
				_tri = new EwTriangle( _plane.Right - defl_w, _plane.Top, _plane.Right, _plane.Top, _plane.Right, _plane.Top + defl_h  );
				break;
			case EwRegion.BottomRight:  // R1 (BR)
				_rect = new EwRectangle( _plane.Right - infl_w, _plane.Bottom - infl_h, infl_w, infl_h );
				_tri = new EwTriangle( _plane.Right, _plane.Bottom - defl_h, _plane.Right, _plane.Bottom, _plane.Right - defl_w, _plane.Bottom );
				break;
			case EwRegion.BottomLeft:   // L2 (BL)
				_rect = new EwRectangle( _plane.Left, _plane.Bottom - infl_h, infl_w, infl_h );
				_tri = new EwTriangle( _plane.Left + defl_w, _plane.Bottom, _plane.Left, _plane.Bottom, _plane.Left, _plane.Bottom - defl_h );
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

	public EwRectangle InflatedArea
	{
		get { return _rect; }
	}

	public EwTriangle DeflatedArea
	{
		get { return _tri; }
	}
	
	public SizeF InflatedPercent
	{
		get { return GetPercent( true ); }
		set { SetPercent( value, true ); }
	}

	public SizeF DeflatedPercent
	{
		get { return GetPercent( false ); }
		set { SetPercent( value, false ); }
	}
	
	public SizeF GetPercent( bool inflated )
	{
		return inflated ? _inflatedPct : _deflatedPct;
	}

	/// <summary>
	/// Each dimension is clamped to [0, 1] before it is stored; for example (1.5, -0.2) becomes (1,
	/// 0), and then both shapes are recomputed.
	/// </summary>
	public void SetPercent( SizeF pct, bool inflated )
	{
		if( pct.Width < 0 )
			pct.Width = 0;
		else if( pct.Width > 1 )
			pct.Width = 1;

		if( pct.Height < 0 )
			pct.Height = 0;
		else if( pct.Height > 1 )
			pct.Height = 1;

		if( inflated )
			_inflatedPct = pct;
		else
			_deflatedPct = pct;

		Calculate();
	}

	/// <summary>
	/// Switching shape does not recompute anything, because both shapes are kept up to date at all
	/// times.
	/// </summary>
	public void Inflate()
	{
		_inflated = true;
	}

	public void Deflate()
	{
		_inflated = false;
	}

	public bool IsInflated
	{
		get { return _inflated; }
	}
	
	public bool IsInfinite
	{
		get { return _infinite; }
		set { _infinite = value; }
	}
	
	public PointF Center
	{
		get { return _inflated ? _rect.Center : _tri.Centroid; }
	}

	public void Paint( Graphics g )
	{
		if( _inflated )
			g.DrawRectangle( Pens.Black, _rect.Left, _rect.Top, _rect.Width, _rect.Height );
		else
		{
			g.DrawLine( Pens.Black, _tri.V1, _tri.V2 );
			g.DrawLine( Pens.Black, _tri.V2, _tri.V3 );
			g.DrawLine( Pens.Black, _tri.V3, _tri.V1 );
		}
	}

	public bool HitTest( PointF pt )
	{
		return HitTest( pt, _inflated );
	}

	/// <summary>
	/// The explicit flag lets a caller test either shape, whatever the corner's current state.
	/// </summary>
	public bool HitTest( PointF pt, bool inflated )
	{
		bool result = false;

		// first check any infinite space
		if( _infinite )
		{
			if( inflated )
			{
				switch( _which )
				{
					// The rectangle is open on the two sides facing away from the plane; with a
					// top-left rectangle whose right is 70 and bottom is 33, the point (-50, -50)
					// hits.
					case EwRegion.TopLeft:      result = pt.X < _rect.Right && pt.Y < _rect.Bottom; break;
					case EwRegion.TopRight:     result = pt.X > _rect.Left && pt.Y < _rect.Bottom; break;
					case EwRegion.BottomRight:  result = pt.X > _rect.Left && pt.Y > _rect.Top; break;
					case EwRegion.BottomLeft:   result = pt.X < _rect.Right && pt.Y > _rect.Top; break;
				}
				return result;
			}
			else
			{
				switch( _which )
				{
					case EwRegion.TopLeft:      // L3 N (TL)
						// The point is first limited to the triangle's bounding box extended
						// outward. Inside that box, the triangle opposite the corner (hypotenuse
						// plus the box's inner corner) is excluded. A hit is therefore anything on
						// the corner side of the hypotenuse, including space beyond the plane.
						// Points exactly on the hypotenuse count as hits because Contains is
						// strict.
						if( pt.X < _tri.V3.X && pt.Y < _tri.V1.Y )
						{
							EwTriangle t = new EwTriangle( _tri.V1,
								new PointF( _tri.V3.X, _tri.V1.Y ), _tri.V3 );
							result = !t.Contains( pt );
						}
						break;
					case EwRegion.TopRight:     // R4 N (TR)
						if( pt.X > _tri.V1.X && pt.Y < _tri.V3.Y )
						{
							EwTriangle t = new EwTriangle( _tri.V1,
								new PointF( _tri.V1.X, _tri.V3.Y ), _tri.V3 );
							result = !t.Contains( pt );
						}
						break;
					case EwRegion.BottomRight:  // R1 (BR)
						if( pt.X > _tri.V3.X && pt.Y > _tri.V1.Y )
						{
							EwTriangle t = new EwTriangle( _tri.V1,
								new PointF( _tri.V3.X, _tri.V1.Y ), _tri.V3 );
							result = !t.Contains( pt );
						}
						break;
					case EwRegion.BottomLeft:   // L2 (BL)
						if( pt.X < _tri.V1.X && pt.Y > _tri.V3.Y )
						{
							EwTriangle t = new EwTriangle( _tri.V1,
								new PointF( _tri.V1.X, _tri.V3.Y ), _tri.V3 );
							result = !t.Contains( pt );
						}
						break;
				}
				return result;
			}
		}
		// a bounded corner hit
		else
		{
			// Bounded tests use strict interiors, so points on a shape's border miss.
			result = inflated ? _rect.Contains( pt ) : _tri.Contains( pt );
			return result;
		}
	}


	// private data members

	private EwRegion _which;
	private EwRectangle _plane;
	private SizeF _inflatedPct, _deflatedPct;
	/// <summary>
	/// Both shapes are derived and are overwritten on each Calculate.
	/// </summary>
	private EwRectangle _rect;
	private EwTriangle _tri;
	private bool _inflated;
	private bool _infinite;
}
}
