// Stand-in for Telerik UI for WinForms: split containers and docking, built on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Telerik.WinControls.UI.Docking;

namespace Telerik.WinControls.UI
{
    /// <summary>A panel of a split container.</summary>
    public class SplitPanel : Control, ISupportInitialize
    {
        public RadElement RootElement { get; } = new RadElement();
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
        public int SplitterWidth { get; set; } = 4;
        public bool IsCleanUpTarget { get; set; }

        // A panel without anything to show takes no room.
        internal virtual bool HasContent => Controls.OfType<SplitPanel>().Any(p => p.HasContent);

        internal RadDock Manager
        {
            get
            {
                for (Control c = this; c != null; c = c.Parent)
                    if (c is RadDock dock)
                        return dock;
                return null;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Lays its panels out in the order they were added: side by side when Orientation is
    /// Vertical, else one above the other. A Fill panel takes what the others leave; without one
    /// the room is shared in proportion to SizeInfo.AbsoluteSize. The splitters between them can
    /// be dragged.
    /// </summary>
    public class RadSplitContainer : SplitPanel
    {
        int drag = -1;
        Point last;

        public Orientation Orientation { get; set; } = Orientation.Horizontal;

        bool Across => Orientation == Orientation.Vertical;
        List<SplitPanel> Shown => Controls.OfType<SplitPanel>().Where(p => p.HasContent).ToList();
        int Length(Size s) => Across ? s.Width : s.Height;

        protected override void OnLayout(LayoutEventArgs e)
        {
            var shown = Shown;
            foreach (SplitPanel p in Controls.OfType<SplitPanel>().Except(shown))
                p.Bounds = Rectangle.Empty;
            int n = shown.Count, room = Length(Size) - SplitterWidth * (n - 1), pos = 0;
            var fill = shown.Where(p => p.SizeInfo.SizeMode == SplitPanelSizeMode.Fill).ToList();
            int fixedRoom = shown.Except(fill).Sum(p => Length(p.SizeInfo.AbsoluteSize)), all = Math.Max(1, shown.Sum(p => Length(p.SizeInfo.AbsoluteSize)));
            for (int i = 0; i < n; i++)
            {
                SplitPanel p = shown[i];
                // Only Fill is told apart: Auto, Absolute and Relative panels all take
                // AbsoluteSize, and SplitterCorrection is never read, while Telerik sizes Relative
                // panels by their ratio.
                int size = fill.Count == 0 ? Length(p.SizeInfo.AbsoluteSize) * room / all
                    : fill.Contains(p) ? (room - fixedRoom) / fill.Count : Length(p.SizeInfo.AbsoluteSize);
                if (i == n - 1)
                    size = room + SplitterWidth * (n - 1) - pos;
                size = Math.Max(0, size);
                p.Bounds = Across ? new Rectangle(pos, 0, size, Height) : new Rectangle(0, pos, Width, size);
                pos += size + SplitterWidth;
            }
        }

        int SplitterAt(Point pt)
        {
            var shown = Shown;
            for (int i = 0; i < shown.Count - 1; i++)
            {
                int end = Across ? shown[i].Right : shown[i].Bottom, at = Across ? pt.X : pt.Y;
                if (at >= end && at < end + SplitterWidth)
                    return i;
            }
            return -1;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            drag = SplitterAt(e.Location);
            last = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            drag = -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (drag < 0)
            {
                Cursor = SplitterAt(e.Location) < 0 ? Cursors.Default : Across ? Cursors.VSplit : Cursors.HSplit;
                return;
            }
            var shown = Shown;
            if (drag >= shown.Count - 1)
                return;
            SplitPanel a = shown[drag], b = shown[drag + 1];
            int d = Across ? e.X - last.X : e.Y - last.Y;
            d = Math.Min(Math.Max(d, 20 - Length(a.Size)), Length(b.Size) - 20);
            last = e.Location;
            foreach (SplitPanel p in shown)
                p.SizeInfo.AbsoluteSize = p.Size;
            a.SizeInfo.AbsoluteSize += Across ? new Size(d, 0) : new Size(0, d);
            b.SizeInfo.AbsoluteSize -= Across ? new Size(d, 0) : new Size(0, d);
            PerformLayout();
        }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }
    public enum DockWindowInsertOrder { Default, InFront, ToBack }

    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);
    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow window) { DockWindow = window; }
        public DockWindow DockWindow { get; }
    }

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow window) { NewWindow = window; }
        public DockWindow NewWindow { get; }
    }

    public class SplitPanelSizeInfo
    {
        public Size AbsoluteSize { get; set; } = new Size(200, 200);
        public Size SplitterCorrection { get; set; }
        public SplitPanelSizeMode SizeMode { get; set; }
    }

    public class GuidToNameMapping
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
    }

    public class DocumentManager
    {
        public DockWindowInsertOrder DocumentInsertOrder { get; set; }
    }

    public class DockWindowCollection
    {
        readonly RadDock dock;

        internal DockWindowCollection(RadDock dock) { this.dock = dock; }

        /// <summary>The open documents in tab order.</summary>
        public DockWindow[] DocumentWindows => dock.MainDocumentContainer?.Documents ?? new DockWindow[0];
    }

    /// <summary>A window shown by a RadDock: a ToolWindow or a document.</summary>
    public class DockWindow : ContainerControl
    {
        internal RadDock Manager => (Parent as SplitPanel)?.Manager ?? (Parent?.Parent?.Parent as SplitPanel)?.Manager;

        public virtual void Close() { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Parent is TabPage page)
                page.Text = Text;
            Parent?.Invalidate();
        }
    }

    /// <summary>
    /// Can't be dragged, floated or auto-hidden here; Telerik's tool windows can.
    /// </summary>
    public class ToolWindow : DockWindow
    {
        internal bool hidden;

        public new void Show() => SetHidden(false);
        public new void Hide() => SetHidden(true);
        public override void Close() => Hide();

        void SetHidden(bool value)
        {
            hidden = value;
            Manager?.Relayout(Manager);
        }
    }

    /// <summary>A document: Close() raises the dock's DockWindowClosing first, and a cancelled close keeps it open.</summary>
    public class DocumentWindow : DockWindow
    {
        public override void Close() => Manager?.CloseWindow(this);
    }

    /// <summary>Shows its first ToolWindow that isn't hidden under a caption; the caption's x hides it.</summary>
    public class ToolTabStrip : SplitPanel
    {
        const int CaptionHeight = 18;

        /// <summary>
        /// SelectedIndex is stored but never read, and no tabs are drawn: the strip shows only its
        /// first ToolWindow that isn't hidden, while Telerik shows a tab per window and picks the
        /// selected one.
        /// </summary>
        public int SelectedIndex { get; set; }

        ToolWindow Current => Controls.OfType<ToolWindow>().FirstOrDefault(w => !w.hidden);
        internal override bool HasContent => Current != null;

        protected override void OnLayout(LayoutEventArgs e)
        {
            foreach (ToolWindow w in Controls.OfType<ToolWindow>())
                w.Bounds = w == Current ? new Rectangle(0, CaptionHeight, Width, Height - CaptionHeight) : Rectangle.Empty;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Current?.Text + "", Font, caption, SystemColors.ActiveCaptionText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            TextRenderer.DrawText(e.Graphics, "x", Font, new Rectangle(Width - CaptionHeight, 0, CaptionHeight, CaptionHeight), SystemColors.ActiveCaptionText);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Y < CaptionHeight && e.X >= Width - CaptionHeight)
                Current?.Hide();
        }
    }

    /// <summary>
    /// Shows the documents as tabs. Selecting a tab activates its document; the x button or a
    /// middle click on a tab closes a document the same way as DocumentWindow.Close().
    /// </summary>
    public class DocumentContainer : SplitPanel
    {
        internal readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };
        internal bool Switching;
        readonly Label close = new Label { Text = "x", Size = new Size(16, 16), TextAlign = ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle };

        public DocumentContainer()
        {
            Controls.Add(close);
            Controls.Add(Tabs);
            close.Click += (s, e) => DocumentOf(Tabs.SelectedTab)?.Close();
            Tabs.SelectedIndexChanged += (s, e) => { if (Manager != null && !Switching) Manager.ActiveWindow = DocumentOf(Tabs.SelectedTab); };
            Tabs.MouseUp += (s, e) =>
            {
                for (int i = 0; e.Button == MouseButtons.Middle && i < Tabs.TabCount; i++)
                    if (Tabs.GetTabRect(i).Contains(e.Location))
                        DocumentOf(Tabs.TabPages[i])?.Close();
            };
        }

        internal override bool HasContent => true;
        internal DockWindow[] Documents => Tabs.TabPages.Cast<TabPage>().Select(DocumentOf).ToArray();

        static DockWindow DocumentOf(TabPage page) => page?.Controls.OfType<DockWindow>().FirstOrDefault();

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            close.Location = new Point(Width - close.Width - 2, 2);
        }
    }

    /// <summary>
    /// Lays its containers out side by side (see RadSplitContainer). ActiveWindow raises
    /// ActiveWindowChanged when it changes; a document made active gets its tab selected and the
    /// focus. The layout file keeps which ToolWindows are shown and the panels' sizes.
    /// </summary>
    public class RadDock : RadSplitContainer
    {
        DockWindow active;

        public RadDock()
        {
            Orientation = Orientation.Vertical;
        }

        public DocumentContainer MainDocumentContainer { get; set; }
        public DocumentManager DocumentManager { get; } = new DocumentManager();
        public List<GuidToNameMapping> GuidToNameMappings { get; } = new List<GuidToNameMapping>();
        public DockWindowCollection DockWindows => new DockWindowCollection(this);

        public event DockWindowEventHandler ActiveWindowChanged;
        public event DockWindowCancelEventHandler DockWindowClosing;

        public DockWindow ActiveWindow
        {
            get => active;
            set
            {
                if (active == value)
                    return;
                active = value;
                if (value?.Parent is TabPage page && page.Parent is TabControl tabs)
                {
                    tabs.SelectedTab = page;
                    value.Select();
                }
                ActiveWindowChanged?.Invoke(this, new DockWindowEventArgs(value));
            }
        }

        public void ActivateWindow(DockWindow window) => ActiveWindow = window;

        public void AddDocument(DockWindow window)
        {
            var page = new TabPage(window.Text);
            window.Dock = DockStyle.Fill;
            page.Controls.Add(window);
            TabControl tabs = MainDocumentContainer.Tabs;
            tabs.TabPages.Insert(DocumentManager.DocumentInsertOrder == DockWindowInsertOrder.InFront ? 0 : tabs.TabCount, page);
            if (tabs.SelectedTab == page && tabs.TabCount > 1)
            {
                // Mono reports a page inserted at the selected index as selected without showing it:
                // select another tab and back, without that step activating the other document.
                MainDocumentContainer.Switching = true;
                tabs.SelectedIndex = tabs.SelectedIndex == 0 ? 1 : 0;
                MainDocumentContainer.Switching = false;
            }
            ActiveWindow = window;
        }

        internal void CloseWindow(DockWindow window)
        {
            var e = new DockWindowCancelEventArgs(window);
            DockWindowClosing?.Invoke(this, e);
            if (e.Cancel)
                return;
            if (active == window)
                active = null;
            var page = (TabPage)window.Parent;
            ((TabControl)page.Parent).TabPages.Remove(page);
            page.Dispose();
        }

        internal void Relayout(Control c)
        {
            c.PerformLayout();
            foreach (SplitPanel p in c.Controls.OfType<SplitPanel>())
                Relayout(p);
        }

        IEnumerable<Control> LayoutParts(Control c) => c.Controls.Cast<Control>().Where(k => k is SplitPanel || k is ToolWindow)
            .SelectMany(k => new[] { k }.Concat(LayoutParts(k))).Where(k => k.Name != "");

        /// <summary>
        /// The XML is this stub's own list of named parts, with each tool window's Shown flag and
        /// each panel's AbsoluteSize, not Telerik's layout format.
        /// </summary>
        public void SaveToXml(string file) => new XElement("Dock", LayoutParts(this).Select(c => c is ToolWindow w
            ? new XElement("Window", new XAttribute("Name", w.Name), new XAttribute("Shown", !w.hidden))
            : new XElement("Panel", new XAttribute("Name", c.Name), new XAttribute("Width", ((SplitPanel)c).SizeInfo.AbsoluteSize.Width),
                new XAttribute("Height", ((SplitPanel)c).SizeInfo.AbsoluteSize.Height)))).Save(file);

        public void LoadFromXml(string file)
        {
            foreach (XElement x in XElement.Load(file).Elements())
            {
                Control c = Controls.Find((string)x.Attribute("Name"), true).FirstOrDefault();
                if (c is ToolWindow w)
                    w.hidden = !(bool)x.Attribute("Shown");
                else if (c is SplitPanel p)
                    p.SizeInfo.AbsoluteSize = new Size((int)x.Attribute("Width"), (int)x.Attribute("Height"));
            }
            Relayout(this);
        }
    }
}
