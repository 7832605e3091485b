/*
 * A fixed-size dialog centred on the screen that shows the program name in bold and
 * Misc.ApplicationVersion on a second line, with a single OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvanor.Engine;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor
{
	/// <summary>
	/// Names the program and its version.
	/// </summary>
	public class AboutWin : Form
	{
		RadLabel nameLbl;
		RadButton okBtn;

		public AboutWin()
		{
			this.nameLbl = new RadLabel { Location = new Point(12, 14), Text = "<html><b>Ralvanor Editor</b><br />Version " + Misc.ApplicationVersion + "</html>", Name = "nameLbl" };
			this.okBtn = new RadButton { Location = new Point(132, 60), Size = new Size(76, 24), Text = "OK", Name = "okBtn", DialogResult = DialogResult.OK };
			// OK is both the accept and the cancel button, so Enter and Esc each close the dialog
			// with DialogResult.OK.
			this.AcceptButton = this.CancelButton = this.okBtn;
			this.ClientSize = new Size(220, 96);
			this.Controls.AddRange(new Control[] { this.nameLbl, this.okBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "About Ralvanor Editor";
		}
	}
}
