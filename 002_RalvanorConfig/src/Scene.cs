/*
 * Describes one scene: its file path, display name, author, description and type flags.
 * Load(string) reads these from the first Scenes/Scene element of a scene file and returns false
 * instead of throwing. The two-argument constructor makes a reference without reading the file, as
 * used by Project. IsEqual compares scenes by path only.
 */
namespace Ralvanor.Config {
    using Ralvanor.Engine;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using Telerik.WinControls.UI;
    
    public class Scene
    {
        public string File;
        public string Name;
        public string Author;
        public string Description;
        public SceneType SceneType;

        internal bool ReadOnly;

        public Scene()
        {
        }

        public Scene(string file, string name)
        {
            File = file;
            // An empty name falls back to the file name: "c:\x\Waves.p9s" with "" gives "Waves". A
            // null file leaves the name as given.
            if(file != null && String.IsNullOrEmpty(name))
                name = Path.GetFileNameWithoutExtension(file);
            Name = name;
        }

        public bool IsEqual(Scene s)
        {
            if (s == null)
                return false;
            // Only File is compared, ignoring case; Name, type and the other fields do not affect
            // equality.
            if (!s.File.Equals(File, StringComparison.InvariantCultureIgnoreCase))
                return false;
            return true;
        }

        /// <summary>
        /// Failures are logged and reported as false instead of thrown, so the scan in P9
        /// skips an unreadable scene.
        /// </summary>
        internal bool Load(string file)
        {
            try
            {
                XmlDocument xml = Misc.LoadXml(file);
                Load(file, xml);
             }
             catch (Exception e)
            {
                Log.Error("Failed to load scene \"" + file + "\". " + e.Message);
                return false;
            }
            return true;
        }


        internal void Load(string file, XmlDocument xml)
        {
            Name = Path.GetFileNameWithoutExtension(file);
            File = file.ToLowerInvariant();
            // Only the first match is read. If there is none, node is null, the attribute access
            // throws, and Load(string) returns false.
            XmlNode node = xml.SelectSingleNode("//Scenes/Scene");
            if (node.Attributes["Desc"] != null) Description = node.Attributes["Desc"].Value;
            if (node.Attributes["Author"] != null) Author = node.Attributes["Author"].Value;
            // The attribute is parsed as an integer and cast to the flags; non-numeric text throws
            // and ends in a false from Load(string). Without the attribute the scene counts as
            // standalone.
            if (node.Attributes["SceneType"] != null) SceneType = (SceneType)Convert.ToInt32(node.Attributes["SceneType"].Value);
            else
                SceneType = SceneType.Standalone;
        }
    }

}
