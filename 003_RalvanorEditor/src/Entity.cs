/*
 * Abstract base for items drawn on a GraphCtrl, such as connections. It holds the site plus hover
 * and selection flags, which subclasses read when painting, and it declares paint, hit, click,
 * invalidate and move operations for them to supply. The font and pen are static, so all entities
 * share them. Browsable(false) hides the flags from property grids.
 */
using System.Drawing;

namespace Ralvanor.Editor
{
	public abstract class Entity
	{
		[System.ComponentModel.Browsable(false)]
		public bool IsSelected { get { return m_IsSelected; } set { m_IsSelected = value; } }
		[System.ComponentModel.Browsable(false)]
		public bool IsHovered { get { return m_Hovered; } set { m_Hovered = value; } }
		[System.ComponentModel.Browsable(false)]
		public GraphCtrl Site { get { return m_Site; } set { m_Site = value; } }

		public abstract void Paint(Graphics g);

		public abstract bool Hit(Point p);
		public abstract bool Click(Point p, bool doubleClick);
		public abstract void Invalidate();
		public abstract void Move(Point p);

		protected static readonly Font m_Font = new Font("Tahoma", 7.0f);
		protected static readonly Pen _normalPen = new Pen(Brushes.Black, 1);

		protected GraphCtrl m_Site;
		protected internal bool m_Hovered;
		protected bool m_IsSelected;

		public object m_UserData = null;

		public Entity()
		{ }

		public Entity(GraphCtrl site)
		{
			m_Site = site;
		}
	}
}
