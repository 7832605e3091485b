/*
 * Keeps one editor user setting, whether to check for new versions, in a shared instance and
 * stores it as XML. The property setter marks the instance modified only on a real change. Load
 * clears that flag and reads the value from the first Config element. Save writes only while the
 * flag is set, either updating an existing file in place or creating a new one. Read and write
 * errors are logged, not thrown.
 */
using System;
using Ralvanor.Engine;
using System.IO;
using System.Xml;

namespace Ralvanor.Editor.Properties
{
    internal class UserConfig
    {
        /// <summary>
        /// One shared instance, so every caller reads and changes the same state.
        /// </summary>
        internal static UserConfig Instance = new UserConfig();

        /// <summary>
        /// Set by the property setter and cleared by Load. Save checks it before writing.
        /// </summary>
        public bool IsModified;

        private bool _checkForNewVersion;
        public bool CheckForNewVersion
        {
            set
            {
                // Assigning the current value returns early, so setting false while it is already
                // false leaves IsModified as it was.
                if (_checkForNewVersion == value)
                    return;

                IsModified = true;
                _checkForNewVersion = value;
            }

            get { return _checkForNewVersion; }
        }

        internal void Load(string file)
        {
            // Cleared first, so a missing or unreadable file still leaves the config counted as
            // unchanged.
            IsModified = false;

            var dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            if (File.Exists(file))
            {
                Log.Info($"Loading user config from '{file}'");
                try
                {
                    var doc = Misc.LoadXml(file);
                    // The "//Config" path matches the first Config element at any depth in the
                    // document.
                    var config = doc.SelectSingleNode("//Config") as XmlElement;
                    if (config != null)
                    {
                        // Only "0" turns the check off. Any other value, or a missing attribute,
                        // turns it on. The field is set directly, so a loaded value is not a change.
                        _checkForNewVersion = config.GetAttribute("CheckForNewVersion") != "0";
                    }
                }
                catch (Exception e)
                {
                    // After a failed load, the field keeps whatever value it held before.
                    Log.Error("Failed to load config. " + e);
                }
            }
            else
            {
                Log.Info("No config file found at '" + file + "'. Starting without config file");
            }
        }

        internal void Save(string file)
        {
            if (!IsModified)
                return;

            var dir = Path.GetDirectoryName(file);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);

            Log.Info($"Saving user config to '{file}'");
            if (File.Exists(file))
            {
                Log.Info($"Loading user config from '{file}'");
                try
                {
                    // The existing file is reloaded so its other content survives and only this
                    // one attribute is overwritten.
                    var doc = Misc.LoadXml(file);
                    var config = doc.SelectSingleNode("//Config") as XmlElement;
                    if (config != null)
                    {
                        // Written as "1" or "0", which matches Load's rule that only "0" turns the
                        // check off.
                        config.SetAttribute("CheckForNewVersion", CheckForNewVersion ? "1" : "0");
                        doc.Save(file);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Failed to load config. " + e);
                }
            }
            else
            {
                try
                {
                    // With no existing file, a new one is written with a Ralvanor root holding a
                    // single Config element.
                    var doc = new XmlDocument();
                    var root = doc.CreateElement("Ralvanor");
                    var config = doc.CreateElement("Config");
                    config.SetAttribute("CheckForNewVersion", CheckForNewVersion ? "1" : "0");

                    root.AppendChild(config);
                    doc.AppendChild(root);
                    doc.Save(file);
                }
                catch (Exception e)
                {
                    Log.Error("Failed to save config. " + e);
                }
            }
        }
    }
}
