// Stand-in for Telerik UI for WinForms: the plain controls, tab strip, combo box and tree view, built on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Each control here is the Windows Forms control of the same kind under Telerik's names.
    /// Appearance settings that Telerik applies through its element tree and themes are only stored
    /// here and change nothing on screen: header images, scroll settings, borders, NullText and the
    /// tree element's line and fill options. In Telerik, the same settings change how the control
    /// is drawn.
    /// </summary>
    public enum ChildListType { Nodes, DataSource }
    public enum TabScrollButtonsPosition { RightBottom, LeftTop, BothSides }
    public enum RadDropDownStyle { DropDown = 1, DropDownList = 2 }

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs args);
    public delegate void TabEventHandler(object sender, TabEventArgs args);

    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(ToggleState state) { ToggleState = state; }
        public ToggleState ToggleState { get; }
    }

    public class RadButton : Button, ISupportInitialize
    {
        static readonly ToolTip tips = new ToolTip();
        string tip;

        public RadElement RootElement { get; } = new RadElement();
        public DisplayStyle DisplayStyle { get; set; } = DisplayStyle.ImageAndText;
        public ContentAlignment ImageAlignment { get => ImageAlign; set => ImageAlign = value; }
        public string ToolTipText { get => tip; set { tip = value; tips.SetToolTip(this, value); } }

        public new void PerformClick() => OnClick(EventArgs.Empty);

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the Image style is drawn specially. Text and None fall through to the Windows
            // Forms button, which still paints a set Image, whereas in Telerik the Text style
            // shows the text alone.
            if (DisplayStyle != DisplayStyle.Image)
            {
                base.OnPaint(e);
                return;
            }
            ButtonRenderer.DrawButton(e.Graphics, ClientRectangle, Enabled ? System.Windows.Forms.VisualStyles.PushButtonState.Normal : System.Windows.Forms.VisualStyles.PushButtonState.Disabled);
            if (Image != null)
                e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Text that starts with &lt;html&gt; is shown without its tags, &lt;br /&gt; as a line break.</summary>
    public class RadLabel : Label, ISupportInitialize
    {
        public RadLabel() { AutoSize = true; UseMnemonic = false; }

        public RadElement RootElement { get; } = new RadElement();
        public bool AutoScroll { get; set; }
        public bool BorderVisible { get => BorderStyle != BorderStyle.None; set => BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        public ContentAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }

        public override string Text
        {
            get => base.Text;
            // Telerik renders the HTML-like tags, such as bold, italic and colour, as formatting.
            // This stub drops every tag but the line break, so the text shows plain.
            set => base.Text = value != null && value.StartsWith("<html>", StringComparison.OrdinalIgnoreCase)
                ? Regex.Replace(Regex.Replace(value, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", "") : value;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadPanel : Panel, ISupportInitialize
    {
        public RadElement RootElement { get; } = new RadElement();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize
    {
        public RadElement RootElement { get; } = new RadElement();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        public RadElement RootElement { get; } = new RadElement();
        public string HeaderText { get => Text; set => Text = value; }
        public Padding HeaderMargin { get; set; }
        public int HeaderImageIndex { get; set; }
        public string HeaderImageKey { get; set; }
        public int FooterImageIndex { get; set; }
        public string FooterImageKey { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>ToggleStateChanged is raised on every change of the state, also when set by code.</summary>
    public class RadCheckBox : CheckBox, ISupportInitialize
    {
        ToggleState raised;

        public RadElement RootElement { get; } = new RadElement();
        public bool AllowShowFocusCues { get; set; }
        public ToggleState ToggleState { get => (ToggleState)CheckState; set => CheckState = (CheckState)value; }

        public event StateChangedEventHandler ToggleStateChanged;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            OnToggleStateChanged();
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            base.OnCheckStateChanged(e);
            OnToggleStateChanged();
        }

        // Setting Checked raises one or both of the above, depending on the runtime.
        void OnToggleStateChanged()
        {
            if (ToggleState == raised)
                return;
            raised = ToggleState;
            ToggleStateChanged?.Invoke(this, new StateChangedEventArgs(raised));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A value set outside Minimum..Maximum is clamped.</summary>
    public class RadSpinEditor : NumericUpDown
    {
        public RadElement RootElement { get; } = new RadElement();
        public bool ShowBorder { get; set; }
        public new decimal Value { get => base.Value; set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
    }

    public class RadComboBoxItem
    {
        public RadComboBoxItem(string text, object value = null) { Text = text; Value = value; }

        public string Text { get; set; }
        public object Value { get; set; }
        public bool Enabled { get; set; } = true;
        public Rectangle Bounds { get; set; }

        public override string ToString() => Text;
    }

    /// <summary>
    /// Items are RadComboBoxItems; a disabled one is shown grey and can't be selected. Setting
    /// SelectedValue selects the first item holding that value, or none; setting Text selects the
    /// item with that text.
    /// </summary>
    public class RadComboBox : ComboBox, ISupportInitialize
    {
        int last = -1;
        bool reverting;

        public RadComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public RadElement RootElement { get; } = new RadElement();
        /// <summary>
        /// This is only stored: Telerik shows this text greyed while the combo box is empty, but
        /// this stub never draws it.
        /// </summary>
        public string NullText { get; set; }
        public new RadDropDownStyle DropDownStyle { get => (RadDropDownStyle)base.DropDownStyle; set => base.DropDownStyle = (ComboBoxStyle)value; }

        public new object SelectedValue
        {
            get => (SelectedItem as RadComboBoxItem)?.Value;
            set => SelectedIndex = value == null ? -1 : Items.Cast<object>().ToList().FindIndex(i => Equals((i as RadComboBoxItem)?.Value, value));
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                int i = FindStringExact(value);
                if (i >= 0)
                    SelectedIndex = i;
                else
                    base.Text = value;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (reverting)
                return;
            if (SelectedItem is RadComboBoxItem item && !item.Enabled)
            {
                reverting = true;
                SelectedIndex = last < Items.Count ? last : -1;
                reverting = false;
                return;
            }
            last = SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0)
                return;
            var item = Items[e.Index] as RadComboBoxItem;
            bool enabled = item == null || item.Enabled;
            var r = e.Bounds;
            if ((e.State & DrawItemState.ComboBoxEdit) == 0)
                r.X += item?.Bounds.X ?? 0;
            TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), Font, r,
                !enabled ? SystemColors.GrayText : (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A tab of a RadTabStrip: its ContentPanel is the page shown when it is selected.</summary>
    public class TabItem : RadItem
    {
        public TabItem() { }
        public TabItem(string text) { Text = text; }

        public TabPage ContentPanel { get; } = new TabPage();
        public bool IsSelected { get; set; }

        internal override void OnChanged() => ContentPanel.Text = Text;
    }

    public class TabEventArgs : EventArgs
    {
        public TabEventArgs(TabItem item) { TabItem = item; }
        public TabItem TabItem { get; }
    }

    /// <summary>Items are TabItems whose ContentPanels are this control's pages.</summary>
    public class RadTabStrip : TabControl, ISupportInitialize
    {
        TabPage selected;

        public RadTabStrip()
        {
            Items = new RadItemCollection(SyncPages);
        }

        public RadElement RootElement { get; } = new RadElement();
        public RadItemCollection Items { get; }
        public Size AutoScrollMargin { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public int ScrollOffsetStep { get; set; }
        public TabScrollButtonsPosition TabScrollButtonsPosition { get; set; }

        /// <summary>Setting it raises TabSelected when the selection changes, also before the strip is shown.</summary>
        public new RadItem SelectedTab
        {
            get => Items.Cast<TabItem>().FirstOrDefault(t => t.ContentPanel == base.SelectedTab);
            set
            {
                base.SelectedTab = ((TabItem)value)?.ContentPanel;
                OnTabSelected();
            }
        }

        public event TabEventHandler TabSelected;

        void SyncPages()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                TabPage page = ((TabItem)Items[i]).ContentPanel;
                if (i >= TabPages.Count || TabPages[i] != page)
                    TabPages.Insert(i, page);
            }
            while (TabPages.Count > Items.Count)
                TabPages.RemoveAt(TabPages.Count - 1);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnTabSelected();
        }

        void OnTabSelected()
        {
            if (base.SelectedTab == selected)
                return;
            selected = base.SelectedTab;
            if (SelectedTab != null)
                TabSelected?.Invoke(this, new TabEventArgs((TabItem)SelectedTab));
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTreeViewElement : RadElement
    {
        public bool ShowLines { get; set; }
        public bool FullRowSelect { get; set; }
        public bool DrawFill { get; set; }
        public Color BackColor2 { get; set; }
        public Color BackColor3 { get; set; }
        public Color BackColor4 { get; set; }
    }

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node) { Node = node; }
        public RadTreeNode Node { get; }
    }

    public class RadTreeNodeCollection : IEnumerable<RadTreeNode>
    {
        readonly TreeNodeCollection nodes;
        readonly ImageList images;

        // images: the tree's node images, dropped when all its nodes are cleared.
        internal RadTreeNodeCollection(TreeNodeCollection nodes, ImageList images = null)
        {
            this.nodes = nodes;
            this.images = images;
        }

        public RadTreeNode Add(string text)
        {
            var node = new RadTreeNode(text);
            Insert(nodes.Count, node);
            return node;
        }

        public void Insert(int index, RadTreeNode node)
        {
            nodes.Insert(index, node);
            node.Attach();
        }

        public void Clear()
        {
            nodes.Clear();
            images?.Images.Clear();
        }

        public IEnumerator<RadTreeNode> GetEnumerator() => nodes.Cast<RadTreeNode>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RadTreeNode : TreeNode
    {
        Image image;

        public RadTreeNode(string text) : base(text) { }

        public new RadTreeNodeCollection Nodes => new RadTreeNodeCollection(base.Nodes);
        public ChildListType ChildListType { get; set; }
        public Image Image { get => image; set { image = value; Attach(); } }

        /// <summary>Every change raises the tree's NodeCheckedChanged, also a change made by code.</summary>
        public new bool Checked
        {
            get => base.Checked;
            set
            {
                if (value == base.Checked)
                    return;
                var tree = TreeView as RadTreeView;
                if (tree != null)
                    tree.byCode = true;
                base.Checked = value;
                if (tree == null)
                    return;
                tree.byCode = false;
                tree.OnNodeCheckedChanged(this);
            }
        }

        // Shows the images of this node and the nodes below it once they are in a tree.
        internal void Attach()
        {
            var tree = TreeView as RadTreeView;
            if (tree == null)
                return;
            if (image != null)
                ImageKey = SelectedImageKey = tree.ImageKeyOf(image);
            foreach (RadTreeNode node in base.Nodes)
                node.Attach();
        }
    }

    /// <summary>
    /// Nodes are RadTreeNodes. A mouse press selects the node under it before Click runs.
    /// BeginEdit edits the selected node's text (AllowEdit must be on); Edited is raised with the
    /// node as sender after its Text is changed.
    /// </summary>
    public class RadTreeView : TreeView, ISupportInitialize
    {
        readonly RadTreeViewElement element = new RadTreeViewElement();
        internal bool byCode;

        public RadTreeView()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public RadElement RootElement { get; } = new RadElement();
        public new RadTreeNodeCollection Nodes => new RadTreeNodeCollection(base.Nodes, ImageList);
        public new RadTreeNode SelectedNode { get => (RadTreeNode)base.SelectedNode; set => base.SelectedNode = value; }
        public bool AllowEdit { get; set; }
        /// <summary>
        /// This is only stored, so nodes can't be dragged to another tree here, as Telerik allows
        /// when it is on.
        /// </summary>
        public bool AllowDragDropBetweenTreeViews { get; set; }
        public HScrollBar HScrollBar { get; } = new HScrollBar();

        public event EventHandler<RadTreeViewEventArgs> NodeCheckedChanged;
        public event EventHandler Edited;

        /// <summary>
        /// The index is ignored and the same element comes back for any index, and that element is
        /// not tied to this tree, so setting ShowLines or FullRowSelect on it changes nothing. In
        /// Telerik, GetChildAt returns the child element at that index, and those settings change
        /// how the tree is drawn.
        /// </summary>
        public RadElement GetChildAt(int index) => element;

        // Editing is on only while BeginEdit's edit runs, so clicks never start one.
        public void BeginEdit()
        {
            LabelEdit = AllowEdit;
            SelectedNode?.BeginEdit();
        }

        internal void OnNodeCheckedChanged(RadTreeNode node) => NodeCheckedChanged?.Invoke(this, new RadTreeViewEventArgs(node));

        internal string ImageKeyOf(Image image)
        {
            if (ImageList == null)
                ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            string key = image.GetHashCode().ToString();
            if (!ImageList.Images.ContainsKey(key))
                ImageList.Images.Add(key, image);
            return key;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!byCode)
                OnNodeCheckedChanged((RadTreeNode)e.Node);
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            LabelEdit = false;
            if (e.CancelEdit || e.Label == null)
                return;
            e.Node.Text = e.Label;
            Edited?.Invoke(e.Node, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode node = GetNodeAt(e.Location);
            if (node != null)
                base.SelectedNode = node;
            base.OnMouseDown(e);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
