/*
 * A small dot that draws itself, reports a hit within 4 units of its point on each axis, and moves
 * by an offset; it never handles clicks.
 */
using System;
using System.Drawing;

namespace Ralvanor.Editor
{
	/// <summary>
	/// A port's attach point on a shape's edge, in graph coordinates; connections run between two.
	/// </summary>
	public class Connector : Entity
	{
		public Point Point;
		public string Name;
		public ShapeBase m_Shape;

		public Connector(Point p, ShapeBase shape)
		{
			Point = p;
			m_Shape = shape;
		}

		public override void Paint(Graphics g)
		{
			// A hovered connector is drawn red and 8 units wide instead of black and 6 wide.
			int r = m_Hovered ? 4 : 3;
			g.FillEllipse(m_Hovered ? Brushes.Red : Brushes.Black, Point.X - r, Point.Y - r, r * 2, r * 2);
		}

		public override bool Hit(Point p)
		{
			return Math.Abs(p.X - Point.X) <= 4 && Math.Abs(p.Y - Point.Y) <= 4;
		}

		public override bool Click(Point p, bool doubleClick)
		{
			return false;
		}

		public override void Invalidate()
		{
			Rectangle r = new Rectangle(Point.X - 5, Point.Y - 5, 10, 10);
			r.Offset(Site.m_Pos);
			m_Site.Invalidate(r);
		}

		public override void Move(Point p)
		{
			Point.Offset(p);
		}
	}
}
