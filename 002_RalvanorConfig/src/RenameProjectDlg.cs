/*
 * Renames the Project set by the caller, which Load reads and so must be set before the dialog is
 * shown. An unchanged name returns Cancel. A valid name moves the file to a lower-cased path
 * ending in ".p9p" and updates the project. Both mode configs are pointed at the new path, and the
 * scene lists are refreshed.
 */
namespace Ralvanor.Config
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Renames a user project: its name and its file, which keeps the .p9p extension.
    /// </summary>
    public class RenameProjectDlg : Form
    {
        RadLabel radLabel1;
        RadTextBox nameTB;
        RadButton okBtn;
        RadButton cancelBtn;

        internal Project Project { get; set; }

        public RenameProjectDlg()
        {
            InitializeComponent();
        }

        void RenameProjectDlg_Load(object sender, EventArgs e)
        {
            nameTB.Text = Project.Name;
        }

        void okBtn_Click(object sender, EventArgs e)
        {
            string name = nameTB.Text.Trim();
            // The comparison is made after trimming, so a name that differs only in surrounding
            // spaces counts as unchanged.
            if (name == Project.Name)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            string oldFile = Project.Filename;
            // The whole path is lower-cased. For example, "C:\P\Old.p9p" renamed to "Chill" gives
            // "c:\p\chill.p9p".
            string newFile = Path.Combine(Path.GetDirectoryName(oldFile), name + ".p9p").ToLowerInvariant();
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || File.Exists(newFile) ||
                P9.Instance.Projects.Exists(p => p.Filename == newFile))
            {
                RadMessageBox.Show(this, "Please enter a name that no other project has", "Rename project");
                return;
            }
            // When the file does not exist, only the in-memory project is renamed, and Changed
            // marks it to be written.
            if (File.Exists(oldFile))
                File.Move(oldFile, newFile);
            Project.Name = name;
            Project.Filename = newFile;
            Project.Changed = true;

            // The modes that use the project follow it to its new file.
            var cfg = P9.Instance.Cfg;
            // The mode paths are compared with the old path by exact string equality.
            if (cfg.ScreensaverCfg.Project == oldFile)
                cfg.ScreensaverCfg.Project = newFile;
            if (cfg.MusicCfg.Project == oldFile)
                cfg.MusicCfg.Project = newFile;
            P9.Instance.ScenesHaveBeenUpdated();
            DialogResult = DialogResult.OK;
        }

        void InitializeComponent()
        {
            this.radLabel1 = new RadLabel();
            this.nameTB = new RadTextBox();
            this.okBtn = new RadButton();
            this.cancelBtn = new RadButton();
            this.SuspendLayout();
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new Point(12, 16);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Text = "Project name";
            // 
            // nameTB
            // 
            this.nameTB.Location = new Point(100, 14);
            this.nameTB.Name = "nameTB";
            this.nameTB.Size = new Size(228, 20);
            // 
            // okBtn
            // 
            this.okBtn.Location = new Point(168, 50);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(76, 24);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new EventHandler(this.okBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new Point(252, 50);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(76, 24);
            this.cancelBtn.Text = "Cancel";
            // 
            // RenameProjectDlg
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(340, 86);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.radLabel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameProjectDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rename project";
            this.Load += new EventHandler(this.RenameProjectDlg_Load);
            this.ResumeLayout(false);
        }
    }
}
