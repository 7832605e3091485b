/*
 * Holds a tree of named nodes, each with string attributes and an ordered list of children, that
 * maps one-to-one onto XML elements. FromXml fills a node and its subtree from an element, and
 * ToXml rebuilds an element under a given document. Attribute values are always stored as strings:
 * the Set overloads format typed values, and the typed getters parse them back through GetString.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Ralvanor.Engine
{
    public class Command
    {
        public string Name;
        public Dictionary<string, string> Attribs = new Dictionary<string, string>();
        public List<Command> Children = new List<Command>();

        #region Create/Access

        public Command()
        {
            Name = "";
        }

        public Command(string cmdName)
        {
            Name = cmdName;
        }

        /// <summary>
        /// Returns the first direct child with that exact name, or null when none matches;
        /// grandchildren are not searched.
        /// </summary>
        public Command GetChild(string name)
        {
            foreach (var child in Children)
            {
                if (child.Name == name)
                    return child;
            }

            return null;
        }

        public string ShortDesc()
        {
            // For Name "move" with x="1", this gives `move x="1" ` with a trailing space.
            var sb = new StringBuilder(Name + " ");
            foreach (var pair in Attribs)
            {
                sb.AppendFormat("{0}=\"{1}\" ", pair.Key, pair.Value);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Attribute order does not matter, but children must match pairwise in the same order; cmd
        /// must not be null.
        /// </summary>
        public bool IsEqual(Command cmd)
        {
            if (Name != cmd.Name)
            {
                return false;
            }
            if (Children.Count != cmd.Children.Count)
            {
                return false;
            }
            if (Attribs.Count != cmd.Attribs.Count)
            {
                return false;
            }

            foreach (var pair in Attribs)
            {
                if (!cmd.Attribs.ContainsKey(pair.Key))
                {
                    return false;
                }

                if (cmd.Attribs[pair.Key] != pair.Value)
                {
                    return false;
                }
            }

            for (int i = 0; i < Children.Count; i++)
            {
                if (!Children[i].IsEqual(cmd.Children[i]))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Attribs

        /// <summary>
        /// "0" gives false and any other integer such as "2" gives true; otherwise bool.Parse
        /// accepts "True"/"false" and throws on anything else.
        /// </summary>
        public bool GetBool(string name)
        {
            int val;
            if (int.TryParse(GetString(name), out val))
            {
                if (val == 0)
                {
                    return false;
                }
                return true;
            }

            return bool.Parse(GetString(name));
        }

        public int GetInt(string name)
        {
            return int.Parse(GetString(name));
        }

        public float GetFloat(string name)
        {
            return float.Parse(GetString(name), CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Throws away error - sets MinValue if the value is bad.
        /// </summary>
        public System.DateTime GetDateTime(string name)
        {
            var d = new System.DateTime();

            // On failure TryParseExact leaves d as default(DateTime), which is MinValue.
            System.DateTime.TryParseExact(GetString(name),
                "yyyyMMdd HH:mm",
                CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out d);

            return d;
        }

        /// <summary>
        /// Every getter goes through here, so a missing attribute throws KeyNotFoundException.
        /// </summary>
        public string GetString(string name)
        {
            return Attribs[name];
        }

        public float[] GetFloatArray(string name)
        {
            string s = GetString(name);
            // An empty attribute splits into one empty piece, so it also throws.
            string[] nums = s.Split(' ');

            var vals = new float[nums.Length];
            for (int i = 0; i < nums.Length; i++)
            {
                // Parsed invariantly, like GetFloat. Two spaces in a row yield an empty piece and
                // throw.
                vals[i] = float.Parse(nums[i], CultureInfo.InvariantCulture.NumberFormat);
            }

            return vals;
        }

        public void Set(string name, bool v)
        {
            // Written as "1"/"0", which GetBool reads through its integer branch.
            Set(name, v ? "1" : "0");
        }

        public void Set(string name, int v)
        {
            Set(name, v.ToString());
        }

        public void Set(string name, float v)
        {
            Set(name, v.ToString(CultureInfo.InvariantCulture.NumberFormat));
        }

        public void Set(string name, System.DateTime v)
        {
            // Year 1 covers MinValue, stored as ""; GetDateTime then fails to parse it and returns
            // MinValue again.
            if (v.Year > 1)
                Set(name, v.ToString("yyyyMMdd HH:mm", CultureInfo.InvariantCulture));
            else
                Set(name, "");
        }

        public void Set(string name, string v)
        {
            // Overwrites an existing value instead of adding a duplicate key.
            Attribs[name] = v;
        }

        public void AddCmd(Command cmd)
        {
            Children.Add(cmd);
        }

        #endregion

        #region IO

        public void FromXml(XmlElement xml)
        {
            Name = xml.Name;
            foreach (XmlAttribute attrib in xml.Attributes)
            {
                // Add throws on a name already in Attribs, so this expects a freshly created node.
                Attribs.Add(attrib.Name, attrib.Value);
            }
            foreach (XmlNode node in xml.ChildNodes)
            {
                // Text, comment and other non-element nodes are skipped, so only child elements
                // become children.
                if (node.NodeType == XmlNodeType.Element)
                {
                    var cc = new Command();
                    cc.FromXml((XmlElement)node);
                    Children.Add(cc);
                }
            }
        }

        public XmlElement ToXml(XmlDocument doc)
        {
            XmlElement xml = doc.CreateElement(Name);
            foreach (var pair in Attribs)
            {
                xml.SetAttribute(pair.Key, pair.Value);
            }
            foreach (var child in Children)
            {
                xml.AppendChild(child.ToXml(doc));
            }
            return xml;
        }

        #endregion
    }
}
