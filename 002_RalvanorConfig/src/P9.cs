/*
 * Holds the program's shared state as a single instance: the app and user folders, the scanned
 * scenes and projects, per-type scene counts and the user config. The constructor listens for the
 * engine's config command. When it arrives, the paths are set and Load rebuilds every list from
 * disk, reloads config.xml and raises ScenesUpdated. Save writes the config and every changed,
 * writable project. ExpandPath and CompressPath convert between bracketed tokens and absolute
 * paths, and Project uses them when reading and writing scene references.
 */
namespace Ralvanor.Config
{
    using Ralvanor.Engine;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    class P9
    {
        internal static P9 Instance = new P9();

        internal string AppPath;
        internal string UserPath;

        internal List<Scene> SceneFiles = new List<Scene>();
        internal List<Project> Projects = new List<Project>();
        /// <summary>
        /// Filled by Load. A scene with several type flags counts toward each:
        /// Background|Foreground adds one to both the background and foreground counts.
        /// </summary>
        internal int ScenesStandaloneNum;
        internal int ScenesBackgroundNum;
        internal int ScenesForegroundNum;
        internal int ScenesPostProcessingNum;

        internal UserConfig Cfg = new UserConfig();

        P9()
        {
            ScriptEngine.Instance.CmdConfig += new CommandEvent(Instance_CmdConfig);
        }

        void Instance_CmdConfig(object sender, CmdEventArgs e)
        {
            // Paths are lower-cased and given a trailing separator so concatenation and
            // Expand/CompressPath match. "C:\App" becomes "c:\app\", plus "scenes" gives
            // "c:\app\scenes".
            AppPath = e.Cmd.GetString("AppPath").ToLowerInvariant() + System.IO.Path.DirectorySeparatorChar;
            UserPath = e.Cmd.GetString("UserPath").ToLowerInvariant() + System.IO.Path.DirectorySeparatorChar;
            Load();
        }

        void Load()
        {
            // Clearing first lets a repeated config command rebuild the lists instead of appending
            // duplicates.
            Projects.Clear();
            SceneFiles.Clear();
            ScenesStandaloneNum = ScenesBackgroundNum = ScenesForegroundNum = ScenesPostProcessingNum = 0;
            // User scenes are scanned before bundled ones, so they come first in SceneFiles;
            // bundled scenes are marked read-only.
            GetScenes(UserPath + @"scenes", false);
            GetScenes(AppPath + @"scenes", true);
            foreach (Scene s in P9.Instance.SceneFiles)
            {
                if ((s.SceneType & SceneType.Standalone) != 0)
                    ScenesStandaloneNum++;
                if ((s.SceneType & SceneType.Background) != 0)
                    ScenesBackgroundNum++;
                if ((s.SceneType & SceneType.Foreground) != 0)
                    ScenesForegroundNum++;
                if ((s.SceneType & SceneType.Postprocessing) != 0)
                    ScenesPostProcessingNum++;
            }

            GetProjects(Utils.UserProjectsDir, false);
            GetProjects(AppPath + @"projects", true);

            // The config is read after both scans, and the signal is raised last, so listeners see
            // complete lists and settings.
            Cfg.Load(UserPath + @"config.xml");

            ScenesHaveBeenUpdated();
        }


        public event SignalEvent ScenesUpdated;

        public void ScenesHaveBeenUpdated()
        {
            ScenesUpdated(this);
        }

        internal void Save()
        {
            // The config is written before the projects, whatever happens to them.
            Cfg.Save(UserPath + @"config.xml");
            foreach (Project p in Projects)
            {
                if (p.Changed)
                {
                    // A changed read-only project is logged and skipped, and its file is left
                    // untouched.
                    if (p.ReadOnly)
                    {
                        Log.Error("ReadOnly projects can't be updated. Ignoring changes to '" + p.Filename + "'");
                        continue;
                    }
                    p.Save(p.Filename);
                }
            }
         }

        void GetScenes(string scenesRootDir, bool isReadonly)
        {
            if (!System.IO.Directory.Exists(scenesRootDir))
                return;

            string[] scenes = System.IO.Directory.GetFiles(scenesRootDir, "*.p9s", System.IO.SearchOption.AllDirectories);

            foreach (string ss in scenes)
            {
                // A three-letter pattern in GetFiles can also match longer extensions, so this
                // keeps only names that really end in .p9s.
                if (ss.EndsWith(".p9s"))
                {
                    Scene s = new Scene();
                    s.ReadOnly = isReadonly;
                    // Scenes whose Load returns false are left out of the list.
                    if (s.Load(ss))
                        SceneFiles.Add(s);
                }
            }
        }

        void GetProjects(string rootDir, bool isReadonly)
        {
            if (!System.IO.Directory.Exists(rootDir))
                return;

            string[] projects = System.IO.Directory.GetFiles(rootDir, "*.p9p", System.IO.SearchOption.AllDirectories);

            foreach (string file in projects)
            {
                if (file.EndsWith(".p9p"))
                {
                    Project p = new Project();
                    p.ReadOnly = isReadonly;
                    // Project.Load returns nothing, so every matching file becomes an entry; the
                    // name is lower-cased to match Filename's form.
                    p.Load(file.ToLowerInvariant());
                    Projects.Add(p);
                }
            }
        }

        public string ExpandPath(string path)
        {
            // Lower-cased first so the tokens match in any case. With AppPath "c:\app\",
            // "[AppPath]scenes\a.p9s" becomes "c:\app\scenes\a.p9s".
            path = path.ToLowerInvariant();
            path = path.Replace("[apppath]", AppPath);
            path = path.Replace("[userpath]", UserPath);
            return path;
        }
        public string CompressPath(string path)
        {
            path = path.ToLowerInvariant();
            // The inverse of ExpandPath: "c:\app\scenes\a.p9s" becomes "[apppath]scenes\a.p9s".
            // AppPath is replaced before UserPath.
            path = path.Replace(AppPath, "[apppath]");
            path = path.Replace(UserPath, "[userpath]");
            return path;
        }
    }
}
