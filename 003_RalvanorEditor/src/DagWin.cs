/*
 * Shows one scene's node graph in a docking document window and turns the user's edits into queued
 * engine commands. Edits are not applied to the graph directly. The constructor optionally queues
 * a SceneLoad, builds a Scene and the GraphCtrl, and subscribes to scene and engine events. When
 * the scene raises SceneUpdated, the graph is rebuilt from m_Scene while keeping the node
 * positions the user set. The _doLayout flag is set by node-creating actions so that the next
 * rebuild also runs automatic layout. The context menu is rebuilt on each selection change so it
 * offers only node types that fit the selected port or connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Telerik.WinControls.UI.Docking;
using Ralvanor.Editor.Engine;
using Ralvanor.Editor.Windows;
using System.IO;
using Telerik.WinControls.UI;
using Ralvanor.Engine;

namespace Ralvanor.Editor
{
	public class DagWin : DocumentWindow
	{	
		public GraphCtrl m_GraphCtrl;
		public Scene m_Scene = null;
		private MainForm m_MainForm;
		/// <summary>
		/// When true, the next OnSceneUpdated also runs LayoutGraph after rebuilding. It is set
		/// here in the constructor and by the add-node actions, and cleared after every rebuild.
		/// </summary>
		private bool _doLayout = false;
		public string _sceneName = null;
		private bool _firstUpdateHandled = false;
		private System.ComponentModel.IContainer components = null;
		private RadDropDownMenu contextDD;
		private RadMenuItem deleteMI;
		private RadMenuItem layoutMI;
		/// <summary>
		/// True if the window itself or one of its direct child controls has focus; controls nested
		/// deeper are not checked.
		/// </summary>
		internal bool HasFocus { get{ if(Focused)return true; foreach(Control control in Controls)if(control.Focused) return true; return false; } }

		/// <param name="mainForm">MainForm instance</param>
		/// <param name="sceneFile">File name</param>
		/// <param name="sceneName">New scene name if sceneFile is null</param>
		public DagWin(MainForm mainForm, string sceneFile, string sceneName)
			: base()
		{
			InitializeComponent();

			m_MainForm = mainForm;
			_sceneName = sceneName;
			_firstUpdateHandled = false;
			_doLayout = true;

			// Lets the window follow renames and save-as of its scene; the handler is removed
			// again in Dispose.
			ScriptEngine.Instance.CmdSceneUpdated += new CommandEvent(Instance_CmdSceneUpdated);
			if (!string.IsNullOrEmpty(sceneFile))
			{
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("SceneLoad");
				cmd.Set("File", sceneFile);
				cmd.Set("FreeOld", false);
				ScriptEngine.Instance.AddCmd(cmd);

				// The title comes from the file name without extension, so "forest.p9s" becomes
				// "forest", overriding the sceneName argument.
				_sceneName = Path.GetFileNameWithoutExtension(sceneFile);
			}

			this.Name = _sceneName;
			this.Text = _sceneName;

			// The Scene gets the sceneName argument as passed, while the title above may come from
			// the file name.
			m_Scene = new Scene(sceneFile, sceneName);
			m_Scene.SceneUpdated += new SignalEvent(OnSceneUpdated);
			m_Scene.SceneModifiedChanged += new SignalEvent(OnSceneModifiedChanged);

			m_GraphCtrl = new GraphCtrl();
			m_GraphCtrl.Dock = DockStyle.Fill;
			m_GraphCtrl.OnSelectionChanged += new GraphCtrl.SetSelected(GraphCtrl_OnSelectionChanged);
			m_GraphCtrl.OnCreateConnection += new EventHandler<CreateConnectionEventArgs>(m_GraphCtrl_OnCreateConnection);
			m_GraphCtrl.MouseDown += new MouseEventHandler(DagWin_MouseDown);
			// The Delete and Layout items act on MouseUp, not on Click.
			deleteMI.MouseUp += new MouseEventHandler(removeToolStripMenuItem_Click);
			layoutMI.MouseUp += new MouseEventHandler(layoutToolStripMenuItem_Click);
			this.deleteMI.HintText = "Del";
			this.layoutMI.HintText = "F5";

			CreateGraph();
			m_GraphCtrl.LayoutGraph();
			// addNodes is false, so the menu starts with only Layout and Delete until a selection
			// changes it.
			CreateContextMenu(null, null, false);
			this.Controls.Add(m_GraphCtrl);
		}

		private void OnSceneModifiedChanged(object sender)
		{
			Scene scene = sender as Scene;
			if (scene == null)
				return;

			// A modified scene shows as "name*" and an unmodified one as "name".
			this.Text = _sceneName + (scene.IsModified ? "*" : "");
		}

		void Instance_CmdSceneUpdated(object sender, CmdEventArgs e)
		{
			// Only commands whose File or NewFile equals this scene's file and that carry a
			// NewName are handled. For example, a save-as from "a.p9s" to "b.p9s" matches on File
			// and renames the window to "b".
			if ((e.Cmd.GetString("File") != m_Scene.SceneFile && e.Cmd.GetString("NewFile") != m_Scene.SceneFile) ||
				e.Cmd.GetString("NewName") == null)
				return;
			_sceneName = Path.GetFileNameWithoutExtension(e.Cmd.GetString("NewFile"));
			this.Name = _sceneName;
			OnSceneModifiedChanged(m_Scene);

			if (!_firstUpdateHandled)
			{
				_firstUpdateHandled = true;
			}
		}

		bool _firstLayout = true;
		private void OnSceneUpdated(object sender)
		{
			// CreateGraph resets the control, so positions are saved first and put back afterwards
			// to keep nodes where the user left them.
			m_GraphCtrl.StorePositions();
			CreateGraph();
			m_GraphCtrl.RestorePositions();

			if(_doLayout)
			{
				m_GraphCtrl.LayoutGraph();
				// On later layouts m_Pos is set back to m_StoredPos, while the very first layout
				// keeps what LayoutGraph produced.
				if(!_firstLayout)
					m_GraphCtrl.m_Pos = m_GraphCtrl.m_StoredPos;
				_firstLayout = false;
			}
			// Cleared unconditionally, so only the first rebuild after the flag is set gets laid
			// out.
			_doLayout = false;
		}

		/// <summary>
		/// portIn is a port that a new node's output must be able to feed, and portOut is a port
		/// whose value a new node's input must accept. Either may be null to skip that check. With
		/// addNodes false, only Layout and Delete are listed.
		/// </summary>
		private void CreateContextMenu(Port portIn, Port portOut, bool addNodes)
		{
			this.contextDD.BeginInit();

			contextDD.Items.Clear();
				
			if(addNodes)
			{
				// Group names are listed alphabetically, with "None" left out.
				string[] nodePanes = Enum.GetNames(typeof(GroupType)).Where(e => e != "None").OrderBy(e => e).ToArray();
				for(int i=0; i<nodePanes.Length; i++)
				{
					GroupType groupType = (GroupType)Enum.Parse(typeof(GroupType), nodePanes[i]);

					RadMenuItem pane = new RadMenuItem("Add " + nodePanes[i], (GroupType)i);
					pane.Image = Ralvanor.Editor.Properties.Resources.add;
					pane.Name = nodePanes[i];
					// A pane starts disabled and is enabled only once an enabled node item is
					// added to it, so groups with no usable type are left out of the menu.
					pane.Enabled = false;
					pane.Tag = 1;

					foreach(NodeType type in NodeFactory.Instance.NodeTypes.Where(n => n.Group == groupType).OrderBy(n => n.Type))
					{
						bool incompatible = false;

						// These two node types are never offered.
						if(type.Type == "BasicEffect" || type.Type == "Sin")
							continue;

						if(portIn != null)
						{
							if(type.PortsOut.Any(p => p.IsCompatableWith(portIn.Type)) == false)
								incompatible = true;
						}
						if(portOut != null)
						{
							if(type.PortsIn.Any(p => p.IsCompatableWith(portOut.Type)) == false)
								incompatible = true;
						}

						if(incompatible)
							continue;

						RadMenuItem menuItem = new RadMenuItem(type.Type, type);
						menuItem.Image = NodeFactory.Instance.GetIcon(type.Type);

						if(menuItem.Enabled)
							pane.Enabled = true;

						menuItem.Click += new EventHandler(addNodeItem_Click);
						pane.Items.Add(menuItem);
					}

					if(pane.Enabled)
						contextDD.Items.Add(pane);
				}
				// The separator is added whenever node panes were considered, even if none passed
				// the filter.
				contextDD.Items.Add(new RadMenuSeparatorItem());
			}
			contextDD.Items.Add(this.layoutMI);
			contextDD.Items.Add(this.deleteMI);

			contextDD.EndInit();
		}

		private void addNodeItem_Click(object sender, EventArgs e)
		{
			RadMenuItem item = (RadMenuItem)sender;

			// Which commands are queued depends on the selection: nothing, a port, or a
			// connection. Each case queues NodeCreate first, because the later connection commands
			// refer to the new node by name.
			if(m_GraphCtrl.m_SelectedEntity == null)
			{
				NodeType nodeType = (NodeType)item.Tag;
				string name = m_Scene.GetUniqueName(nodeType.Type);
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("NodeCreate");
				cmd.Set("Type", nodeType.Type);
				cmd.Set("Name", name);
				ScriptEngine.Instance.AddCmd(cmd);
				_doLayout = true;
			}
			else if(m_GraphCtrl.m_SelectedEntity is PortEntity)
			{
				PortEntity pe = (PortEntity)m_GraphCtrl.m_SelectedEntity;
				Node node = pe.NodeShape.m_Node;

				NodeType nodeType = (NodeType)item.Tag;
				string name = m_Scene.GetUniqueName(nodeType.Type);
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("NodeCreate");
				cmd.Set("Type", nodeType.Type);
				cmd.Set("Name", name);
				ScriptEngine.Instance.AddCmd(cmd);

				// Only an input port gets wired: the new node's output is connected to it,
				// preferring an exact type match and otherwise any compatible output. If an output
				// port is selected, the new node is created unconnected.
				if(pe.IsInput)
				{
					Port port = nodeType.PortsOut.Find(p => p.Type == pe.Port.Type);
					port = port ?? nodeType.PortsOut.Find(p => p.IsCompatableWith(pe.Port.Type));
					cmd = new Ralvanor.Engine.Command("ConnectionCreate");
					cmd.Set("From", name + "." + port.Name);
					cmd.Set("To", node.Name + "." + pe.Port.Name);
					ScriptEngine.Instance.AddCmd(cmd);
				}
				_doLayout = true;
			}
			else if(m_GraphCtrl.m_SelectedEntity is Connection)
			{
				// Splices the new node into the selected connection. For example, A.out → B.in
				// becomes A.out → X.in and X.out → B.in, after queuing ConnectionsBreak for the
				// two node names.
				Connection conn = (Connection)m_GraphCtrl.m_SelectedEntity;
				Node fromNode = ((NodeShape)conn.From.m_Shape).m_Node;
				Node toNode = ((NodeShape)conn.To.m_Shape).m_Node;

				Port fromPort = fromNode.Out[conn.From.Name];
				Port toPort = toNode.In[conn.To.Name];

				NodeType nodeType = (NodeType)item.Tag;
				string name = m_Scene.GetUniqueName(nodeType.Type);
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("NodeCreate");
				cmd.Set("Type", nodeType.Type);
				cmd.Set("Name", name);
				ScriptEngine.Instance.AddCmd(cmd);

				Trace.WriteLine("Breaking connection: " + toNode.Name + " -> " + fromNode.Name);
				cmd = new Ralvanor.Engine.Command("ConnectionsBreak");
				cmd.Set("Node1", toNode.Name);
				cmd.Set("Node2", fromNode.Name);
				ScriptEngine.Instance.AddCmd(cmd);

				Port port = nodeType.PortsOut.Find(p => p.Type == toPort.Type);
				port = port ?? nodeType.PortsOut.Find(p => p.IsCompatableWith(toPort.Type));
				cmd = new Ralvanor.Engine.Command("ConnectionCreate");
				cmd.Set("From", name + "." + port.Name);
				cmd.Set("To", toNode.Name + "." + conn.To.Name);
				ScriptEngine.Instance.AddCmd(cmd);

				port = nodeType.PortsIn.Find(p => p.Type == fromPort.Type);
				port = port ?? nodeType.PortsIn.Find(p => p.IsCompatableWith(fromPort.Type));
				cmd = new Ralvanor.Engine.Command("ConnectionCreate");
				cmd.Set("From", fromNode.Name + "." + conn.From.Name);
				cmd.Set("To", name + "." + port.Name);
				ScriptEngine.Instance.AddCmd(cmd);
				_doLayout = true;
			}
		}

		private void GraphCtrl_OnSelectionChanged(object ent, SelectionAction selectAction)
		{
			if (ent == null)
			{
				// With nothing selected, every node type is offered, unfiltered.
				CreateContextMenu(null, null, true);		// Because we have created no port menu
				m_MainForm.SelectNode(null);		// Show default node epertied
			}
			else if( ent is NodeShape)
			{
 				CreateContextMenu(null, null, false);
				m_MainForm.SelectNode(((NodeShape)ent).m_Node);
			}
			else if( ent is Connection)
			{
				Connection conn = (Connection)ent;

				m_MainForm.SelectNode(null);		// Show default node epertied

				NodeShape from = (NodeShape)conn.From.m_Shape;
				Port fromPort = from.m_Node.Out[conn.From.Name];
				
				NodeShape to = (NodeShape)conn.To.m_Shape;
				Port toPort = to.m_Node.In[conn.To.Name];

				// The new node must output into the connection's target and accept the
				// connection's source, matching what addNodeItem_Click wires for a connection.
				CreateContextMenu(toPort, fromPort, true);
			}
			else if(ent is PortEntity)
			{
				// The selected port is passed as portIn whether it is an input or an output, so
				// offered types need an output compatible with its type.
				CreateContextMenu(((PortEntity)ent).Port, null, true);		// Because a port is selected
				m_MainForm.SelectNode(((PortEntity)ent).NodeShape.m_Node);
			}
		}

		/// <summary>
		/// Roots are nodes whose outputs feed no input of any node in the scene. The graph is grown
		/// from each root upstream through connected input ports.
		/// </summary>
		private void CreateGraph()
		{
			m_GraphCtrl.Reset();
			foreach(Node node in m_Scene.Nodes)
				if(m_Scene.Nodes.Any(tn => tn.In.Any(p => p.Value.Connected && p.Value.OutputPort.OwnerNode == node)) == false)
					CreateGraphRecursive(node, 0);
		}

		/// <summary>
		/// Depth 0 marks a root. An upstream node is looked up by name first, so a node that feeds
		/// several others is created once and only gets extra connections.
		/// </summary>
		private NodeShape CreateGraphRecursive(Node node, int depth)
		{
			NodeShape graphNode = new NodeShape(m_GraphCtrl, node);
			m_GraphCtrl.AddShape(graphNode);
			if(depth == 0)
				m_GraphCtrl.Roots.Add(graphNode);

			foreach(KeyValuePair<string, Port> p in node.In)
			{
				Port port = p.Value;
				if(port.Connected)
				{
					NodeShape fromGraphNode = m_GraphCtrl.GetNode(port.OutputPort.OwnerNode.Name);
					if(fromGraphNode == null)
						fromGraphNode = CreateGraphRecursive(port.OutputPort.OwnerNode, depth + 1);
					Connector to = graphNode.GetConnector(port.Name, true);
					Connector from = fromGraphNode.GetConnector(port.OutputPort.Name, false);
					// The connection is added from the upstream output connector to this node's
					// input connector.
					m_GraphCtrl.AddConnection(from, to);
				}
			}
			return graphNode;
		}

		private void DagWin_Enter(object sender, EventArgs e)
		{
			// Entering the window makes its scene the active one. It queues SceneActivate and
			// refreshes the property view from whatever the graph has selected: a node, a port's
			// owner node, or none.
			if (Project.Instance.ActiveScene == null || !Project.Instance.ActiveScene.IsEqual(m_Scene))
			{
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("SceneActivate");
				cmd.Set("File", m_Scene.SceneFile);
				cmd.Set("Name", m_Scene.Name);
				ScriptEngine.Instance.AddCmd(cmd);
				
				Project.Instance.ActiveScene = m_Scene;

				if (m_GraphCtrl.m_SelectedEntity != null)
					if ((m_GraphCtrl.m_SelectedEntity as NodeShape) != null)
						m_MainForm.SelectNode(((NodeShape)m_GraphCtrl.m_SelectedEntity).m_Node);
					else if ((m_GraphCtrl.m_SelectedEntity as PortEntity) != null)
						m_MainForm.SelectNode(((PortEntity)m_GraphCtrl.m_SelectedEntity).NodeShape.m_Node);
					else
						m_MainForm.SelectNode(null);
				else
					m_MainForm.SelectNode(null);
			}
		}

		private void OnLoad(object sender, EventArgs e)
		{
		}

		#region ContextMenu Events

		private void m_GraphCtrl_OnCreateConnection(object sender, CreateConnectionEventArgs e)
		{
			Port fromPort = e.FromPort.Port;
			Port toPort = e.ToPort.Port;
			// Normalises a drag that started on an input port so that "From" is always the output
			// side.
			if(fromPort.Input)
			{
				toPort = fromPort;
				fromPort = e.ToPort.Port;
			}

			// Connections from a node to itself are ignored.
			if(fromPort.OwnerNode.Name == toPort.OwnerNode.Name)
				return;

			Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("ConnectionCreate");
			cmd.Set("From", fromPort.OwnerNode.Name + "." + fromPort.Name);
			cmd.Set("To", toPort.OwnerNode.Name + "." + toPort.Name);
			ScriptEngine.Instance.AddCmd(cmd);
		}

		private void layoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			m_GraphCtrl.LayoutGraph();
		}

		private void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A node queues NodeRemove by name and a connection queues ConnectionRemove with
			// "node.port" endpoints. A selected port, or no selection, does nothing.
			if (m_GraphCtrl.m_SelectedEntity == null)
				return;

			if (m_GraphCtrl.m_SelectedEntity is NodeShape)
			{
				NodeShape shape = (NodeShape)m_GraphCtrl.m_SelectedEntity;
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("NodeRemove");
				cmd.Set("Name", shape.m_Node.Name);
				ScriptEngine.Instance.AddCmd(cmd);
			}
			else if (m_GraphCtrl.m_SelectedEntity is Connection)
			{
				Connection conn = (Connection)m_GraphCtrl.m_SelectedEntity;
				Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("ConnectionRemove");
				cmd.Set("From", ((NodeShape)conn.From.m_Shape).m_Node.Name + "." + conn.From.Name);
				cmd.Set("To", ((NodeShape)conn.To.m_Shape).m_Node.Name + "." + conn.To.Name);
				ScriptEngine.Instance.AddCmd(cmd);
			}
		}
		#endregion ContextMenu Events

		private void DagWin_Shown(object sender, EventArgs e)
		{
			m_GraphCtrl.LayoutGraph();
			this.Focus();
		}

		private void DagWin_MouseDown(object sender, MouseEventArgs e)
		{
			Focus();
			if (e.Button == MouseButtons.Right)     
				contextDD.Show((Control)sender, e.Location); 
		}

		/// <summary>
		/// Returns true for F5 and Delete so the caller knows the key was consumed.
		/// </summary>
		internal bool ProcessKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.F5:
					layoutToolStripMenuItem_Click(null, null);
					return true;
				case Keys.Delete:
					removeToolStripMenuItem_Click(null, null);
					return true;
			}
			return false;
		}


		/// <summary>
		/// Returns false only when the dialog returns Abort. Yes saves first, and any other result
		/// closes without saving; in both cases SceneRemove is then queued.
		/// </summary>
		internal bool Closing()
		{
			if (m_Scene.IsModified)
			{
				var dlg = new CloseModifiedSceneDlg(){ Scene = m_Scene };
				DialogResult res = dlg.ShowDialog(this);
				dlg.Dispose();
				if (res == DialogResult.Abort)
					return false;
				else if (res == DialogResult.Yes)
					Save();
			}
			Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("SceneRemove");
			cmd.Set("File", m_Scene.SceneFile);
			cmd.Set("Name", m_Scene.Name);
			ScriptEngine.Instance.AddCmd(cmd);
			return true;
		}

		internal void Save()
		{
			// A scene with no file yet goes through the save-as dialog instead.
			if (!string.IsNullOrEmpty(m_Scene.SceneFile))
				m_Scene.Save();
			else
				SaveAs();
		}

		internal void SaveAs()
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.DefaultExt = "p9s";
				dlg.Filter = "Scene files (*.p9s)|*.p9s|All files (*.*)|*.*";
				dlg.InitialDirectory = Utils.UserScenesDir;
				// If the dialog is cancelled, nothing is written.
				if (dlg.ShowDialog() == DialogResult.OK)
					m_Scene.SaveAs(dlg.FileName);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			// The engine and the scene outlive this window, so their handlers are taken off.
			if (disposing)
			{
				ScriptEngine.Instance.CmdSceneUpdated -= new CommandEvent(Instance_CmdSceneUpdated);
				m_Scene.SceneUpdated -= new SignalEvent(OnSceneUpdated);
				m_Scene.SceneModifiedChanged -= new SignalEvent(OnSceneModifiedChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the hidden context menu with Layout and Delete and wires the window's Enter and
		/// MouseDown handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextDD = new Telerik.WinControls.UI.RadDropDownMenu();
			this.layoutMI = new Telerik.WinControls.UI.RadMenuItem();
			this.deleteMI = new Telerik.WinControls.UI.RadMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.contextDD)).BeginInit();
			this.SuspendLayout();
			// 
			// contextDD
			// 
			this.contextDD.AutoSize = true;
			this.contextDD.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutMI,
            this.deleteMI});
			this.contextDD.Location = new System.Drawing.Point(-9, -169);
			this.contextDD.Name = "contextDD";
			this.contextDD.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
			this.contextDD.RootElement.StretchHorizontally = false;
			this.contextDD.RootElement.StretchVertically = false;
			this.contextDD.Size = new System.Drawing.Size(130, 74);
			this.contextDD.TabIndex = 0;
			this.contextDD.Text = "contextDD";
			this.contextDD.Visible = false;
			// 
			// layoutMI
			// 
			this.layoutMI.Image = global::Ralvanor.Editor.Properties.Resources.chart_organisation;
			this.layoutMI.Name = "layoutMI";
			this.layoutMI.Text = "Layout";
			this.layoutMI.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// deleteMI
			// 
			this.deleteMI.Image = global::Ralvanor.Editor.Properties.Resources.DeleteHS;
			this.deleteMI.Name = "deleteMI";
			this.deleteMI.Text = "Delete";
			this.deleteMI.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// DagWin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 559);
			this.Name = "DagWin";
			this.Text = "DagDoc";
			this.Enter += new System.EventHandler(this.DagWin_Enter);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DagWin_MouseDown);
			((System.ComponentModel.ISupportInitialize)(this.contextDD)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
