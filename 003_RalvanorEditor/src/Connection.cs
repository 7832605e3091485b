/*
 * Draws and hit-tests one link between two connectors, as an Entity on a graph control. Paint
 * draws a Bezier from From to To, red when hovered or selected. Invalidate asks the site to
 * repaint the box around both ends, and Hit gives a cheap approximate pick test. Both connectors
 * must be set before any of these run, because each one reads their Point values.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Ralvanor.Editor
{
	public class Connection : Entity
	{
		#region Properties...

		#endregion

		#region Fields...

		public Connector From;
		public Connector To;

		#endregion

		#region Constructor...

		/// <summary>
		/// Constructor
		/// </summary>
		public Connection()
		{
		}

		public Connection(Connector from, Connector to)
		{
			From = from;
			To = to;
		}
		#endregion

		#region Methods...

		public override void Paint(Graphics g)
		{
			Pen p = Pens.Black;
			if (m_Hovered || m_IsSelected)
				p = new Pen(Color.Red, 2);

			// Control points sit 20px right of From and 20px left of To, so the curve leaves the
			// From end heading right and enters the To end from the left.
			g.DrawBezier(p, From.Point, new Point(From.Point.X + 20, From.Point.Y), new Point(To.Point.X - 20, To.Point.Y), To.Point);
			// Only the red pen created above is disposed; the stock black pen is shared and stays
			// alive.
			if (p != Pens.Black)
				p.Dispose();
		}

		public override void Invalidate()
		{
			// Each end gets a 10x10 box starting at its point; the union of the two boxes covers
			// the whole link.
			Rectangle r1 = new Rectangle(From.Point, new Size(10, 10));
			Rectangle r2 = new Rectangle(To.Point, new Size(10, 10));
			r1.Offset(Site.m_Pos);
			r2.Offset(Site.m_Pos);
			m_Site.Invalidate(Rectangle.Union(r1, r2));
		}

		public override bool Hit(Point p)
		{
			Point p1 = From.Point;
			Point p2 = To.Point;

			// Swaps the ends so that p1 is the left one, which the band test below needs.
			if (p1.X > p2.X)
			{
				Point tmp = p2;
				p2 = p1;
				p1 = tmp;
			}

			RectangleF r1 = new RectangleF(p1.X, p1.Y, 0, 0);
			RectangleF r2 = new RectangleF(p2.X, p2.Y, 0, 0);
			r1.Inflate(3, 3);
			r2.Inflate(3, 3);

			// Quick reject outside the box spanning both ends plus the 3px margin; for a level link
			// that box is the whole widened segment.
			if (!RectangleF.Union(r1, r2).Contains(p))
				return false;
			if (p1.Y == p2.Y)
				return true;

			// Tests a slanted band around the straight line between the ends, not the drawn curve.
			// The left bound runs between the left edges of the two 3px boxes and the right bound
			// between their right edges, both taken at p.Y.
			if (p1.Y < p2.Y)
			{
				//p1 =.--0------.- p2
				//     0.  .  .0
				//       0.  .0
				float nTan1 = r1.Left + (r2.Left - r1.Left) * (p.Y - r1.Bottom) / (r2.Bottom - r1.Bottom);
				float nTan2 = r1.Right + (r2.Right - r1.Right) * (p.Y - r1.Top) / (r2.Top - r1.Top);
				return p.X > nTan1 && p.X < nTan2;
			}
			else
			{
				//       0.  .0
				//     0.  .  .0
				//p2 = .."0-----".. p1
				float nTan1 = r1.Left + (r2.Left - r1.Left) * (p.Y - r1.Top) / (r2.Top - r1.Top);
				float nTan2 = r1.Right + (r2.Right - r1.Right) * (p.Y - r1.Bottom) / (r2.Bottom - r1.Bottom);
				return p.X > nTan1 && p.X < nTan2;
			}
		}

		public override bool Click(Point p, bool doubleClick)
		{
			return false;
		}

		public override void Move(Point p)
		{
		}

		#endregion

		#region EventHandlers...

		#endregion
	}
}
