/*
 * A modal question about one modified scene. Scene must be set before the dialog is shown, because
 * Load builds the question text from it. The caller then reads DialogResult as Yes, No or Abort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvanor.Editor.Engine;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor
{
	/// <summary>
	/// Asks whether a modified scene is saved before its window closes: Yes saves, No discards,
	/// Cancel (Abort) keeps the window open.
	/// </summary>
	public class CloseModifiedSceneDlg : Form
	{
		RadLabel questionLbl;
		RadButton yesBtn;
		RadButton noBtn;
		RadButton cancelBtn;

		internal Scene Scene { get; set; }

		public CloseModifiedSceneDlg()
		{
			InitializeComponent();
		}

		void CloseModifiedSceneDlg_Load(object sender, EventArgs e)
		{
			// A scene with no name is shown by its file name without the extension.
			questionLbl.Text = "The scene \"" + (Scene.Name ?? System.IO.Path.GetFileNameWithoutExtension(Scene.SceneFile)) + "\" has been modified.\nDo you want to save the changes?";
		}

		void CloseModifiedSceneDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing the dialog by its title bar keeps the scene open, as Cancel does.
			if (DialogResult == DialogResult.Cancel)
				DialogResult = DialogResult.Abort;
		}

		void InitializeComponent()
		{
			this.questionLbl = new RadLabel { Location = new Point(12, 14), Name = "questionLbl" };
			this.yesBtn = new RadButton { Location = new Point(104, 64), Size = new Size(76, 24), Text = "Yes", Name = "yesBtn", DialogResult = DialogResult.Yes };
			this.noBtn = new RadButton { Location = new Point(188, 64), Size = new Size(76, 24), Text = "No", Name = "noBtn", DialogResult = DialogResult.No };
			this.cancelBtn = new RadButton { Location = new Point(272, 64), Size = new Size(76, 24), Text = "Cancel", Name = "cancelBtn", DialogResult = DialogResult.Abort };
			this.AcceptButton = this.yesBtn;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new Size(360, 100);
			this.Controls.AddRange(new Control[] { this.questionLbl, this.yesBtn, this.noBtn, this.cancelBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Save scene?";
			this.Load += new EventHandler(this.CloseModifiedSceneDlg_Load);
			this.FormClosing += new FormClosingEventHandler(this.CloseModifiedSceneDlg_FormClosing);
		}
	}
}
