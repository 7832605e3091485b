/*
 * A modal dialog for registering as a supporter. OK passes the trimmed name and serial to
 * LicenceService.Check. A refused pair is logged, an error box is shown and the dialog stays open.
 * An accepted pair is stored in the shared config and closes the dialog with OK. Cancel or Escape
 * closes it through cancelBtn's DialogResult.
 */
namespace Ralvanor.Config
{
    using Ralvanor.Config.Licence;
    using Ralvanor.Engine;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Asks for the supporter's name and serial; only a serial the licence service accepts
    /// registers the user.
    /// </summary>
    public class EnterSerialDlg : Form
    {
        RadLabel radLabel1;
        RadLabel radLabel2;
        RadTextBox nameTB;
        RadTextBox serialTB;
        RadButton okBtn;
        RadButton cancelBtn;

        public EnterSerialDlg()
        {
            InitializeComponent();
        }

        void okBtn_Click(object sender, EventArgs e)
        {
            string name = nameTB.Text.Trim();
            string serial = serialTB.Text.Trim();
            // The trimmed values are what gets checked and stored, so stray spaces around a pasted
            // serial do not matter.
            if (!LicenceService.Check(name, serial))
            {
                Log.Info("The serial entered for '" + name + "' was refused");
                RadMessageBox.Show(this, "The serial is not valid for this name.\nPlease check that both are entered exactly as you received them.", "Registration", MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }
            P9.Instance.Cfg.SerialNr = serial;
            P9.Instance.Cfg.RegisteredTo = name;
            DialogResult = DialogResult.OK;
        }

        void InitializeComponent()
        {
            this.radLabel1 = new RadLabel();
            this.radLabel2 = new RadLabel();
            this.nameTB = new RadTextBox();
            this.serialTB = new RadTextBox();
            this.okBtn = new RadButton();
            this.cancelBtn = new RadButton();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(12, 16);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Text = "Name";
            // 
            // nameTB
            // 
            this.nameTB.Location = new Point(80, 14);
            this.nameTB.Name = "nameTB";
            this.nameTB.Size = new Size(248, 20);
            // 
            // radLabel2
            // 
            this.radLabel2.Location = new Point(12, 46);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Text = "Serial";
            // 
            // serialTB
            // 
            this.serialTB.Location = new Point(80, 44);
            this.serialTB.Name = "serialTB";
            this.serialTB.Size = new Size(248, 20);
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(168, 80);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(76, 24);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(252, 80);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(76, 24);
            this.cancelBtn.Text = "Cancel";
            // 
            // EnterSerialDlg
            // 
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(340, 116);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.serialTB);
            this.Controls.Add(this.radLabel2);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.radLabel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnterSerialDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Enter serial";
            this.ResumeLayout(false);
        }
    }
}
