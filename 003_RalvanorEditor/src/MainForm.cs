/*
 * Hosts the editor window and drives the exchange with the engine. Load restores the user config
 * and docking layout, subscribes to script-engine commands, starts the engine loop of m_P9M on its
 * own thread and starts a 50 ms timer. Each Tick sends the queued ScriptEngine output to m_P9M,
 * takes its reply and runs it through ScriptEngine, so UI actions only queue commands (PortSet,
 * ConfigSet, WinCapture, SceneCreate) and their effects arrive later through the Cmd* handlers. On
 * closing, every open DagWin may veto; otherwise config and layout are saved, the last commands
 * are flushed, the engine is told to quit and its thread gets two seconds before being aborted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ralvanor.Engine;
using Ralvanor.Editor.Windows;
using System.Runtime.InteropServices;
using System.Threading;
using Ralvanor.Editor.Engine;
using Ralvanor.Editor.Properties;
using Ralvanor.Helper;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using System.Drawing;

namespace Ralvanor.Editor
{
    public partial class MainForm : Form
    {
	    private NodeFactory m_NodeFactory = NodeFactory.Instance;
		private Project m_Project = Project.Instance;
		/// <summary>
		/// Runs m_P9M.Run; started in MainForm_Load and joined or aborted in MainForm_FormClosing.
		/// </summary>
		private Thread m_P9Thread;
		private LogFile m_FileLogger;

		private DateTime m_LastNodeChange = DateTime.Now;

		/// <summary>
		/// Set in MainForm_Load, read again when the form closes to save the layout.
		/// </summary>
		private string _dockingPath;
		private System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
		private Plane9Marshal m_P9M = new Plane9Marshal();

		private DagWin _lastActivatedDagWin;
	    /// <summary>
	    /// Holds the last DagWin that was activated, so it keeps its value while a tool window is
	    /// active; the setter also makes the dock manager activate the window.
	    /// </summary>
	    public DagWin ActiveWinDag
	    {
			get
			{
				return this._lastActivatedDagWin;
			}
			set
			{
				this.dockManager.ActiveWindow = value;
				this._lastActivatedDagWin = value;
			}
	    }

	    /// <summary>
	    /// Written by SelectNode and read on every Tick.
	    /// </summary>
	    public Ralvanor.Editor.Engine.Node SelectedNode;

	    public MainForm()
	    {
		    // The old log is deleted before the first Log.Info so each run starts with a fresh
		    // file; Program.MainWin is set before InitializeComponent.
		    this.Shown += new System.EventHandler(this.MainForm_Shown);

		    this.m_FileLogger = new LogFile(Path.Combine(
			    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ralvanor\\log.txt"));
		    Program.MainWin = this;
		    if (File.Exists(this.m_FileLogger.Filename))
		    {
			    File.Delete(this.m_FileLogger.Filename);
		    }
		    Log.Info("---- Starting Ralvanor Editor ----");
			this.InitializeComponent();
	    }

	    private void MainForm_Shown(object sender, System.EventArgs e)
	    {
			// Runs when the form is first shown, which is when the splash window is disposed.
			Program.SplashWin.Dispose();
	    }

		/// <summary>
		/// Reuses an open window for the same file, matched case-insensitively, and brings it
		/// forward; otherwise a new DagWin for that file is docked.
		/// </summary>
		public void ShowScene(string sceneFile)
		{
			var doc = this.FindDocument(sceneFile);
			if (doc != null)
			{
				this.dockManager.ActivateWindow(doc);
				return;
			}

			doc = new DagWin(this, sceneFile, null);
			this.dockManager.AddDocument(doc);
		}

		public DagWin FindDocument(string sceneFile)
		{
			// Windows whose scene has no file are skipped; returns null when nothing matches.
			return this.dockManager.DockWindows.DocumentWindows.OfType<DagWin>().FirstOrDefault(dagWin => dagWin.m_Scene.SceneFile != null && dagWin.m_Scene.SceneFile.Equals(sceneFile, StringComparison.InvariantCultureIgnoreCase));
		}

        private void MainForm_Load(object sender, EventArgs e)
        {
			this.Text = "Ralvanor v" + Misc.ApplicationVersion + " Editor";

            this._dockingPath = Path.Combine(Utils.UserDir, "dockconfig.xml");

			Ralvanor.Editor.Properties.UserConfig.Instance.Load(System.IO.Path.Combine(Utils.UserDir, "config.xml"));
            // An empty stored size means there are no saved bounds, so the designer defaults stay.
            if (!Program.Cfg.MainWinSize.IsEmpty)
            {
                this.Size = Program.Cfg.MainWinSize;
                this.Location = Program.Cfg.MainWinPos;
                this.WindowState = Program.Cfg.MainWinState;
            }

			try
			{
				if (File.Exists(this._dockingPath))
				{
					dockManager.LoadFromXml(this._dockingPath);
				}
				else
				{
					// Without a saved layout the nodes panel starts hidden.
					this.nodesDP.Hide();
				}
			}
			catch (Exception ex)
			{
				Log.Error("Failed to load docking.xml\n" + ex);
				RadMessageBox.Show(this, "Unable to initialize docking. Restarting the application");
				// The layout file is removed so the next start falls back to the default layout. The
				// closing handler is left out: it would save this layout again and stop an engine
				// thread that is not started yet.
				File.Delete(this._dockingPath);
				// The layout file is gone and the closing handler is detached before restarting.
				this.FormClosing -= this.MainForm_FormClosing;
				Application.Restart();
				return;
			}

            var se = ScriptEngine.Instance;
			// Handlers are attached before NodeTypesGet is queued; that command only leaves on the
			// next Tick, so its reply finds them in place.
			se.CmdSceneCreated += this.se_CmdSceneCreated;
            se.CmdProfiler += this.se_CmdProfiler;
            se.CmdConfig += this.se_CmdConfig;
            se.AddCmd("NodeTypesGet");

	        m_P9Thread = new Thread(new ParameterizedThreadStart(m_P9M.Run));
	        m_P9Thread.Name = "P9Thread";
            // The engine loop receives this module's instance handle as its start argument.
            m_P9Thread.Start(Marshal.GetHINSTANCE(typeof(Program).Module));

            // 50 ms gives at most 20 engine round trips per second.
            this.m_Timer.Interval = 50;
            this.m_Timer.Tick += this.Tick;
            this.m_Timer.Enabled = true;

            Log.Info("Ralvanor v" + Application.ProductVersion + " Editor Started");

			// update check
			if (Ralvanor.Editor.Properties.UserConfig.Instance.CheckForNewVersion)
			{
				Ralvanor.Engine.Dialogs.UpdateNotificationDlg.StartUpdateCheck(this, true, Ralvanor.Engine.Misc.ApplicationVersion);
			}
		}

        private void se_CmdConfig(object sender, CmdEventArgs e)
        {
            // Only mirrors the engine's values into the check states; no ConfigSet is sent back.
            this.captureSoundAction.Checked = e.Cmd.GetBool("CaptureSound");
            this.fpsLockAction.Checked = e.Cmd.GetBool("LockFPS");
        }

        private void se_CmdProfiler(object sender, CmdEventArgs e)
        {
            float fps = e.Cmd.GetFloat("fps");
            // The limit shown is the fixed text "30" or "unlocked"; Convert.ToInt32 rounds, so fps
            // 59.7 with the lock off shows "FPS: 60 / unlocked".
            this.fpsLbl.Text = "FPS: " + Convert.ToInt32(fps) + " / " + (this.fpsLockAction.Checked ? "30" : "unlocked");
        }

		private void se_CmdSceneCreated(object sender, CmdEventArgs e)
		{
			string scenepath = e.Cmd.GetString("Name");

			// open dag window
			DagWin win = new DagWin(this, "", scenepath);
			this.dockManager.AddDocument(win);
			this.dockManager.ActiveWindow = win;
		}

	    private void Tick(object sender, EventArgs e)
	    {
		    if (this.SelectedNode != null)
		    {
			    bool changed = false;

				Port CamPos;
				this.SelectedNode.In.TryGetValue("CamPos", out CamPos);
				Port CamRot;
				this.SelectedNode.In.TryGetValue("CamRot", out CamRot);
				if (CamPos != null && CamPos is PortVector)
				{
					Keys modifiers = Control.ModifierKeys;
				}
				if (CamPos != null && CamPos is PortVector)
				{
					KeyboardInfo.IsPressed(Keys.LButton);
				}
				Command cmd;

				// query node updates
				if (changed)
				{
					cmd = new Command("NodeGet");
					cmd.Set("Name", this.SelectedNode.Name);
					ScriptEngine.Instance.AddCmd(cmd);
				}
			}

		    // process the command queue
		    string input = ScriptEngine.Instance.GetOutputScript();
		    this.m_P9M.SendScript(input);
		    string output = this.m_P9M.ReceiveScript();
		    ScriptEngine.Instance.RunScript(output);
	    }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
			// save user configs
			Ralvanor.Editor.Properties.UserConfig.Instance.Save(Path.Combine(Utils.UserDir, "config.xml"));

			// save scenes
			foreach (var win in this.dockManager.DockWindows.DocumentWindows.OfType<DagWin>())
			{
				// Any scene refusing to close cancels the whole shutdown; the config above is
				// already saved even then.
				if (!win.Closing())
				{
					e.Cancel = true;
					return;
				}
			}

			// The scenes have agreed, so they are marked unmodified before the Close calls below
			// pass them through dockManager_DockWindowClosing and Closing() again.
			this.dockManager.DockWindows.DocumentWindows.OfType<DagWin>().ForEach(s => s.m_Scene.IsModified = false);

	        Program.Cfg.MainWinState = this.WindowState;
            if (this.WindowState == FormWindowState.Normal)
            {
                Program.Cfg.MainWinSize = this.Size;
                Program.Cfg.MainWinPos = this.Location;
            }
            else
            {
                // When maximized or minimized, RestoreBounds keeps the normal bounds so the next
                // start restores a sensible window.
                Program.Cfg.MainWinSize = this.RestoreBounds.Size;
                Program.Cfg.MainWinPos = this.RestoreBounds.Location;
            }

			this.dockManager.DockWindows.DocumentWindows.ForEach((w) => w.Close());
	        this.dockManager.SaveToXml(this._dockingPath);

			// hand the scenes' last commands (a save answered Yes) to the engine before it quits
		    m_P9M.SendScript(ScriptEngine.Instance.GetOutputScript());

			// cleanup p9 engine
		    m_P9M.Quit();

			// wait for thread to terminate ... 2000ms
		    for (int iWait = 0; iWait < 20; iWait++)
		    {
			    if (m_P9Thread.ThreadState == System.Threading.ThreadState.Stopped)
			    {
				    Trace.WriteLine("Thread is stopped");
				    break;
			    }
			    else
			    {
				    Thread.Sleep(100);
			    }
		    }

		    if (m_P9Thread.ThreadState != System.Threading.ThreadState.Stopped)
		    {
			    Trace.WriteLine("Thread didn't stop in time. Force killing it");
			    m_P9Thread.Abort();
		    }

			// Saved last so the window state and bounds written above are included.
			Program.Cfg.Save();
        }

		internal void SelectNode(Ralvanor.Editor.Engine.Node node)
		{
			this.SelectedNode = node;

			// With no node but an active scene the scene's own properties are shown; otherwise the
			// node is shown with the active scene, or with null when there is none.
			if (node == null && this.m_Project.ActiveScene != null)
			{
				this.propertyWin1.SelectObject(null, this.m_Project.ActiveScene);
			}
			else
			{
				this.propertyWin1.SelectObject(this.m_Project.ActiveScene == null ? null : this.m_Project.ActiveScene, node);
			}
		}
		
		/// <summary>
        /// Response to changes in the user interface.
        /// Set the Scene's modified flag and execute the command.
        /// </summary>
        /// <param name="node">Node in question</param>
        /// <param name="updatedPort">Port that was changed</param>
        internal void NodeChanged(Ralvanor.Editor.Engine.Node node, Port updatedPort, bool force)
		{
			if (updatedPort == null || node == null) return;

            // The port is addressed as node name dot port name, e.g. node "Cam1" and port "FOV"
            // give "Cam1.FOV", with the port's text form as the value.
            Command cmd = new Command("PortSet");
            cmd.Set("Name", node.Name + "." + updatedPort.Name);
            cmd.Set("Value", updatedPort.ToString());
			ScriptEngine.Instance.AddCmd(cmd);

            if (this.ActiveWinDag != null && this.ActiveWinDag.m_Scene != null)
            {
                this.ActiveWinDag.m_Scene.IsModified = true;
            }
		}

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OptionsWin win = new OptionsWin();
			win.ShowDialog(this);
		}

		private void exitAction_Execute(object sender, EventArgs e)
		{
			this.Close();
		}

		private void snapshotAction_Execute(object sender, EventArgs e)
		{
            Command cmd = new Command("WinCapture");
            ScriptEngine.Instance.AddCmd(cmd);
		}

		private void aboutAction_Execute(object sender, EventArgs e)
		{
			AboutWin win = new AboutWin();
			win.ShowDialog();
		}

		private void projectNewAction_Execute(object sender, EventArgs e)
		{
			NewSceneDlg dlg = new NewSceneDlg();
			if (dlg.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}

			Command cmd = new Command("SceneCreate");
			// The template is only sent when one was chosen; the scene window itself opens later
			// in se_CmdSceneCreated.
			if (!string.IsNullOrEmpty(dlg.SelectedTemplate))
			{
				cmd.Attribs.Add("Template", dlg.SelectedTemplate);
			}
			ScriptEngine.Instance.AddCmd(cmd);
		}

		private void projectSaveAction_Execute(object sender, EventArgs e)
		{
			// Does nothing when no scene window has been activated.
			if (this.ActiveWinDag == null) return;

			this.ActiveWinDag.Save();
		}

		private void projectSaveAsAction_Execute(object sender, EventArgs e)
		{
			if (this.ActiveWinDag == null) return;

			this.ActiveWinDag.SaveAs();
		}

		private void onlineDocAction_Execute(object sender, EventArgs e)
		{
			Process.Start("http://www.editor-docs.example/docs");
		}

        private void viewExplorerAction_Execute(object sender, EventArgs e)
        {
            this.explorerDP.Show();
        }

        private void viewPortsAction_Execute(object sender, EventArgs e)
        {
            this.portsDP.Show();
        }

        private void viewNodesAction_Execute(object sender, EventArgs e)
        {
            this.nodesDP.Show();
        }

		private void viewRenderAction_Execute(object sender, EventArgs e)
		{
			this.renderDP.Show();
		}

	    private void dockManager_DockWindowClosing(object sender, DockWindowCancelEventArgs e)
	    {
		    var dagWin = e.NewWindow as DagWin;
		    // Non-scene windows close without a prompt.
		    if (dagWin == null) return;

		    if (!dagWin.Closing())
		    {
				e.Cancel = true;
				return;
			}

			if (this.ActiveWinDag == e.NewWindow)
			{
				this.ActiveWinDag = null;
			}

			// last one (no current) -> deselect node
			if (this.dockManager.DockWindows.DocumentWindows.Length == 1)
			{
				this.propertyWin1.SelectObject(null, null);
			}

	    }

	    private void dockManager_ActiveWindowChanged(object sender, DockWindowEventArgs e)
	    {
		    var dagWin = e.DockWindow as DagWin;
		    // Activating a tool window leaves ActiveWinDag on the last scene window.
		    if (dagWin != null)
		    {
				this.ActiveWinDag = dagWin;
		    }
	    }

	    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	    {
			// Ctrl+S and F2 both save and are consumed even when no scene is open, so they never
			// reach the focused control.
			if (keyData == (Keys.S | Keys.Control) || keyData == Keys.F2)
			{
				if (this.ActiveWinDag != null && this.ActiveWinDag.m_Scene != null)
				{
					this.ActiveWinDag.Save();
				}

				return true;
			}

			if (keyData == (Keys.N | Keys.Control))
			{
				this.projectNewAction_Execute(null, null);
				return true;
			}

		    if (keyData == Keys.F9)
		    {
				this.snapshotAction_Execute(null, null);
			    return true;
		    }

		    if (keyData == Keys.F1)
		    {
				this.onlineDocAction_Execute(null, null);
			    return true;
		    }

			// send to dag nodes - this is not a command, these are input events
		    if (this.ActiveWinDag != null && this.ActiveWinDag.m_Scene != null && this.ActiveWinDag.HasFocus)
		    {
				this.ActiveWinDag.ProcessKey(keyData);
		    }

		    return base.ProcessCmdKey(ref msg, keyData);
	    }

	    private void captureSoundAction_Execute(object sender, EventArgs e)
	    {
	        // The check state is flipped locally first and the new value is then sent to the
	        // engine; se_CmdConfig can later overwrite it from the engine's reply.
	        this.captureSoundAction.Checked = !this.captureSoundAction.Checked;
            Command cmd = new Command("ConfigSet");
            cmd.Set("CaptureSound", this.captureSoundAction.Checked);
            ScriptEngine.Instance.AddCmd(cmd);
	    }

	    private void fpsLockAction_Execute(object sender, EventArgs e)
	    {
	        this.fpsLockAction.Checked = !this.fpsLockAction.Checked;
            Command cmd = new Command("ConfigSet");
            cmd.Set("LockFPS", this.fpsLockAction.Checked);
            ScriptEngine.Instance.AddCmd(cmd);
	    }
    }
}
