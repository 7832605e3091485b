/*
 * A dialog for the new-version check option. Only OK writes the checkbox back to UserConfig;
 * Cancel or closing leaves the stored value unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvanor.Editor.Properties;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor
{
	/// <summary>
	/// The editor's user options; OK stores them in UserConfig, which is saved on exit.
	/// </summary>
	public class OptionsWin : Form
	{
		RadCheckBox checkVersionCB;
		RadButton okBtn;
		RadButton cancelBtn;

		public OptionsWin()
		{
			InitializeComponent();
			// The checkbox starts from the stored value.
			checkVersionCB.Checked = UserConfig.Instance.CheckForNewVersion;
		}

		void okBtn_Click(object sender, EventArgs e)
		{
			UserConfig.Instance.CheckForNewVersion = checkVersionCB.Checked;
			DialogResult = DialogResult.OK;
		}

		void InitializeComponent()
		{
			this.checkVersionCB = new RadCheckBox { Location = new Point(12, 14), Size = new Size(220, 18), Text = "Check for new version", Name = "checkVersionCB" };
			this.okBtn = new RadButton { Location = new Point(88, 48), Size = new Size(76, 24), Text = "OK", Name = "okBtn" };
			this.cancelBtn = new RadButton { Location = new Point(172, 48), Size = new Size(76, 24), Text = "Cancel", Name = "cancelBtn", DialogResult = DialogResult.Cancel };
			this.okBtn.Click += new EventHandler(this.okBtn_Click);
			this.AcceptButton = this.okBtn;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new Size(260, 84);
			this.Controls.AddRange(new Control[] { this.checkVersionCB, this.okBtn, this.cancelBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
		}
	}
}
