/*
 * Runs the render tab: a global same-image check box above a tab strip with one tab per monitor.
 * When the control loads, it subscribes to the engine's render-info reply and sends
 * "RenderInfoGet". The reply rebuilds the strip with a MonitorCtrl for each Monitor child. Config
 * updates refresh the check box from TabModeCfg, and Dispose removes both subscriptions.
 */
namespace Ralvanor.Config {
    using Ralvanor.Config.Ctrls;
    using Ralvanor.Engine;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    public class RenderCtrl : TabBaseCtrl
    {
        IContainer components;
        RadCheckBox sameImageCBox;
        RadLabel radLabel4;
        RadTabStrip monitorsTS;
        RadLabel radLabel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            if (disposing)
            {
                P9.Instance.Cfg.ConfigUpdated -= new SignalEvent(Cfg_ConfigUpdated);
                ScriptEngine.Instance.CmdRenderInfo -= new CommandEvent(Instance_CmdRenderInfo);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the check box, two header labels and the monitor tab strip, and wires the
        /// toggle and Load handlers.
        /// </summary>
        void InitializeComponent()
        {
            this.sameImageCBox = new RadCheckBox();
            this.radLabel4 = new RadLabel();
            this.monitorsTS = new RadTabStrip();
            this.radLabel1 = new RadLabel();
            ((ISupportInitialize)(this.sameImageCBox)).BeginInit();
            ((ISupportInitialize)(this.radLabel4)).BeginInit();
            ((ISupportInitialize)(this.monitorsTS)).BeginInit();
            ((ISupportInitialize)(this.radLabel1)).BeginInit();
            this.SuspendLayout();
            // 
            // sameImageCBox
            // 
            this.sameImageCBox.AllowShowFocusCues = true;
            this.sameImageCBox.ForeColor = Color.FromArgb(5, 5, 5);
            this.sameImageCBox.Location = new Point(20, 26);
            this.sameImageCBox.Name = "sameImageCBox";
            this.sameImageCBox.RootElement.ForeColor = Color.FromArgb(5, 5, 5);
            this.sameImageCBox.Size = new Size(197, 14);
            this.sameImageCBox.TabIndex = 7;
            this.sameImageCBox.Text = "Render same image on all monitors";
            this.sameImageCBox.ToggleStateChanged += new StateChangedEventHandler(this.sameImageCBox_ToggleStateChanged);
            // 
            // radLabel4
            // 
            this.radLabel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radLabel4.AutoSize = false;
            this.radLabel4.BackColor = SystemColors.ActiveCaption;
            this.radLabel4.Location = new Point(8, 2);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.RootElement.StretchHorizontally = true;
            this.radLabel4.RootElement.StretchVertically = true;
            this.radLabel4.Size = new Size(640, 16);
            this.radLabel4.TabIndex = 11;
            this.radLabel4.Text = "Global Monitor Settings";
            this.radLabel4.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // monitorsTS
            // 
            this.monitorsTS.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.monitorsTS.AutoScrollMargin = new Size(0, 0);
            this.monitorsTS.AutoScrollMinSize = new Size(0, 0);
            this.monitorsTS.BackColor = Color.FromArgb(191, 219, 254);
            this.monitorsTS.Location = new Point(3, 69);
            this.monitorsTS.Name = "monitorsTS";
            this.monitorsTS.ScrollOffsetStep = 5;
            this.monitorsTS.Size = new Size(648, 375);
            this.monitorsTS.TabIndex = 12;
            this.monitorsTS.TabScrollButtonsPosition = TabScrollButtonsPosition.RightBottom;
            this.monitorsTS.Text = "Monitors";
            // 
            // radLabel1
            // 
            this.radLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.radLabel1.AutoSize = false;
            this.radLabel1.BackColor = SystemColors.ActiveCaption;
            this.radLabel1.Location = new Point(8, 47);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.RootElement.StretchHorizontally = true;
            this.radLabel1.RootElement.StretchVertically = true;
            this.radLabel1.Size = new Size(640, 16);
            this.radLabel1.TabIndex = 12;
            this.radLabel1.Text = "Per monitor settings";
            this.radLabel1.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // RenderCtrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.radLabel1);
            this.Controls.Add(this.monitorsTS);
            this.Controls.Add(this.radLabel4);
            this.Controls.Add(this.sameImageCBox);
            this.Name = "RenderCtrl";
            this.Size = new Size(654, 448);
            this.Load += new EventHandler(this.RenderCtrl_Load);
            ((ISupportInitialize)(this.sameImageCBox)).EndInit();
            ((ISupportInitialize)(this.radLabel4)).EndInit();
            ((ISupportInitialize)(this.monitorsTS)).EndInit();
            ((ISupportInitialize)(this.radLabel1)).EndInit();
            this.ResumeLayout(false);
        }

        public RenderCtrl()
        {
            InitializeComponent();
            P9.Instance.Cfg.ConfigUpdated += new SignalEvent(Cfg_ConfigUpdated);
        }

        void Cfg_ConfigUpdated(object sender)
        {
            sameImageCBox.Checked = TabModeCfg.SameImageOnAllMonitors;
        }

        void RenderCtrl_Load(object sender, EventArgs e)
        {
            // The handler is attached before the request is sent, so the reply finds it in place.
            ScriptEngine.Instance.CmdRenderInfo += new CommandEvent(Instance_CmdRenderInfo);
            ScriptEngine.Instance.AddCmd("RenderInfoGet");
        }
       
        void Instance_CmdRenderInfo(object sender, CmdEventArgs e)
        {
            // Existing tabs are removed first, so each reply replaces the monitor list rather than
            // adding to it.
            monitorsTS.Items.Clear();
            foreach(Command cmd in e.Cmd.Children)
            {
                // Children with other names are ignored.
                if(cmd.Name == "Monitor")
                    AddMonitor(cmd);
            }
        }

        void AddMonitor(Command c)
        {
            TabItem item = new TabItem(c.GetString("Name"));
            item.Image = Properties.Resources.monitor;
            MonitorCtrl ctrl = new MonitorCtrl(c);
            // Each monitor control inherits this tab's TabType so it edits the same settings mode.
            ctrl.TabType = TabType;
            ctrl.Dock = DockStyle.Fill;
            item.ContentPanel.Controls.Add(ctrl);
            
            monitorsTS.Items.Add(item);
        }

        void sameImageCBox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            TabModeCfg.SameImageOnAllMonitors = sameImageCBox.Checked;
        }
    }
}
