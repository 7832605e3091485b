/*
 * Turns identifiers into readable labels and locates the editor's folders: per-user ones under
 * application data, and data and scenes folders next to the executable.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Ralvanor.Editor
{
    class Utils
    {
        /// <summary>
        /// Adds a space before each capital after the first character that is followed by a
        /// non-capital, so NodeShape gives Node Shape and HTMLView gives HTML View; p must be
        /// non-empty.
        /// </summary>
        internal static string MakeNice(string p)
        {
            string s = p[0].ToString();
            for (int i = 1; i < p.Length; i++)
            {
                char c = p[i];
                if (Char.IsUpper(c) && i + 1 < p.Length && !Char.IsUpper(p[i + 1]))
                    s += ' ';
                s += c;
            }
            return s;
        }

        internal static string UserScenesDir
        {
            get
            {
                // Checked on every read and created when missing, together with the ralvanor
                // parent.
                string d = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralvanor\\scenes");
                if (!Directory.Exists(d))
                    Directory.CreateDirectory(d);
                return d;
            }
        }

        internal static string UserDir
        {
            get
            {
                string d = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralvanor");
                if (!Directory.Exists(d))
                    Directory.CreateDirectory(d);
                return d;
            }
        }

        internal static string DataDir
        {
            get
            {
                // Unlike the per-user folders, these paths are not created when absent.
                return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "data");
            }
        }

        internal static string DefaultScenesDir
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "scenes");
            }
        }
    }

}
