namespace Ralvanor.Config
{
    using System.Drawing;
    using System.Windows.Forms;
    using Ralvanor.Engine;
    using Telerik.WinControls.UI;

    partial class AboutCtrl
    {
        void InitializeComponent()
        {
            this.radPanel1 = new RadPanel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.radPanel2 = new RadPanel();
            this.label4 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.radPanel3 = new RadPanel();
            this.radPanel4 = new RadPanel();
            this.checkForNewVersionChk = new RadCheckBox();
            this.sendAnonUsageInfoChk = new RadCheckBox();
            this.radPanel1.SuspendLayout();
            this.radPanel2.SuspendLayout();
            this.radPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = Color.FromArgb(191, 219, 254);
            this.radPanel1.Controls.Add(this.label2);
            this.radPanel1.Controls.Add(this.label1);
            this.radPanel1.Dock = DockStyle.Top;
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new Size(654, 64);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 14f, FontStyle.Bold);
            this.label1.Location = new Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Text = "Ralvanor";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(14, 40);
            this.label2.Name = "label2";
            this.label2.Text = "Version " + Misc.ApplicationVersion;
            // 
            // radPanel2
            // 
            this.radPanel2.Controls.Add(this.linkLabel1);
            this.radPanel2.Controls.Add(this.label4);
            this.radPanel2.Location = new Point(0, 72);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new Size(654, 64);
            // 
            // label4
            // 
            this.label4.Location = new Point(12, 8);
            this.label4.Name = "label4";
            this.label4.Size = new Size(630, 20);
            this.label4.Text = "A scene-based music visualizer and screensaver.";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(12, 32);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "www.vendor.example";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // radPanel3
            // 
            this.radPanel3.BackColor = SystemColors.ActiveCaption;
            this.radPanel3.Location = new Point(8, 144);
            this.radPanel3.Name = "radPanel3";
            this.radPanel3.Size = new Size(640, 2);
            // 
            // radPanel4
            // 
            this.radPanel4.Controls.Add(this.sendAnonUsageInfoChk);
            this.radPanel4.Controls.Add(this.checkForNewVersionChk);
            this.radPanel4.Location = new Point(0, 152);
            this.radPanel4.Name = "radPanel4";
            this.radPanel4.Size = new Size(654, 60);
            // 
            // checkForNewVersionChk
            // 
            this.checkForNewVersionChk.Location = new Point(12, 8);
            this.checkForNewVersionChk.Name = "checkForNewVersionChk";
            this.checkForNewVersionChk.Size = new Size(400, 18);
            this.checkForNewVersionChk.Text = "Check for a new version when the configuration starts";
            this.checkForNewVersionChk.ToggleStateChanged += new StateChangedEventHandler(this.checkForNewVersionChk_ToggleStateChanged_1);
            // 
            // sendAnonUsageInfoChk
            // 
            this.sendAnonUsageInfoChk.Location = new Point(12, 32);
            this.sendAnonUsageInfoChk.Name = "sendAnonUsageInfoChk";
            this.sendAnonUsageInfoChk.Size = new Size(400, 18);
            this.sendAnonUsageInfoChk.Text = "Send anonymous usage information";
            this.sendAnonUsageInfoChk.ToggleStateChanged += new StateChangedEventHandler(this.sendAnonUsageInfoChk_ToggleStateChanged_1);
            // 
            // AboutCtrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.radPanel4);
            this.Controls.Add(this.radPanel3);
            this.Controls.Add(this.radPanel2);
            this.Controls.Add(this.radPanel1);
            this.Name = "AboutCtrl";
            this.Size = new Size(654, 448);
            this.Load += new System.EventHandler(this.AboutCtrl_Load);
            this.radPanel1.ResumeLayout(false);
            this.radPanel2.ResumeLayout(false);
            this.radPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
