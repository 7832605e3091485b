/*
 * Lets the user choose which scene files belong to a project, using one checkable tree per scene
 * kind: standalone, background, foreground and postprocessing. When P9.Instance raises
 * ScenesUpdated, the trees are rebuilt from the scene files and the project combo box is refilled.
 * Selecting a project checks the matching nodes, and checking nodes writes back into that
 * project's scene lists and marks it Changed. Clicking a scene queues ScriptEngine commands that
 * render it in the shared panel, which TabActivated moves into this control.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using Ralvanor.Config.Ctrls;
using Ralvanor.Config;
using Ralvanor.Engine;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Ralvanor.Config
{
    public class ScenesCtrl : TabBaseCtrl
    {
        /// <summary>
        /// Last scene sent to the script engine. scenesTV_Click skips reloading a scene that
        /// IsEqual to it, and TabActivated and previewSceneBtn_Click set it to null so the next
        /// click reloads.
        /// </summary>
        private Scene _currentlyRenderedScene;
        /// <summary>
        /// True while projectsCB_SelectedIndexChanged sets node check marks from a project.
        /// scenesTV_NodeCheckedChanged then ignores those changes instead of editing the project's
        /// lists and marking it Changed.
        /// </summary>
        private bool _updating;

        private System.ComponentModel.IContainer components;
        private RadTreeView standaloneScenesTV;
        private RadPanel renderPanel;
        private RadComboBox projectsCB;
        private RadButton newSceneCollectionBtn;
        private RadLabel descLbl;
        private ZennoVio.TelerikActionList telerikActionList1;
        private RadButton renameSceneBtn;
        private RadTabStrip sceneTabs;
        private TabItem standaloneTI;
        private TabItem backgroundTI;
        private TabItem foregroundTI;
        private TabItem postprocessingTI;
        private GroupBox groupBox1;
        private RadTreeView backgroundScenesTV;
        private RadTreeView foregroundScenesTV;
        private RadTreeView postprocessingScenesTV;
        private RadButton previewSceneBtn;

        public ScenesCtrl()
        {
            _updating = false;

            InitializeComponent();

            // Both handlers are removed again in Dispose, so these shared instances stop calling
            // into a disposed control.
            P9.Instance.ScenesUpdated += Instance_ScenesUpdated;
            P9.Instance.Cfg.ConfigUpdated += Cfg_ConfigUpdated;
        }

        private void Cfg_ConfigUpdated(object sender)
        {
        }

        /// <summary>
        /// Rebuilds all four trees, then refills projectsCB with a writable-projects section and a
        /// read-only section. Registered users see every writable project. Otherwise only the
        /// writable default project is offered and the box is disabled. If no writable default
        /// exists but a project with that filename does, a copy is saved to the user projects
        /// directory and the method calls itself to rebuild the list with it.
        /// </summary>
        private void Instance_ScenesUpdated(object sender)
        {
            AddScenes(standaloneScenesTV, SceneType.Standalone);
            AddScenes(foregroundScenesTV, SceneType.Foreground);
            AddScenes(backgroundScenesTV, SceneType.Background);
            AddScenes(postprocessingScenesTV, SceneType.Postprocessing);


            projectsCB.Items.Clear();

            bool defaultProjectExists = false;
            string defaultProject = "screensaver.p9p";

            // The default project depends on the tab: screensaver.p9p for the screensaver tab,
            // music.p9p for any other.
            if (TabType != TabType.Screensaver)
                defaultProject = "music.p9p";

            // Disabled items serve as section headers. A null selection caused by picking one is
            // handled in projectsCB_SelectedIndexChanged.
            RadComboBoxItem cbi = new RadComboBoxItem("- User Projects -");
            cbi.Enabled = false;
            projectsCB.Items.Add(cbi);

            if (P9.Instance.Cfg.IsRegistered)
            {
                projectsCB.Enabled = true;
                foreach (Project p in P9.Instance.Projects)
                {
                    if (p.ReadOnly) continue;

                    cbi = new RadComboBoxItem(p.Name, p);
                    // Shifts each project item 10 px right and narrows it by the same amount, so
                    // it looks indented under its header. Example: bounds (0,0,150,20) become
                    // (10,0,140,20).
                    cbi.Bounds = new Rectangle(cbi.Bounds.X + 10, cbi.Bounds.Y, cbi.Bounds.Width - 10, cbi.Bounds.Height);
                    projectsCB.Items.Add(cbi);
                    // The filename is compared in lower case against the end of the path, so
                    // "D:\P\Music.P9P" counts as music.p9p.
                    if (p.Filename.ToLower().EndsWith(defaultProject))
                        defaultProjectExists = true;
                }
            }
            else
            {
                projectsCB.Enabled = false;
                // Unregistered: only the first writable project whose filename ends with the
                // default name is listed. It is selected at once and marked Changed.
                Project tempProject=P9.Instance.Projects.Where(tp => !tp.ReadOnly && tp.Filename.ToLower().EndsWith(defaultProject)).FirstOrDefault();

                if (tempProject != null)
                {
                    cbi = new RadComboBoxItem(tempProject.Name, tempProject);
                    cbi.Bounds = new Rectangle(cbi.Bounds.X + 10, cbi.Bounds.Y, cbi.Bounds.Width - 10, cbi.Bounds.Height);
                    projectsCB.Items.Add(cbi);
                    defaultProjectExists = true;

                    projectsCB.SelectedValue = tempProject;
                    tempProject.Changed = true;
                }

            }

            if (!defaultProjectExists)
            {
                var p = new Project();
                // Expects at most one project whose filename contains the default name.
                // SingleOrDefault throws if there are two.
                var rp=P9.Instance.Projects.Where(tp => tp.Filename.Contains(defaultProject)).SingleOrDefault();

                if (rp != null)
                {
                    // The copy takes rp's XML content but gets a path in the user projects
                    // directory, so the read-only source stays as it is.
                    string fname = Path.Combine(Ralvanor.Config.Utils.UserProjectsDir, defaultProject);
                     
                    p.Load(fname, rp.AsXml);
                    P9.Instance.Projects.Add(p);
                    // Re-entering rebuilds the trees and the combo box with the new project
                    // present. This outer call then returns so it does not add a second set of
                    // items.
                    Instance_ScenesUpdated(null);
                    projectsCB.SelectedValue = p;
                    p.Changed = true;
                    return;
                }
            }

            cbi = new RadComboBoxItem("- Default Projects (Read only) -");
            cbi.Enabled = false;
            projectsCB.Items.Add(cbi);

            // Read-only projects are listed only for registered users.
            if (P9.Instance.Cfg.IsRegistered)
            {
                foreach (Project p in P9.Instance.Projects)
                {
                    if (!p.ReadOnly) continue;

                    cbi = new RadComboBoxItem(p.Name, p);
                    cbi.Bounds = new Rectangle(cbi.Bounds.X + 10, cbi.Bounds.Y, cbi.Bounds.Width - 10, cbi.Bounds.Height);
                    projectsCB.Items.Add(cbi);
                }
            }

            // Restores the selection saved in TabModeCfg.Project. If no project matches, it falls
            // back to the first loaded project.
            projectsCB.SelectedValue = P9.Instance.Projects.Where(tp => tp.Filename == TabModeCfg.Project).FirstOrDefault();

            if (projectsCB.SelectedValue == null && P9.Instance.Projects.Count > 0)
                projectsCB.SelectedValue = P9.Instance.Projects[0];
        }

        /// <summary>
        /// Works on a copy of SceneFiles, so placing a scene can remove it from the copy without
        /// touching the shared list. Each root is inserted at index 0, so "User scenes" ends up
        /// above "Default scenes".
        /// </summary>
        private void AddScenes(RadTreeView rtv, SceneType sceneType)
        {
            rtv.Nodes.Clear();

            List<Scene> leftToAdd = P9.Instance.SceneFiles.ToList();

            AddScenes(rtv.Nodes, "Default scenes", Ralvanor.Config.Utils.DefaultScenesDir, sceneType, leftToAdd);
            AddScenes(rtv.Nodes, "User scenes", Ralvanor.Config.Utils.UserScenesDir, sceneType, leftToAdd);

            rtv.HScrollBar.BackColor = Color.White;
            rtv.ExpandAll();
        }

        /// <summary>
        /// UpdateSelectedCount does nothing here until a project is selected.
        /// </summary>
        private void ScenesCtrl_Load(object sender, EventArgs e)
        {
            descLbl.Text = "Choose scene type you want to change from the tabs (Standalone, background, foreground or post processing) then use the treeview to select your favorite scenes of that type";
            sceneTabs.SelectedTab = standaloneTI;
            UpdateSelectedCount();
        }

        /// <summary>
        /// Recursive tree builder. It inserts a folder node for rootDir at the top of nodes. It
        /// then takes the non-Hidden scenes of the requested kind that lie under rootDir;
        /// Standalone also accepts SceneType.None. A scene in a subfolder triggers a recursive call
        /// that places every matching scene in that subfolder. A scene directly in rootDir becomes
        /// a leaf tagged with its Scene. Placed scenes are removed from the shared list.
        /// </summary>
        private void AddScenes(RadTreeNodeCollection nodes, string rootNode, string rootDir, SceneType sceneType, List<Scene> scenesLeftToPlace)
        {
            var node = new RadTreeNode(rootNode);
            node.Image = Ralvanor.Config.Properties.Resources.folder;
            node.Tag = rootDir;
            node.ChildListType = ChildListType.Nodes;
            // Inserting at 0 puts subfolder nodes above the leaf scenes, with later-created
            // folders above earlier ones.
            nodes.Insert(0, node);

            List<Scene> tscenes;

            if (sceneType == SceneType.Standalone)
                tscenes = scenesLeftToPlace.Where(ts =>
                    (Misc.CheckSceneType(ts.SceneType, sceneType) || ts.SceneType == SceneType.None) &&
                    !Misc.CheckSceneType(ts.SceneType, SceneType.Hidden) && ts.File.StartsWith(rootDir + Path.DirectorySeparatorChar)).ToList();
            else
                tscenes = scenesLeftToPlace.Where(ts => Misc.CheckSceneType(ts.SceneType, sceneType) && !Misc.CheckSceneType(ts.SceneType, SceneType.Hidden) && ts.File.StartsWith(rootDir + Path.DirectorySeparatorChar)).ToList();
            foreach (var s in tscenes)
            {
                // tscenes is filtered once, before the loop, but a recursive call removes all of
                // its subfolder's scenes from scenesLeftToPlace. This check skips those scenes, so
                // each subfolder node is built once. Example: with a.p9s and b.p9s in fx, a builds
                // fx and places both, and b is skipped.
                if (scenesLeftToPlace.FirstOrDefault(ts => ts.Equals(s)) != null)
                {
                    // Strips the root folder plus its trailing separator. Example: rootDir "C:\s"
                    // and file "C:\s\fx\a.p9s" give "fx\a.p9s", so split is 2 and the sub-folder
                    // node covers "C:\s\fx". Scene files are assumed to sit below rootDir.
                    string part = s.File.Remove(0, rootDir.Length + 1);
                    int split = part.IndexOf(Path.DirectorySeparatorChar);
                    if (split != -1)
                        AddScenes(node.Nodes, part.Substring(0, split), s.File.Substring(0, rootDir.Length + split + 1), sceneType, scenesLeftToPlace);
                    else
                    {
                        // Capitalises only the first letter of the displayed name, so "clouds" is
                        // shown as "Clouds". The Scene in Tag keeps its original name.
                        var newName = char.ToUpperInvariant(s.Name[0]) + s.Name.Substring(1);
                        var newNode = node.Nodes.Add(newName);
                        newNode.Tag = s;
                        newNode.Image = Ralvanor.Config.Properties.Resources.scene;
                    }
                    scenesLeftToPlace.Remove(s);
                }
            }
        }

        /// <summary>
        /// A null sender, as used by TabActivated and the preview button, means the selected node
        /// of the tree in the current tab is used. The method returns early for folder nodes, for
        /// the scene already rendered, and for Supporter scenes when the user is not registered. In
        /// that last case it shows a notice instead.
        /// </summary>
        private void scenesTV_Click(object sender, EventArgs e)
        {
        	RadTreeNode node=null;

            if (sender == null)
            {
                node=(from t in ((TabItem)sceneTabs.SelectedTab).ContentPanel.Controls.OfType<RadTreeView>() select t).FirstOrDefault().SelectedNode;
            }
            else
            {
                node = ((RadTreeView)sender).SelectedNode;
            }

            if (node == null) return;

            Scene loadScene = node.Tag as Scene;

            if (loadScene == null) return;

            if (_currentlyRenderedScene != null && _currentlyRenderedScene.IsEqual(loadScene)) return;

            if (!P9.Instance.Cfg.IsRegistered && Misc.CheckSceneType(loadScene.SceneType, SceneType.Supporter))
            {
                descLbl.Text = "<html><b>Supporter exclusive scene</b><br />This scene is exclusivly for supporters only. If you have recived a serial then please enter it on the welcome page</html>";
                return;
            }

            if (!string.IsNullOrEmpty(loadScene.Description))
                descLbl.Text = loadScene.Description;
            else
                SetDefaultDescription(sceneTabs.SelectedTab);

            string fullFileName = loadScene.File;
            // For postprocessing scenes, the File value holds two paths separated by ";;": the
            // special background scene first, then the selected scene.
            if (Misc.CheckSceneType(loadScene.SceneType, SceneType.Postprocessing))
                fullFileName = P9.Instance.ExpandPath("[apppath]scenes\\special\\postprocessingbackground.p9s") + ";;" + fullFileName;

            // SceneLoad with FreeOld set is queued before SceneActivate for the same File value,
            // so activation refers to the scene just loaded.
            var setScene = new Command("SceneLoad");
            setScene.Set("File", fullFileName);
            setScene.Set("Name", "");
            setScene.Set("FreeOld", true);
            ScriptEngine.Instance.AddCmd(setScene);

            var cmd = new Command("SceneActivate");
            cmd.Set("File", fullFileName);
            cmd.Set("Name", "");
            ScriptEngine.Instance.AddCmd(cmd);

            // Recorded only after both commands are queued. Early returns leave the previous scene
            // as current.
            _currentlyRenderedScene = loadScene;
        }

        /// <summary>
        /// Keeps the project's list for the current tab in step with the check marks. For a folder
        /// node, only unchecking edits the list here, removing each child's scene; checking only
        /// sets each child's Checked. For a scene node, it is added if absent or removed by
        /// IsEqual.
        /// </summary>
        private void scenesTV_NodeCheckedChanged(object sender, RadTreeViewEventArgs e)
        {
            Project p = projectsCB.SelectedValue as Project;

            // Ignores changes made while syncing from a project, and changes made when no project
            // is selected.
            if (p == null || _updating) return;

            p.Changed = true;

            // p.Scenes holds the standalone selection and is used for any tab not matched below.
            var sceneList = p.Scenes;

            var tab = (TabItem)sceneTabs.SelectedTab;

            if (tab == backgroundTI) sceneList = p.BackgroundScenes;
            else if (tab == foregroundTI) sceneList = p.ForegroundScenes;
            else if (tab == postprocessingTI) sceneList = p.PostprocessingScenes;

            var selScene = e.Node.Tag as Scene;
            if (selScene == null)
                foreach (RadTreeNode node in e.Node.Nodes)
                {
                    var scene = node.Tag as Scene;
                    if (e.Node.Checked)
                        node.Checked = true;
                    else
                    {
                        node.Checked = false;
                        sceneList.RemoveAll(ts => ts.IsEqual(scene));
                    }
                }
            else if (e.Node.Checked)
            {
                // Prevents duplicates, since more than one tree node can IsEqual the same scene.
                if (!sceneList.Exists(ts => ts.IsEqual(selScene)))
                    sceneList.Add(selScene);
            }
            else
            {
                if (selScene != null)
                    sceneList.RemoveAll(ts => ts.IsEqual(selScene));
            }

            UpdateSelectedCount();
        }

        /// <summary>
        /// Writes counts into the tab captions, for example "Background (3 of 40)". The second
        /// number comes from the matching P9.Instance total.
        /// </summary>
        private void UpdateSelectedCount()
        {
            Project p = projectsCB.SelectedValue as Project;

            if (p == null)
                return;

            standaloneTI.Text = "Standalone (" + p.Scenes.Count + " of " + P9.Instance.ScenesStandaloneNum + ")";
            backgroundTI.Text = "Background (" + p.BackgroundScenes.Count + " of " + P9.Instance.ScenesBackgroundNum + ")";
            foregroundTI.Text = "Foreground (" + p.ForegroundScenes.Count + " of " + P9.Instance.ScenesForegroundNum + ")";
            postprocessingTI.Text = "Postprocessing (" + p.PostprocessingScenes.Count + " of " + P9.Instance.ScenesPostProcessingNum + ")";
        }

        /// <summary>
        /// A null selection, such as a header item or an empty list, disables all trees and shows a
        /// hint. Otherwise the trees are synced under _updating and the project's filename is saved
        /// in TabModeCfg.Project for the next rebuild.
        /// </summary>
        private void projectsCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            Project p = projectsCB.SelectedValue as Project;

            if (p == null)
            {
                standaloneScenesTV.Enabled = foregroundScenesTV.Enabled = backgroundScenesTV.Enabled = postprocessingScenesTV.Enabled = false;
                descLbl.Text = "Please select a project from the combobox in the top left corner above the scenes tree";
                return;
            }

            _updating = true;
            // Renaming is offered only for a writable project and a registered user.
            renameSceneBtn.Enabled = !p.ReadOnly && P9.Instance.Cfg.IsRegistered;

            UpdateSceneTypeFromProject(p, p.Scenes, standaloneScenesTV);
            UpdateSceneTypeFromProject(p, p.BackgroundScenes, backgroundScenesTV);
            UpdateSceneTypeFromProject(p, p.ForegroundScenes, foregroundScenesTV);
            UpdateSceneTypeFromProject(p, p.PostprocessingScenes, postprocessingScenesTV);
            UpdateSelectedCount();
            TabModeCfg.Project = p.Filename;

            _updating = false;
        }

        /// <summary>
        /// Makes the tree read-only for read-only projects. It drops from the list any scene that
        /// no longer appears in the tree, marking the project Changed, then sets the check marks
        /// from what remains.
        /// </summary>
        private void UpdateSceneTypeFromProject(Project p, List<Scene> scenes, RadTreeView rtv)
        {
            rtv.Enabled = !p.ReadOnly;

            var missingScenes = new List<Scene>();

            foreach (var scene in scenes)
                if (!SceneExistsInTree(scene, rtv.Nodes))
                    missingScenes.Add(scene);

            // Some files didn't fit in
            if (missingScenes.Count != 0)
            {
                p.Changed = true;
                // Missing scenes are collected first and removed afterwards, because removing from
                // scenes inside the foreach over it would break the enumeration.
                missingScenes.ForEach((s) => scenes.Remove(s));
            }

            UpdateCheckedTreeNodes(scenes, rtv.Nodes);
        }

        /// <summary>
        /// Depth-first search. A node whose Tag is not a Scene is treated as a folder and searched
        /// recursively.
        /// </summary>
        private bool SceneExistsInTree(Scene s, RadTreeNodeCollection rtnc)
        {
            foreach (var node in rtnc)
            {
                var scene = node.Tag as Scene;

                if (scene == null)
                {
                    if (SceneExistsInTree(s, node.Nodes))
                        return true;
                }
                // Verify that it is the same file
                else if (scene.IsEqual(s))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Sets each scene node's Checked to whether the list holds an IsEqual scene, recursing
        /// into folder nodes.
        /// </summary>
        private bool UpdateCheckedTreeNodes(List<Scene> scenes, RadTreeNodeCollection rtnc)
        {
            bool result = true;

            foreach (var node in rtnc)
            {
                var scene = node.Tag as Scene;

                if (scene == null)
                    UpdateCheckedTreeNodes(scenes, node.Nodes);
                // Verify that it is the same file
                else
                    node.Checked = scenes.Exists(ts => ts.IsEqual(scene));
            }

            return result;
        }

        /// <summary>
        /// Unregistered users get the LimitsWin dialog instead. Otherwise the new project copies
        /// the selected project's XML under the first free name in the user projects directory.
        /// Example: if newproject.p9p and newproject1.p9p are taken, by a loaded project or a file
        /// on disk, it uses newproject2.p9p.
        /// </summary>
        private void newSceneCollectionBtn_Click(object sender, EventArgs e)
        {
            if (!P9.Instance.Cfg.IsRegistered)
            {
                var lim = new LimitsWin();
                lim.ShowDialog(this);
                lim.Dispose();
                return;
            }

            var project = new Project();

            string fname;
            Project rp = projectsCB.SelectedValue as Project;

            if (rp != null)
            {
                fname = Path.Combine(Ralvanor.Config.Utils.UserProjectsDir, "newproject.p9p");
                // Tries at most 100 names: newproject.p9p, then newproject1.p9p up to
                // newproject99.p9p.
                for (int i = 0; i < 100; i++)
                {
                    if (i != 0) fname = Path.Combine(Ralvanor.Config.Utils.UserProjectsDir, "newproject" + i + ".p9p");

                    if (P9.Instance.Projects.Exists(tp => tp.Filename == fname) || File.Exists(fname)) continue;
                    break;
                }
                project.Load(fname, rp.AsXml);
            }

            P9.Instance.Projects.Add(project);
            // Rebuilding the combo box before selecting ensures the new project has an item to
            // select.
            Instance_ScenesUpdated(null);
            projectsCB.SelectedValue = project;
            project.Changed = true;
        }

        /// <summary>
        /// Opens one of two purchase pages in the default browser, chosen by whether this is the
        /// screensaver tab.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (TabType != TabType.Screensaver)
                Process.Start("http://www.visualizer.example/buys");
            else
                Process.Start("http://www.visualizer.example/buym");
        }

        private void ScenesCtrl_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves the main window's render panel into this tab's renderPanel. It clears the current
        /// scene so that the selected scene is sent to the engine again.
        /// </summary>
        public override void TabActivated(Control ctrl)
        {
            if (Program.MainWin == null) return;

            renderPanel.BackColor=Color.Transparent;
            Program.MainWin.RenderPanel.Parent = renderPanel;
            Program.MainWin.RenderPanel.Visible = true;

            _currentlyRenderedScene=null;
            scenesTV_Click(null, null);
        }

        /// <summary>
        /// Unsubscribing here pairs with the subscriptions in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                P9.Instance.ScenesUpdated -= Instance_ScenesUpdated;
                P9.Instance.Cfg.ConfigUpdated -= Cfg_ConfigUpdated;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The dialog is shown only when a project is selected, and it is disposed either way.
        /// </summary>
        private void renameSceneBtn_Click(object sender, EventArgs e)
        {
            var p = new RenameProjectDlg();
            p.Project = projectsCB.SelectedValue as Project;
            if(p.Project!=null)
                p.ShowDialog(this);
            p.Dispose();
        }

        /// <summary>
        /// Logs the tab caption, then resets the description to the text for that tab.
        /// </summary>
        private void sceneTabs_TabSelected(object sender, TabEventArgs args)
        {
            var tabI = args.TabItem as TabItem;
            if (tabI != null) Log.Info("Scene tab: " + tabI.Text);

            SetDefaultDescription(args.TabItem);
        }

        /// <summary>
        /// Compares by reference to the four tab items. Anything else gets the general
        /// instructions.
        /// </summary>
        private void SetDefaultDescription(RadElement ti)
        {
            if (ti == standaloneTI)
                descLbl.Text = "Standalone scenes will be shown exactly as you see them in the preview window";
            else if (ti == backgroundTI)
                descLbl.Text = "Background scenes are placed first. Then a foreground and lastly a post processing scene is selected";
            else if (ti == foregroundTI)
                descLbl.Text = "Foreground scenes are placed over a background scene";
            else if (ti == postprocessingTI)
                descLbl.Text = "Postprocessing scenes are applied last when using the scene combination feature";
            else
                descLbl.Text="Choose scene type you want to change from the tabs (Standalone, background, foreground or post processing) then use the treeview to select your favorite scenes of that type";
        }

        /// <summary>
        /// Removes the selected scene from the embedded engine, then runs Ralvanor.exe from the
        /// application directory on it with -f. Quotes in the scene name are escaped: My "Best" is
        /// passed as "My \"Best\"". WaitForExit blocks the UI thread until the viewer closes. The
        /// selection is then re-rendered.
        /// </summary>
        private void previewSceneBtn_Click(object sender, EventArgs e)
        {
            Scene scene=null;
            RadTreeNode node = ((from rt in ((TabItem)sceneTabs.SelectedTab).ContentPanel.Controls.OfType<RadTreeView>() select rt).FirstOrDefault()).SelectedNode;
            if (node != null)
                scene = node.Tag as Scene;

            if (scene == null)
            {
                RadMessageBox.Show(this, "Please select a scene to preview first");
                return;
            }

            var cmd = new Command("SceneRemove");
            cmd.Set("File", scene.File);
            cmd.Set("Name", "");
            ScriptEngine.Instance.AddCmd(cmd);
            _currentlyRenderedScene=null;

            var process=Process.Start(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Ralvanor.exe"), "-f \"" + scene.File + "\" \"" + scene.Name.Replace("\"", "\\\"") + "\"");

            process.WaitForExit();
            process.Dispose();

            scenesTV_Click(null, null);
        }

        /// <summary>
        /// Builds the layout. All four trees share the same NodeCheckedChanged and Click handlers,
        /// which tell them apart by the selected tab or by sender.
        /// </summary>
        private void InitializeComponent()
        {
            standaloneScenesTV = new RadTreeView();
            renderPanel = new RadPanel();
            projectsCB = new RadComboBox();
            descLbl = new RadLabel();
            telerikActionList1 = new ZennoVio.TelerikActionList();
            renameSceneBtn = new RadButton();
            newSceneCollectionBtn = new RadButton();
            sceneTabs = new RadTabStrip();
            standaloneTI = new TabItem();
            backgroundTI = new TabItem();
            backgroundScenesTV = new RadTreeView();
            foregroundTI = new TabItem();
            foregroundScenesTV = new RadTreeView();
            postprocessingTI = new TabItem();
            postprocessingScenesTV = new RadTreeView();
            groupBox1 = new GroupBox();
            previewSceneBtn = new RadButton();
            ((ISupportInitialize)standaloneScenesTV).BeginInit();
            ((ISupportInitialize)renderPanel).BeginInit();
            ((ISupportInitialize)projectsCB).BeginInit();
            ((ISupportInitialize)descLbl).BeginInit();
            ((ISupportInitialize)telerikActionList1).BeginInit();
            ((ISupportInitialize)renameSceneBtn).BeginInit();
            ((ISupportInitialize)newSceneCollectionBtn).BeginInit();
            ((ISupportInitialize)sceneTabs).BeginInit();
            sceneTabs.SuspendLayout();
            standaloneTI.ContentPanel.SuspendLayout();
            backgroundTI.ContentPanel.SuspendLayout();
            ((ISupportInitialize)backgroundScenesTV).BeginInit();
            foregroundTI.ContentPanel.SuspendLayout();
            ((ISupportInitialize)foregroundScenesTV).BeginInit();
            postprocessingTI.ContentPanel.SuspendLayout();
            ((ISupportInitialize)postprocessingScenesTV).BeginInit();
            ((ISupportInitialize)previewSceneBtn).BeginInit();
            SuspendLayout();
            // 
            // standaloneScenesTV
            // 
            standaloneScenesTV.AccessibleName = "RadTreeView";
            standaloneScenesTV.AccessibleRole = AccessibleRole.List;
            standaloneScenesTV.AllowDragDropBetweenTreeViews = false;
            standaloneScenesTV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            standaloneScenesTV.BackColor = Color.FromArgb(184, 211, 241);
            standaloneScenesTV.CheckBoxes = true;
            standaloneScenesTV.Cursor = Cursors.Default;
            standaloneScenesTV.Font = new Font("Tahoma", 8.6f);
            standaloneScenesTV.ForeColor = SystemColors.ControlText;
            standaloneScenesTV.Location = new Point(5, 4);
            standaloneScenesTV.Name = "standaloneScenesTV";
            standaloneScenesTV.Padding = new Padding(0, 3, 0, 0);
            standaloneScenesTV.RightToLeft = RightToLeft.No;
            standaloneScenesTV.RootElement.Padding = new Padding(0, 3, 0, 0);
            standaloneScenesTV.ShowLines = true;
            standaloneScenesTV.Size = new Size(213, 381);
            standaloneScenesTV.TabIndex = 0;
            standaloneScenesTV.Text = "radTreeView1";
            standaloneScenesTV.NodeCheckedChanged += scenesTV_NodeCheckedChanged;
            standaloneScenesTV.Click += scenesTV_Click;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).ShowLines = true;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).FullRowSelect = false;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).DrawFill = true;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).BackColor2 = Color.Transparent;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).BackColor3 = Color.Transparent;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).BackColor4 = Color.Transparent;
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).BackColor = Color.FromArgb(184, 211, 241);
            ((RadTreeViewElement)standaloneScenesTV.GetChildAt(0)).Padding = new Padding(0, 3, 0, 0);
            // 
            // renderPanel
            // 
            renderPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            renderPanel.BackColor = Color.Black;
            renderPanel.Location = new Point(224, 64);
            renderPanel.Name = "renderPanel";
            renderPanel.Size = new Size(422, 316);
            renderPanel.TabIndex = 2;
            // 
            // projectsCB
            // 
            projectsCB.DropDownStyle = RadDropDownStyle.DropDownList;
            projectsCB.ForeColor = Color.FromArgb(17, 17, 17);
            projectsCB.FormatString = "{0}";
            projectsCB.Location = new Point(4, 6);
            projectsCB.Name = "projectsCB";
            projectsCB.NullText = "Scene Collection";
            projectsCB.RootElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;
            projectsCB.RootElement.ForeColor = Color.FromArgb(17, 17, 17);
            projectsCB.Size = new Size(159, 20);
            projectsCB.TabIndex = 4;
            projectsCB.TabStop = false;
            projectsCB.SelectedIndexChanged += projectsCB_SelectedIndexChanged;
            // 
            // descLbl
            // 
            descLbl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            descLbl.AutoScroll = true;
            descLbl.AutoSize = false;
            descLbl.BorderVisible = true;
            descLbl.Location = new Point(224, 384);
            descLbl.Name = "descLbl";
            descLbl.Size = new Size(423, 56);
            descLbl.TabIndex = 9;
            // 
            // telerikActionList1
            // 
            telerikActionList1.ContainerControl = this;
            // 
            // renameSceneBtn
            // 
            renameSceneBtn.DisplayStyle = DisplayStyle.Image;
            renameSceneBtn.Image = Ralvanor.Config.Properties.Resources.scenerename;
            renameSceneBtn.ImageAlignment = ContentAlignment.MiddleCenter;
            renameSceneBtn.Location = new Point(169, 6);
            renameSceneBtn.Name = "renameSceneBtn";
            renameSceneBtn.Size = new Size(23, 20);
            renameSceneBtn.TabIndex = 5;
            renameSceneBtn.Text = "Rename project";
            renameSceneBtn.Click += renameSceneBtn_Click;
            // 
            // newSceneCollectionBtn
            // 
            newSceneCollectionBtn.DisplayStyle = DisplayStyle.Image;
            newSceneCollectionBtn.Image = Ralvanor.Config.Properties.Resources.projectnew;
            newSceneCollectionBtn.ImageAlignment = ContentAlignment.MiddleCenter;
            newSceneCollectionBtn.Location = new Point(198, 6);
            newSceneCollectionBtn.Name = "newSceneCollectionBtn";
            newSceneCollectionBtn.Size = new Size(23, 20);
            newSceneCollectionBtn.TabIndex = 5;
            newSceneCollectionBtn.Text = "Create a new project";
            newSceneCollectionBtn.Click += newSceneCollectionBtn_Click;
            // 
            // sceneTabs
            // 
            sceneTabs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            sceneTabs.AutoScrollMargin = new Size(0, 0);
            sceneTabs.AutoScrollMinSize = new Size(0, 0);
            sceneTabs.BackColor = Color.FromArgb(191, 219, 254);
            sceneTabs.Items.AddRange(new RadItem[] { standaloneTI, backgroundTI, foregroundTI, postprocessingTI });
            sceneTabs.Location = new Point(0, 32);
            sceneTabs.Name = "sceneTabs";
            sceneTabs.ScrollOffsetStep = 5;
            sceneTabs.Size = new Size(654, 416);
            sceneTabs.TabIndex = 12;
            sceneTabs.TabScrollButtonsPosition = TabScrollButtonsPosition.RightBottom;
            sceneTabs.Text = "radTabStrip1";
            sceneTabs.TabSelected += sceneTabs_TabSelected;
            // 
            // standaloneTI
            // 
            standaloneTI.Alignment = ContentAlignment.BottomLeft;
            standaloneTI.ContentPanel.BackColor = Color.FromArgb(230, 239, 255);
            standaloneTI.ContentPanel.CausesValidation = true;
            standaloneTI.ContentPanel.Controls.Add(standaloneScenesTV);
            standaloneTI.ContentPanel.Font = new Font("Segoe UI", 8.25f);
            standaloneTI.ContentPanel.ForeColor = Color.FromArgb(21, 66, 139);
            standaloneTI.ContentPanel.Location = new Point(1, 23);
            standaloneTI.ContentPanel.Size = new Size(652, 392);
            standaloneTI.IsSelected = true;
            standaloneTI.Margin = new Padding(4, 0, 0, 0);
            standaloneTI.Name = "standaloneTI";
            standaloneTI.StretchHorizontally = false;
            standaloneTI.Text = "Standalone";
            // 
            // backgroundTI
            // 
            backgroundTI.Alignment = ContentAlignment.BottomLeft;
            backgroundTI.ContentPanel.BackColor = Color.FromArgb(230, 239, 255);
            backgroundTI.ContentPanel.CausesValidation = true;
            backgroundTI.ContentPanel.Controls.Add(backgroundScenesTV);
            backgroundTI.ContentPanel.Font = new Font("Segoe UI", 8.25f);
            backgroundTI.ContentPanel.ForeColor = Color.FromArgb(21, 66, 139);
            backgroundTI.ContentPanel.Location = new Point(1, 23);
            backgroundTI.ContentPanel.Size = new Size(652, 392);
            backgroundTI.Margin = new Padding(4, 0, 0, 0);
            backgroundTI.Name = "backgroundTI";
            backgroundTI.StretchHorizontally = false;
            backgroundTI.Text = "Background";
            // 
            // backgroundScenesTV
            // 
            backgroundScenesTV.AccessibleName = "RadTreeView";
            backgroundScenesTV.AccessibleRole = AccessibleRole.List;
            backgroundScenesTV.AllowDragDropBetweenTreeViews = false;
            backgroundScenesTV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            backgroundScenesTV.BackColor = Color.FromArgb(184, 211, 241);
            backgroundScenesTV.CheckBoxes = true;
            backgroundScenesTV.Cursor = Cursors.Default;
            backgroundScenesTV.Font = new Font("Tahoma", 8.6f);
            backgroundScenesTV.ForeColor = SystemColors.ControlText;
            backgroundScenesTV.Location = new Point(5, 4);
            backgroundScenesTV.Name = "backgroundScenesTV";
            backgroundScenesTV.Padding = new Padding(0, 3, 0, 0);
            backgroundScenesTV.RightToLeft = RightToLeft.No;
            backgroundScenesTV.RootElement.Padding = new Padding(0, 3, 0, 0);
            backgroundScenesTV.ShowLines = true;
            backgroundScenesTV.Size = new Size(213, 381);
            backgroundScenesTV.TabIndex = 14;
            backgroundScenesTV.Text = "radTreeView1";
            backgroundScenesTV.NodeCheckedChanged += scenesTV_NodeCheckedChanged;
            backgroundScenesTV.Click += scenesTV_Click;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).ShowLines = true;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).FullRowSelect = false;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).DrawFill = true;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).BackColor2 = Color.Transparent;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).BackColor3 = Color.Transparent;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).BackColor4 = Color.Transparent;
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).BackColor = Color.FromArgb(184, 211, 241);
            ((RadTreeViewElement)backgroundScenesTV.GetChildAt(0)).Padding = new Padding(0, 3, 0, 0);
            // 
            // foregroundTI
            // 
            foregroundTI.Alignment = ContentAlignment.BottomLeft;
            foregroundTI.ContentPanel.BackColor = Color.FromArgb(230, 239, 255);
            foregroundTI.ContentPanel.CausesValidation = true;
            foregroundTI.ContentPanel.Controls.Add(foregroundScenesTV);
            foregroundTI.ContentPanel.Font = new Font("Segoe UI", 8.25f);
            foregroundTI.ContentPanel.ForeColor = Color.FromArgb(21, 66, 139);
            foregroundTI.ContentPanel.Location = new Point(1, 23);
            foregroundTI.ContentPanel.Size = new Size(652, 392);
            foregroundTI.Margin = new Padding(4, 0, 0, 0);
            foregroundTI.Name = "foregroundTI";
            foregroundTI.StretchHorizontally = false;
            foregroundTI.Text = "Foreground";
            // 
            // foregroundScenesTV
            // 
            foregroundScenesTV.AccessibleName = "RadTreeView";
            foregroundScenesTV.AccessibleRole = AccessibleRole.List;
            foregroundScenesTV.AllowDragDropBetweenTreeViews = false;
            foregroundScenesTV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            foregroundScenesTV.BackColor = Color.FromArgb(184, 211, 241);
            foregroundScenesTV.CheckBoxes = true;
            foregroundScenesTV.Cursor = Cursors.Default;
            foregroundScenesTV.Font = new Font("Tahoma", 8.6f);
            foregroundScenesTV.ForeColor = SystemColors.ControlText;
            foregroundScenesTV.Location = new Point(5, 4);
            foregroundScenesTV.Name = "foregroundScenesTV";
            foregroundScenesTV.Padding = new Padding(0, 3, 0, 0);
            foregroundScenesTV.RightToLeft = RightToLeft.No;
            foregroundScenesTV.RootElement.Padding = new Padding(0, 3, 0, 0);
            foregroundScenesTV.ShowLines = true;
            foregroundScenesTV.Size = new Size(213, 381);
            foregroundScenesTV.TabIndex = 14;
            foregroundScenesTV.Text = "radTreeView1";
            foregroundScenesTV.NodeCheckedChanged += scenesTV_NodeCheckedChanged;
            foregroundScenesTV.Click += scenesTV_Click;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).ShowLines = true;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).FullRowSelect = false;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).DrawFill = true;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).BackColor2 = Color.Transparent;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).BackColor3 = Color.Transparent;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).BackColor4 = Color.Transparent;
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).BackColor = Color.FromArgb(184, 211, 241);
            ((RadTreeViewElement)foregroundScenesTV.GetChildAt(0)).Padding = new Padding(0, 3, 0, 0);
            // 
            // postprocessingTI
            // 
            postprocessingTI.Alignment = ContentAlignment.BottomLeft;
            postprocessingTI.ContentPanel.BackColor = Color.FromArgb(230, 239, 255);
            postprocessingTI.ContentPanel.CausesValidation = true;
            postprocessingTI.ContentPanel.Controls.Add(postprocessingScenesTV);
            postprocessingTI.ContentPanel.Font = new Font("Segoe UI", 8.25f);
            postprocessingTI.ContentPanel.ForeColor = Color.FromArgb(21, 66, 139);
            postprocessingTI.ContentPanel.Location = new Point(1, 23);
            postprocessingTI.ContentPanel.Size = new Size(652, 392);
            postprocessingTI.Margin = new Padding(4, 0, 0, 0);
            postprocessingTI.Name = "postprocessingTI";
            postprocessingTI.StretchHorizontally = false;
            postprocessingTI.Text = "Postprocessing";
            // 
            // postprocessingScenesTV
            // 
            postprocessingScenesTV.AccessibleName = "RadTreeView";
            postprocessingScenesTV.AccessibleRole = AccessibleRole.List;
            postprocessingScenesTV.AllowDragDropBetweenTreeViews = false;
            postprocessingScenesTV.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            postprocessingScenesTV.BackColor = Color.FromArgb(184, 211, 241);
            postprocessingScenesTV.CheckBoxes = true;
            postprocessingScenesTV.Cursor = Cursors.Default;
            postprocessingScenesTV.Font = new Font("Tahoma", 8.6f);
            postprocessingScenesTV.ForeColor = SystemColors.ControlText;
            postprocessingScenesTV.Location = new Point(5, 4);
            postprocessingScenesTV.Name = "postprocessingScenesTV";
            postprocessingScenesTV.Padding = new Padding(0, 3, 0, 0);
            postprocessingScenesTV.RightToLeft = RightToLeft.No;
            postprocessingScenesTV.RootElement.Padding = new Padding(0, 3, 0, 0);
            postprocessingScenesTV.ShowLines = true;
            postprocessingScenesTV.Size = new Size(213, 381);
            postprocessingScenesTV.TabIndex = 1;
            postprocessingScenesTV.Text = "radTreeView1";
            postprocessingScenesTV.NodeCheckedChanged += scenesTV_NodeCheckedChanged;
            postprocessingScenesTV.Click += scenesTV_Click;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).ShowLines = true;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).FullRowSelect = false;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).DrawFill = true;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).BackColor2 = Color.Transparent;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).BackColor3 = Color.Transparent;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).BackColor4 = Color.Transparent;
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).BackColor = Color.FromArgb(184, 211, 241);
            ((RadTreeViewElement)postprocessingScenesTV.GetChildAt(0)).Padding = new Padding(0, 3, 0, 0);
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Location = new Point(-43, 24);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(724, 11);
            groupBox1.TabIndex = 13;
            groupBox1.TabStop = false;
            // 
            // previewSceneBtn
            // 
            previewSceneBtn.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            previewSceneBtn.Location = new Point(574, 4);
            previewSceneBtn.Name = "previewSceneBtn";
            previewSceneBtn.Size = new Size(77, 22);
            previewSceneBtn.TabIndex = 14;
            previewSceneBtn.Text = "Preview scene";
            previewSceneBtn.Click += previewSceneBtn_Click;
            // 
            // ScenesCtrl
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(previewSceneBtn);
            Controls.Add(descLbl);
            Controls.Add(renderPanel);
            Controls.Add(sceneTabs);
            Controls.Add(renameSceneBtn);
            Controls.Add(newSceneCollectionBtn);
            Controls.Add(projectsCB);
            Controls.Add(groupBox1);
            Name = "ScenesCtrl";
            Size = new Size(654, 448);
            Load += ScenesCtrl_Load;
            Enter += ScenesCtrl_Enter;
            ((ISupportInitialize)standaloneScenesTV).EndInit();
            ((ISupportInitialize)renderPanel).EndInit();
            ((ISupportInitialize)projectsCB).EndInit();
            ((ISupportInitialize)descLbl).EndInit();
            ((ISupportInitialize)telerikActionList1).EndInit();
            ((ISupportInitialize)renameSceneBtn).EndInit();
            ((ISupportInitialize)newSceneCollectionBtn).EndInit();
            ((ISupportInitialize)sceneTabs).EndInit();
            sceneTabs.ResumeLayout(false);
            standaloneTI.ContentPanel.ResumeLayout(false);
            backgroundTI.ContentPanel.ResumeLayout(false);
            ((ISupportInitialize)backgroundScenesTV).EndInit();
            foregroundTI.ContentPanel.ResumeLayout(false);
            ((ISupportInitialize)foregroundScenesTV).EndInit();
            postprocessingTI.ContentPanel.ResumeLayout(false);
            ((ISupportInitialize)postprocessingScenesTV).EndInit();
            ((ISupportInitialize)previewSceneBtn).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
