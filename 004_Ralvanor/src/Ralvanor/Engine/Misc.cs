/*
 * Loads XML from files and tests scene flags. LoadXml opens the file read-only, decodes it as code
 * page 1250 and turns off external resolution. CheckSceneType is true only when every bit of flag
 * is set in v.
 */
using System.IO;
using System.Text;
using System.Xml;


namespace Ralvanor.Engine {
    public class Misc {

        public static string ApplicationVersion {
            get { return "1.7.0"; }
        }

        public static XmlDocument LoadXml(string file) {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            using (FileStream fs = File.Open(file, FileMode.Open, FileAccess.Read)) {
                using (StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1250))) {
                    xmldoc.Load(sr);
                }
            }
            return xmldoc;
        }

        // Returns true if given value contains a flag.
        public static bool CheckSceneType(SceneType v, SceneType flag) {
            // For example, with v = 0b0110 and flag = 0b0010 the mask gives 0b0010 and the result
            // is true; with flag = 0b1010 it is false. A zero flag always gives true.
            return (v & flag) == flag;
        }
    }
}
