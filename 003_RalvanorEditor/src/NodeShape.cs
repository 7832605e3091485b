/*
 * Draws a graph node as a rounded box with a title row and one row per port. It keeps two per-port
 * lists: PortEntity rows in node-local coordinates, used for painting and port hit tests, and
 * Connector points in graph coordinates on the box edges. CreateNodeShape builds both from the
 * node's Out and In maps in the same order with the same filter, so the n-th row and the n-th
 * connector refer to the same port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Ralvanor.Editor.Engine;
using System.Drawing.Drawing2D;

namespace Ralvanor.Editor
{
    public class NodeShape : ShapeBase
    {
        public Node                     m_Node;
        public Bitmap                   _cachedImage;

        /// <summary>
        /// When true, CreateNodeShape hides unconnected inputs; the constructor sets it for MinMax
        /// nodes of the Math group.
        /// </summary>
        public bool IsCollaped
        {
            get;set;
        }

        private static Pen _selectedPen = new Pen(Color.Red, 2.0f);
        private static Brush _fillBrush = new SolidBrush(Color.FromArgb(108, 136, 139));

        int m_NodeWidth = 100;
        int m_NodeTextHeight = 14;

        public List<PortEntity> Ports = new List<PortEntity>();

        public NodeShape (GraphCtrl s, Node node) : base (s)
        {
            m_Node = node;

            IsCollaped = m_Node.Type.Group == GroupType.Math && m_Node.Type.Type == "MinMax";
            CreateNodeShape();
        }
        
        void CreateNodeShape()
        {
            m_Connectors.ForEach((c)=>{ c.Invalidate(); });
            m_Connectors.Clear();
            Ports.Clear();
            
            int x;
            // Row 0 holds the title, so port rows start one row down, outputs first and then
            // inputs.
            int y = m_NodeTextHeight;
            foreach (var kvp in m_Node.Out)
            {
                var p = new PortEntity();
                p.NodeShape = this;
                p.Rect = new Rectangle(0, y, m_NodeWidth, m_NodeTextHeight);
                p.Port = kvp.Value;
                p.IsInput = false;
                Ports.Add(p);
                y += m_NodeTextHeight;
            }

            foreach (var kvp in m_Node.In)
            {
                // An input gets a row when it is connected or the node is not collapsed, but
                // Shader, Expression and TextLines never do.
                if (kvp.Value.Connected || !IsCollaped)
                {
                    if (kvp.Key == "Shader" || kvp.Key == "Expression" || kvp.Key == "TextLines") continue;
                
                    var p = new PortEntity();
                    p.NodeShape = this;
                    p.Rect = new Rectangle(0, y, m_NodeWidth, m_NodeTextHeight);
                    p.Port = kvp.Value;
                    p.IsInput = true;
                    Ports.Add(p);
                    y += m_NodeTextHeight;   
                }
            }

            {
                // Connectors repeat the row order and filter in graph coordinates: outputs on the
                // right edge, inputs on the left, each centred in its row.
                int nextY = m_Rect.Top + m_NodeTextHeight;

                foreach (var kvp in m_Node.Out)
                {
                    x = m_Rect.Left + m_Rect.Width;
                    y = nextY;
                    nextY += m_NodeTextHeight;
                    var p = new Connector(new Point(x, y+m_NodeTextHeight/2), this);
                    p.Site = Site;
                    p.Name = kvp.Value.Name;

                    p.m_UserData = kvp.Value;

                    m_Connectors.Add(p);
                }

                foreach (var kvp in m_Node.In)
                {
                    if (kvp.Value.Connected || !IsCollaped)
                    {
                        if (kvp.Key == "Shader" || kvp.Key == "Expression" ||  kvp.Key == "TextLines") continue;

                        x = m_Rect.Left;
                        y = nextY;
                        nextY += m_NodeTextHeight;
                        var p = new Connector(new Point(x, y + m_NodeTextHeight / 2), this);
                        p.Site = Site;
                        p.Name = kvp.Value.Name;

                        p.m_UserData = kvp.Value;

                        m_Connectors.Add(p);
                    }
                }

                m_Rect.Width = m_NodeWidth;
                // Height covers all rows plus a 5 pixel margin; e.g. two outputs and one shown
                // input give nextY = Top + 56, so Height is 61.
                m_Rect.Height = nextY + 5 - m_Rect.Top;
            }
        }

        public override bool Hit(Point p)
        {
            // The whole 5x5 box must lie inside m_Rect, so points less than 5 pixels from the
            // right or bottom edge are not hits.
            var testPoint = new Rectangle(p, new Size(5,5));
            
            if (!m_Rect.Contains(testPoint))
                return false;

            return true;
        }

        public PortEntity HitPort(Point p)
        {
            // Port rects are node-local, so the point is shifted by X and Y first; the result is
            // the first matching port or null.
            Point test = new Point(p.X - X, p.Y - Y);
            return Ports.Find ( (tp) =>
                {
                    return tp.Hit(test);
                });
        }
        
        public override bool Click(Point p, bool doubleClick)
        {
            return false;
        }
        
        
        public override void Paint(System.Drawing.Graphics g)
        {
            DrawNode(g, m_Rect);
          
            m_Connectors.ForEach ( (c)=>
                                     {
                                         c.Paint(g);
                                     });
        }

        void CacheNode()
        {
            // The bitmap is two pixels wider than the node, which is drawn at (0,0) rather than at
            // its graph position.
            _cachedImage = new Bitmap(this.m_Rect.Width+2, this.m_Rect.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using(var g = Graphics.FromImage(_cachedImage))
            {
                DrawNode(g,new Rectangle(0,0, this.m_Rect.Width, this.m_Rect.Height));
            }
        }
        
        void DrawNode(System.Drawing.Graphics g, System.Drawing.Rectangle r)
        {
            var om = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;


            float arc = 15;
            var b = new GraphicsPath();
            b.AddArc(r.X, r.Y, arc, arc, 180, 90);
            b.AddArc(r.X + r.Width - arc, r.Y, arc, arc, 270, 90);
            b.AddArc(r.X + r.Width - arc, r.Y + r.Height - arc, arc, arc, 0, 90);
            b.AddArc(r.X, r.Y + r.Height - arc, arc, arc, 90, 90);
            b.AddLine(r.X, r.Y + r.Height - arc, r.X, r.Y + arc / 2);                          

            Pen pen = _normalPen;            
            // A red 2 pixel outline is used when the node or any of its ports is hovered or
            // selected.
            if (m_Hovered || m_IsSelected || Ports.Any(p => { return (p.IsSelected || p.IsHovered); }))
            {
                pen = _selectedPen;    
            }


            g.DrawPath(pen, b);
            g.FillPath(_fillBrush, b);
            b.Dispose();

            g.SmoothingMode = om;

            g.DrawString(m_Node.Name, m_Font, Brushes.White, r.X + 2, r.Y + 2);

            var om2 = g.Transform;
            // Ports paint in node-local coordinates, so the transform is moved to X,Y and restored
            // afterwards.
            g.TranslateTransform(X, Y);

            Ports.ForEach(p =>
                {
                    p.Paint(g);
                });

            g.Transform = om2;
        }

        public override void Invalidate()
        {
            // The area is shifted by the site's m_Pos, then moved up-left by 5 and grown by 20 per
            // side to cover edge connectors; e.g. (100,50,100,61) with m_Pos (0,0) becomes
            // (75,25,140,101).
            Rectangle r = m_Rect;
            r.Offset(this.Site.m_Pos);
            r.Offset(-5, -5);
            r.Inflate(20, 20);
            m_Site.Invalidate(r);
        }

        public override void Resize(int width, int height)
        {
            base.Resize(width, height);
            Invalidate();
        }
        

        /// <summary>
        /// Returns the first connector whose port direction equals isInput and whose name equals
        /// portName, with a null or empty name matching any; null if none matches. m_UserData must
        /// hold a Port.
        /// </summary>
        internal Connector GetConnector(string portName, bool isInput)
        {
            foreach (var c in m_Connectors)
            {
                if (!string.IsNullOrEmpty(portName) && c.Name != portName)
                    continue;
                
                if (isInput == ((Port)c.m_UserData).Input)
                    return c;
            }

            return null;
        }
    }
}
