/*
 * A NodeShape's port row that paints its name and, for plain inputs, its value inside Rect,
 * hit-tests against Rect and hands repaints to its node. It ignores clicks and moves because
 * GraphCtrl turns a drag on a port into a connection request.
 */
using System.Drawing;
using Ralvanor.Editor.Engine;

namespace Ralvanor.Editor
{
	/// <summary>
	/// One port row of a NodeShape; Rect is relative to the node.
	/// </summary>
	public class PortEntity : Entity
	{
		public NodeShape NodeShape;
		public Rectangle Rect;
		public Port Port;
		public bool IsInput;

		private static Brush _markBrush = new SolidBrush(Color.FromArgb(140, 170, 174));
		private static StringFormat _right = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Far, Trimming = StringTrimming.EllipsisCharacter };
		private static StringFormat _left = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };

		/// <summary>
		/// Inputs show their value beside the name; link ports and outputs show the name only.
		/// </summary>
		public override void Paint(Graphics g)
		{
			// The row is highlighted when it is selected or under the pointer.
			if (m_IsSelected || m_Hovered)
				g.FillRectangle(_markBrush, Rect);
			// Text is inset 5 px on each side.
			RectangleF r = new RectangleF(Rect.X + 5, Rect.Y + 1, Rect.Width - 10, Rect.Height);
			if (!IsInput)
			{
				g.DrawString(Port.Name, m_Font, Brushes.White, r, _right);
				return;
			}
			if (Port is PortLink)
			{
				g.DrawString(Port.Name, m_Font, Brushes.White, r, _left);
				return;
			}
			// The name takes the left 55% and the value the right 45%. With a 100 px width the
			// value starts 55 px in and is 45 px wide.
			g.DrawString(Port.Name, m_Font, Brushes.White, new RectangleF(r.X, r.Y, r.Width * 0.55f, r.Height), _left);
			g.DrawString(Port.ToString(), m_Font, Brushes.LightYellow, new RectangleF(r.X + r.Width * 0.55f, r.Y, r.Width * 0.45f, r.Height), _right);
		}

		public override bool Hit(Point p)
		{
			return Rect.Contains(p);
		}

		public override bool Click(Point p, bool doubleClick)
		{
			return false;
		}

		public override void Invalidate()
		{
			// Rect is relative to the node, so the node is redrawn as a whole.
			NodeShape.Invalidate();
		}

		public override void Move(Point p)
		{
		}
	}
}
