namespace Ralvanor.Config
{
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    partial class WelcomeCtrl
    {
        void InitializeComponent()
        {
            this.radPanel1 = new RadPanel();
            this.radLabel1 = new RadLabel();
            this.label4 = new Label();
            this.radPanel3 = new RadPanel();
            this.radLabel2 = new RadLabel();
            this.radPanel2 = new RadPanel();
            this.radLabel5 = new RadLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.radLabel3 = new RadLabel();
            this.regStatusTB = new RadTextBox();
            this.radLabel4 = new RadLabel();
            this.registeredToTB = new RadTextBox();
            this.enterRegKeyBtn = new RadButton();
            this.openShopBtn = new RadButton();
            this.radPanel4 = new RadPanel();
            this.radLabel9 = new RadLabel();
            this.radLabel10 = new RadLabel();
            this.radPanel1.SuspendLayout();
            this.radPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.radPanel3.SuspendLayout();
            this.radPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel1
            // 
            this.radPanel1.BackColor = Color.FromArgb(191, 219, 254);
            this.radPanel1.Controls.Add(this.label4);
            this.radPanel1.Controls.Add(this.radLabel1);
            this.radPanel1.Dock = DockStyle.Top;
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new Size(654, 72);
            // 
            // radLabel1
            // 
            this.radLabel1.Font = new Font("Tahoma", 14f, FontStyle.Bold);
            this.radLabel1.Location = new Point(12, 8);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Text = "Welcome to Ralvanor";
            // 
            // label4
            // 
            this.label4.Location = new Point(14, 40);
            this.label4.Name = "label4";
            this.label4.Size = new Size(630, 28);
            this.label4.Text = "Here you choose the scenes the screensaver and the music visualizer show, and how they show them.";
            // 
            // radPanel3
            // 
            this.radPanel3.Controls.Add(this.radLabel2);
            this.radPanel3.Location = new Point(0, 80);
            this.radPanel3.Name = "radPanel3";
            this.radPanel3.Size = new Size(654, 110);
            // 
            // radLabel2
            // 
            this.radLabel2.AutoSize = false;
            this.radLabel2.Location = new Point(12, 4);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(630, 100);
            this.radLabel2.Text = "<html><b>Getting started</b><br />Screensaver: the scenes, options and monitors used when the screensaver runs.<br />Music visualizer: the same for the visualizer that reacts to the music you play.<br />Tick the scenes you like in a project; click a scene to see it in the preview.</html>";
            // 
            // radPanel2
            // 
            this.radPanel2.Controls.Add(this.openShopBtn);
            this.radPanel2.Controls.Add(this.enterRegKeyBtn);
            this.radPanel2.Controls.Add(this.tableLayoutPanel1);
            this.radPanel2.Controls.Add(this.radLabel5);
            this.radPanel2.Location = new Point(0, 196);
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new Size(654, 130);
            // 
            // radLabel5
            // 
            this.radLabel5.AutoSize = false;
            this.radLabel5.BackColor = SystemColors.ActiveCaption;
            this.radLabel5.Location = new Point(8, 2);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new Size(640, 16);
            this.radLabel5.Text = "Supporter registration";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.radLabel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.regStatusTB, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.radLabel4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.registeredToTB, 1, 1);
            this.tableLayoutPanel1.Location = new Point(12, 26);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new Size(420, 58);
            // 
            // radLabel3
            // 
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Text = "Status:";
            // 
            // regStatusTB
            // 
            this.regStatusTB.Dock = DockStyle.Fill;
            this.regStatusTB.Name = "regStatusTB";
            this.regStatusTB.ReadOnly = true;
            // 
            // radLabel4
            // 
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Text = "Registered to:";
            // 
            // registeredToTB
            // 
            this.registeredToTB.Dock = DockStyle.Fill;
            this.registeredToTB.Name = "registeredToTB";
            this.registeredToTB.ReadOnly = true;
            // 
            // enterRegKeyBtn
            // 
            this.enterRegKeyBtn.Location = new Point(12, 92);
            this.enterRegKeyBtn.Name = "enterRegKeyBtn";
            this.enterRegKeyBtn.Size = new Size(130, 24);
            this.enterRegKeyBtn.Text = "Enter serial...";
            this.enterRegKeyBtn.Click += new System.EventHandler(this.enterRegKeyBtn_Click);
            // 
            // openShopBtn
            // 
            this.openShopBtn.Location = new Point(150, 92);
            this.openShopBtn.Name = "openShopBtn";
            this.openShopBtn.Size = new Size(130, 24);
            this.openShopBtn.Text = "Become a supporter";
            this.openShopBtn.Click += new System.EventHandler(this.openShopBtn_Click);
            // 
            // radPanel4
            // 
            this.radPanel4.Controls.Add(this.radLabel10);
            this.radPanel4.Controls.Add(this.radLabel9);
            this.radPanel4.Location = new Point(0, 332);
            this.radPanel4.Name = "radPanel4";
            this.radPanel4.Size = new Size(654, 60);
            // 
            // radLabel9
            // 
            this.radLabel9.Location = new Point(12, 6);
            this.radLabel9.Name = "radLabel9";
            this.radLabel9.Text = "Supporters can create and rename their own projects and see the supporter scenes.";
            // 
            // radLabel10
            // 
            this.radLabel10.Location = new Point(12, 30);
            this.radLabel10.Name = "radLabel10";
            this.radLabel10.Text = "Your settings are saved when you close this window.";
            // 
            // WelcomeCtrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.radPanel4);
            this.Controls.Add(this.radPanel2);
            this.Controls.Add(this.radPanel3);
            this.Controls.Add(this.radPanel1);
            this.Name = "WelcomeCtrl";
            this.Size = new Size(654, 448);
            this.Load += new System.EventHandler(this.WelcomeCtrl_Load);
            this.radPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.radPanel2.ResumeLayout(false);
            this.radPanel3.ResumeLayout(false);
            this.radPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
