namespace Ralvanor.Config
{
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    partial class LimitsWin
    {
        void InitializeComponent()
        {
            this.radPanel2 = new RadPanel();
            this.radLabel1 = new RadLabel();
            this.okBtn = new RadButton();
            this.buyBtn = new RadButton();
            this.radPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radPanel2
            // 
            this.radPanel2.BackColor = Color.White;
            this.radPanel2.Controls.Add(this.radLabel1);
            this.radPanel2.Dock = DockStyle.Top;
            this.radPanel2.Name = "radPanel2";
            this.radPanel2.Size = new Size(380, 100);
            // 
            // radLabel1
            // 
            this.radLabel1.AutoSize = false;
            this.radLabel1.Location = new Point(12, 12);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(356, 76);
            this.radLabel1.Text = "<html><b>Supporters only</b><br />Creating and renaming your own projects is a feature for supporters. Unregistered users select their scenes in the default project.</html>";
            // 
            // okBtn
            // 
            this.okBtn.DialogResult = DialogResult.OK;
            this.okBtn.Location = new Point(288, 112);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(80, 24);
            this.okBtn.TabIndex = 0;
            this.okBtn.Text = "OK";
            // 
            // buyBtn
            // 
            this.buyBtn.Location = new Point(12, 112);
            this.buyBtn.Name = "buyBtn";
            this.buyBtn.Size = new Size(160, 24);
            this.buyBtn.TabIndex = 1;
            this.buyBtn.Text = "Become a supporter";
            this.buyBtn.Click += new System.EventHandler(this.buyBtn_Click);
            // 
            // LimitsWin
            // 
            this.AcceptButton = this.okBtn;
            this.ClientSize = new Size(380, 148);
            this.Controls.Add(this.buyBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.radPanel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LimitsWin";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Supporter feature";
            this.radPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
