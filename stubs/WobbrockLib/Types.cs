/*
 * Stand-in for the author's WobbrockLib (no registry serves it): the floating-point rectangle
 * that EyeWrite converts to a pixel rectangle.
 */
using System;
using System.Drawing;

namespace WobbrockLib.Types
{
	public struct RectangleR
	{
		public float X, Y, Width, Height;

		public RectangleR(float x, float y, float width, float height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		/// <summary>The smallest pixel rectangle that holds this one.</summary>
		public static explicit operator Rectangle(RectangleR r)
		{
			return Rectangle.FromLTRB((int)Math.Floor(r.X), (int)Math.Floor(r.Y),
				(int)Math.Ceiling(r.X + r.Width), (int)Math.Ceiling(r.Y + r.Height));
		}
	}
}
