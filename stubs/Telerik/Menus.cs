// Stand-in for Telerik UI for WinForms: menus, tool strips and the status strip, mapped onto Windows Forms tool strips.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum RadDirection { Left, Right, Up, Down }
    public enum RadStatusBarLayoutStyle { Stack, Overflow }

    public class RadMenu : MenuStrip, ISupportInitialize
    {
        public RadMenu()
        {
            Items = new RadItemCollection(() => Items.To(base.Items));
        }

        public RadElement RootElement { get; } = new RadElement();
        public new RadItemCollection Items { get; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A menu item; HintText is shown as its shortcut, IsChecked (CheckState) as a check mark.</summary>
    public class RadMenuItem : RadItem
    {
        public RadMenuItem() : base(new ToolStripMenuItem())
        {
            Items = new RadItemCollection(() => Items.To(Menu.DropDownItems));
        }

        public RadMenuItem(string text) : this() { Text = text; }

        public RadMenuItem(string text, object value) : this(text) { Tag = value; }

        ToolStripMenuItem Menu => (ToolStripMenuItem)TS;

        public RadItemCollection Items { get; }
        public string HintText { get => Menu.ShortcutKeyDisplayString; set => Menu.ShortcutKeyDisplayString = value; }
        public bool IsChecked { get => Menu.Checked; set => Menu.Checked = value; }
        public CheckState CheckState { get => Menu.CheckState; set => Menu.CheckState = value; }
        public RadDirection PopupDirection { get; set; }
        public ClickMode ClickMode { get; set; }
    }

    public class RadMenuSeparatorItem : RadItem
    {
        public RadMenuSeparatorItem() : base(new ToolStripSeparator()) { }
    }

    public class RadToolStripSeparatorItem : RadMenuSeparatorItem
    {
    }

    public class RadDropDownMenu : ContextMenuStrip, ISupportInitialize
    {
        public RadDropDownMenu()
        {
            Items = new RadItemCollection(() => Items.To(base.Items));
        }

        public RadDropDownMenu(IContainer container) : this() { container.Add(this); }

        public RadElement RootElement { get; } = new RadElement();
        public new RadItemCollection Items { get; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadContextMenu : RadDropDownMenu
    {
        public RadContextMenu(IContainer container) : base(container)
        {
            Opening += (s, e) => DropDownOpening?.Invoke(this, e);
        }

        public event CancelEventHandler DropDownOpening;
    }

    public class RadContextMenuManager : Component
    {
        /// <summary>A right click on the control (and its direct children) opens the menu.</summary>
        public void SetRadContextMenu(Control control, RadContextMenu menu)
        {
            control.ContextMenuStrip = menu;
            foreach (Control child in control.Controls)
                child.ContextMenuStrip = menu;
        }
    }

    public class RadButtonElement : RadItem
    {
        public RadButtonElement() : base(new ToolStripButton()) { }

        public DisplayStyle DisplayStyle { get => (DisplayStyle)TS.DisplayStyle; set => TS.DisplayStyle = (ToolStripItemDisplayStyle)value; }
        public bool ShowBorder { get; set; }
        public bool CanFocus { get; set; }
    }

    /// <summary>A click flips the state before Click is raised; On is shown pressed.</summary>
    public class RadToggleButtonElement : RadButtonElement
    {
        ToolStripButton Button => (ToolStripButton)TS;

        public ToggleState ToggleState { get => (ToggleState)Button.CheckState; set => Button.CheckState = (CheckState)value; }
        public CheckState CheckState { get => Button.CheckState; set => Button.CheckState = value; }

        protected override void OnClick(EventArgs e)
        {
            ToggleState = ToggleState == ToggleState.On ? ToggleState.Off : ToggleState.On;
            base.OnClick(e);
        }
    }

    public class RadSplitButtonElement : RadItem
    {
        public RadSplitButtonElement() : base(new ToolStripSplitButton()) { }

        public Size ArrowButtonMinSize { get; set; }
        /// <summary>
        /// DefaultItem is only stored: clicking the button doesn't click it, unlike Telerik, where
        /// the button's action part clicks the default item.
        /// </summary>
        public RadItem DefaultItem { get; set; }
        public RadDirection DropDownDirection { get; set; }
        public bool ExpandArrowButton { get; set; }
    }

    /// <summary>A row of a RadToolStrip.</summary>
    public class RadToolStripElement : RadItem
    {
        public RadItemCollection Items { get; } = new RadItemCollection(null);
    }

    /// <summary>A group of buttons in a RadToolStripElement.</summary>
    public class RadToolStripItem : RadItem
    {
        public RadItemCollection Items { get; } = new RadItemCollection(null);
    }

    /// <summary>Shows the buttons of all its elements' groups in one strip, groups split by a separator; built on EndInit.</summary>
    public class RadToolStrip : ToolStrip, ISupportInitialize
    {
        public RadElement RootElement { get; } = new RadElement();
        public new RadItemCollection Items { get; } = new RadItemCollection(null);
        public new Orientation Orientation { get; set; }
        public bool AllowDragging { get; set; }
        public bool AllowFloating { get; set; }
        public bool ShowOverFlowButton { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// All rows go into one strip, and groups or items added after EndInit don't show, since
        /// these collections tell no owner; Telerik lays each RadToolStripElement out as its own
        /// row and can drag and float them.
        /// </summary>
        public void EndInit()
        {
            base.Items.Clear();
            foreach (RadToolStripElement row in Items)
                foreach (RadToolStripItem group in row.Items)
                {
                    if (base.Items.Count > 0)
                        base.Items.Add(new ToolStripSeparator());
                    foreach (RadItem item in group.Items)
                        base.Items.Add(item.TS);
                }
        }
    }

    public class RadLabelElement : RadItem
    {
        public RadLabelElement() : base(new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft }) { }

        public bool TextWrap { get; set; }
        public bool AutoSize { get => TS.AutoSize; set => TS.AutoSize = value; }
        public Rectangle Bounds { get => TS.Bounds; set => TS.Size = value.Size; }
    }

    public class RadStatusStrip : StatusStrip, ISupportInitialize
    {
        public RadStatusStrip()
        {
            Items = new RadItemCollection(() => Items.To(base.Items));
            // Under Mono a fixed-size label makes an auto-sized status strip grow.
            AutoSize = false;
            Height = 24;
        }

        public RadElement RootElement { get; } = new RadElement();
        public new RadItemCollection Items { get; }
        public new RadStatusBarLayoutStyle LayoutStyle { get; set; }

        public void SetSpring(RadItem item, bool spring)
        {
            if (item.TS is ToolStripStatusLabel label)
                label.Spring = spring;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
