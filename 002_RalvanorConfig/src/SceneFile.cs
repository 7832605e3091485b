/*
 * Reads an XML scene list into Scene entries. Load(file) parses the file and passes the document
 * to Load(file, xml), which clears Scenes and refills it from each Scenes/Scene element; on any
 * exception Load(file) logs the message and returns false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralvanor.Engine;
using System.IO;
using System.Windows.Forms;

namespace Ralvanor.Config
{
    internal class SceneFile
    {
        internal string Name;
        internal string Filename;
        internal bool ReadOnly;

        internal List<Scene> Scenes = new List<Scene>();

        internal bool Load(string file)
        {
            var xml = new XmlDocument();

            try
            {
                xml.Load(file);

                Load(file, xml);
            }
            catch (Exception e)
            {
                // Clearing here drops entries added before a mid-loop failure, so a failed load
                // leaves Scenes empty.
                Scenes.Clear();
                Log.Error(string.Format("Failed to load scene \"{0}\". {1}", file, e.Message));
                return false;
            }
            return true;
        }

        internal void Load(string file, XmlDocument xml)
        {
            Scenes.Clear();
            Filename = file.ToLowerInvariant();
            Name = Path.GetFileNameWithoutExtension(file);

            var xmlScenes = xml.SelectNodes(@"//Scenes/Scene");
            foreach (XmlNode xmlItem in xmlScenes)
            {
                // Without a File attribute the scene points back to the list file itself.
                var filename = file;
                string description;

                // Scene elements lacking a Name attribute are skipped.
                if (xmlItem.Attributes["Name"] != null)
                {
                    description = xmlItem.Attributes["Name"].Value;

                    if (xmlItem.Attributes["File"] != null)
                        filename = xmlItem.Attributes["File"].Value;

                    // Description defaults to Name; the text of a Description child element
                    // overrides it.
                    if (xmlItem["Description"] != null)
                        description = xmlItem["Description"].InnerText;

                    var si = new Scene(P9.Instance.ExpandPath(filename), xmlItem.Attributes["Name"].Value) { Description = description };
                    
                    Scenes.Add(si);
                }
            }
        }
    }
}
