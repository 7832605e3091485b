/*
 * Runs the About tab, whose two check boxes mirror the user config's usage-info and new-version
 * flags. The constructor subscribes to the config's ConfigUpdated signal and Dispose removes that
 * subscription. On each update the boxes are refreshed from the config, and an update check starts
 * when new-version checks are on. Toggling a box writes its state straight back to the config
 * object.
 */
namespace Ralvanor.Config
{

    using Ralvanor.Config.Ctrls;
    using Ralvanor.Config.Properties;
    using Ralvanor.Engine;
    using Ralvanor.Engine.Dialogs;
    using System;

    public partial class AboutCtrl : TabBaseCtrl
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Label label2;
        Telerik.WinControls.UI.RadPanel radPanel2;
        System.Windows.Forms.Label label4;
        Telerik.WinControls.UI.RadPanel radPanel3;
        System.Windows.Forms.LinkLabel linkLabel1;
        Telerik.WinControls.UI.RadPanel radPanel1;
        Telerik.WinControls.UI.RadPanel radPanel4;
        System.Windows.Forms.Label label1;
        Telerik.WinControls.UI.RadCheckBox sendAnonUsageInfoChk;
        Telerik.WinControls.UI.RadCheckBox checkForNewVersionChk;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // Removing a freshly created delegate works because delegate equality compares target
            // and method, so this detaches the handler added in the constructor.
            if (disposing)
                P9.Instance.Cfg.ConfigUpdated -= new SignalEvent(Cfg_ConfigUpdated);
            base.Dispose(disposing);
        }

        public AboutCtrl()
        {
            InitializeComponent();
            P9.Instance.Cfg.ConfigUpdated += new SignalEvent(Cfg_ConfigUpdated);
        }

        /// <summary>
        /// Setting Checked here may raise the toggle handlers below, which then write the value
        /// just read back into the config.
        /// </summary>
        void Cfg_ConfigUpdated(object sender)
        {
            sendAnonUsageInfoChk.Checked = P9.Instance.Cfg.SendAnonymousUsageInfo;
            checkForNewVersionChk.Checked = P9.Instance.Cfg.CheckForNewVersion;

            // This runs on every config update, not just once at start-up, so each reload with the
            // flag on starts another check.
            if (P9.Instance.Cfg.CheckForNewVersion)
                UpdateNotificationDlg.StartUpdateCheck(ParentForm, false, Misc.ApplicationVersion);
        }

        void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Starting a URL opens it through the shell's default handler, usually the browser.
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        void AboutCtrl_Load(object sender, EventArgs e)
        {           
        }

        private void sendAnonUsageInfoChk_ToggleStateChanged_1(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            // This only changes the in-memory config. It reaches config.xml when P9.Save
            // runs.
            P9.Instance.Cfg.SendAnonymousUsageInfo = sendAnonUsageInfoChk.Checked;
        }

        private void checkForNewVersionChk_ToggleStateChanged_1(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            P9.Instance.Cfg.CheckForNewVersion = checkForNewVersionChk.Checked;
        }
    }
}
