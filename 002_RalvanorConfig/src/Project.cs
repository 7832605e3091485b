/*
 * Models a project file holding four scene lists: main, background, foreground and postprocessing.
 * Load reads each list from Scene elements under an element of the same name and expands path
 * tokens through P9.ExpandPath. Save builds a fresh document with AsXml and stores tokenized paths
 * through P9.CompressPath, so a load and save round trip keeps the same element names. P9.Save
 * reads Changed and ReadOnly to decide whether to write.
 */
namespace Ralvanor.Config {
    using Ralvanor.Engine;
    using System.Collections.Generic;
    using System.Xml;
    using System.IO;
    using System;

    class Project
    {
        internal bool Changed;
        internal string Name;
        internal string Filename;
        internal List<Scene> Scenes = new List<Scene>();
        internal List<Scene> BackgroundScenes = new List<Scene>();
        internal List<Scene> ForegroundScenes = new List<Scene>();
        internal List<Scene> PostprocessingScenes = new List<Scene>();

        internal bool ReadOnly;

        internal void Load(string file)
        {
            try
            {
                // Read and parse errors are logged and swallowed, so the caller gets no signal and
                // the fields keep what they held before.
                XmlDocument xml = Misc.LoadXml(file);
                Load(file, xml);
            }
            catch(Exception e)
            {
                Log.Error("Failed to load scene \"" + file + "\". " + e.Message);
            }
        }

        internal void Load(string file, XmlDocument xml)
        {
            Filename = file.ToLowerInvariant();
            // Name keeps the file's case while Filename is lower-cased: "C:\P\Demo.p9p" gives Name
            // "Demo" and Filename "c:\p\demo.p9p".
            Name = Path.GetFileNameWithoutExtension(file);
            LoadScenes(file, xml, "Scenes", Scenes);
            LoadScenes(file, xml, "BackgroundScenes", BackgroundScenes);
            LoadScenes(file, xml, "ForegroundScenes", ForegroundScenes);
            LoadScenes(file, xml, "PostprocessingScenes", PostprocessingScenes);
        }

        void LoadScenes(string file, XmlDocument xml, string sceneType, List<Scene> scenes)
        {
            // Clearing first makes a reload replace the list rather than extend it.
            scenes.Clear();
            // The "//" prefix matches the list element anywhere in the document, not only under
            // the root.
            XmlNodeList nodes = xml.SelectNodes("//" + sceneType + "/Scene");
            foreach (XmlNode node in nodes)
            {
                // Entries without a File attribute are skipped. A missing Name stays empty, and
                // the Scene constructor then uses the file name.
                if (node.Attributes["File"] != null)
                {
                    string name = "";
                    if (node.Attributes["Name"] != null)
                        name = node.Attributes["Name"].Value;
                    Scene s = new Scene(P9.Instance.ExpandPath(node.Attributes["File"].Value), name);
                    scenes.Add(s);
                }
            }
        }

        internal void Save(string file)
        {
            Log.Info("Saving " + Scenes.Count + " selected scenes to '" + file + "'");
            XmlDocument xml = AsXml;
            xml.Save(file);
        }

        /// <summary>
        /// Each access builds a new document: a Ralvanor root with empty Project and Transitions
        /// elements, then the four lists under the same names LoadScenes reads.
        /// </summary>
        internal XmlDocument AsXml
        {
            get
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("Ralvanor");
                XmlElement proj = doc.CreateElement("Project");
                root.AppendChild(proj);
                proj = doc.CreateElement("Transitions");
                root.AppendChild(proj);
                root.AppendChild(AddScenes(doc, "Scenes", Scenes));
                root.AppendChild(AddScenes(doc, "BackgroundScenes", BackgroundScenes));
                root.AppendChild(AddScenes(doc, "ForegroundScenes", ForegroundScenes));
                root.AppendChild(AddScenes(doc, "PostprocessingScenes", PostprocessingScenes));
                doc.AppendChild(root);
                return doc;
            }
        }

        XmlElement AddScenes(XmlDocument doc, string sceneType, List<Scene> scenes)
        {
            XmlElement scs = doc.CreateElement(sceneType);
            foreach (Scene s in scenes)
            {
                XmlElement scene = doc.CreateElement("Scene");
                // Paths are stored in token form so the project can be read again after the app or
                // user folder moves.
                scene.SetAttribute("File", P9.Instance.CompressPath(s.File));
                scene.SetAttribute("Name", s.Name);
                scs.AppendChild(scene);
            }
            return scs;
        }
    }
}
