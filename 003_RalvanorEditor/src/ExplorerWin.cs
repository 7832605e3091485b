/*
 * Shows the scene files under two root directories as a tree and lets the user open, rename,
 * delete and export scenes and create folders. Each node's Tag holds its full path, and code tells
 * a folder from a scene by asking the file system about that path rather than by the node's image.
 * Refresh rebuilds the whole tree from disk, and delete and new-folder call it after they change
 * the disk. A rename instead edits the tree in place and keeps open documents and the script
 * engine in step by rewriting Tags and SceneFile values and adding SceneUpdate commands.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Ionic.Zip;
using System.Diagnostics;
using Ralvanor.Engine;

namespace Ralvanor.Editor
{
    public partial class ExplorerWin : UserControl
    {
        public ExplorerWin()
        {
            InitializeComponent();
            renameRMI.Click += new EventHandler(renameRMI_Click);
            Ralvanor.Engine.ScriptEngine.Instance.CmdSceneSaved += Instance_CmdSceneSaved;
        }

        void Instance_CmdSceneSaved(object sender, CmdEventArgs e)
        {
        }

        /// <summary>
        /// Only puts the selected node into edit mode; the move on disk happens in treeView_Edited
        /// once the edit is committed.
        /// </summary>
        void renameRMI_Click(object sender, EventArgs e)
        {
            treeView.BeginEdit();
        }

        /// <summary>
        /// Yields a path only for a node whose Tag is a non-directory path, so the two root nodes
        /// and every folder node give null.
        /// </summary>
        public string SelectedScene
        {
            get
            {
                RadTreeNode node = treeView.SelectedNode;
                if (node == null)
                    return null;
                string file = node.Tag as string;
                if (file == null || (File.GetAttributes(file) & FileAttributes.Directory) == FileAttributes.Directory)
                    return null;
                return file;
            }
        }

        /// <summary>
        /// Folder and root nodes give null here, so double-clicking them opens nothing.
        /// </summary>
        void treeView_DoubleClick(object sender, EventArgs e)
        {
            if (SelectedScene == null)
                return;
            Program.MainWin.ShowScene(SelectedScene);
        }

        /// <summary>
        /// The sender is the edited node, whose Text already holds the new name while its Tag still
        /// holds the old path.
        /// </summary>
        void treeView_Edited(object sender, EventArgs e)
        {
            RadTreeNode node = sender as RadTreeNode;
            string oldFile = node.Tag as string;
            if (string.IsNullOrEmpty(oldFile))
                return;

            // Renaming a directory
            if (Directory.Exists(oldFile))
            {
                // Old directory path
                string oldPath = Path.GetDirectoryName(oldFile);
                // New directory path
                string newPath = Path.Combine(oldPath, node.Text);

                // Rename the directory if new directory does not exists
                if (oldFile != newPath && !Directory.Exists(newPath))
                {
                    // The move runs only when the name changed and the target is free; otherwise
                    // nothing on disk or in the Tags changes.
                    Directory.Move(oldFile, newPath);
                    // The folder's node and every node below it hold paths in the old directory; an
                    // open scene among them is moved along as for a renamed scene file.
                    Action<RadTreeNode> retag = null;
                    retag = n =>
                    {
                        // Swaps the old folder prefix for the new one, e.g. oldFile C:\S\A,
                        // newPath C:\S\B and Tag C:\S\A\x.p9s give C:\S\B\x.p9s.
                        string tag = newPath + ((string)n.Tag).Substring(oldFile.Length);
                        // The document lookup uses the old path, so it must run before n.Tag is
                        // overwritten below.
                        DagWin dd = Program.MainWin.FindDocument((string)n.Tag);
                        if (dd != null)
                        {
                            dd.m_Scene.SceneFile = tag;
                            Command cmd = new Command("SceneUpdate");
                            cmd.Set("File", (string)n.Tag);
                            cmd.Set("NewFile", tag);
                            cmd.Set("NewName", n.Text);
                            ScriptEngine.Instance.AddCmd(cmd);
                        }
                        n.Tag = tag;
                        foreach (RadTreeNode c in n.Nodes)
                            retag(c);
                    };
                    // Starting at the renamed node visits it first and then every descendant,
                    // depth first.
                    retag(node);
                }
            }
            // Renaming a scene file
            else
            {
                // New file path
                string newFile = Path.Combine(Path.GetDirectoryName(oldFile), node.Text + ".p9s");
                // The typed name gets the .p9s extension in the same folder, e.g. "Level 2" under
                // C:\S becomes C:\S\Level 2.p9s.
                try
                {
                    File.Move(oldFile, newFile);
                }
                catch (Exception ex)
                {
                    Log.Error("Failed to rename scene from '" + oldFile + "' to '" + newFile + "' " + ex.Message);
                    RadMessageBox.Show("Unable to rename scene");
                    // Returning here leaves the Tag, any open document and the script engine on
                    // the old path, matching the unchanged file.
                    return;
                }
                node.Tag = newFile;
                DagWin dd = Program.MainWin.FindDocument(oldFile);
                if (dd != null)
                {
                    dd.m_Scene.SceneFile = newFile;
                    dd.Text = Path.GetFileNameWithoutExtension(newFile);
                }
                // The engine is told about the rename whether or not the scene is open in a
                // document.
                Command cmd = new Command("SceneUpdate");
                cmd.Set("File", oldFile);
                cmd.Set("NewFile", newFile);
                cmd.Set("NewName", node.Text);
                ScriptEngine.Instance.AddCmd(cmd);
            }
        }

        private void radContextMenu1_DropDownOpening(object sender, CancelEventArgs e)
        {
        }

        private void treeView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void deleteSceneAction_Execute(object sender, EventArgs e)
        {
            string file = treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag as string;
            if (string.IsNullOrEmpty(file))
                return;
            // A scene is removed from the script engine with SceneRemove, followed by ScenesGet,
            // before the file is deleted; a folder is deleted with everything under it and no
            // engine command.
            if ((File.GetAttributes(file) & FileAttributes.Directory) != FileAttributes.Directory)
            {
                if (RadMessageBox.Show("Are you sure you want to delete the scene\n\"" + file + "\"?", "Confirm delete", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                Command cmd = new Command("SceneRemove");
                cmd.Set("File", file);
                ScriptEngine.Instance.AddCmd(cmd);
                ScriptEngine.Instance.AddCmd("ScenesGet");
                File.Delete(file);
            }
            else
            {
                if (RadMessageBox.Show("Are you sure you want to delete the directory\n\"" + file + "\" including any files under it?", "Confirm recursive delete", MessageBoxButtons.YesNo) == DialogResult.No)
                    return;
                Directory.Delete(file, true);
            }
            // Rebuilding from disk drops the deleted node and clears the selection.
            refreshAction_Execute(null, null);
        }

        private void ExplorerWin_Load(object sender, EventArgs e)
        {
            // Keeps the designer from reading the scene directories.
            if (DesignMode)
                return;
            refreshAction_Execute(null, null);
        }

        /// <summary>
        /// Adds a folder node for dir, then recurses into its subfolders, then adds its scenes, so
        /// inside each folder the subfolders are listed before the scenes.
        /// </summary>
        private void AddScenes(RadTreeNodeCollection nodes, string rootNode, string dir)
        {
            RadTreeNode tn = nodes.Add(rootNode);
            tn.Image = Properties.Resources.folder;
            tn.Tag = dir;
            string[] dirs = Directory.GetDirectories(dir);
            foreach (string d in dirs)
            {
                // Folder labels drop anything after the last dot, so a folder named v1.2 shows as
                // v1.
                AddScenes(tn.Nodes, Path.GetFileNameWithoutExtension(d), d);
            }
            string[] files = Directory.GetFiles(dir, "*.p9s", SearchOption.TopDirectoryOnly);
            foreach (string f in files)
            {
                // Needed because a three-letter extension in a Windows search pattern also matches
                // longer extensions such as .p9sx; this keeps only exact .p9s files.
                if (f.EndsWith(".p9s", StringComparison.InvariantCultureIgnoreCase))
                {
                    RadTreeNode subnode = tn.Nodes.Add(Path.GetFileNameWithoutExtension(f));
                    subnode.Tag = f;
                    subnode.Image = Properties.Resources.scene;
                }
            }
        }

        private void newSubFolderAction_Execute(object sender, EventArgs e)
        {
            string selDir = treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag as string;
            if (string.IsNullOrEmpty(selDir))
            {
                RadMessageBox.Show(this, "Please select the directory to create the sub directory under first");
                return;
            }
            string dir;
            // With a folder selected the new folder goes inside it; with a scene selected it goes
            // beside the scene.
            if (Directory.Exists(selDir))
                dir = Path.Combine(selDir, "New Folder");
            else
                dir = Path.Combine(Path.GetDirectoryName(selDir), "New Folder");
            // The name is fixed, so a second New Folder in the same place is refused until the
            // first one is renamed.
            if (Directory.Exists(dir))
            {
                RadMessageBox.Show(this, "A directory with the name 'New Folder' already exists");
                return;
            }
            Directory.CreateDirectory(dir);
            refreshAction_Execute(null, null);
        }

        private void refreshAction_Execute(object sender, EventArgs e)
        {
            // Clears everything and reads both roots again, so expansion and selection start fresh
            // each time.
            treeView.Nodes.Clear();
            AddScenes(treeView.Nodes, "User scenes", Utils.UserScenesDir);
            AddScenes(treeView.Nodes, "Default scenes", Utils.DefaultScenesDir);
            // Let's expand all the nodes
            treeView.ExpandAll();
        }

        private void exportSceneBtn_Click(object sender, EventArgs e)
        {
            // Any node with a path passes this check, folders and root nodes included.
            string file = treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag as string;
            if (string.IsNullOrEmpty(file))
            {
                RadMessageBox.Show(this, "Select the scene to export first", "No scene selected");
                return;
            }
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.DefaultExt = "p9d";
                    sfd.Filter = "Distribution files (*.p9d)|*.p9d|All files (*.*)|*.*";
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    // Cancelling the dialog returns before the success message is shown.
                    if (sfd.ShowDialog() != DialogResult.OK)
                        return;
                    using (ZipFile zip = new ZipFile(sfd.FileName))
                    {
                        // The selected file becomes a single entry at the top of the archive,
                        // without its folder path.
                        zip.AddFile(file,"/");
                        zip.Save();
                    }
                }
                RadMessageBox.Show(this, "The \"" + Path.GetFileName(file) + "\" scene was exported successfully");
            }
            catch (Exception ex)
            {
                // Any failure while writing the archive ends up here and is shown to the user, not
                // rethrown.
                RadMessageBox.Show(this, "Failed to export the scene\n\n" + ex.Message);
            }
        }

        private void shareSceneBtn_Click(object sender, EventArgs e)
        {
			// Opens a fixed web page through the shell's default handler.
			Process.Start("http://www.ralvanor.example/p9sceneupload");
        }

    }
}
