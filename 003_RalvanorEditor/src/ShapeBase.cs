/*
 * Base for shapes on a graph control: it holds a bounds rectangle, a list of edge connectors and
 * child shapes, and default painting and hit tests that do nothing. The position setters turn an
 * absolute target into a delta and pass it to Move, which shifts the rect and every connector
 * together. The size setters go through the virtual Resize and then rerun the site's layout.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ralvanor.Editor
{
    public class ShapeBase : Entity
    {
        public bool 		LayedOut	{get;set;}
        
        public int CumulativeDepth;
        public RectangleF GroupBox;
        /// <summary>
        /// Bounds in graph coordinates; Invalidate adds the site's m_Pos to map them to control
        /// space.
        /// </summary>
        protected Rectangle m_Rect;
        protected Brush m_ShapeBrush ;
        
        public void AddChild(ShapeBase shape)
        {
            m_ChildNodes.Add(shape);
        }

        public void RemoveChild(ShapeBase shape)
        {
            m_ChildNodes.Remove(shape);
        }
        
        protected Color m_ShapeColor = Color.SteelBlue;
        protected string m_Text = string.Empty;
        public List<ShapeBase> m_ChildNodes = new List<ShapeBase>();

        protected List<Connector> m_Connectors ;

        public List<Connector> Connectors
        {
            get { return m_Connectors; }
            set
            {
                m_Connectors = value;
            }
        }

        public int X
        {
            get { return m_Rect.X; }
            set
            {
                // Only the X delta is applied, e.g. X at 40 set to 100 moves by (60,0), and then
                // the whole site is redrawn.
                var m = new Point(value - m_Rect.X, 0);
                Move(m);
                m_Site.Invalidate();
            }
        }

        public int Y
        {
            get { return m_Rect.Y; }
            set
            {
                var m = new Point(0, value - m_Rect.Y);
                Move(m);

                m_Site.Invalidate();
            }
        }

        public int Width
        {
            get
            {
                return m_Rect.Width;
            }
            set
            {
                // Resize is virtual, so an override such as NodeShape's runs here before layout
                // and the full redraw.
                Resize(value, this.Height);
                Site.LayoutGraph();
                m_Site.Invalidate();
            }
        }

        public int Height
        {
            get {
                return m_Rect.Height;
            }
            set
            {
                Resize(this.Width, value);
                Site.LayoutGraph();
                m_Site.Invalidate();
            }
        }
        
        public Color ShapeColor
        {
            get { return m_ShapeColor; }
            set
            {
                m_ShapeColor = value;
                SetBrush();
                Invalidate();
            }
        }

        public Point Location
        {
            get
            {
                return new Point(m_Rect.X, m_Rect.Y);
            }
            set
            {
                // Unlike the X and Y setters, this does not redraw the whole site; only Move's own
                // Invalidate runs.
                var m = new Point(value.X - m_Rect.X, value.Y - m_Rect.Y);
                Move(m);
            }
        }

        public ShapeBase()
        {
            Init();
        }

        public ShapeBase(GraphCtrl site):base(site)
        {
            Init();
        }

        private void Init()
        {
            // Both constructors run this, so a shape starts at 100 by 70 at the origin with an
            // empty connector list.
            m_Rect = new Rectangle(0, 0, 100, 70);
            m_Connectors = new List<Connector>();
            SetBrush();
        }

        #region Public
        /// <summary>
        /// Checks every connector without stopping at the first hit: hits are marked hovered,
        /// former hovers that now miss are cleared, and each changed one is invalidated. Returns
        /// the last hit, or null.
        /// </summary>
        public Connector HitConnector(Point p)
        {
            Connector hitConnector = null;
            for (int i = 0; i < m_Connectors.Count; i++)
            {
                if (m_Connectors[i].Hit(p))
                {
                    m_Connectors[i].m_Hovered = true;
                    m_Connectors[i].Invalidate();
                    hitConnector = m_Connectors[i];
                }
                else
                    if (m_Connectors[i].m_Hovered)
                    {
                        m_Connectors[i].m_Hovered = false;
                        m_Connectors[i].Invalidate();
                    }

            }
            return hitConnector;
        }
        #endregion

        private void SetBrush()
        {
            // A new brush is made on each colour change; the old one is disposed first.
            if (m_ShapeBrush != null)
                m_ShapeBrush.Dispose();
            m_ShapeBrush = new SolidBrush(m_ShapeColor);
        }

        public override void Paint(Graphics g)
        {
        }

        /// <summary>
        /// By default a shape is never hit and does not handle clicks.
        /// </summary>
        public override bool Hit(Point p)
        {
            return false;
        }

        public override bool Click(Point p, bool doubleClick)
        {
            return false;
        }

        public override void Invalidate()
        {
            Rectangle r = m_Rect;
            r.Offset(this.Site.m_Pos);
            m_Site.Invalidate(r);
        }

        /// <summary>
        /// p is a delta, not a position; the rect and every connector move by it, so connectors
        /// stay on the shape's edges.
        /// </summary>
        public override void Move(Point p)
        {
            m_Rect.X += p.X;
            m_Rect.Y += p.Y;

            for (int i = 0; i < m_Connectors.Count; i++)
                m_Connectors[i].Move(p);

            Invalidate();
        }

        /// <summary>
        /// Sets only the size with no repaint; NodeShape's override and the Width and Height
        /// setters invalidate afterwards.
        /// </summary>
        public virtual void Resize(int width, int height)
        {
            m_Rect.Height = height;
            m_Rect.Width = width;
        }
    }
}
