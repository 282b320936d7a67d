using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace EdgeWrite
{
	/// <summary>
	/// An EdgeWrite painter can "paint" the state of animations in EdgeWrite,
	/// including borders, regions, strokes, result, words, and more.
	/// </summary>
	public class Painter
	{
		public enum PointConnectionStyle { Unconnected, Straight, Bowed };

		private Recognizer _ew;
		private float _pointRadius;
		private Color _pointColor;
		private PointConnectionStyle _pointCnxn;
		private EwRegion _regions;
		private bool _drawBorder;
		private bool _drawResult;
		private PointF _resultCenter;
		private Color _resultColor;
		private Font _resultFont;
		private bool _drawWords;
		private bool _drawOutside;
		private Font _wordFont;
		private Color _lockedWordColor;
		private Color _unlockedWordColor;

		internal Painter( Recognizer r )
		{
			_ew               = r;
			_pointRadius      = 3.0f;
			_pointColor       = Color.Red;
			_pointCnxn        = PointConnectionStyle.Unconnected;
			_drawBorder       = true;
			_regions          = EwRegion.Corners;
			_drawResult       = true;
			_resultCenter     = _ew.Plane.Center;
			_resultColor      = Color.Black;
			_resultFont       = new Font(FontFamily.GenericMonospace, 14.0f,
				FontStyle.Bold);
			_drawWords        = true;
			_drawOutside      = false;
			_wordFont         = new Font(FontFamily.GenericMonospace, 14.0f,
				FontStyle.Bold);
			_lockedWordColor  = Color.Red;
			_unlockedWordColor= Color.Gray;
		}

		/// <summary>
		/// Instantiate a Charset viewer from this form.
		/// </summary>
		public void ShowCharset( Form owner )
		{
			ShowCharset(owner, 1.0);
		}

		/// <summary>
		/// Instantiate a Charset viewer from this form with a given opacity.
		/// </summary>
		public void ShowCharset( Form owner, double opacity )
		{
			CharsetForm cForm = new CharsetForm();
			cForm.Opacity = opacity;
			cForm.Owner = owner;
			cForm.Show();
		}

		/// <summary>
		/// Gets/sets the radius, in pixels, of points drawn on the writing
		/// plane.
		///
		/// Default is 3.0 pixels.
		/// </summary>
		public float PointRadius
		{
			get
			{
				return _pointRadius;
			}
			set
			{
				if( value < 1.0f )
					value = 1.0f;
				_pointRadius = value;
			}
		}

		/// <summary>
		/// Gets/sets the color with which to draw points on the writing plane.
		///
		/// Default is red.
		/// </summary>
		public Color PointColor
		{
			get
			{
				return _pointColor;
			}
			set
			{
				_pointColor = value;
			}
		}

		/// <summary>
		/// Gets/sets the style in which points should be drawn, as an enumeration.
		///
		/// Default is "unconnected."
		/// </summary>
		public PointConnectionStyle PointConnection
		{
			get
			{
				return _pointCnxn;
			}
			set
			{
				_pointCnxn = value;
			}
		}

		/// <summary>
		/// Gets/sets the regions of the EdgeWrite plane where region boundaries
		/// should be drawn.
		///
		/// Default is EwRegion.Corners.
		/// </summary>
		public EwRegion Regions
		{
			get
			{
				return _regions;
			}
			set
			{
				_regions = value;
			}
		}

		/// <summary>
		/// Gets/sets whether to draw the writing plane's border.
		///
		/// Default is true.
		/// </summary>
		public bool DrawBorder
		{
			get
			{
				return _drawBorder;
			}
			set
			{
				_drawBorder = value;
			}
		}
		
		/// <summary>
		/// Gets/sets whether to draw the result of EdgeWrite strokes on screen.
		///
		/// Default is true.
		/// </summary>
		public bool DrawResult
		{
			get
			{
				return _drawResult;
			}
			set
			{
				_drawResult = value;
			}
		}

		/// <summary>
		/// Gets/sets which point the result of EdgeWrite strokes should be
		/// drawn around.
		///
		/// Default is the center of the writing plane.
		/// </summary>
		public PointF CenterResultAt
		{
			get
			{
				return _resultCenter;
			}
			set
			{
				_resultCenter = value;
			}
		}

		/// <summary>
		/// Gets/sets the color with which to draw the result of EdgeWrite
		/// strokes on screen.
		///
		/// Default is black.
		/// </summary>
		public Color ResultColor
		{
			get
			{
				return _resultColor;
			}
			set
			{
				_resultColor = value;
			}
		}

		/// <summary>
		/// Gets/sets the font with which to draw the result of EdgeWrite
		/// strokes on screen.
		///
		/// Default is the generic monospace font, Bold, 14pt.
		/// </summary>
		public Font ResultFont
		{
			get
			{
				return _resultFont;
			}
			set
			{
				_resultFont = value;
			}
		}

		/// <summary>
		/// Returns if the Words are drawn to the Painter
		/// </summary>
		public bool DrawWords
		{
			get
			{
				return _drawWords;
			}
			set
			{
				_drawWords = value;
			}
		}
		
		/// <summary>
		/// Returns if the words will draw inside or outside the window.
		/// </summary>
		public bool DrawOutside
		{
			get
			{
				return _drawOutside;
			}
			set
			{
				_drawOutside = value;
			}
		}

		/// <summary>
		/// Gets/sets the font with which to draw EdgeWrite words in
		/// each corner of the writing plane.
		///
		/// Default is the generic monospace font, Bold, 14pt.
		/// </summary>
		public Font WordFont
		{
			get
			{
				return _wordFont;
			}
			set
			{
				_wordFont = value;
			}
		}

		/// <summary>
		/// Gets/sets the color with which to draw the locked word (if any)
		/// in the corner when the lock is toggled.
		///
		/// Default is red.
		/// </summary>
		public Color LockedWordColor
		{
			get
			{
				return _lockedWordColor;
			}
			set
			{
				_lockedWordColor = value;
			}
		}

		/// <summary>
		/// Gets/sets the color with which to draw the unlocked word in each
		/// corner not being used for recognition.
		///
		/// Default is gray.
		/// </summary>
		public Color UnlockedWordColor
		{
			get
			{
				return _unlockedWordColor;
			}
			set
			{
				_unlockedWordColor = value;
			}
		}

		/// <summary>
		/// Paint detail on the given graphics as per those properties currently
		/// set for this Painter: border, corner regions, center region,
		/// result, moving finger tips, strokes, and words.
		/// </summary>
		public void Paint( Graphics g )
		{
			// draw border

			if( _drawBorder )
				g.DrawRectangle(Pens.Black,
					_ew.Plane.Left, _ew.Plane.Top,
					_ew.Plane.Width, _ew.Plane.Height);

			// draw regions

			if( (_regions & EwRegion.TopLeft) != 0 )
				_ew._topLeft.Paint(g);

			if( (_regions & EwRegion.TopRight) != 0 )
				_ew._topRight.Paint(g);

			if( (_regions & EwRegion.BottomRight) != 0 )
				_ew._bottomRight.Paint(g);

			if( (_regions & EwRegion.BottomLeft) != 0 )
				_ew._bottomLeft.Paint(g);

			if( (_regions & EwRegion.Center) != 0 )
				g.DrawRectangle(Pens.Black,
					_ew._center.Left, _ew._center.Top,
					_ew._center.Width, _ew._center.Height);

			if( (_regions & EwRegion.LeftEdge) != 0 )
				_ew._leftEdge.Paint(g);

			if( (_regions & EwRegion.TopEdge) != 0 )
				_ew._topEdge.Paint(g);

			if( (_regions & EwRegion.RightEdge) != 0 )
				_ew._rightEdge.Paint(g);

			if( (_regions & EwRegion.BottomEdge) != 0 )
				_ew._bottomEdge.Paint(g);

			// draw points

			switch( _pointCnxn )
			{
			case PointConnectionStyle.Unconnected:
				PaintPoints(g, _ew._points);
				break;
			case PointConnectionStyle.Straight:
				PaintStraights(g, _ew._points);
				break;
			case PointConnectionStyle.Bowed:
				PaintArcs(g, _ew._points, _ew.Plane);
				break;
			}

			// draw result

			if( _drawResult && _resultFont != null )
			{
				string result     = _ew._lastPeek.DisplayString;
				SizeF  resultSize = g.MeasureString(result, _resultFont);
				PointF topLeftPt  = new PointF(
					_resultCenter.X - (resultSize.Width  / 2.0f),
					_resultCenter.Y - (resultSize.Height / 2.0f));
				SolidBrush brush  = new SolidBrush(_resultColor);
				g.DrawString(result, _resultFont, brush, topLeftPt);
				brush.Dispose();
			}

			// draw words

			if( _drawWords && _ew._wp.IsOpen)
			{
				string[] words = _ew._wp.CurrentWords;
				SolidBrush wordBrush = new SolidBrush(
					_ew._wp.IsLocked ? _lockedWordColor : _unlockedWordColor);
				PointF tL = GetWordPt(g, EwRegion.TopLeft, words[0]);
				g.DrawString(words[0], _wordFont, wordBrush, tL);
				
				tL = GetWordPt(g, EwRegion.TopRight, words[1]);
				g.DrawString(words[1], _wordFont, wordBrush, tL);

				tL = GetWordPt(g, EwRegion.BottomRight, words[2]);
				g.DrawString(words[2], _wordFont, wordBrush, tL);

				tL = GetWordPt(g, EwRegion.BottomLeft, words[3]);
				g.DrawString(words[3], _wordFont, wordBrush, tL);
				wordBrush.Dispose();
			}
		} // end Paint()

		/// <summary>
		/// Paint each point in the given points list.
		/// </summary>
		private void PaintPoints( Graphics g, ArrayList points )
		{
			SolidBrush brush = new SolidBrush(_pointColor);
			for( int i = 0; i < points.Count; i++ )
			{
				TimePointF p = (TimePointF)points[i];
				g.FillEllipse(brush,
					p.X             - _pointRadius,
					p.Y             - _pointRadius,
					_pointRadius * 2.0f,
					_pointRadius * 2.0f);
			}
			brush.Dispose();
		}

		/// <summary>
		/// Paint each point in the given points list
		/// by connecting with straight lines.
		/// </summary>
		private void PaintStraights( Graphics g, ArrayList points )
		{
			SolidBrush brush = new SolidBrush(_pointColor);
			Pen        pen   = new Pen(_pointColor, _pointRadius * 0.75f);

			TimePointF lastDrawn = TimePointF.Empty;

			for( int i = 0; i < points.Count; i++ )
			{
				TimePointF p = (TimePointF)points[i];
				if( lastDrawn.IsEmpty || p.X != lastDrawn.X || p.Y != lastDrawn.Y )
				{
					g.FillEllipse(brush,
						p.X             - _pointRadius,
						p.Y             - _pointRadius,
						_pointRadius * 2.0f,
						_pointRadius * 2.0f);
					if( !lastDrawn.IsEmpty )
						g.DrawLine(pen, lastDrawn.X, lastDrawn.Y, p.X, p.Y);
				}
				lastDrawn = p;
			}

			brush.Dispose();
			pen.Dispose();
		}

		/// <summary>
		/// Paint each point in the given points list,
		/// by connecting with bowed curves.
		/// </summary>
		private void PaintArcs( Graphics g, ArrayList points, EwRectangle area )
		{
			SolidBrush brush = new SolidBrush(_pointColor);
			Pen        pen   = new Pen(_pointColor, _pointRadius * 0.75f);

			// keep track of how many times we've seen segments between points
			// so we can bow them in or out multiple times accoring to how
			// many times they're seen

			TimePointF lastDrawn = TimePointF.Empty;
			Hashtable  rgKeys;
			if( points.Count>1 )
				rgKeys = new Hashtable((points.Count-1) * 2);
			else
				rgKeys = null;

			for( int i = 0; i < points.Count; i++ )
			{
				TimePointF pt   = (TimePointF)points[i];
				if( lastDrawn.IsEmpty || pt.X != lastDrawn.X || pt.Y != lastDrawn.Y )
				{
					g.FillEllipse(brush,
						pt.X               - _pointRadius,
						pt.Y               - _pointRadius,
						_pointRadius * 2.0f,
						_pointRadius * 2.0f);
					if( !lastDrawn.IsEmpty )
					{
						RectangleF rgKey = new RectangleF(
							lastDrawn.X, lastDrawn.Y, pt.X, pt.Y);
						RectangleF rgKeyNeg = new RectangleF(
							pt.X, pt.Y, lastDrawn.X, lastDrawn.Y);

						int count = ( rgKeys.ContainsKey(rgKey) )
							? (int)rgKeys[rgKey]
							: 1;

						// draw bowed line according to angle connecting points

						float dX    = pt.X - lastDrawn.X;
						float dY    = pt.Y - lastDrawn.Y;

						double theta = Math.Atan2(lastDrawn.Y - pt.Y, pt.X - lastDrawn.X);
						float  xx    = (float)(-Math.Cos(theta));
						float  yy    = (float)(-Math.Sin(theta));

						float jj     = (area.Width  / 16.0f);
						float kk     = (area.Height /16.0f);
						PointF cA    = new PointF(
							lastDrawn.X + 0.25f*dX + yy*jj*count,
							lastDrawn.Y + 0.25f*dY + xx*kk*count);
						PointF cB    = new PointF(
							pt.X        - 0.25f*dX + yy*jj*count,
							pt.Y        - 0.25f*dY + xx*kk*count);
						g.DrawBezier(pen,
							(PointF)lastDrawn,
							cA,
							cB,
							(PointF)pt);
						rgKeys[rgKey] = count + 1;
						rgKeys[rgKeyNeg] = count + 1;
					} // end if not first drawn point
				} // end if point differs from last drawn point
				lastDrawn = pt;
			} // end for points

			brush.Dispose();
			pen.Dispose();
		} // end PaintArcs()

		private PointF GetWordPt(Graphics g, EwRegion corner, string word)
		{
			PointF p = PointF.Empty;
			SizeF stringSize = g.MeasureString(word, _wordFont);
			switch( corner )
			{
			case EwRegion.TopLeft:
				if( _drawOutside )
					p = new PointF(_ew.Plane.Left - stringSize.Width,
						_ew.Plane.Top - stringSize.Height);
				else
					p = new PointF(_ew.Plane.Left,
						_ew.Plane.Top);
				break;
			case EwRegion.TopRight:
				if( _drawOutside )
					p = new PointF(_ew.Plane.Right,
						_ew.Plane.Top - stringSize.Height);
				else
					p = new PointF(_ew.Plane.Right - stringSize.Width,
										_ew.Plane.Top + (stringSize.Height * 0.5f));
				break;
			case EwRegion.BottomRight:
				if(_drawOutside)
					p = new PointF(_ew.Plane.Right,
						_ew.Plane.Bottom);
				else
					p = new PointF(_ew.Plane.Right - stringSize.Width,
						_ew.Plane.Bottom - (stringSize.Height * 0.90f));
				break;
			case EwRegion.BottomLeft:
				if(_drawOutside)
					p = new PointF(_ew.Plane.Left - stringSize.Width,
						_ew.Plane.Bottom);
				else
					p = new PointF(_ew.Plane.Left,
						_ew.Plane.Bottom - (stringSize.Height * 1.4f));
				break;
			case (EwRegion.TopLeft|EwRegion.TopRight):
				break;              
			}
			return p;
		}
	} // end class Painter
} // end namespace EdgeWrite
