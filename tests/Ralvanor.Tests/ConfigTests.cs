/*
 * Exercises the configuration side of the program: the scans and project loading driven by the
 * engine's Config reply, saving and reloading the user config and projects, keeping imported files
 * inside their folder, and the WinForms controls that edit each mode's settings. Each test starts
 * from a deleted per-user folder under ApplicationData and a fresh UserConfig, and each test
 * instance gets its own new temp folder as the install path. The shared script engine's send queue
 * is cleared before and after every test so a test only sees the commands its own actions queued.
 * Helpers write scene and project XML, feed a Config reply through ScriptEngine.RunScript, reach
 * private fields and protected handlers by reflection, and close modal dialogs from a timer so UI
 * actions can't block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralvanor.Config;
using Ralvanor.Config.Ctrls;
using Ralvanor.Engine;
using Telerik.WinControls.UI;
using Xunit;

namespace Ralvanor.Tests
{
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// UserDir is deleted by the constructor and is the default UserPath in LoadConfig, so
        /// anything a test writes under it starts from an empty folder.
        /// </summary>
        static readonly string UserDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralvanor");
        /// <summary>
        /// xUnit builds a new instance for every test, so this gives each test its own install
        /// folder to use as AppPath.
        /// </summary>
        readonly string app = NewFolder();

        static ConfigTests()
        {
            P9.Instance.ScenesUpdated += s => { };
        }

        public ConfigTests()
        {
            // The recursive delete removes scenes, projects and config.xml left by earlier tests,
            // so scanning and loading see only what this test writes.
            if (Directory.Exists(UserDir))
                Directory.Delete(UserDir, true);
            // A new config replaces the singleton's settings so values changed by a previous test
            // do not carry over.
            P9.Instance.Cfg = new UserConfig();
            // SendQueue is one shared list, so it is emptied before the test runs and again in
            // Dispose.
            ScriptEngine.Instance.SendQueue.Clear();
        }

        public void Dispose()
        {
            ScriptEngine.Instance.SendQueue.Clear();
        }

        static string NewFolder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so every call yields a distinct
            // folder name.
            string dir = Path.Combine(Path.GetTempPath(), "ralvanorcfg" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static void WriteFile(string file, string text)
        {
            // Parent folders such as scenes\sub are created first because File.WriteAllText fails
            // when the directory is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        static void WriteScene(string file, SceneType type)
        {
            // SceneType is written as the integer of the combined flags, and Desc becomes "About "
            // plus the file name without extension, for example "About mine".
            WriteFile(file, "<Ralvanor><Scenes><Scene Desc=\"About " + Path.GetFileNameWithoutExtension(file) + "\" Author=\"me\" SceneType=\"" + (int)type + "\"/></Scenes></Ralvanor>");
        }

        void WriteDefaultProject(params string[] scenes)
        {
            // Each scene name becomes a File attribute with the [apppath] placeholder, so "a"
            // gives File="[apppath]scenes/a.p9s"; with no names the Scenes element is left empty.
            WriteFile(Path.Combine(app, "projects", "screensaver.p9p"), "<Ralvanor><Scenes>" +
                string.Concat(scenes.Select(s => "<Scene File=\"[apppath]scenes/" + s + ".p9s\"/>")) + "</Scenes></Ralvanor>");
        }

        /// <summary>
        /// The engine's Config reply, as the program receives it once the engine runs.
        /// </summary>
        void LoadConfig(string user = null)
        {
            // The reply goes straight into the script engine as if the engine had sent it;
            // UserPath falls back to UserDir when no folder is passed.
            ScriptEngine.Instance.RunScript("<p9p><Config AppPath=\"" + app + "\" UserPath=\"" + (user ?? UserDir) + "\" CaptureSound=\"0\" LockFPS=\"0\"/></p9p>");
        }

        static T Field<T>(object o, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field name fails here with
            // a NullReferenceException rather than an assertion.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Raise(Control c, string method)
        {
            // Only the protected overload taking a single EventArgs is looked up, for example
            // OnClick or OnLoad, and it is invoked with EventArgs.Empty so the event runs without
            // a real window message.
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null).Invoke(c, new object[] { EventArgs.Empty });
        }

        static RadTreeNode Node(IEnumerable<RadTreeNode> nodes, string text)
        {
            // Single throws when no node, or more than one node, has that text, so a duplicate
            // label also fails the test.
            return nodes.Single(n => n.Text == text);
        }

        /// <summary>
        /// Closes every modal window that opens while the action runs and names them.
        /// </summary>
        static List<string> WithDialogsClosed(Action action)
        {
            // Closing a form shown with ShowDialog does not dispose it, so the closed forms are
            // kept here and disposed once the action has returned.
            var seen = new List<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                // A Windows Forms timer only ticks while a message loop runs, which a modal
                // ShowDialog inside the action provides; an action that shows no dialog simply
                // returns with nothing seen.
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because closing a form changes Application.OpenForms
                    // while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        seen.Add(f);
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            seen.ForEach(f => f.Dispose());
            // The names keep the order in which the forms were closed, so the last entry is the
            // last dialog shown.
            return seen.ConvertAll(f => f.GetType().Name);
        }

        [Fact]
        public void TheEnginesConfigReplyGivesTheProgramItsInstallAndUserFolders()
        {
            var p9m = new Plane9Marshal();
            // The marshal runs on its own thread, started with a zero window handle, and Pump
            // drives both sides until the Config reply has set AppPath.
            var thread = new System.Threading.Thread(p9m.Run);
            // AppPath is cleared first so the pump's stop condition waits for this run's reply and
            // not a value left by an earlier test.
            P9.Instance.AppPath = null;
            thread.Start(IntPtr.Zero);
            EngineBridgeTests.Pump(p9m, ScriptEngine.Instance, () => P9.Instance.AppPath != null);
            p9m.Quit();
            // The 2000 ms timeout on Join keeps a hung engine thread from stalling the test run.
            thread.Join(2000);

            // The expected install folder is the engine assembly's folder, lower-cased and with a
            // trailing separator, matching how AppPath is compared.
            string engineDir = Path.GetDirectoryName(typeof(CRalvanor).Assembly.Location).ToLowerInvariant();
            Assert.Equal(engineDir + Path.DirectorySeparatorChar, P9.Instance.AppPath);
            Assert.Equal(UserDir + Path.DirectorySeparatorChar, P9.Instance.UserPath);
        }

        [Fact]
        public void ConfigReplyScansUserScenesFirstAndCountsEachFlag()
        {
            string user = NewFolder();
            WriteScene(Path.Combine(user, "scenes", "mine.p9s"), SceneType.Standalone);
            WriteScene(Path.Combine(app, "scenes", "a.p9s"), SceneType.Standalone);
            WriteScene(Path.Combine(app, "scenes", "sub", "b.p9s"), SceneType.Background | SceneType.Foreground);
            WriteScene(Path.Combine(app, "scenes", "c.p9s"), SceneType.Postprocessing);
            WriteScene(Path.Combine(app, "scenes", "hidden.p9s"), SceneType.Standalone | SceneType.Hidden);
            // A file holding only an unclosed root element cannot be read as a scene.
            WriteFile(Path.Combine(app, "scenes", "broken.p9s"), "<Ralvanor>");
            WriteDefaultProject("a");

            LoadConfig(user);
            // A second reply must rescan rather than add to the first results; otherwise the count
            // below would be 10, not 5.
            LoadConfig(user);

            var b = P9.Instance;
            Assert.Equal("mine", b.SceneFiles[0].Name);
            // Six files are written; broken.p9s is left out, while hidden.p9s stays in the list,
            // giving mine, a, b, c and hidden.
            Assert.Equal(5, b.SceneFiles.Count);
            // Standalone counts mine, a and hidden (3); b counts once as background and once as
            // foreground; c counts as postprocessing.
            Assert.Equal(new[] { 3, 1, 1, 1 }, new[] { b.ScenesStandaloneNum, b.ScenesBackgroundNum, b.ScenesForegroundNum, b.ScenesPostProcessingNum });
            var project = b.Projects.Single(p => p.ReadOnly);
            // The [apppath] placeholder in the default project expands to the install folder of
            // this test.
            Assert.Equal(Path.Combine(app, "scenes", "a.p9s"), project.Scenes.Single().File);
        }

        [Fact]
        public void ProjectSavesItsScenesWithPathPlaceholdersAndLoadsThemBack()
        {
            string user = NewFolder();
            LoadConfig(user);
            var p = new Project();
            p.Scenes.Add(new Scene(Path.Combine(app, "scenes", "a.p9s"), "a"));
            p.BackgroundScenes.Add(new Scene(Path.Combine(user, "scenes", "b.p9s"), "b"));
            string file = Path.Combine(user, "mine.p9p");

            p.Save(file);
            var back = new Project();
            back.Load(file);

            string text = File.ReadAllText(file);
            // The install-folder scene is stored with [apppath] and a forward slash, and the
            // user-folder scene with [userpath], so both load again after either folder moves.
            Assert.Contains("File=\"[apppath]scenes/a.p9s\"", text);
            Assert.Contains("File=\"[userpath]scenes/b.p9s\"", text);
            // The loaded name matches the file name, mine.p9p giving "mine".
            Assert.Equal("mine", back.Name);
            Assert.True(back.Scenes.Single().IsEqual(p.Scenes[0]));
            Assert.True(back.BackgroundScenes.Single().IsEqual(p.BackgroundScenes[0]));
        }

        [Fact]
        public void ClosingWritesTheConfigAndTheChangedUserProjectWhichLoadAgain()
        {
            WriteScene(Path.Combine(app, "scenes", "a.p9s"), SceneType.Standalone);
            WriteDefaultProject("a");
            LoadConfig();
            var b = P9.Instance;
            var userProject = new Project();
            // The user copy is loaded from the default project's XML but given a file under the
            // user projects folder, so it is the writable project saved below.
            userProject.Load(Path.Combine(Utils.UserProjectsDir, "screensaver.p9p"), b.Projects[0].AsXml);
            userProject.Changed = true;
            // The read-only default is also marked changed so the check at the end can show that
            // saving does not write Transitions into its file.
            b.Projects[0].Changed = true;
            b.Projects.Add(userProject);
            var cfg = b.Cfg;
            cfg.ScreensaverCfg.Project = userProject.Filename;
            cfg.ScreensaverCfg.MinSceneTime = 7;
            cfg.ScreensaverCfg.MonitorConfigs["screen1"] = new MonitorCfg { LeaveBlack = true, DisplayMode = new DisplayMode { Width = 800, Height = 600, BPP = 32 } };
            cfg.CheckForNewVersion = false;

            b.Save();
            // A new config before reloading means the assertions can only pass through what Save
            // wrote to disk.
            b.Cfg = new UserConfig();
            LoadConfig();

            cfg = b.Cfg;
            Assert.Equal(userProject.Filename, cfg.ScreensaverCfg.Project);
            Assert.Equal(7, cfg.ScreensaverCfg.MinSceneTime);
            Assert.False(cfg.CheckForNewVersion);
            var monitor = cfg.ScreensaverCfg.MonitorConfigs["screen1"];
            Assert.True(monitor.LeaveBlack && monitor.DisplayMode.IsEqual(new DisplayMode { Width = 800, Height = 600, BPP = 32 }));
            // Exactly two projects: the read-only default and the saved user copy, each loaded
            // once.
            Assert.Equal(2, b.Projects.Count);
            Assert.Equal(Path.Combine(app, "scenes", "a.p9s"), b.Projects.Single(p => !p.ReadOnly).Scenes.Single().File);
            Assert.DoesNotContain("Transitions", File.ReadAllText(Path.Combine(app, "projects", "screensaver.p9p")));

            File.Delete(Path.Combine(UserDir, "config.xml"));
            // A directory with the config file's name makes the next write fail; one modal dialog
            // is expected, and the in-memory config keeps its project.
            Directory.CreateDirectory(Path.Combine(UserDir, "config.xml"));
            Assert.Single(WithDialogsClosed(b.Save));
            Assert.Equal(userProject.Filename, cfg.ScreensaverCfg.Project);
        }

        [Fact]
        public void ImportKeepsEveryEntryInsideTheImportFolder()
        {
            // GetExtractPath is a private static method of Program taking the destination folder
            // and the archive entry name.
            var getExtractPath = typeof(Program).GetMethod("GetExtractPath", BindingFlags.Static | BindingFlags.NonPublic);
            string dest = Path.Combine(app, "imported");
            Func<string, string> extract = entry => (string)getExtractPath.Invoke(null, new object[] { dest, entry });

            Assert.Equal(Path.Combine(dest, "a.p9s"), extract("a.p9s"));
            // A leading slash is treated as relative to the destination, so "/sub/b.p9s" ends up
            // in dest\sub.
            Assert.Equal(Path.Combine(dest, "sub", "b.p9s"), extract("/sub/b.p9s"));
            // "../importedx/a.p9s" lands in a sibling folder whose path begins with the same
            // characters as dest, so it also checks that containment is not a bare string-prefix
            // test.
            foreach (string outside in new[] { "../x.p9s", "../importedx/a.p9s" })
            {
                // Reflection wraps the thrown exception in TargetInvocationException, so the
                // IOException is checked on InnerException.
                var ex = Assert.Throws<TargetInvocationException>(() => extract(outside));
                Assert.IsType<IOException>(ex.InnerException);
            }
        }

        [Fact]
        public void SceneTreesShowEachTypeAndCheckingASceneAddsItToTheDefaultUserProject()
        {
            WriteScene(Path.Combine(UserDir, "scenes", "a.p9s"), SceneType.Standalone);
            WriteScene(Path.Combine(UserDir, "scenes", "fx", "b.p9s"), SceneType.Standalone);
            WriteScene(Path.Combine(UserDir, "scenes", "hidden.p9s"), SceneType.Standalone | SceneType.Hidden);
            WriteScene(Path.Combine(UserDir, "scenes", "p.p9s"), SceneType.Postprocessing);
            WriteDefaultProject();
            var ctrl = new ScenesCtrl { TabType = TabType.Screensaver };

            LoadConfig();

            var tree = Field<RadTreeView>(ctrl, "standaloneScenesTV");
            Assert.Equal(new[] { "User scenes", "Default scenes" }, tree.Nodes.Select(n => n.Text));
            var userScenes = tree.Nodes.First().Nodes;
            // The folder node comes before the scene node, and scene names are shown capitalised:
            // "fx" then "A"; hidden.p9s gets no node.
            Assert.Equal(new[] { "fx", "A" }, userScenes.Select(n => n.Text));
            Assert.Equal("B", userScenes.First().Nodes.Single().Text);
            Assert.Equal("P", Field<RadTreeView>(ctrl, "postprocessingScenesTV").Nodes.First().Nodes.Single().Text);
            // With no scenes in the default project, the selected project is a writable copy at
            // screensaver.p9p in the user projects folder.
            var project = (Project)Field<RadComboBox>(ctrl, "projectsCB").SelectedValue;
            Assert.False(project.ReadOnly);
            Assert.Equal(Path.Combine(Utils.UserProjectsDir, "screensaver.p9p"), project.Filename);

            Node(userScenes, "A").Checked = true;

            Assert.Equal("a", project.Scenes.Single().Name);
            // The tab counts one checked scene out of three standalone scenes, a, fx\b and hidden,
            // even though hidden has no tree node.
            Assert.Equal("Standalone (1 of 3)", Field<TabItem>(ctrl, "standaloneTI").Text);
        }

        [Fact]
        public void ClickingASceneRendersItButNotASupporterSceneForUnregisteredUsers()
        {
            WriteScene(Path.Combine(UserDir, "scenes", "a.p9s"), SceneType.Standalone);
            WriteScene(Path.Combine(UserDir, "scenes", "gift.p9s"), SceneType.Standalone | SceneType.Supporter);
            WriteScene(Path.Combine(UserDir, "scenes", "p.p9s"), SceneType.Postprocessing);
            WriteDefaultProject();
            var ctrl = new ScenesCtrl { TabType = TabType.Screensaver };
            LoadConfig();
            var tree = Field<RadTreeView>(ctrl, "standaloneScenesTV");
            var queue = ScriptEngine.Instance.SendQueue;
            string a = Path.Combine(UserDir, "scenes", "a.p9s");

            tree.SelectedNode = Node(tree.Nodes.First().Nodes, "A");
            Raise(tree, "OnClick");
            // Clicking a free scene queues a load and then an activate; FreeOld is true on the
            // load.
            Assert.Equal(new[] { "SceneLoad", "SceneActivate" }, queue.Select(c => c.Name));
            Assert.Equal(a, queue[0].GetString("File"));
            Assert.True(queue[0].GetBool("FreeOld"));

            queue.Clear();
            tree.SelectedNode = Node(tree.Nodes.First().Nodes, "Gift");
            Raise(tree, "OnClick");
            // For a supporter scene nothing is queued and the description label shows a supporter
            // notice instead.
            Assert.Empty(queue);
            Assert.Contains("Supporter exclusive scene", Field<RadLabel>(ctrl, "descLbl").Text);

            var ppTree = Field<RadTreeView>(ctrl, "postprocessingScenesTV");
            ppTree.SelectedNode = ppTree.Nodes.First().Nodes.Single();
            Raise(ppTree, "OnClick");
            // A postprocessing scene is previewed as one File value joining the special background
            // scene and the chosen scene with ";;".
            Assert.Equal(P9.Instance.ExpandPath("[apppath]scenes\\special\\postprocessingbackground.p9s") + ";;" + Path.Combine(UserDir, "scenes", "p.p9s"),
                queue[0].GetString("File"));
        }

        [Fact]
        public void ARefusedSerialLeavesTheUserUnregisteredAndNewProjectsShowTheLimits()
        {
            WriteDefaultProject();
            var welcome = new WelcomeCtrl();
            var scenes = new ScenesCtrl { TabType = TabType.Screensaver };
            LoadConfig();
            var dlg = new EnterSerialDlg();
            Field<RadTextBox>(dlg, "nameTB").Text = "Jane Doe";
            Field<RadTextBox>(dlg, "serialTB").Text = "ABCD-1234-EFGH";
            int projects = P9.Instance.Projects.Count;

            // Pressing OK with a refused serial may open message boxes; they are closed and their
            // type names collected.
            var shown = WithDialogsClosed(() => Field<RadButton>(dlg, "okBtn").PerformClick());
            // The new-collection button is pressed while unregistered; the last dialog shown must
            // be LimitsWin and no project may be added.
            shown.AddRange(WithDialogsClosed(() => Field<RadButton>(scenes, "newSceneCollectionBtn").PerformClick()));
            // DialogResult is read before Dispose so the value the OK click left is the one
            // checked.
            var result = dlg.DialogResult;
            dlg.Dispose();

            Assert.NotEqual(DialogResult.OK, result);
            Assert.False(P9.Instance.Cfg.IsRegistered);
            Assert.Equal("Not a supporter yet", Field<RadTextBox>(welcome, "regStatusTB").Text);
            Assert.Equal("LimitsWin", shown.Last());
            Assert.Equal(projects, P9.Instance.Projects.Count);
        }

        [Fact]
        public void RenamingAUserProjectMovesItsFileAndTheModesFollowIt()
        {
            LoadConfig();
            var p = new Project();
            // Loading an empty project's XML gives p the file mine.p9p in the user projects
            // folder; saving it creates the file the rename will move.
            p.Load(Path.Combine(Utils.UserProjectsDir, "mine.p9p"), new Project().AsXml);
            p.Save(p.Filename);
            P9.Instance.Projects.Add(p);
            // The music mode points at the old file, so the rename has to update that setting too.
            P9.Instance.Cfg.MusicCfg.Project = p.Filename;
            using (var dlg = new RenameProjectDlg { Project = p })
            {
                Field<RadTextBox>(dlg, "nameTB").Text = "Party";
                Field<RadButton>(dlg, "okBtn").PerformClick();
            }

            string renamed = Path.Combine(Utils.UserProjectsDir, "party.p9p");
            // The name keeps its capital while the new file name is lower-cased, party.p9p.
            Assert.Equal(new[] { "Party", renamed }, new[] { p.Name, p.Filename });
            Assert.True(p.Changed && File.Exists(renamed));
            Assert.Equal(renamed, P9.Instance.Cfg.MusicCfg.Project);
        }

        [Fact]
        public void OptionsRenderAndAboutPagesEditTheModesConfig()
        {
            var options = new OptionsCtrl { TabType = TabType.Music };
            var render = new RenderCtrl { TabType = TabType.Music };
            var about = new AboutCtrl();
            LoadConfig();
            var cfg = P9.Instance.Cfg;

            Field<RadSpinEditor>(options, "minSceneTimeSE").Value = 12;
            Raise(render, "OnLoad");
            // The RenderInfo reply lists one monitor with two modes; index 1 picks 800x600 at 32
            // BPP.
            ScriptEngine.Instance.RunScript("<p9p><RenderInfo><Monitor Id=\"screen1\" Name=\"Monitor 1\"><Mode Width=\"640\" Height=\"480\" BPP=\"16\"/><Mode Width=\"800\" Height=\"600\" BPP=\"32\"/></Monitor></RenderInfo></p9p>");
            var monitor = (MonitorCtrl)Field<RadTabStrip>(render, "monitorsTS").Items.Cast<TabItem>().Single().ContentPanel.Controls[0];
            Field<RadComboBox>(monitor, "displayModeCB").SelectedIndex = 1;
            Field<RadCheckBox>(monitor, "leaveBlackCBox").Checked = true;
            Field<RadCheckBox>(about, "checkForNewVersionChk").Checked = false;

            Assert.Equal(12, cfg.MusicCfg.MinSceneTime);
            Assert.Equal(800, cfg.MusicCfg.MonitorConfigs["screen1"].DisplayMode.Width);
            Assert.True(cfg.MusicCfg.MonitorConfigs["screen1"].LeaveBlack);
            // Every edit went to the music mode, so the screensaver's monitor map stays empty.
            Assert.Empty(cfg.ScreensaverCfg.MonitorConfigs);
            Assert.False(cfg.CheckForNewVersion);

            // Once disposed, the controls must stop following the config: the spin editor keeps 12
            // after the value becomes 20 and the config is reloaded, and an empty RenderInfo
            // leaves the one monitor tab in place.
            options.Dispose();
            render.Dispose();
            cfg.MusicCfg.MinSceneTime = 20;
            LoadConfig();
            ScriptEngine.Instance.RunScript("<p9p><RenderInfo/></p9p>");
            Assert.Equal(12, Field<RadSpinEditor>(options, "minSceneTimeSE").Value);
            Assert.Single(Field<RadTabStrip>(render, "monitorsTS").Items);
        }
    }
}
