/*
 * Builds the configuration window: four pages, and for both modes a nested Scenes/Options/Render
 * tab strip. On Load it starts the engine on its own thread and asks it to create its window
 * inside the hidden render panel. A 50 ms timer then passes scripts each way. On closing it stops
 * the timer, saves the config and tells the engine to quit. If the engine thread has not ended
 * after two seconds, it is aborted.
 */
namespace Ralvanor.Config
{
    using Ralvanor.Config.Ctrls;
    using Ralvanor.Engine;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    /// <summary>
    /// The configuration window: the Welcome, Screensaver, Music visualizer and About pages, and the
    /// engine's render panel that the scene pages share.
    /// </summary>
    public class MainForm : Form
    {
        IContainer components;
        RadTabStrip pagesTS;
        Panel renderPanel;
        System.Windows.Forms.Timer m_Timer;
        Plane9Marshal m_P9M = new Plane9Marshal();
        Thread m_P9Thread;
        LogFile m_FileLogger;

        /// <summary>
        /// The panel the engine renders into; ScenesCtrl moves it into the page that shows it.
        /// </summary>
        public Panel RenderPanel { get { return renderPanel; } }

        public MainForm()
        {
            m_FileLogger = new LogFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralvanor\\configlog.txt"));
            Log.Info("---- Starting Ralvanor Configuration ----");
            // InitializeComponent creates pagesTS, so it must run before any AddPage call.
            InitializeComponent();
            AddPage("Welcome", Properties.Resources.welcome_s, new WelcomeCtrl());
            AddPage("Screensaver", Properties.Resources.screensaver_s, CreateModePage(TabType.Screensaver));
            AddPage("Music visualizer", Properties.Resources.music, CreateModePage(TabType.Music));
            AddPage("About", Properties.Resources.about_s, new AboutCtrl());
        }

        void AddPage(string text, Image image, Control page)
        {
            var item = new TabItem(text);
            item.Image = image;
            page.Dock = DockStyle.Fill;
            item.ContentPanel.Controls.Add(page);
            pagesTS.Items.Add(item);
        }

        /// <summary>
        /// A Screensaver or Music visualizer page: the scenes, options and render tabs of that mode.
        /// </summary>
        TabBaseCtrl CreateModePage(TabType type)
        {
            // Each mode page gets its own strip and its own new Scenes, Options and Render
            // controls. Only TabType tells the Screensaver and Music pages apart.
            var page = new TabBaseCtrl();
            var tabs = new RadTabStrip();
            tabs.Dock = DockStyle.Fill;
            AddTab(tabs, "Scenes", Properties.Resources.scenes16, new ScenesCtrl());
            AddTab(tabs, "Options", Properties.Resources.options, new OptionsCtrl());
            AddTab(tabs, "Render", Properties.Resources.render16, new RenderCtrl());
            // The inner strip shares the handler of the outer pagesTS strip, so selecting a tab at
            // either level activates what it shows.
            tabs.TabSelected += tabs_TabSelected;
            page.Controls.Add(tabs);
            page.TabType = type;
            return page;
        }

        void AddTab(RadTabStrip tabs, string text, Image image, TabBaseCtrl ctrl)
        {
            var item = new TabItem(text);
            item.Image = image;
            ctrl.Dock = DockStyle.Fill;
            item.ContentPanel.Controls.Add(ctrl);
            tabs.Items.Add(item);
        }

        /// <summary>
        /// A selected page or tab passes the activation on to the controls it shows.
        /// </summary>
        void tabs_TabSelected(object sender, TabEventArgs args)
        {
            // Only the direct children of the selected tab's content panel are activated. Each one
            // is passed itself as the argument.
            foreach (Control c in args.TabItem.ContentPanel.Controls)
                if (c is TabBaseCtrl)
                    ((TabBaseCtrl)c).TabActivated(c);
        }

        void MainForm_Load(object sender, EventArgs e)
        {
            Text = "Ralvanor v" + Misc.ApplicationVersion + " Configuration";

            // The engine runs on its own thread; scripts go back and forth on every timer tick.
            m_P9Thread = new Thread(new ParameterizedThreadStart(m_P9M.Run));
            m_P9Thread.Name = "P9Thread";
            // The engine thread receives this module's HINSTANCE as the argument to
            // Plane9Marshal.Run.
            m_P9Thread.Start(Marshal.GetHINSTANCE(typeof(Program).Module));

            var cmd = new Command("WinCreate");
            // Reading Handle creates the hidden panel's window if it does not exist yet, so the
            // engine has a parent window to attach to.
            cmd.Set("ParentHWND", renderPanel.Handle.ToInt32());
            cmd.Set("AppType", 5);
            ScriptEngine.Instance.AddCmd(cmd);

            // At 50 ms this is about 20 exchanges per second. Each tick sends the pending output
            // script first, then runs whatever the engine has returned.
            m_Timer.Interval = 50;
            m_Timer.Tick += Tick;
            m_Timer.Enabled = true;
        }

        void MainForm_Shown(object sender, EventArgs e)
        {
            // The splash window stays up until the main form is first shown.
            Program.SplashWin.Dispose();
        }

        void Tick(object sender, EventArgs e)
        {
            m_P9M.SendScript(ScriptEngine.Instance.GetOutputScript());
            ScriptEngine.Instance.RunScript(m_P9M.ReceiveScript());
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer stops first so that no tick exchanges scripts while the config is saved
            // and the engine quits.
            m_Timer.Enabled = false;
            P9.Instance.Save();

            m_P9M.Quit();
            // m_P9Thread is null if Load never ran. Otherwise the code waits up to 2000 ms for the
            // thread, then calls Abort on it.
            if (m_P9Thread != null && !m_P9Thread.Join(2000))
            {
                Trace.WriteLine("Thread didn't stop in time. Force killing it");
                m_P9Thread.Abort();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new Container();
            this.pagesTS = new RadTabStrip();
            this.renderPanel = new Panel();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pagesTS
            // 
            this.pagesTS.Dock = DockStyle.Fill;
            this.pagesTS.Name = "pagesTS";
            this.pagesTS.TabSelected += new TabEventHandler(this.tabs_TabSelected);
            // 
            // renderPanel
            // 
            this.renderPanel.BackColor = Color.Black;
            this.renderPanel.Dock = DockStyle.Fill;
            this.renderPanel.Name = "renderPanel";
            this.renderPanel.Visible = false;
            // 
            // MainForm
            // 
            this.ClientSize = new Size(670, 510);
            this.Controls.Add(this.pagesTS);
            this.Controls.Add(this.renderPanel);
            this.Icon = Properties.Resources.main;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            this.Shown += new EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
