/*
 * Lists starting scenes: an empty scene first, then every .p9s file under the default and user
 * scene folders. The choice is read from SelectedTemplate after OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor
{
	/// <summary>
	/// Picks the scene a new scene starts from: an empty scene, or a copy of a default or user scene.
	/// </summary>
	public class NewSceneDlg : Form
	{
		ListBox templatesLB;
		RadButton okBtn;
		RadButton cancelBtn;
		/// <summary>
		/// Parallel to the list box: the entry at each index is the file for that item, and empty
		/// for the empty scene.
		/// </summary>
		List<string> m_Files = new List<string>();

		/// <summary>
		/// The scene file to copy, or empty for an empty scene.
		/// </summary>
		public string SelectedTemplate { get; private set; }

		public NewSceneDlg()
		{
			InitializeComponent();
			templatesLB.Items.Add("Empty scene");
			m_Files.Add("");
			AddScenes("Default", Utils.DefaultScenesDir);
			AddScenes("User", Utils.UserScenesDir);
			templatesLB.SelectedIndex = 0;
		}

		void AddScenes(string title, string dir)
		{
			if (!Directory.Exists(dir))
				return;
			foreach (string file in Directory.GetFiles(dir, "*.p9s", SearchOption.AllDirectories))
			{
				// Shows the path below the folder without its extension, so sub\a.p9s in the
				// default folder appears as Default: sub\a.
				templatesLB.Items.Add(title + ": " + Path.ChangeExtension(file.Substring(dir.Length + 1), null));
				m_Files.Add(file);
			}
		}

		void okBtn_Click(object sender, EventArgs e)
		{
			SelectedTemplate = m_Files[Math.Max(0, templatesLB.SelectedIndex)];
			DialogResult = DialogResult.OK;
		}

		void InitializeComponent()
		{
			this.templatesLB = new ListBox { Location = new Point(12, 12), Size = new Size(336, 212), Name = "templatesLB", IntegralHeight = false };
			this.okBtn = new RadButton { Location = new Point(188, 234), Size = new Size(76, 24), Text = "OK", Name = "okBtn" };
			this.cancelBtn = new RadButton { Location = new Point(272, 234), Size = new Size(76, 24), Text = "Cancel", Name = "cancelBtn", DialogResult = DialogResult.Cancel };
			this.okBtn.Click += new EventHandler(this.okBtn_Click);
			this.templatesLB.DoubleClick += new EventHandler(this.okBtn_Click);
			this.AcceptButton = this.okBtn;
			this.CancelButton = this.cancelBtn;
			this.ClientSize = new Size(360, 270);
			this.Controls.AddRange(new Control[] { this.templatesLB, this.okBtn, this.cancelBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = this.MinimizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "New scene";
		}
	}
}
