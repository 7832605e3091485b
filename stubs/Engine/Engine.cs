// Stand-in for the native rendering engine (CRalvanor) and its window type (CAppTypeWin): answers the script protocol from an in-memory scene store.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ralvanor.Engine;
using Ralvanor.Stubs;

public unsafe struct CRalvanor
{
    private IntPtr m_Handle;

    internal Renderer Obj { get { return (Renderer)GCHandle.FromIntPtr(m_Handle).Target; } }

    public static CRalvanor* Create(IntPtr hinstance)
    {
        var p = (CRalvanor*)Marshal.AllocHGlobal(sizeof(CRalvanor));
        p->m_Handle = GCHandle.ToIntPtr(GCHandle.Alloc(new Renderer()));
        return p;
    }

    public static void Destroy(CRalvanor* p)
    {
        GCHandle.FromIntPtr(p->m_Handle).Free();
        Marshal.FreeHGlobal((IntPtr)p);
    }

    public void RunScript(string script) { Obj.RunScript(script); }
    public void Render() { Obj.Render(); }
    /// <summary>The replies since the last call as reply elements without a root, or empty.</summary>
    public string GetReplies() { return Obj.GetReplies(); }
}

public unsafe struct CAppTypeWin
{
    private IntPtr m_Handle;

    public static CAppTypeWin* Create(CRalvanor* engine)
    {
        var win = new AppWin(engine->Obj);
        engine->Obj.Win = win;
        var p = (CAppTypeWin*)Marshal.AllocHGlobal(sizeof(CAppTypeWin));
        p->m_Handle = GCHandle.ToIntPtr(GCHandle.Alloc(win));
        return p;
    }

    public static void Destroy(CAppTypeWin* p)
    {
        GCHandle.FromIntPtr(p->m_Handle).Free();
        Marshal.FreeHGlobal((IntPtr)p);
    }
}

namespace Ralvanor.Stubs
{
    internal class Renderer
    {
        internal AppWin Win;
        internal string UserPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralvanor");
        private string m_AppPath = Path.GetDirectoryName(typeof(Renderer).Assembly.Location);
        private Command m_Types;
        private List<Command> m_Scenes = new List<Command>();
        private Command m_Active;
        private bool m_CaptureSound, m_LockFPS = true;
        private StringBuilder m_Out = new StringBuilder();
        private Stopwatch m_Clock = Stopwatch.StartNew();
        private int m_Frames;
        private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string> {
            { "Bool", "False" }, { "Int", "0" }, { "Float", "0" }, { "Vector2", "0 0" }, { "Vector", "0 0 0" },
            { "Rect", "0 0 1 1" }, { "Color", "1 1 1 1" }, { "String", "" } };

        internal Renderer()
        {
            m_Types = new Command();
            m_Types.FromXml(Misc.LoadXml(Path.Combine(m_AppPath, "nodetypes.xml")).DocumentElement);
            Config();
        }

        internal void Reply(Command c)
        {
            string xml = c.ToXml(new XmlDocument()).OuterXml;
            lock (m_Out) m_Out.Append(xml);
        }

        internal string GetReplies()
        {
            lock (m_Out)
            {
                string s = m_Out.ToString();
                m_Out.Length = 0;
                return s;
            }
        }

        internal void Render()
        {
            Thread.Sleep(m_LockFPS ? 33 : 1);
            m_Frames++;
            if (m_Clock.ElapsedMilliseconds < 1000) return;
            var c = new Command("Profiler");
            c.Set("fps", (float)(m_Frames * 1000.0 / m_Clock.ElapsedMilliseconds));
            Reply(c);
            m_Frames = 0;
            m_Clock.Restart();
        }

        internal void RunScript(string script)
        {
            var doc = new XmlDocument();
            doc.LoadXml(script);
            var root = new Command();
            root.FromXml(doc.DocumentElement);
            foreach (Command c in root.Children)
            {
                try { Do(c); }
                catch (Exception ex) { Trace.WriteLine("Engine failed on " + c.ShortDesc() + ": " + ex.Message); }
            }
            if (m_Active == null)
                Win.Show("");
            else
            {
                string f = Attr(m_Active, "File");
                Win.Show(m_Active.GetString("Name") + (f.Contains(";;") ? " over " + NameOf(f.Substring(0, f.IndexOf(";;"))) : ""));
            }
        }

