namespace Ralvanor.Editor
{
    partial class ExplorerWin
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.treeView = new Telerik.WinControls.UI.RadTreeView();
            this.radContextMenu1 = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.renameRMI = new Telerik.WinControls.UI.RadMenuItem();
            this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
            this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
            this.radContextMenuManager1 = new Telerik.WinControls.UI.RadContextMenuManager();
            this.radToolStrip1 = new Telerik.WinControls.UI.RadToolStrip();
            this.radToolStripElement1 = new Telerik.WinControls.UI.RadToolStripElement();
            this.radToolStripItem1 = new Telerik.WinControls.UI.RadToolStripItem();
            this.radButtonElement4 = new Telerik.WinControls.UI.RadButtonElement();
            this.radToolStripSeparatorItem1 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.radButtonElement1 = new Telerik.WinControls.UI.RadButtonElement();
            this.radToolStripSeparatorItem2 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            this.exportSceneBtn = new Telerik.WinControls.UI.RadButtonElement();
            this.radButtonElement3 = new Telerik.WinControls.UI.RadButtonElement();
            this.mainActionList = new ZennoVio.ActionList();
            this.deleteSceneAction = new ZennoVio.Action();
            this.newSubFolderAction = new ZennoVio.Action();
            this.refreshAction = new ZennoVio.Action();
            this.shareSceneBtn = new Telerik.WinControls.UI.RadButtonElement();
            this.radSplitButtonElement1 = new Telerik.WinControls.UI.RadSplitButtonElement();
            this.radToolStripSeparatorItem3 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radToolStrip1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainActionList)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.AccessibleName = "RadTreeView";
            this.treeView.AccessibleRole = System.Windows.Forms.AccessibleRole.List;
            this.treeView.AllowEdit = true;
            this.treeView.BackColor = System.Drawing.Color.Transparent;
            this.treeView.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("Tahoma", 8.6F);
            this.treeView.ForeColor = System.Drawing.SystemColors.ControlText;
            this.treeView.FullRowSelect = true;
            this.treeView.Location = new System.Drawing.Point(0, 51);
            this.treeView.Name = "treeView";
            this.treeView.PathSeparator = ".";
            this.radContextMenuManager1.SetRadContextMenu(this.treeView, this.radContextMenu1);
            this.treeView.ShowLines = true;
            this.treeView.Size = new System.Drawing.Size(292, 215);
            this.treeView.TabIndex = 0;
            this.treeView.Text = "Explorer";
            this.treeView.Edited += new System.EventHandler(this.treeView_Edited);
            this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // 
            // radContextMenu1
            // 
            this.radContextMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.renameRMI,
            this.radMenuSeparatorItem1,
            this.radMenuItem1});
            this.radContextMenu1.DropDownOpening += new System.ComponentModel.CancelEventHandler(this.radContextMenu1_DropDownOpening);
            // 
            // renameRMI
            // 
            this.renameRMI.HintText = "F2";
            this.renameRMI.Name = "renameRMI";
            this.renameRMI.Text = "Rename";
            // 
            // radMenuSeparatorItem1
            // 
            this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
            this.radMenuSeparatorItem1.Text = "radMenuSeparatorItem1";
            // 
            // radMenuItem1
            // 
            this.mainActionList.SetAction(this.radMenuItem1, this.deleteSceneAction);
            this.radMenuItem1.Image = global::Ralvanor.Editor.Properties.Resources.DeleteHS;
            this.radMenuItem1.Name = "radMenuItem1";
            this.radMenuItem1.Text = "Delete scene/folder";
            this.radMenuItem1.ToolTipText = "Delete scene/folder";
            // 
            // radToolStrip1
            // 
            this.radToolStrip1.AllowDragging = false;
            this.radToolStrip1.AllowFloating = false;
            this.radToolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radToolStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radToolStripElement1});
            this.radToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.radToolStrip1.MinimumSize = new System.Drawing.Size(5, 5);
            this.radToolStrip1.Name = "radToolStrip1";
            this.radToolStrip1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // radToolStrip1.RootElement
            // 
            this.radToolStrip1.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.radToolStrip1.RootElement.MinSize = new System.Drawing.Size(5, 5);
            this.radToolStrip1.ShowOverFlowButton = true;
            this.radToolStrip1.Size = new System.Drawing.Size(292, 51);
            this.radToolStrip1.TabIndex = 3;
            this.radToolStrip1.Text = "radToolStrip1";
            // 
            // radToolStripElement1
            // 
            this.radToolStripElement1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radToolStripItem1});
            this.radToolStripElement1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.radToolStripElement1.MinSize = new System.Drawing.Size(0, 21);
            this.radToolStripElement1.Name = "radToolStripElement1";
            // 
            // radToolStripItem1
            // 
            this.radToolStripItem1.Class = "ToolStripItem";
            this.radToolStripItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radButtonElement4,
            this.radToolStripSeparatorItem1,
            this.radButtonElement1,
            this.radToolStripSeparatorItem2,
            this.exportSceneBtn,
            this.shareSceneBtn,
            this.radToolStripSeparatorItem3,
            this.radButtonElement3});
            this.radToolStripItem1.Key = "0";
            this.radToolStripItem1.MinSize = new System.Drawing.Size(25, 21);
            this.radToolStripItem1.Name = "radToolStripItem1";
            this.radToolStripItem1.Text = "Explorer tool strip";
            // 
            // radButtonElement4
            // 
            this.mainActionList.SetAction(this.radButtonElement4, this.newSubFolderAction);
            this.radButtonElement4.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonElement4.CanFocus = true;
            this.radButtonElement4.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radButtonElement4.Image = global::Ralvanor.Editor.Properties.Resources.folderadd;
            this.radButtonElement4.Name = "radButtonElement4";
            this.radButtonElement4.ShowBorder = false;
            this.radButtonElement4.Text = "New sub folder";
            this.radButtonElement4.ToolTipText = "Create a new sub folder";
            // 
            // radToolStripSeparatorItem1
            // 
            this.radToolStripSeparatorItem1.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radToolStripSeparatorItem1.MinSize = new System.Drawing.Size(2, 0);
            this.radToolStripSeparatorItem1.Name = "radToolStripSeparatorItem1";
            this.radToolStripSeparatorItem1.Text = "radToolStripSeparatorItem1";
            // 
            // radButtonElement1
            // 
            this.mainActionList.SetAction(this.radButtonElement1, this.deleteSceneAction);
            this.radButtonElement1.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonElement1.CanFocus = true;
            this.radButtonElement1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radButtonElement1.Image = global::Ralvanor.Editor.Properties.Resources.DeleteHS;
            this.radButtonElement1.Name = "radButtonElement1";
            this.radButtonElement1.ShowBorder = false;
            this.radButtonElement1.Text = "Delete scene/folder";
            this.radButtonElement1.ToolTipText = "Delete scene/folder";
            // 
            // radToolStripSeparatorItem2
            // 
            this.radToolStripSeparatorItem2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radToolStripSeparatorItem2.MinSize = new System.Drawing.Size(2, 0);
            this.radToolStripSeparatorItem2.Name = "radToolStripSeparatorItem2";
            this.radToolStripSeparatorItem2.Text = "radToolStripSeparatorItem2";
            // 
            // exportSceneBtn
            // 
            this.exportSceneBtn.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.exportSceneBtn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.exportSceneBtn.Image = global::Ralvanor.Editor.Properties.Resources.sceneexport;
            this.exportSceneBtn.Name = "exportSceneBtn";
            this.exportSceneBtn.ShowBorder = false;
            this.exportSceneBtn.Text = "Export scene";
            this.exportSceneBtn.ToolTipText = "Export the selected scene to a .p9d file";
            this.exportSceneBtn.Click += new System.EventHandler(this.exportSceneBtn_Click);
            // 
            // radButtonElement3
            // 
            this.mainActionList.SetAction(this.radButtonElement3, this.refreshAction);
            this.radButtonElement3.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radButtonElement3.CanFocus = true;
            this.radButtonElement3.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.radButtonElement3.Image = global::Ralvanor.Editor.Properties.Resources.refresh;
            this.radButtonElement3.Name = "radButtonElement3";
            this.radButtonElement3.ShowBorder = false;
            this.radButtonElement3.Text = "Refresh";
            this.radButtonElement3.ToolTipText = "Refresh scenes from disk";
            // 
            // mainActionList
            // 
            this.mainActionList.Actions.Add(this.deleteSceneAction);
            this.mainActionList.Actions.Add(this.newSubFolderAction);
            this.mainActionList.Actions.Add(this.refreshAction);
            this.mainActionList.ContainerControl = this;
            // 
            // deleteSceneAction
            // 
            this.deleteSceneAction.Image = global::Ralvanor.Editor.Properties.Resources.DeleteHS;
            this.deleteSceneAction.Text = "Delete scene/folder";
            this.deleteSceneAction.ToolTipText = "Delete scene/folder";
            this.deleteSceneAction.Execute += new System.EventHandler(this.deleteSceneAction_Execute);
            // 
            // newSubFolderAction
            // 
            this.newSubFolderAction.Image = global::Ralvanor.Editor.Properties.Resources.folderadd;
            this.newSubFolderAction.Text = "New sub folder";
            this.newSubFolderAction.ToolTipText = "Create a new sub folder";
            this.newSubFolderAction.Execute += new System.EventHandler(this.newSubFolderAction_Execute);
            // 
            // refreshAction
            // 
            this.refreshAction.Image = global::Ralvanor.Editor.Properties.Resources.refresh;
            this.refreshAction.Text = "Refresh";
            this.refreshAction.ToolTipText = "Refresh";
            this.refreshAction.Execute += new System.EventHandler(this.refreshAction_Execute);
            // 
            // shareSceneBtn
            // 
            this.shareSceneBtn.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.shareSceneBtn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            this.shareSceneBtn.Image = global::Ralvanor.Editor.Properties.Resources.sceneshare;
            this.shareSceneBtn.Name = "shareSceneBtn";
            this.shareSceneBtn.ShowBorder = false;
            this.shareSceneBtn.Text = "Share a scene";
            this.shareSceneBtn.ToolTipText = "Open ralvanor.example where you can share an exported scene with others";
            this.shareSceneBtn.Click += new System.EventHandler(this.shareSceneBtn_Click);
            // 
            // radSplitButtonElement1
            // 
            this.radSplitButtonElement1.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radSplitButtonElement1.ArrowButtonMinSize = new System.Drawing.Size(12, 12);
            this.radSplitButtonElement1.DefaultItem = null;
            this.radSplitButtonElement1.DropDownDirection = Telerik.WinControls.UI.RadDirection.Down;
            this.radSplitButtonElement1.ExpandArrowButton = false;
            this.radSplitButtonElement1.Name = "radSplitButtonElement1";
            this.radSplitButtonElement1.Text = "radSplitButtonElement1";
            this.radSplitButtonElement1.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.radSplitButtonElement1.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            // 
            // radToolStripSeparatorItem3
            // 
            this.radToolStripSeparatorItem3.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.radToolStripSeparatorItem3.MinSize = new System.Drawing.Size(2, 0);
            this.radToolStripSeparatorItem3.Name = "radToolStripSeparatorItem3";
            this.radToolStripSeparatorItem3.Text = "radToolStripSeparatorItem3";
            // 
            // ExplorerWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.radToolStrip1);
            this.Name = "ExplorerWin";
            this.Size = new System.Drawing.Size(292, 266);
            this.Load += new System.EventHandler(this.ExplorerWin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radToolStrip1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainActionList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadTreeView treeView;
        private Telerik.WinControls.UI.RadContextMenu radContextMenu1;
        private Telerik.WinControls.UI.RadMenuItem renameRMI;
        private Telerik.WinControls.UI.RadContextMenuManager radContextMenuManager1;
        private Telerik.WinControls.UI.RadToolStrip radToolStrip1;
        private Telerik.WinControls.UI.RadToolStripElement radToolStripElement1;
        private Telerik.WinControls.UI.RadToolStripItem radToolStripItem1;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement1;
        private ZennoVio.ActionList mainActionList;
        private ZennoVio.Action deleteSceneAction;
        private ZennoVio.Action newSubFolderAction;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement4;
        private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
        private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
        private ZennoVio.Action refreshAction;
        private Telerik.WinControls.UI.RadButtonElement radButtonElement3;
        private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem2;
        private Telerik.WinControls.UI.RadButtonElement exportSceneBtn;
        private Telerik.WinControls.UI.RadButtonElement shareSceneBtn;
        private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem3;
        private Telerik.WinControls.UI.RadSplitButtonElement radSplitButtonElement1;


    }
}
