// Stand-in for Telerik UI for WinForms: elements, items and enums, built on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.Enumerations
{
    public enum ToggleState { Off, On, Indeterminate }
}

namespace Telerik.WinControls
{
    public enum RadAutoSizeMode { Auto, FitToAvailableSize, WrapAroundChildren }
    // Same order as ToolStripItemDisplayStyle.
    public enum DisplayStyle { None, Text, Image, ImageAndText }
    public enum ClickMode { Release, Press, Hover }
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    // Same values as MessageBoxIcon.
    public enum RadMessageIcon { None = 0, Error = 16, Question = 32, Exclamation = 48, Info = 64 }

    public static class RadMessageBox
    {
        public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, RadMessageIcon icon = RadMessageIcon.None)
            => Show(null, text, caption, buttons, icon);

        /// <summary>
        /// Shows the standard Windows Forms message box, where Telerik shows its own themed dialog.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, RadMessageIcon icon = RadMessageIcon.None)
            => MessageBox.Show(owner, text, caption, buttons, (MessageBoxIcon)icon);
    }

    /// <summary>A visual element's settings; most only matter to the look.</summary>
    public class RadElement
    {
        string text;
        public string Text { get => text; set { text = value; OnChanged(); } }
        public string Name { get; set; }
        public string Class { get; set; }
        public string Key { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Padding Padding { get; set; }
        public Padding Margin { get; set; }
        public Size MinSize { get; set; }
        public ContentAlignment Alignment { get; set; }
        public float AngleTransform { get; set; }
        public bool FlipText { get; set; }
        public Orientation TextOrientation { get; set; }
        public RadAutoSizeMode AutoSizeMode { get; set; }
        public bool StretchHorizontally { get; set; }
        public bool StretchVertically { get; set; }
        public List<RadElement> Children { get; } = new List<RadElement>();

        internal virtual void OnChanged() { }
    }

    /// <summary>An item in a menu, tool strip, status strip or tab strip, shown by a ToolStripItem.</summary>
    public class RadItem : RadElement
    {
        internal readonly ToolStripItem TS;
        Image image;
        bool enabled = true, visible = true;
        string tip;

        /// <summary>
        /// Made this way an item has no ToolStripItem, so its Text, Image and other settings reach
        /// nothing on screen; in Telerik every item draws itself.
        /// </summary>
        public RadItem() { }

        internal RadItem(ToolStripItem ts)
        {
            TS = ts;
            ts.Click += (s, e) => OnClick(e);
            ts.MouseUp += (s, e) => MouseUp?.Invoke(this, e);
        }

        public Image Image { get => image; set { image = value; OnChanged(); } }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public bool Visible { get => visible; set { visible = value; OnChanged(); } }
        public string ToolTipText { get => tip; set { tip = value; OnChanged(); } }
        /// <summary>
        /// Hidden and Collapsed both make the ToolStripItem unavailable, which frees its room, and
        /// Collapsed reads back as Hidden; in Telerik only Collapsed frees the room.
        /// </summary>
        public ElementVisibility Visibility { get => visible ? ElementVisibility.Visible : ElementVisibility.Hidden; set => Visible = value == ElementVisibility.Visible; }
        public TextImageRelation TextImageRelation { get; set; }
        public object Tag { get; set; }

        public event EventHandler Click;
        public event MouseEventHandler MouseUp;

        public void PerformClick() => OnClick(EventArgs.Empty);

        protected virtual void OnClick(EventArgs e) => Click?.Invoke(this, e);

        internal override void OnChanged()
        {
            if (TS == null)
                return;
            TS.Text = Text;
            TS.Image = Image;
            TS.Enabled = Enabled;
            TS.Available = Visible;
            TS.ToolTipText = ToolTipText;
        }
    }

    /// <summary>Items of an owner; the owner is told of every change.</summary>
    public class RadItemCollection : Collection<RadItem>
    {
        readonly Action changed;

        internal RadItemCollection(Action changed) { this.changed = changed; }

        public void AddRange(params RadItem[] items)
        {
            foreach (RadItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, RadItem item) { base.InsertItem(index, item); changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); changed?.Invoke(); }

        internal void To(ToolStripItemCollection items)
        {
            items.Clear();
            foreach (RadItem item in this)
                items.Add(item.TS);
        }
    }
}
