namespace Ralvanor.Editor
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			Telerik.WinControls.UI.Docking.GuidToNameMapping guidToNameMapping1 = new Telerik.WinControls.UI.Docking.GuidToNameMapping();
			Telerik.WinControls.UI.Docking.GuidToNameMapping guidToNameMapping2 = new Telerik.WinControls.UI.Docking.GuidToNameMapping();
			Telerik.WinControls.UI.Docking.GuidToNameMapping guidToNameMapping3 = new Telerik.WinControls.UI.Docking.GuidToNameMapping();
			Telerik.WinControls.UI.Docking.GuidToNameMapping guidToNameMapping4 = new Telerik.WinControls.UI.Docking.GuidToNameMapping();
			Telerik.WinControls.UI.Docking.GuidToNameMapping guidToNameMapping5 = new Telerik.WinControls.UI.Docking.GuidToNameMapping();
			this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
			this.radMenuItem1 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem6 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem1 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.saveProjectMI = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem8 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem2 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.radMenuItem5 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem2 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem10 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem11 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem12 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem13 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem3 = new Telerik.WinControls.UI.RadMenuItem();
			this.takeScreenshotMBtn = new Telerik.WinControls.UI.RadMenuItem();
			this.captureSoundMI = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem4 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.optionsMBtn = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem4 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuItem9 = new Telerik.WinControls.UI.RadMenuItem();
			this.radMenuSeparatorItem3 = new Telerik.WinControls.UI.RadMenuSeparatorItem();
			this.aboutMBtn = new Telerik.WinControls.UI.RadMenuItem();
			this.radToolStrip1 = new Telerik.WinControls.UI.RadToolStrip();
			this.radToolStripElement1 = new Telerik.WinControls.UI.RadToolStripElement();
			this.radToolStripItem1 = new Telerik.WinControls.UI.RadToolStripItem();
			this.newBtn = new Telerik.WinControls.UI.RadButtonElement();
			this.radButtonElement1 = new Telerik.WinControls.UI.RadButtonElement();
			this.saveBtn = new Telerik.WinControls.UI.RadButtonElement();
			this.radToolStripItem2 = new Telerik.WinControls.UI.RadToolStripItem();
			this.captureSoundBtn = new Telerik.WinControls.UI.RadToggleButtonElement();
			this.radButtonElement2 = new Telerik.WinControls.UI.RadButtonElement();
			this.captureBtn = new Telerik.WinControls.UI.RadButtonElement();
			this.dockManager = new Telerik.WinControls.UI.Docking.RadDock();
			this.explorerDP = new Telerik.WinControls.UI.Docking.ToolWindow();
			this.explorerWin1 = new Ralvanor.Editor.ExplorerWin();
			this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
			this.toolTabStrip1 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
			this.toolTabStrip2 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
			this.nodesDP = new Telerik.WinControls.UI.Docking.ToolWindow();
			this.nodesWin1 = new Ralvanor.Editor.NodesWin();
			this.documentContainer2 = new Telerik.WinControls.UI.Docking.DocumentContainer();
			this.radSplitContainer2 = new Telerik.WinControls.UI.RadSplitContainer();
			this.toolTabStrip3 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
			this.portsDP = new Telerik.WinControls.UI.Docking.ToolWindow();
			this.propertyWin1 = new Ralvanor.Editor.Windows.PropertyWin();
			this.toolTabStrip4 = new Telerik.WinControls.UI.Docking.ToolTabStrip();
			this.renderDP = new Telerik.WinControls.UI.Docking.ToolWindow();
			this.renderWin1 = new Ralvanor.Editor.RenderWin();
			this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
			this.radLabelElement2 = new Telerik.WinControls.UI.RadLabelElement();
			this.radToolStripSeparatorItem1 = new Telerik.WinControls.UI.RadToolStripSeparatorItem();
			this.fpsLbl = new Telerik.WinControls.UI.RadLabelElement();
			this.exitAction = new ZennoVio.Action();
			this.aboutAction = new ZennoVio.Action();
			this.projectSaveAsAction = new ZennoVio.Action();
			this.projectNewAction = new ZennoVio.Action();
			this.projectSaveAction = new ZennoVio.Action();
			this.viewExplorerAction = new ZennoVio.Action();
			this.viewNodesAction = new ZennoVio.Action();
			this.viewPortsAction = new ZennoVio.Action();
			this.viewRenderAction = new ZennoVio.Action();
			this.snapshotAction = new ZennoVio.Action();
			this.onlineDocAction = new ZennoVio.Action();
			this.mainActions = new ZennoVio.ActionList();
			this.captureSoundAction = new ZennoVio.Action();
			this.fpsLockAction = new ZennoVio.Action();
			((System.ComponentModel.ISupportInitialize)(this.radMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radToolStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
			this.dockManager.SuspendLayout();
			this.explorerDP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).BeginInit();
			this.radSplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).BeginInit();
			this.toolTabStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip2)).BeginInit();
			this.toolTabStrip2.SuspendLayout();
			this.nodesDP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.documentContainer2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radSplitContainer2)).BeginInit();
			this.radSplitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).BeginInit();
			this.toolTabStrip3.SuspendLayout();
			this.portsDP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip4)).BeginInit();
			this.toolTabStrip4.SuspendLayout();
			this.renderDP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainActions)).BeginInit();
			this.SuspendLayout();
			// 
			// radMenu1
			// 
			this.radMenu1.AllowMerge = false;
			this.radMenu1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem1,
            this.radMenuItem2,
            this.radMenuItem3,
            this.radMenuItem4});
			resources.ApplyResources(this.radMenu1, "radMenu1");
			this.radMenu1.Name = "radMenu1";
			// 
			// 
			// 
			this.radMenu1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radMenu1.RootElement.Alignment")));
			this.radMenu1.RootElement.AngleTransform = ((float)(resources.GetObject("radMenu1.RootElement.AngleTransform")));
			this.radMenu1.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.radMenu1.RootElement.FlipText = ((bool)(resources.GetObject("radMenu1.RootElement.FlipText")));
			this.radMenu1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radMenu1.RootElement.Margin")));
			this.radMenu1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radMenu1.RootElement.Padding")));
			this.radMenu1.RootElement.Text = resources.GetString("radMenu1.RootElement.Text");
			this.radMenu1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radMenu1.RootElement.TextOrientation")));
			// 
			// radMenuItem1
			// 
			resources.ApplyResources(this.radMenuItem1, "radMenuItem1");
			this.radMenuItem1.ClickMode = Telerik.WinControls.ClickMode.Press;
			this.radMenuItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem6,
            this.radMenuSeparatorItem1,
            this.saveProjectMI,
            this.radMenuItem8,
            this.radMenuSeparatorItem2,
            this.radMenuItem5});
			this.radMenuItem1.Name = "radMenuItem1";
			this.radMenuItem1.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
			this.radMenuItem1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// radMenuItem6
			// 
			this.mainActions.SetAction(this.radMenuItem6, this.projectNewAction);
			resources.ApplyResources(this.radMenuItem6, "radMenuItem6");
			this.radMenuItem6.HintText = "Ctrl+N";
			this.radMenuItem6.Image = global::Ralvanor.Editor.Properties.Resources.page_white;
			this.radMenuItem6.Name = "radMenuItem6";
			// 
			// radMenuSeparatorItem1
			// 
			resources.ApplyResources(this.radMenuSeparatorItem1, "radMenuSeparatorItem1");
			this.radMenuSeparatorItem1.Name = "radMenuSeparatorItem1";
			// 
			// saveProjectMI
			// 
			this.mainActions.SetAction(this.saveProjectMI, this.projectSaveAction);
			resources.ApplyResources(this.saveProjectMI, "saveProjectMI");
			this.saveProjectMI.HintText = "Ctrl+S";
			this.saveProjectMI.Image = global::Ralvanor.Editor.Properties.Resources.saveHS;
			this.saveProjectMI.Name = "saveProjectMI";
			this.saveProjectMI.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// radMenuItem8
			// 
			this.mainActions.SetAction(this.radMenuItem8, this.projectSaveAsAction);
			resources.ApplyResources(this.radMenuItem8, "radMenuItem8");
			this.radMenuItem8.Name = "radMenuItem8";
			// 
			// radMenuSeparatorItem2
			// 
			resources.ApplyResources(this.radMenuSeparatorItem2, "radMenuSeparatorItem2");
			this.radMenuSeparatorItem2.Class = "";
			this.radMenuSeparatorItem2.Name = "radMenuSeparatorItem2";
			// 
			// radMenuItem5
			// 
			this.mainActions.SetAction(this.radMenuItem5, this.exitAction);
			resources.ApplyResources(this.radMenuItem5, "radMenuItem5");
			this.radMenuItem5.Name = "radMenuItem5";
			this.radMenuItem5.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// radMenuItem2
			// 
			resources.ApplyResources(this.radMenuItem2, "radMenuItem2");
			this.radMenuItem2.ClickMode = Telerik.WinControls.ClickMode.Press;
			this.radMenuItem2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem10,
            this.radMenuItem11,
            this.radMenuItem12,
            this.radMenuItem13});
			this.radMenuItem2.Name = "radMenuItem2";
			this.radMenuItem2.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
			this.radMenuItem2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// radMenuItem10
			// 
			this.mainActions.SetAction(this.radMenuItem10, this.viewExplorerAction);
			resources.ApplyResources(this.radMenuItem10, "radMenuItem10");
			this.radMenuItem10.Name = "radMenuItem10";
			// 
			// radMenuItem11
			// 
			this.mainActions.SetAction(this.radMenuItem11, this.viewNodesAction);
			resources.ApplyResources(this.radMenuItem11, "radMenuItem11");
			this.radMenuItem11.Name = "radMenuItem11";
			// 
			// radMenuItem12
			// 
			this.mainActions.SetAction(this.radMenuItem12, this.viewPortsAction);
			resources.ApplyResources(this.radMenuItem12, "radMenuItem12");
			this.radMenuItem12.Name = "radMenuItem12";
			// 
			// radMenuItem13
			// 
			this.mainActions.SetAction(this.radMenuItem13, this.viewRenderAction);
			resources.ApplyResources(this.radMenuItem13, "radMenuItem13");
			this.radMenuItem13.Name = "radMenuItem13";
			// 
			// radMenuItem3
			// 
			resources.ApplyResources(this.radMenuItem3, "radMenuItem3");
			this.radMenuItem3.ClickMode = Telerik.WinControls.ClickMode.Press;
			this.radMenuItem3.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.takeScreenshotMBtn,
            this.captureSoundMI,
            this.radMenuSeparatorItem4,
            this.optionsMBtn});
			this.radMenuItem3.Name = "radMenuItem3";
			this.radMenuItem3.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
			this.radMenuItem3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// takeScreenshotMBtn
			// 
			this.mainActions.SetAction(this.takeScreenshotMBtn, this.snapshotAction);
			resources.ApplyResources(this.takeScreenshotMBtn, "takeScreenshotMBtn");
			this.takeScreenshotMBtn.HintText = "F9";
			this.takeScreenshotMBtn.Image = global::Ralvanor.Editor.Properties.Resources.page_white_camera;
			this.takeScreenshotMBtn.Name = "takeScreenshotMBtn";
			this.takeScreenshotMBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// captureSoundMI
			// 
			this.mainActions.SetAction(this.captureSoundMI, this.captureSoundAction);
			resources.ApplyResources(this.captureSoundMI, "captureSoundMI");
			this.captureSoundMI.Image = global::Ralvanor.Editor.Properties.Resources.capturesound;
			this.captureSoundMI.Name = "captureSoundMI";
			// 
			// radMenuSeparatorItem4
			// 
			resources.ApplyResources(this.radMenuSeparatorItem4, "radMenuSeparatorItem4");
			this.radMenuSeparatorItem4.Name = "radMenuSeparatorItem4";
			// 
			// optionsMBtn
			// 
			resources.ApplyResources(this.optionsMBtn, "optionsMBtn");
			this.optionsMBtn.Name = "optionsMBtn";
			this.optionsMBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.optionsMBtn.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// radMenuItem4
			// 
			resources.ApplyResources(this.radMenuItem4, "radMenuItem4");
			this.radMenuItem4.ClickMode = Telerik.WinControls.ClickMode.Press;
			this.radMenuItem4.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radMenuItem9,
            this.radMenuSeparatorItem3,
            this.aboutMBtn});
			this.radMenuItem4.Name = "radMenuItem4";
			this.radMenuItem4.PopupDirection = Telerik.WinControls.UI.RadDirection.Down;
			this.radMenuItem4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// radMenuItem9
			// 
			this.mainActions.SetAction(this.radMenuItem9, this.onlineDocAction);
			resources.ApplyResources(this.radMenuItem9, "radMenuItem9");
			this.radMenuItem9.HintText = "F1";
			this.radMenuItem9.Name = "radMenuItem9";
			// 
			// radMenuSeparatorItem3
			// 
			resources.ApplyResources(this.radMenuSeparatorItem3, "radMenuSeparatorItem3");
			this.radMenuSeparatorItem3.Name = "radMenuSeparatorItem3";
			// 
			// aboutMBtn
			// 
			this.mainActions.SetAction(this.aboutMBtn, this.aboutAction);
			resources.ApplyResources(this.aboutMBtn, "aboutMBtn");
			this.aboutMBtn.Name = "aboutMBtn";
			this.aboutMBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// radToolStrip1
			// 
			this.radToolStrip1.AllowDragging = false;
			this.radToolStrip1.AllowFloating = false;
			this.radToolStrip1.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.radToolStrip1, "radToolStrip1");
			this.radToolStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radToolStripElement1});
			this.radToolStrip1.MinimumSize = new System.Drawing.Size(5, 5);
			this.radToolStrip1.Name = "radToolStrip1";
			this.radToolStrip1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// 
			// 
			this.radToolStrip1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radToolStrip1.RootElement.Alignment")));
			this.radToolStrip1.RootElement.AngleTransform = ((float)(resources.GetObject("radToolStrip1.RootElement.AngleTransform")));
			this.radToolStrip1.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
			this.radToolStrip1.RootElement.FlipText = ((bool)(resources.GetObject("radToolStrip1.RootElement.FlipText")));
			this.radToolStrip1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radToolStrip1.RootElement.Margin")));
			this.radToolStrip1.RootElement.MinSize = new System.Drawing.Size(5, 5);
			this.radToolStrip1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radToolStrip1.RootElement.Padding")));
			this.radToolStrip1.RootElement.Text = resources.GetString("radToolStrip1.RootElement.Text");
			this.radToolStrip1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radToolStrip1.RootElement.TextOrientation")));
			this.radToolStrip1.ShowOverFlowButton = true;
			// 
			// radToolStripElement1
			// 
			resources.ApplyResources(this.radToolStripElement1, "radToolStripElement1");
			this.radToolStripElement1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radToolStripItem1,
            this.radToolStripItem2});
			this.radToolStripElement1.MinSize = new System.Drawing.Size(0, 21);
			this.radToolStripElement1.Name = "radToolStripElement1";
			// 
			// radToolStripItem1
			// 
			resources.ApplyResources(this.radToolStripItem1, "radToolStripItem1");
			this.radToolStripItem1.Class = "ToolStripItem";
			this.radToolStripItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.newBtn,
            this.radButtonElement1,
            this.saveBtn});
			this.radToolStripItem1.Key = "0";
			this.radToolStripItem1.MinSize = new System.Drawing.Size(25, 21);
			this.radToolStripItem1.Name = "radToolStripItem1";
			// 
			// newBtn
			// 
			this.mainActions.SetAction(this.newBtn, this.projectNewAction);
			resources.ApplyResources(this.newBtn, "newBtn");
			this.newBtn.CanFocus = true;
			this.newBtn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.newBtn.Image = global::Ralvanor.Editor.Properties.Resources.page_white;
			this.newBtn.Name = "newBtn";
			this.newBtn.ShowBorder = false;
			// 
			// radButtonElement1
			// 
			resources.ApplyResources(this.radButtonElement1, "radButtonElement1");
			this.radButtonElement1.CanFocus = true;
			this.radButtonElement1.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.radButtonElement1.Image = global::Ralvanor.Editor.Properties.Resources.projectload;
			this.radButtonElement1.Name = "radButtonElement1";
			this.radButtonElement1.ShowBorder = false;
			// 
			// saveBtn
			// 
			this.mainActions.SetAction(this.saveBtn, this.projectSaveAction);
			resources.ApplyResources(this.saveBtn, "saveBtn");
			this.saveBtn.CanFocus = true;
			this.saveBtn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.saveBtn.Image = global::Ralvanor.Editor.Properties.Resources.saveHS;
			this.saveBtn.Name = "saveBtn";
			this.saveBtn.ShowBorder = false;
			// 
			// radToolStripItem2
			// 
			resources.ApplyResources(this.radToolStripItem2, "radToolStripItem2");
			this.radToolStripItem2.Class = "ToolStripItem";
			this.radToolStripItem2.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.captureSoundBtn,
            this.radButtonElement2,
            this.captureBtn});
			this.radToolStripItem2.Key = "2";
			this.radToolStripItem2.MinSize = new System.Drawing.Size(25, 21);
			this.radToolStripItem2.Name = "radToolStripItem2";
			// 
			// captureSoundBtn
			// 
			this.mainActions.SetAction(this.captureSoundBtn, this.captureSoundAction);
			resources.ApplyResources(this.captureSoundBtn, "captureSoundBtn");
			this.captureSoundBtn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.captureSoundBtn.Image = global::Ralvanor.Editor.Properties.Resources.capturesound;
			this.captureSoundBtn.Name = "captureSoundBtn";
			this.captureSoundBtn.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			// 
			// radButtonElement2
			// 
			this.mainActions.SetAction(this.radButtonElement2, this.fpsLockAction);
			resources.ApplyResources(this.radButtonElement2, "radButtonElement2");
			this.radButtonElement2.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.radButtonElement2.Image = global::Ralvanor.Editor.Properties.Resources.fpslock;
			this.radButtonElement2.Name = "radButtonElement2";
			this.radButtonElement2.ShowBorder = false;
			// 
			// captureBtn
			// 
			this.mainActions.SetAction(this.captureBtn, this.snapshotAction);
			resources.ApplyResources(this.captureBtn, "captureBtn");
			this.captureBtn.CanFocus = true;
			this.captureBtn.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
			this.captureBtn.Image = global::Ralvanor.Editor.Properties.Resources.page_white_camera;
			this.captureBtn.Name = "captureBtn";
			this.captureBtn.ShowBorder = false;
			// 
			// dockManager
			// 
			this.dockManager.ActiveWindow = this.explorerDP;
			this.dockManager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.dockManager.CausesValidation = false;
			this.dockManager.Controls.Add(this.radSplitContainer1);
			this.dockManager.Controls.Add(this.documentContainer2);
			this.dockManager.Controls.Add(this.radSplitContainer2);
			resources.ApplyResources(this.dockManager, "dockManager");
			// 
			// 
			// 
			this.dockManager.DocumentManager.DocumentInsertOrder = Telerik.WinControls.UI.Docking.DockWindowInsertOrder.InFront;
			guidToNameMapping1.Guid = new System.Guid("16c8cff6-1063-452c-8b4b-90f6d4616a3e");
			guidToNameMapping1.Name = "toolWindow1";
			guidToNameMapping2.Guid = new System.Guid("1f459586-cdc5-44d3-bfe4-08099c2d6cfc");
			guidToNameMapping2.Name = "toolWindow2";
			guidToNameMapping3.Guid = new System.Guid("00000000-0000-0000-0000-000000000000");
			guidToNameMapping3.Name = "";
			guidToNameMapping4.Guid = new System.Guid("b139feb6-a245-476d-be99-8e68aa3336cc");
			guidToNameMapping4.Name = "toolWindow3";
			guidToNameMapping5.Guid = new System.Guid("62d7f2e7-3585-4695-bf7c-3bfe479842be");
			guidToNameMapping5.Name = "toolWindow4";
			this.dockManager.GuidToNameMappings.Add(guidToNameMapping1);
			this.dockManager.GuidToNameMappings.Add(guidToNameMapping2);
			this.dockManager.GuidToNameMappings.Add(guidToNameMapping3);
			this.dockManager.GuidToNameMappings.Add(guidToNameMapping4);
			this.dockManager.GuidToNameMappings.Add(guidToNameMapping5);
			this.dockManager.IsCleanUpTarget = true;
			// 
			// 
			// 
			this.dockManager.MainDocumentContainer = this.documentContainer2;
			this.dockManager.Name = "dockManager";
			// 
			// 
			// 
			this.dockManager.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("dockManager.RootElement.Alignment")));
			this.dockManager.RootElement.AngleTransform = ((float)(resources.GetObject("dockManager.RootElement.AngleTransform")));
			this.dockManager.RootElement.FlipText = ((bool)(resources.GetObject("dockManager.RootElement.FlipText")));
			this.dockManager.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("dockManager.RootElement.Margin")));
			this.dockManager.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.dockManager.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("dockManager.RootElement.Padding")));
			this.dockManager.RootElement.Text = resources.GetString("dockManager.RootElement.Text");
			this.dockManager.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("dockManager.RootElement.TextOrientation")));
			this.dockManager.SplitterWidth = 4;
			this.dockManager.TabStop = false;
			this.dockManager.DockWindowClosing += new Telerik.WinControls.UI.Docking.DockWindowCancelEventHandler(this.dockManager_DockWindowClosing);
			this.dockManager.ActiveWindowChanged += new Telerik.WinControls.UI.Docking.DockWindowEventHandler(this.dockManager_ActiveWindowChanged);
			// 
			// explorerDP
			// 
			this.explorerDP.Controls.Add(this.explorerWin1);
			resources.ApplyResources(this.explorerDP, "explorerDP");
			this.explorerDP.Name = "explorerDP";
			// 
			// explorerWin1
			// 
			this.explorerWin1.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.explorerWin1, "explorerWin1");
			this.explorerWin1.Name = "explorerWin1";
			// 
			// radSplitContainer1
			// 
			this.radSplitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.radSplitContainer1.CausesValidation = false;
			this.radSplitContainer1.Controls.Add(this.toolTabStrip1);
			this.radSplitContainer1.Controls.Add(this.toolTabStrip2);
			this.radSplitContainer1.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.radSplitContainer1.IsCleanUpTarget = true;
			resources.ApplyResources(this.radSplitContainer1, "radSplitContainer1");
			this.radSplitContainer1.Name = "radSplitContainer1";
			// 
			// 
			// 
			this.radSplitContainer1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radSplitContainer1.RootElement.Alignment")));
			this.radSplitContainer1.RootElement.AngleTransform = ((float)(resources.GetObject("radSplitContainer1.RootElement.AngleTransform")));
			this.radSplitContainer1.RootElement.FlipText = ((bool)(resources.GetObject("radSplitContainer1.RootElement.FlipText")));
			this.radSplitContainer1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radSplitContainer1.RootElement.Margin")));
			this.radSplitContainer1.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.radSplitContainer1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radSplitContainer1.RootElement.Padding")));
			this.radSplitContainer1.RootElement.Text = resources.GetString("radSplitContainer1.RootElement.Text");
			this.radSplitContainer1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radSplitContainer1.RootElement.TextOrientation")));
			this.radSplitContainer1.SizeInfo.AbsoluteSize = new System.Drawing.Size(217, 200);
			this.radSplitContainer1.SizeInfo.SplitterCorrection = new System.Drawing.Size(17, 0);
			this.radSplitContainer1.SplitterWidth = 4;
			this.radSplitContainer1.TabStop = false;
			// 
			// toolTabStrip1
			// 
			this.toolTabStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.toolTabStrip1.CausesValidation = false;
			this.toolTabStrip1.Controls.Add(this.explorerDP);
			resources.ApplyResources(this.toolTabStrip1, "toolTabStrip1");
			this.toolTabStrip1.Name = "toolTabStrip1";
			// 
			// 
			// 
			this.toolTabStrip1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip1.RootElement.Alignment")));
			this.toolTabStrip1.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip1.RootElement.AngleTransform")));
			this.toolTabStrip1.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip1.RootElement.FlipText")));
			this.toolTabStrip1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip1.RootElement.Margin")));
			this.toolTabStrip1.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.toolTabStrip1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip1.RootElement.Padding")));
			this.toolTabStrip1.RootElement.Text = resources.GetString("toolTabStrip1.RootElement.Text");
			this.toolTabStrip1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip1.RootElement.TextOrientation")));
			this.toolTabStrip1.SelectedIndex = 0;
			this.toolTabStrip1.TabStop = false;
			// 
			// toolTabStrip2
			// 
			this.toolTabStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.toolTabStrip2.Controls.Add(this.nodesDP);
			resources.ApplyResources(this.toolTabStrip2, "toolTabStrip2");
			this.toolTabStrip2.Name = "toolTabStrip2";
			// 
			// 
			// 
			this.toolTabStrip2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip2.RootElement.Alignment")));
			this.toolTabStrip2.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip2.RootElement.AngleTransform")));
			this.toolTabStrip2.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip2.RootElement.FlipText")));
			this.toolTabStrip2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip2.RootElement.Margin")));
			this.toolTabStrip2.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.toolTabStrip2.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip2.RootElement.Padding")));
			this.toolTabStrip2.RootElement.Text = resources.GetString("toolTabStrip2.RootElement.Text");
			this.toolTabStrip2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip2.RootElement.TextOrientation")));
			this.toolTabStrip2.SelectedIndex = 0;
			this.toolTabStrip2.TabStop = false;
			// 
			// nodesDP
			// 
			this.nodesDP.Controls.Add(this.nodesWin1);
			resources.ApplyResources(this.nodesDP, "nodesDP");
			this.nodesDP.Name = "nodesDP";
			// 
			// nodesWin1
			// 
			resources.ApplyResources(this.nodesWin1, "nodesWin1");
			this.nodesWin1.Name = "nodesWin1";
			// 
			// documentContainer2
			// 
			this.documentContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			resources.ApplyResources(this.documentContainer2, "documentContainer2");
			this.documentContainer2.Name = "documentContainer2";
			// 
			// 
			// 
			this.documentContainer2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("documentContainer2.RootElement.Alignment")));
			this.documentContainer2.RootElement.AngleTransform = ((float)(resources.GetObject("documentContainer2.RootElement.AngleTransform")));
			this.documentContainer2.RootElement.FlipText = ((bool)(resources.GetObject("documentContainer2.RootElement.FlipText")));
			this.documentContainer2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("documentContainer2.RootElement.Margin")));
			this.documentContainer2.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.documentContainer2.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("documentContainer2.RootElement.Padding")));
			this.documentContainer2.RootElement.Text = resources.GetString("documentContainer2.RootElement.Text");
			this.documentContainer2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("documentContainer2.RootElement.TextOrientation")));
			this.documentContainer2.SizeInfo.AbsoluteSize = new System.Drawing.Size(638, 200);
			this.documentContainer2.SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Fill;
			this.documentContainer2.SizeInfo.SplitterCorrection = new System.Drawing.Size(-82, 0);
			this.documentContainer2.SplitterWidth = 4;
			this.documentContainer2.TabStop = false;
			// 
			// radSplitContainer2
			// 
			this.radSplitContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.radSplitContainer2.Controls.Add(this.toolTabStrip3);
			this.radSplitContainer2.Controls.Add(this.toolTabStrip4);
			this.radSplitContainer2.IsCleanUpTarget = true;
			resources.ApplyResources(this.radSplitContainer2, "radSplitContainer2");
			this.radSplitContainer2.Name = "radSplitContainer2";
			// 
			// 
			// 
			this.radSplitContainer2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radSplitContainer2.RootElement.Alignment")));
			this.radSplitContainer2.RootElement.AngleTransform = ((float)(resources.GetObject("radSplitContainer2.RootElement.AngleTransform")));
			this.radSplitContainer2.RootElement.FlipText = ((bool)(resources.GetObject("radSplitContainer2.RootElement.FlipText")));
			this.radSplitContainer2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radSplitContainer2.RootElement.Margin")));
			this.radSplitContainer2.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.radSplitContainer2.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radSplitContainer2.RootElement.Padding")));
			this.radSplitContainer2.RootElement.Text = resources.GetString("radSplitContainer2.RootElement.Text");
			this.radSplitContainer2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radSplitContainer2.RootElement.TextOrientation")));
			this.radSplitContainer2.SizeInfo.AbsoluteSize = new System.Drawing.Size(265, 200);
			this.radSplitContainer2.SizeInfo.SplitterCorrection = new System.Drawing.Size(65, 0);
			this.radSplitContainer2.SplitterWidth = 4;
			this.radSplitContainer2.TabStop = false;
			// 
			// toolTabStrip3
			// 
			this.toolTabStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.toolTabStrip3.Controls.Add(this.portsDP);
			resources.ApplyResources(this.toolTabStrip3, "toolTabStrip3");
			this.toolTabStrip3.Name = "toolTabStrip3";
			// 
			// 
			// 
			this.toolTabStrip3.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip3.RootElement.Alignment")));
			this.toolTabStrip3.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip3.RootElement.AngleTransform")));
			this.toolTabStrip3.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip3.RootElement.FlipText")));
			this.toolTabStrip3.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip3.RootElement.Margin")));
			this.toolTabStrip3.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.toolTabStrip3.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip3.RootElement.Padding")));
			this.toolTabStrip3.RootElement.Text = resources.GetString("toolTabStrip3.RootElement.Text");
			this.toolTabStrip3.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip3.RootElement.TextOrientation")));
			this.toolTabStrip3.SelectedIndex = 0;
			this.toolTabStrip3.TabStop = false;
			// 
			// portsDP
			// 
			this.portsDP.Controls.Add(this.propertyWin1);
			resources.ApplyResources(this.portsDP, "portsDP");
			this.portsDP.Name = "portsDP";
			// 
			// propertyWin1
			// 
			resources.ApplyResources(this.propertyWin1, "propertyWin1");
			this.propertyWin1.Name = "propertyWin1";
			// 
			// toolTabStrip4
			// 
			this.toolTabStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.toolTabStrip4.Controls.Add(this.renderDP);
			resources.ApplyResources(this.toolTabStrip4, "toolTabStrip4");
			this.toolTabStrip4.Name = "toolTabStrip4";
			// 
			// 
			// 
			this.toolTabStrip4.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("toolTabStrip4.RootElement.Alignment")));
			this.toolTabStrip4.RootElement.AngleTransform = ((float)(resources.GetObject("toolTabStrip4.RootElement.AngleTransform")));
			this.toolTabStrip4.RootElement.FlipText = ((bool)(resources.GetObject("toolTabStrip4.RootElement.FlipText")));
			this.toolTabStrip4.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip4.RootElement.Margin")));
			this.toolTabStrip4.RootElement.MinSize = new System.Drawing.Size(25, 25);
			this.toolTabStrip4.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("toolTabStrip4.RootElement.Padding")));
			this.toolTabStrip4.RootElement.Text = resources.GetString("toolTabStrip4.RootElement.Text");
			this.toolTabStrip4.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("toolTabStrip4.RootElement.TextOrientation")));
			this.toolTabStrip4.SelectedIndex = 0;
			this.toolTabStrip4.TabStop = false;
			// 
			// renderDP
			// 
			this.renderDP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(254)))));
			this.renderDP.Controls.Add(this.renderWin1);
			resources.ApplyResources(this.renderDP, "renderDP");
			this.renderDP.Name = "renderDP";
			// 
			// renderWin1
			// 
			this.renderWin1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.renderWin1, "renderWin1");
			this.renderWin1.Name = "renderWin1";
			// 
			// radStatusStrip1
			// 
			resources.ApplyResources(this.radStatusStrip1, "radStatusStrip1");
			this.radStatusStrip1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.radLabelElement2,
            this.radToolStripSeparatorItem1,
            this.fpsLbl});
			this.radStatusStrip1.LayoutStyle = Telerik.WinControls.UI.RadStatusBarLayoutStyle.Stack;
			this.radStatusStrip1.Name = "radStatusStrip1";
			// 
			// 
			// 
			this.radStatusStrip1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("radStatusStrip1.RootElement.Alignment")));
			this.radStatusStrip1.RootElement.AngleTransform = ((float)(resources.GetObject("radStatusStrip1.RootElement.AngleTransform")));
			this.radStatusStrip1.RootElement.FlipText = ((bool)(resources.GetObject("radStatusStrip1.RootElement.FlipText")));
			this.radStatusStrip1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("radStatusStrip1.RootElement.Margin")));
			this.radStatusStrip1.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("radStatusStrip1.RootElement.Padding")));
			this.radStatusStrip1.RootElement.Text = resources.GetString("radStatusStrip1.RootElement.Text");
			this.radStatusStrip1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("radStatusStrip1.RootElement.TextOrientation")));
			// 
			// radLabelElement2
			// 
			resources.ApplyResources(this.radLabelElement2, "radLabelElement2");
			this.radLabelElement2.Name = "radLabelElement2";
			this.radStatusStrip1.SetSpring(this.radLabelElement2, true);
			this.radLabelElement2.TextWrap = true;
			// 
			// radToolStripSeparatorItem1
			// 
			resources.ApplyResources(this.radToolStripSeparatorItem1, "radToolStripSeparatorItem1");
			this.radToolStripSeparatorItem1.Name = "radToolStripSeparatorItem1";
			this.radStatusStrip1.SetSpring(this.radToolStripSeparatorItem1, false);
			// 
			// fpsLbl
			// 
			resources.ApplyResources(this.fpsLbl, "fpsLbl");
			this.fpsLbl.AutoSize = false;
			this.fpsLbl.Bounds = new System.Drawing.Rectangle(0, 0, 120, 18);
			this.fpsLbl.Name = "fpsLbl";
			this.radStatusStrip1.SetSpring(this.fpsLbl, false);
			this.fpsLbl.TextWrap = true;
			// 
			// exitAction
			// 
			resources.ApplyResources(this.exitAction, "exitAction");
			this.exitAction.Execute += new System.EventHandler(this.exitAction_Execute);
			// 
			// aboutAction
			// 
			resources.ApplyResources(this.aboutAction, "aboutAction");
			this.aboutAction.Execute += new System.EventHandler(this.aboutAction_Execute);
			// 
			// projectSaveAsAction
			// 
			resources.ApplyResources(this.projectSaveAsAction, "projectSaveAsAction");
			this.projectSaveAsAction.Execute += new System.EventHandler(this.projectSaveAsAction_Execute);
			// 
			// projectNewAction
			// 
			this.projectNewAction.Image = global::Ralvanor.Editor.Properties.Resources.page_white;
			resources.ApplyResources(this.projectNewAction, "projectNewAction");
			this.projectNewAction.Execute += new System.EventHandler(this.projectNewAction_Execute);
			// 
			// projectSaveAction
			// 
			this.projectSaveAction.Image = global::Ralvanor.Editor.Properties.Resources.saveHS;
			resources.ApplyResources(this.projectSaveAction, "projectSaveAction");
			this.projectSaveAction.Execute += new System.EventHandler(this.projectSaveAction_Execute);
			// 
			// viewExplorerAction
			// 
			resources.ApplyResources(this.viewExplorerAction, "viewExplorerAction");
			this.viewExplorerAction.Execute += new System.EventHandler(this.viewExplorerAction_Execute);
			// 
			// viewNodesAction
			// 
			resources.ApplyResources(this.viewNodesAction, "viewNodesAction");
			this.viewNodesAction.Execute += new System.EventHandler(this.viewNodesAction_Execute);
			// 
			// viewPortsAction
			// 
			resources.ApplyResources(this.viewPortsAction, "viewPortsAction");
			this.viewPortsAction.Execute += new System.EventHandler(this.viewPortsAction_Execute);
			// 
			// viewRenderAction
			// 
			resources.ApplyResources(this.viewRenderAction, "viewRenderAction");
			this.viewRenderAction.Execute += new System.EventHandler(this.viewRenderAction_Execute);
			// 
			// snapshotAction
			// 
			this.snapshotAction.Image = global::Ralvanor.Editor.Properties.Resources.page_white_camera;
			resources.ApplyResources(this.snapshotAction, "snapshotAction");
			this.snapshotAction.Execute += new System.EventHandler(this.snapshotAction_Execute);
			// 
			// onlineDocAction
			// 
			resources.ApplyResources(this.onlineDocAction, "onlineDocAction");
			this.onlineDocAction.Execute += new System.EventHandler(this.onlineDocAction_Execute);
			// 
			// mainActions
			// 
			this.mainActions.Actions.Add(this.exitAction);
			this.mainActions.Actions.Add(this.aboutAction);
			this.mainActions.Actions.Add(this.snapshotAction);
			this.mainActions.Actions.Add(this.projectNewAction);
			this.mainActions.Actions.Add(this.projectSaveAction);
			this.mainActions.Actions.Add(this.projectSaveAsAction);
			this.mainActions.Actions.Add(this.onlineDocAction);
			this.mainActions.Actions.Add(this.viewPortsAction);
			this.mainActions.Actions.Add(this.viewExplorerAction);
			this.mainActions.Actions.Add(this.viewNodesAction);
			this.mainActions.Actions.Add(this.viewRenderAction);
			this.mainActions.Actions.Add(this.captureSoundAction);
			this.mainActions.Actions.Add(this.fpsLockAction);
			this.mainActions.ContainerControl = this;
			// 
			// captureSoundAction
			// 
			this.captureSoundAction.Checked = true;
			this.captureSoundAction.CheckState = System.Windows.Forms.CheckState.Checked;
			this.captureSoundAction.Image = global::Ralvanor.Editor.Properties.Resources.capturesound;
			resources.ApplyResources(this.captureSoundAction, "captureSoundAction");
			this.captureSoundAction.Execute += new System.EventHandler(this.captureSoundAction_Execute);
			// 
			// fpsLockAction
			// 
			this.fpsLockAction.Image = global::Ralvanor.Editor.Properties.Resources.fpslock;
			resources.ApplyResources(this.fpsLockAction, "fpsLockAction");
			this.fpsLockAction.Execute += new System.EventHandler(this.fpsLockAction_Execute);
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dockManager);
			this.Controls.Add(this.radStatusStrip1);
			this.Controls.Add(this.radToolStrip1);
			this.Controls.Add(this.radMenu1);
			this.KeyPreview = true;
			this.Name = "MainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.radMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radToolStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
			this.dockManager.ResumeLayout(false);
			this.explorerDP.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radSplitContainer1)).EndInit();
			this.radSplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip1)).EndInit();
			this.toolTabStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip2)).EndInit();
			this.toolTabStrip2.ResumeLayout(false);
			this.nodesDP.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.documentContainer2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radSplitContainer2)).EndInit();
			this.radSplitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip3)).EndInit();
			this.toolTabStrip3.ResumeLayout(false);
			this.portsDP.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.toolTabStrip4)).EndInit();
			this.toolTabStrip4.ResumeLayout(false);
			this.renderDP.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radStatusStrip1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainActions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private Telerik.WinControls.UI.RadMenu radMenu1;
		private Telerik.WinControls.UI.RadToolStrip radToolStrip1;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem1;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem2;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem3;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem4;
		private Telerik.WinControls.UI.RadToolStripElement radToolStripElement1;
		private Telerik.WinControls.UI.RadToolStripItem radToolStripItem1;
		private Telerik.WinControls.UI.RadButtonElement newBtn;
		private Telerik.WinControls.UI.RadButtonElement saveBtn;
		private Telerik.WinControls.UI.RadButtonElement captureBtn;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem5;
		private Telerik.WinControls.UI.RadMenuItem optionsMBtn;
		private Telerik.WinControls.UI.RadMenuItem takeScreenshotMBtn;
		private Telerik.WinControls.UI.RadMenuItem aboutMBtn;
		private ExplorerWin explorerWin1;
		private RenderWin renderWin1;
		private NodesWin nodesWin1;
		private Telerik.WinControls.UI.RadMenuItem saveProjectMI;
		private ZennoVio.ActionList mainActions;
		private ZennoVio.Action exitAction;
		private ZennoVio.Action aboutAction;
		private ZennoVio.Action snapshotAction;
		private ZennoVio.Action projectNewAction;
		private ZennoVio.Action projectSaveAction;
		private Telerik.WinControls.UI.RadButtonElement radButtonElement1;
		private Telerik.WinControls.UI.RadToolStripItem radToolStripItem2;
		private ZennoVio.Action projectSaveAsAction;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem6;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem8;
		private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem2;
		private ZennoVio.Action onlineDocAction;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem9;
		private ZennoVio.Action viewPortsAction;
		private ZennoVio.Action viewExplorerAction;
		private ZennoVio.Action viewNodesAction;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem10;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem11;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem12;
		private Telerik.WinControls.UI.Docking.RadDock dockManager;
		private Telerik.WinControls.UI.RadSplitContainer radSplitContainer1;
		private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip1;
		private Telerik.WinControls.UI.Docking.ToolWindow explorerDP;
		private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip2;
		private Telerik.WinControls.UI.Docking.ToolWindow nodesDP;
		private Telerik.WinControls.UI.Docking.DocumentContainer documentContainer2;
		private Telerik.WinControls.UI.RadSplitContainer radSplitContainer2;
		private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip3;
		private Telerik.WinControls.UI.Docking.ToolWindow portsDP;
		private Telerik.WinControls.UI.Docking.ToolTabStrip toolTabStrip4;
		private Telerik.WinControls.UI.Docking.ToolWindow renderDP;
		private ZennoVio.Action viewRenderAction;
		private Telerik.WinControls.UI.RadMenuItem radMenuItem13;
		private Windows.PropertyWin propertyWin1;
		private Telerik.WinControls.UI.RadToggleButtonElement captureSoundBtn;
		private Telerik.WinControls.UI.RadStatusStrip radStatusStrip1;
		private Telerik.WinControls.UI.RadLabelElement radLabelElement2;
		private Telerik.WinControls.UI.RadToolStripSeparatorItem radToolStripSeparatorItem1;
		private Telerik.WinControls.UI.RadLabelElement fpsLbl;
		private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem1;
		private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem3;
		private Telerik.WinControls.UI.RadMenuSeparatorItem radMenuSeparatorItem4;
		private ZennoVio.Action captureSoundAction;
		private Telerik.WinControls.UI.RadMenuItem captureSoundMI;
		private ZennoVio.Action fpsLockAction;
		private Telerik.WinControls.UI.RadButtonElement radButtonElement2;
	}
}
