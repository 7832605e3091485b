/*
 * Keeps lists of shapes and connections, draws them shifted by m_Pos, and turns mouse input into
 * selection, dragging, panning and connection requests. AddConnection makes the upstream shape a
 * child of the shape it feeds; LayoutGraph reads those child lists through SetDepth and then
 * Place. Mouse positions go through ToGraph, which subtracts m_Pos to match the TranslateTransform
 * in OnPaint. OnMouseDown picks what is under the pointer and starts one drag mode, OnMouseMove
 * carries it on, and OnMouseUp ends it, raising OnCreateConnection when a port drag ends on
 * another port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralvanor.Editor
{
	public enum SelectionAction
	{
		Select,
		Deselect
	}

	public class CreateConnectionEventArgs : EventArgs
	{
		public PortEntity FromPort;
		public PortEntity ToPort;

		public CreateConnectionEventArgs(PortEntity from, PortEntity to)
		{
			FromPort = from;
			ToPort = to;
		}
	}

	/// <summary>
	/// Draws shapes and the connections between them, shifted by the pan offset m_Pos. A click
	/// selects, a drag moves a node, joins two ports or pans the view.
	/// </summary>
	public class GraphCtrl : Control
	{
		public delegate void SetSelected(object ent, SelectionAction action);
		public event SetSelected OnSelectionChanged;
		public event EventHandler<CreateConnectionEventArgs> OnCreateConnection;

		public Point m_Pos;
		public Point m_StoredPos;
		public Entity m_SelectedEntity;
		public List<ShapeBase> Roots = new List<ShapeBase>();

		private List<ShapeBase> m_Shapes = new List<ShapeBase>();
		private List<Connection> m_Connections = new List<Connection>();
		/// <summary>
		/// Keyed by node name, so nodes that share a name share one entry and the last one stored
		/// wins.
		/// </summary>
		private Dictionary<string, Point> m_StoredLocations = new Dictionary<string, Point>();
		private Entity m_Hovered;
		private ShapeBase m_DragShape;
		private PortEntity m_DragPort;
		private bool m_Panning;
		private Point m_LastMouse;

		private const int ColumnWidth = 160;
		private const int RowGap = 20;

		public GraphCtrl()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		public void Reset()
		{
			m_Shapes.Clear();
			m_Connections.Clear();
			Roots.Clear();
			m_SelectedEntity = null;
			m_Hovered = null;
			m_DragShape = null;
			m_DragPort = null;
			Invalidate();
		}

		public void AddShape(ShapeBase shape)
		{
			m_Shapes.Add(shape);
			Invalidate();
		}

		/// <summary>
		/// Joins an output connector to an input connector; the upstream shape becomes a child of
		/// the shape it feeds, for the layout.
		/// </summary>
		public void AddConnection(Connector from, Connector to)
		{
			m_Connections.Add(new Connection(from, to) { Site = this });
			if (!to.m_Shape.m_ChildNodes.Contains(from.m_Shape))
				to.m_Shape.AddChild(from.m_Shape);
			Invalidate();
		}

		public NodeShape GetNode(string name)
		{
			return m_Shapes.OfType<NodeShape>().FirstOrDefault(n => n.m_Node.Name == name);
		}

		public void StorePositions()
		{
			m_StoredPos = m_Pos;
			m_StoredLocations.Clear();
			foreach (NodeShape n in m_Shapes.OfType<NodeShape>())
				m_StoredLocations[n.m_Node.Name] = n.Location;
		}

		public void RestorePositions()
		{
			Point p;
			foreach (NodeShape n in m_Shapes.OfType<NodeShape>())
				if (m_StoredLocations.TryGetValue(n.m_Node.Name, out p))
					n.Location = p;
		}

		/// <summary>
		/// Roots go in the rightmost column and every shape one column left of the furthest
		/// shape it feeds; each root's upstream tree is stacked below the previous one, and the
		/// view is centred on the result.
		/// </summary>
		public void LayoutGraph()
		{
			foreach (ShapeBase s in m_Shapes)
			{
				// Clearing the flags and setting the depth to -1 lets depth 0 pass SetDepth's
				// check on every layout.
				s.LayedOut = false;
				s.CumulativeDepth = -1;
			}
			foreach (ShapeBase r in Roots)
				SetDepth(r, 0);

			int top = 0;
			foreach (ShapeBase r in Roots)
			{
				Place(r, top);
				// The next root's tree starts below this root's group box plus the gap.
				top = (int)r.GroupBox.Bottom + RowGap;
			}

			if (m_Shapes.Count > 0)
			{
				Rectangle b = m_Shapes.Select(s => new Rectangle(s.Location, new Size(s.Width, s.Height))).Aggregate(Rectangle.Union);
				// Centres the union of all shapes with a margin of at least 20 px. With a client
				// width of 800, a union width of 400 and a union X of -320, m_Pos.X = 200 + 320 =
				// 520, so the leftmost shape is drawn at 200.
				m_Pos = new Point(Math.Max(20, (ClientSize.Width - b.Width) / 2) - b.X, Math.Max(20, (ClientSize.Height - b.Height) / 2) - b.Y);
			}
			Invalidate();
		}

		private void SetDepth(ShapeBase s, int depth)
		{
			// The depth bound stops a cycle from recursing forever.
			if (depth <= s.CumulativeDepth || depth > m_Shapes.Count)
				return;
			s.CumulativeDepth = depth;
			foreach (ShapeBase c in s.m_ChildNodes)
				SetDepth(c, depth + 1);
		}

		private void Place(ShapeBase s, int top)
		{
			s.LayedOut = true;
			int y = top;
			// Only children that are not yet placed are stacked here, so a shape feeding several
			// others sits under the first one that places it.
			foreach (ShapeBase c in s.m_ChildNodes.Where(c => !c.LayedOut).ToList())
			{
				Place(c, y);
				y = (int)c.GroupBox.Bottom + RowGap;
			}
			// Subtracting RowGap removes the gap after the last child. With top 0 and two 40-high
			// children, y ends at 120 and height is 100, so a 30-high shape gets Y 35. With no
			// children, y - RowGap - top is -20, so the shape's own height is used.
			int height = Math.Max(s.Height, y - RowGap - top);
			// Depth 2 gives X -320, left of the roots at 0.
			s.Location = new Point(-s.CumulativeDepth * ColumnWidth, top + (height - s.Height) / 2);
			s.GroupBox = new RectangleF(s.X, top, s.Width, height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.TranslateTransform(m_Pos.X, m_Pos.Y);
			m_Connections.ForEach(c => c.Paint(g));
			m_Shapes.ForEach(s => s.Paint(g));
			if (m_DragPort != null)
			{
				// During a port drag m_LastMouse holds graph coordinates, so the rubber band is
				// drawn after the translate.
				Connector c = m_DragPort.NodeShape.Connectors.Find(x => x.m_UserData == m_DragPort.Port);
				if (c != null)
					g.DrawLine(Pens.Red, c.Point, m_LastMouse);
			}
		}

		/// <summary>
		/// A port is hit on its connector or its row; the topmost shape wins.
		/// </summary>
		private PortEntity HitPort(Point p)
		{
			PortEntity hit = null;
			foreach (NodeShape n in m_Shapes.OfType<NodeShape>())
			{
				Connector c = n.HitConnector(p);
				// A connector hit is mapped back to its port through m_UserData. Otherwise the
				// port's row is tested.
				PortEntity pe = c != null ? n.Ports.Find(x => x.Port == c.m_UserData) : n.HitPort(p);
				if (pe != null)
					hit = pe;
			}
			return hit;
		}

		private Entity HitEntity(Point p)
		{
			Entity hit = HitPort(p);
			if (hit == null)
				hit = m_Shapes.LastOrDefault(s => s.Hit(p));
			if (hit == null)
				hit = m_Connections.FirstOrDefault(c => c.Hit(p));
			return hit;
		}

		private Point ToGraph(Point p)
		{
			return new Point(p.X - m_Pos.X, p.Y - m_Pos.Y);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point p = ToGraph(e.Location);
			Entity hit = HitEntity(p);

			if (m_SelectedEntity != null)
				m_SelectedEntity.IsSelected = false;
			m_SelectedEntity = hit;
			if (hit != null)
				hit.IsSelected = true;
			Invalidate();
			if (OnSelectionChanged != null)
				OnSelectionChanged(hit, hit == null ? SelectionAction.Deselect : SelectionAction.Select);

			if (e.Button == MouseButtons.Left)
			{
				m_DragPort = hit as PortEntity;
				m_DragShape = hit as ShapeBase;
				m_Panning = hit == null;
				// Panning keeps screen coordinates because m_Pos itself moves during the drag.
				// Other drags keep graph coordinates.
				m_LastMouse = m_Panning ? e.Location : p;
			}
			// Raised after the selection so a right-click menu is built for what was clicked.
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Point p = ToGraph(e.Location);
			if (m_Panning)
			{
				m_Pos.Offset(e.X - m_LastMouse.X, e.Y - m_LastMouse.Y);
				m_LastMouse = e.Location;
				Invalidate();
				return;
			}
			if (m_DragShape != null)
				m_DragShape.Move(new Point(p.X - m_LastMouse.X, p.Y - m_LastMouse.Y));
			if (m_DragShape != null || m_DragPort != null)
			{
				m_LastMouse = p;
				Invalidate();
			}

			Entity hover = HitEntity(p);
			// Hover flags and the repaint change only when the entity under the pointer changes.
			if (hover == m_Hovered)
				return;
			if (m_Hovered != null)
				m_Hovered.IsHovered = false;
			m_Hovered = hover;
			if (hover != null)
				hover.IsHovered = true;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_DragPort != null)
			{
				PortEntity target = HitPort(ToGraph(e.Location));
				// Dropping on empty space or on the same port does nothing. The control never adds
				// the connection itself and leaves that to the handler.
				if (target != null && target != m_DragPort && OnCreateConnection != null)
					OnCreateConnection(this, new CreateConnectionEventArgs(m_DragPort, target));
			}
			m_DragPort = null;
			m_DragShape = null;
			m_Panning = false;
			Invalidate();
		}
	}
}