        private void Do(Command c)
        {
            Command s = c.Name.StartsWith("Scene") ? Find(c) : null;
            switch (c.Name)
            {
                case "NodeTypesGet": Reply(m_Types); return;
                case "ConfigSet":
                    if (c.Attribs.ContainsKey("CaptureSound")) m_CaptureSound = c.GetBool("CaptureSound");
                    if (c.Attribs.ContainsKey("LockFPS")) m_LockFPS = c.GetBool("LockFPS");
                    Config();
                    return;
                case "RenderInfoGet": RenderInfo(); return;
                case "WinCreate": Win.Create((IntPtr)c.GetInt("ParentHWND")); return;
                case "WinCapture": Win.Capture(Path.Combine(UserPath, "snapshot" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png")); return;
                case "SceneLoad": Load(c.GetString("File"), Attr(c, "Name"), Attr(c, "FreeOld") != "" && c.GetBool("FreeOld")); return;
                case "SceneCreate": Create(Attr(c, "Template")); return;
                case "SceneGet": if (s != null) Reply(s); return;
                case "SceneActivate": if (s != null) m_Active = s; return;
                case "SceneUpdate": if (s != null) Reply(Update(s, c)); return;
                case "SceneSave": if (s != null) Reply(Save(s, c.GetString("DiskFile"))); return;
                case "SceneRemove":
                    if (s == null) return;
                    m_Scenes.Remove(s);
                    if (m_Active == s) m_Active = null;
                    Reply(new Command("SceneRemoved"));
                    return;
            }
            if (m_Active != null) Edit(c, m_Active.GetChild("Nodes").Children, m_Active.GetChild("Connections").Children);
        }

        private void Edit(Command c, List<Command> nodes, List<Command> conns)
        {
            var r = new Command(c.Name.Replace("Create", "Created").Replace("Remove", "Removed").Replace("sBreak", "Removed"));
            switch (c.Name)
            {
                case "NodeCreate":
                    var n = new Command("Node");
                    n.Set("Type", c.GetString("Type"));
                    n.Set("Name", c.GetString("Name"));
                    Fill(n);
                    nodes.Add(n);
                    r.Set("Name", n.GetString("Name"));
                    break;
                case "NodeRemove":
                    string name = c.GetString("Name");
                    nodes.RemoveAll(x => x.GetString("Name") == name);
                    conns.RemoveAll(x => NodeOf(x, "Out") == name || NodeOf(x, "In") == name);
                    r.Set("Name", name);
                    break;
                case "NodeGet":
                    var node = nodes.Find(x => x.GetString("Name") == c.GetString("Name"));
                    if (node == null) return;
                    r = new Command("Node");
                    r.Set("SceneFile", m_Active.GetString("File"));
                    r.Set("Name", node.GetString("Name"));
                    foreach (var kv in node.Attribs.Where(kv => kv.Key != "Type" && kv.Key != "Name"))
                    {
                        var p = new Command("Port");
                        p.Set("Name", kv.Key);
                        p.Set("Value", kv.Value);
                        r.AddCmd(p);
                    }
                    break;
                case "PortSet":
                    string[] a = c.GetString("Name").Split('.');
                    node = nodes.Find(x => x.GetString("Name") == a[0]);
                    if (node == null) return;
                    string v = c.GetString("Value");
                    if (a.Length > 2)
                    {
                        string type = Ports(node.GetString("Type")).Find(p => p.GetString("Name") == a[1]).GetString("Type");
                        string[] vals = node.GetString(a[1]).Split(' ');
                        vals[(type == "Rect" ? "xywh" : type == "Color" ? "rgba" : "xyz").IndexOf(a[2].ToLowerInvariant())] = v;
                        v = string.Join(" ", vals);
                    }
                    node.Set(a[1], v);
                    return;
                case "ConnectionCreate":
                    conns.RemoveAll(x => x.GetString("In") == c.GetString("To"));
                    var conn = new Command("Connection");
                    conn.Set("Out", c.GetString("From"));
                    conn.Set("In", c.GetString("To"));
                    conns.Add(conn);
                    break;
                case "ConnectionRemove":
                    conns.RemoveAll(x => x.GetString("Out") == c.GetString("From") && x.GetString("In") == c.GetString("To"));
                    break;
                case "ConnectionsBreak":
                    string n1 = c.GetString("Node1"), n2 = c.GetString("Node2");
                    conns.RemoveAll(x => (NodeOf(x, "Out") == n1 && NodeOf(x, "In") == n2) || (NodeOf(x, "Out") == n2 && NodeOf(x, "In") == n1));
                    break;
                default: return;
            }
            Reply(r);
        }

        private static string Attr(Command c, string name)
        {
            string v;
            return c.Attribs.TryGetValue(name, out v) && v != null ? v : "";
        }

        private static string NodeOf(Command conn, string end)
        {
            return conn.GetString(end).Split('.')[0];
        }

        private static string NameOf(string file)
        {
            return Path.GetFileNameWithoutExtension(file.Replace('\\', '/'));
        }

        private static bool SameFile(Command s, string file)
        {
            string f = s.GetString("File");
            return f.Equals(file, StringComparison.OrdinalIgnoreCase) || f.EndsWith(";;" + file, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The scene a command names: by File, or by Name among unsaved scenes, or else the active one.</summary>
        private Command Find(Command c)
        {
            string file = Attr(c, "File"), name = Attr(c, "Name");
            if (file != "") return m_Scenes.Find(s => SameFile(s, file));
            if (name != "") return m_Scenes.Find(s => s.GetString("File") == "" && s.GetString("Name") == name);
            return m_Active;
        }

        private List<Command> Ports(string type)
        {
            var t = m_Types.Children.Find(x => x.GetString("Type") == type);
            return t == null ? new List<Command>() : t.GetChild("InPorts").Children;
        }

        /// <summary>Gives each value input port that has no value the default of its type.</summary>
        private void Fill(Command node)
        {
            foreach (Command p in Ports(node.GetString("Type")))
                if (Defaults.ContainsKey(p.GetString("Type")) && !node.Attribs.ContainsKey(p.GetString("Name")))
                    node.Set(p.GetString("Name"), Defaults[p.GetString("Type")]);
        }

        /// <summary>Finds a file as the engine does on Windows: with backslashes and in any letter case.</summary>
        private static string DiskPath(string file)
        {
            string path = file.Replace('\\', Path.DirectorySeparatorChar);
            string dir = Path.GetDirectoryName(path);
            if (File.Exists(path) || Directory.Exists(path) || string.IsNullOrEmpty(dir))
                return path;
            dir = DiskPath(dir);
            string name = Path.GetFileName(path);
            if (Directory.Exists(dir))
                foreach (string entry in Directory.GetFileSystemEntries(dir))
                    if (string.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
                        return entry;
            return Path.Combine(dir, name);
        }

        private Command NewScene(string file)
        {
            var s = new Command("Scene");
            foreach (string a in "File Name Author Desc WarmupTime SceneType Created LastModified Version".Split(' '))
                s.Set(a, "");
            s.Set("WarmupTime", 0);
            s.Set("SceneType", (int)SceneType.Standalone);
            s.Set("Version", 1);
            if (file != "")
            {
                var x = new Command();
                x.FromXml((XmlElement)Misc.LoadXml(DiskPath(file)).SelectSingleNode("//Scenes/Scene"));
                foreach (var kv in x.Attribs) s.Set(kv.Key, kv.Value);
                s.Children = x.Children;
            }
            foreach (string k in new[] { "Nodes", "Connections" })
                if (s.GetChild(k) == null) s.AddCmd(new Command(k));
            s.GetChild("Nodes").Children.ForEach(Fill);
            return s;
        }

        /// <summary>"a;;b" loads b over the background a; the scene keeps the whole string as its File.</summary>
        private void Load(string file, string name, bool freeOld)
        {
            if (freeOld) m_Scenes.Clear();
            Command s = m_Scenes.Find(x => x.GetString("File").Equals(file, StringComparison.OrdinalIgnoreCase));
            if (s == null)
            {
                string last = file.Split(new[] { ";;" }, StringSplitOptions.None).Last();
                s = NewScene(last);
                s.Set("File", file);
                s.Set("Name", name != "" ? name : NameOf(last));
                m_Scenes.Add(s);
            }
            m_Active = s;
        }

        private void Create(string template)
        {
            Command s = NewScene(template);
            int i = 1;
            while (m_Scenes.Any(x => x.GetString("Name") == "Scene" + i)) i++;
            s.Set("File", "");
            s.Set("Name", "Scene" + i);
            s.Set("Created", DateTime.Now);
            m_Scenes.Add(s);
            m_Active = s;
            var r = new Command("SceneCreated");
            r.Set("Name", s.GetString("Name"));
            Reply(r);
        }

        private Command Update(Command s, Command c)
        {
            var r = new Command("SceneUpdated");
            r.Set("File", s.GetString("File"));
            r.Set("Name", s.GetString("Name"));
            if (c.Attribs.ContainsKey("NewFile"))
            {
                s.Set("File", c.GetString("NewFile"));
                s.Set("Name", c.GetString("NewName"));
            }
            else
            {
                if (Attr(c, "Name") != "") s.Set("Name", c.GetString("Name"));
                foreach (string k in "Author Desc Created LastModified Version WarmupTime SceneType".Split(' '))
                    s.Set(k, c.GetString(k));
            }
            r.Set("NewFile", s.GetString("File"));
            r.Set("NewName", s.GetString("Name"));
            foreach (string k in "Author Desc Version Created LastModified WarmupTime SceneType".Split(' '))
                r.Set(k, s.GetString(k));
            return r;
        }

        private Command Save(Command s, string diskFile)
        {
            var x = new Command("Scene");
            foreach (var kv in s.Attribs.Where(kv => kv.Key != "File" && kv.Key != "Name")) x.Set(kv.Key, kv.Value);
            x.Children = s.Children;
            var scenes = new Command("Scenes");
            scenes.AddCmd(x);
            var root = new Command("Ralvanor");
            root.AddCmd(scenes);
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "windows-1250", null));
            doc.AppendChild(root.ToXml(doc));
            using (var w = new StreamWriter(DiskPath(diskFile), false, Encoding.GetEncoding(1250)))
                doc.Save(w);
            var r = new Command("SceneSaved");
            r.Set("File", s.GetString("File"));
            r.Set("Name", s.GetString("Name"));
            return r;
        }

        private void Config()
        {
            var c = new Command("Config");
            c.Set("AppPath", m_AppPath);
            c.Set("UserPath", UserPath);
            c.Set("CaptureSound", m_CaptureSound);
            c.Set("LockFPS", m_LockFPS);
            Reply(c);
        }

        private void RenderInfo()
        {
            var r = new Command("RenderInfo");
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                Rectangle b = screens[i].Bounds;
                var m = new Command("Monitor");
                m.Set("Id", screens[i].DeviceName != "" ? screens[i].DeviceName : i.ToString());
                m.Set("Name", "Monitor " + (i + 1) + " (" + b.Width + "x" + b.Height + ")");
                var mode = new Command("Mode");
                mode.Set("Width", b.Width);
                mode.Set("Height", b.Height);
                mode.Set("BPP", screens[i].BitsPerPixel);
                m.AddCmd(mode);
                r.AddCmd(m);
            }
            Reply(r);
        }
    }

    /// <summary>The engine's views: one plain label per WinCreate, filling its parent and showing the active scene.</summary>
    internal class AppWin
    {
        private Renderer m_Engine;
        private List<Label> m_Views = new List<Label>();
        private string m_Text = "";

        internal AppWin(Renderer engine)
        {
            m_Engine = engine;
        }

        internal void Create(IntPtr parentHwnd)
        {
            Control parent = Control.FromHandle(parentHwnd);
            parent.BeginInvoke((MethodInvoker)delegate
            {
                var view = new Label { Dock = DockStyle.Fill, BackColor = Color.Black, ForeColor = Color.White,
                    TextAlign = ContentAlignment.MiddleCenter, Font = new Font(FontFamily.GenericSansSerif, 14), Text = m_Text };
                parent.Controls.Add(view);
                lock (m_Views) m_Views.Add(view);
                var r = new Command("WinCreated");
                r.Set("hwnd", view.Handle.ToInt32());
                m_Engine.Reply(r);
            });
        }

        private void Each(Action<Label> action)
        {
            lock (m_Views)
                foreach (Label v in m_Views.Where(v => !v.IsDisposed))
                    v.BeginInvoke(action, v);
        }

        internal void Show(string text)
        {
            if (text == m_Text) return;
            m_Text = text;
            Each(v => v.Text = text);
        }

        internal void Capture(string file)
        {
            Each(v =>
            {
                using (var bmp = new Bitmap(v.Width, v.Height))
                {
                    v.DrawToBitmap(bmp, v.ClientRectangle);
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    bmp.Save(file, ImageFormat.Png);
                }
            });
        }
    }
}
