/*
 * Shows and edits one monitor's settings, keyed by the monitor's Id. The constructor fills the
 * combo from the monitor command's "Mode" children and subscribes to ConfigUpdated.
 * Cfg_ConfigUpdated copies the config into the controls and runs again on Load. The change
 * handlers write the user's edits back.
 */
namespace Ralvanor.Config
{
    using Ralvanor.Config.Ctrls;
    using Ralvanor.Engine;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Settings of one monitor from the engine's RenderInfo: its display mode and whether it is
    /// left black, kept in TabModeCfg.MonitorConfigs under the monitor's id.
    /// </summary>
    public class MonitorCtrl : TabBaseCtrl
    {
        RadLabel radLabel1;
        RadComboBox displayModeCB;
        RadCheckBox leaveBlackCBox;
        readonly string _monitorId;
        /// <summary>
        /// True while the controls are being filled from the config, so the change handlers do not
        /// write those values straight back.
        /// </summary>
        bool _updating;

        public MonitorCtrl(Command monitor)
        {
            InitializeComponent();
            _monitorId = monitor.GetString("Id");
            foreach (Command mode in monitor.Children)
            {
                // Any child not named "Mode" is skipped. A mode of 1920, 1080 and 32 is shown as
                // "1920 x 1080, 32 bit".
                if (mode.Name != "Mode")
                    continue;
                var dm = new DisplayMode { Width = mode.GetInt("Width"), Height = mode.GetInt("Height"), BPP = mode.GetInt("BPP") };
                displayModeCB.Items.Add(new RadComboBoxItem(dm.Width + " x " + dm.Height + ", " + dm.BPP + " bit", dm));
            }
            P9.Instance.Cfg.ConfigUpdated += new SignalEvent(Cfg_ConfigUpdated);
        }

        MonitorCfg MonitorConfig
        {
            get
            {
                MonitorCfg cfg;
                // An entry is created on first use, so a monitor appears in MonitorConfigs only
                // after the user changes one of its settings.
                if (!TabModeCfg.MonitorConfigs.TryGetValue(_monitorId, out cfg))
                    TabModeCfg.MonitorConfigs[_monitorId] = cfg = new MonitorCfg();
                return cfg;
            }
        }

        void Cfg_ConfigUpdated(object sender)
        {
            _updating = true;
            MonitorCfg cfg;
            // This uses TryGetValue and not MonitorConfig, so merely displaying the settings never
            // adds an entry. With no entry, the box is unticked and no mode is selected.
            TabModeCfg.MonitorConfigs.TryGetValue(_monitorId, out cfg);
            leaveBlackCBox.Checked = cfg != null && cfg.LeaveBlack;
            // The selection is cleared first; if several items match, the last one is selected.
            displayModeCB.SelectedValue = null;
            foreach (RadComboBoxItem item in displayModeCB.Items)
                if (cfg != null && ((DisplayMode)item.Value).IsEqual(cfg.DisplayMode))
                    displayModeCB.SelectedValue = item.Value;
            _updating = false;
        }

        void MonitorCtrl_Load(object sender, EventArgs e)
        {
            Cfg_ConfigUpdated(null);
        }

        void displayModeCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            var dm = displayModeCB.SelectedValue as DisplayMode;
            if (_updating || dm == null)
                return;
            // A new DisplayMode is stored, so the config does not hold the same object as the
            // combo item.
            MonitorConfig.DisplayMode = new DisplayMode { Width = dm.Width, Height = dm.Height, BPP = dm.BPP };
        }

        void leaveBlackCBox_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            if (!_updating)
                MonitorConfig.LeaveBlack = leaveBlackCBox.Checked;
        }

        void InitializeComponent()
        {
            this.radLabel1 = new RadLabel();
            this.displayModeCB = new RadComboBox();
            this.leaveBlackCBox = new RadCheckBox();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(16, 16);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Text = "Display mode";
            // 
            // displayModeCB
            // 
            this.displayModeCB.DropDownStyle = RadDropDownStyle.DropDownList;
            this.displayModeCB.Location = new Point(120, 14);
            this.displayModeCB.Name = "displayModeCB";
            this.displayModeCB.Size = new Size(200, 20);
            this.displayModeCB.SelectedIndexChanged += new EventHandler(this.displayModeCB_SelectedIndexChanged);
            // 
            // leaveBlackCBox
            // 
            this.leaveBlackCBox.Location = new Point(16, 46);
            this.leaveBlackCBox.Name = "leaveBlackCBox";
            this.leaveBlackCBox.Size = new Size(250, 18);
            this.leaveBlackCBox.Text = "Leave this monitor black";
            this.leaveBlackCBox.ToggleStateChanged += new StateChangedEventHandler(this.leaveBlackCBox_ToggleStateChanged);
            // 
            // MonitorCtrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.leaveBlackCBox);
            this.Controls.Add(this.displayModeCB);
            this.Controls.Add(this.radLabel1);
            this.Name = "MonitorCtrl";
            this.Size = new Size(640, 340);
            this.Load += new EventHandler(this.MonitorCtrl_Load);
            this.ResumeLayout(false);
        }
    }
}
