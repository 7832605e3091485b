using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using EditorCtrl = Ralvanor.Editor.Ctrls.SyntaxRichTextBox;

using Ralvanor.Editor.Ctrls;
using Ralvanor.Editor.Engine;
using Ralvanor.Engine;

using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Ralvanor.Editor
{
    /// <summary>
    /// Shows the input ports of the selected node as editable rows and keeps them in sync with the
    /// script engine.
    /// </summary>
    public class PortsWin : UserControl
    {
        // node editing
        private int m_NextEditorCtrl;
        private List<EditorCtrl> m_EditorCtrls = new List<EditorCtrl>();
        private Node m_Node;
        private string m_SceneFile;
        private Point m_MouseStartPos;
        private Point m_MouseMovedDist;
        private int m_StartValueInt;
        private float m_StartValueFloat;
        private bool m_CursorHidden;
        private bool m_RefreshAllPorts;
        private DateTime _lastNodeUpdate = DateTime.UtcNow;
        private List<PendingCtrlUpdate> _pendingUpdates = new List<PendingCtrlUpdate>();


        public PortsWin()
        {
            InitializeComponent();

            ScriptEngine.Instance.CmdNode += Instance_CmdNode;
            ScriptEngine.Instance.CmdNodeRemoved += Instance_CmdNodeRemoved;
            ScriptEngine.Instance.CmdSceneRemoved += Instance_CmdSceneRemoved;

            m_RefreshAllPorts = false;
        }

        private void Instance_CmdSceneRemoved(object sender, CmdEventArgs e)
        {
            this.SelectNode(null, null);
        }

        private void Instance_CmdNodeRemoved(object sender, CmdEventArgs e)
        {
            if (m_Node == null)
            {
                return;
            }

            // Only the name is compared, not the scene file.
            if (e.Cmd.GetString("Name") == m_Node.Name)
            {
                this.SelectNode(null, null);
            }
        }

        private void PortsWin_Load(object sender, EventArgs e)
        {
            this.BackColor = Color.Transparent;
        }

        internal void SelectNode(Scene scene, Node node)
        {
            // update events
            if (m_Node != null)
            {
                // Reselecting the same node name is ignored when the scene is null or its file is
                // unchanged. Any other selection unsubscribes the old node first.
                if (node != null && m_Node.Name == node.Name)
                {
                    if (scene == null || m_SceneFile == scene.SceneFile)
                    {
                        // no change required
                        return;
                    }
                }

                m_Node.NodeUpdated -= new SignalEvent(this.OnNodeUpdated);
            }

            m_SceneFile = scene == null ? null : scene.SceneFile;
            m_Node = node;
            if (m_Node == null)
            {
                // A null node clears the panel.
                RefreshFromNode(true);
                return;
            }
            m_Node.NodeUpdated += new SignalEvent(this.OnNodeUpdated);

            Command c = new Command("NodeGet");
            c.Set("Name", m_Node.Name);
            ScriptEngine.Instance.AddCmd(c);

            // The rows are built when the NodeGet reply arrives, not here.
            m_RefreshAllPorts = true;
        }

        private void RefreshFromNode(bool recreateAll)
        {
            if (m_Node == null)
            {
                propertyCtrl.BeginUpdate();
                propertyCtrl.ClearProperties();
                // Only pooled editors outlive ClearProperties, so only they need their handlers
                // removed.
                foreach (EditorCtrl tb in m_EditorCtrls)
                {
                    tb.TextChanged -= cellTB_TextChanged;
                    tb.LostFocus -= tb_LostFocus;
                }
                m_NextEditorCtrl = 0;
                propertyCtrl.EndUpdate(recreateAll);
                return;
            }

            propertyCtrl.BeginUpdate();
            if (recreateAll)
            {
                foreach (EditorCtrl tb in m_EditorCtrls)
                {
                    tb.TextChanged -= new EventHandler(cellTB_TextChanged);
                    tb.LostFocus -= new EventHandler(tb_LostFocus);
                }
                m_NextEditorCtrl = 0;

                propertyCtrl.ClearProperties();
                propertyCtrl.DescriptionText = "<html><b>" + m_Node.Type.Type + "</b>\n\n" + m_Node.Type.Desc + "</html>";
            }


            foreach (var kp in m_Node.In)
            {
                var port = kp.Value;
                string name = Utils.MakeNice(port.Name);
                if (port is PortVector)
                {
                    var pv = (PortVector)port;
                    // Vector ports get one row per component. The row Id, such as "Position X", is
                    // the key looked up in UpdateOrAddPortInfo.
                    UpdateOrAddPortInfo(name + " X", pv.Values[0], pv.Connected);
                    UpdateOrAddPortInfo(name + " Y", pv.Values[1], pv.Connected);
                    UpdateOrAddPortInfo(name + " Z", pv.Values[2], pv.Connected);
                }
                else if (port is PortVector2)
                {
                    var pv2 = (PortVector2)port;
                    UpdateOrAddPortInfo(name + " X", pv2.Values[0], pv2.Connected);
                    UpdateOrAddPortInfo(name + " Y", pv2.Values[1], pv2.Connected);
                }
                else if (port.Type == PortType.Effect || port.Type == PortType.Object || port.Type == PortType.Render || port.Type == PortType.Mesh || port.Type == PortType.Texture)
                {
                    // don't create row for these port types
                }
                else
                {
                    UpdateOrAddPortInfo(name, port, port.Connected);
                }
            }

            propertyCtrl.EndUpdate(recreateAll);
        }

        private void UpdateOrAddPortInfo(string name, Port port, bool readOnly)
        {
            PropertyItem propInfo = propertyCtrl.Properties.FirstOrDefault(t => (t.Id == name));
            if (propInfo != null)
            {
                // don't modify read/write values
                if (!propInfo.ReadOnly)
                    return;
                // modify readonly values
                propInfo.Tag = port;
                propInfo.Value = port.ToString();
                propInfo.ReadOnly = readOnly;
                return;
            }

            propInfo = new PropertyItem { Id = name, Name = name, Desc = port.Desc, Tag = port, ReadOnly = readOnly };
            PortBool pbool = port as PortBool;
            if (pbool != null)
            {
                var cb = new RadCheckBox();
                // The state is set before the handler is attached, so the initial value raises no
                // change.
                cb.Checked = pbool.Value;
                cb.ToggleStateChanged += cb_ToggleStateChanged;
                cb.Tag = port;
                propInfo.EditorCtrl = cb;
                propertyCtrl.AddProperty(propInfo);
            }
            else if (port is PortInt && ((PortInt)port).ValueNames.Count > 0)
            {
                PortInt vn = (PortInt)port;
                var cb = new RadComboBox();
                cb.DropDownStyle = RadDropDownStyle.DropDownList;
                foreach (var i in vn.ValueNames)
                {
                    cb.Items.Add(new RadComboBoxItem(i.Name));
                }
                // The handler is attached after the text is set, so the initial value raises no
                // change.
                cb.Text = vn.GetValueName(vn.Value);
                cb.Tag = port;
                cb.SelectedIndexChanged += cellCB_SelectedIndexChanged;
                propInfo.EditorCtrl = cb;
                propertyCtrl.AddProperty(propInfo);
            }
            else if (port is PortString && port.OwnerNode != null && port.OwnerNode.Type.Type == "FileTexture" && port.Name == "Filename")
            {
                var textures = Directory.GetFiles(Utils.DataDir);
                var cb = new RadComboBox();
                cb.DropDownStyle = RadDropDownStyle.DropDownList;
                foreach (var i in textures)
                {
                    // Items are paths relative to the data folder. For example, DataDir
                    // "C:\x\data" and file "C:\x\data\a.png" give "a.png". Only the top level of
                    // the folder is listed.
                    cb.Items.Add(new RadComboBoxItem(i.Remove(0, Utils.DataDir.Length + 1)));
                }
                // The port stores the "data\" prefix. It is stripped here so the text matches an
                // item, and it is added back when the selection changes.
                cb.Text = port.ToString().Replace("data/", "").Replace("data\\", "");
                cb.Tag = port;
                cb.SelectedIndexChanged += cellCB_SelectedIndexChanged;
                propInfo.EditorCtrl = cb;
                propertyCtrl.AddProperty(propInfo);
            }
            else if (port.OwnerNode != null && (port.Name == "Expression" || port.Name == "Shader" || port.Name == "TextLines"))
            {
                // Code editors are pooled and reused across rebuilds in the order the rows are
                // added. Their handlers were detached in RefreshFromNode, so clearing the text and
                // undo buffer here sends nothing. It also keeps undo from reaching the previous
                // node's text.
                if (m_EditorCtrls.Count <= m_NextEditorCtrl)
                {
                    m_EditorCtrls.Add(new EditorCtrl());
                }
                var tb = m_EditorCtrls[m_NextEditorCtrl++];
                tb.Text = "";
                tb.EmptyUndoBuffer();
                tb.AcceptsTab = true;
                propInfo.MultiLine = true;

                if (port.Name == "Shader")
                {
                    tb.CodeColorCgfx();
                }
                else if (port.Name == "Expression")
                {
                    tb.CodeColorMath();
                }

                tb.Text = port.ToString();
                tb.Tag = port;
                tb.TextChanged += new EventHandler(cellTB_TextChanged);
                tb.LostFocus += new EventHandler(tb_LostFocus);
                propInfo.EditorCtrl = tb;
                propertyCtrl.AddProperty(propInfo);

                propInfo.Label.Tag = propInfo;
                propInfo.Label.MouseDown += cellTB_MouseDown;
                propInfo.Label.MouseMove += cellTB_MouseMove;
                propInfo.Label.MouseUp += cellTB_MouseUp;
            }
            else if (port is PortColor)
            {
                var c = new ColorCtrl();
                c.SelectedColor = RGBA.Parse(port.ToString());
                c.Tag = port;
                c.TextChanged += cellTB_TextChanged;
                c.LostFocus += tb_LostFocus;
                propInfo.EditorCtrl = c;
                propertyCtrl.AddProperty(propInfo);

                propInfo.Label.Tag = propInfo;
                propInfo.Label.MouseDown += cellTB_MouseDown;
                propInfo.Label.MouseMove += cellTB_MouseMove;
                propInfo.Label.MouseUp += cellTB_MouseUp;
            }
            else
            {
                var tb = new RadTextBox
                {
                    Text = port.ToString(),
                    Tag = port,
                    AcceptsReturn = true
                };
                tb.TextChanged += cellTB_TextChanged;
                tb.LostFocus += tb_LostFocus;
                propInfo.EditorCtrl = tb;
                propertyCtrl.AddProperty(propInfo);

                propInfo.Label.Tag = propInfo;
                propInfo.Label.MouseDown += cellTB_MouseDown;
                propInfo.Label.MouseMove += cellTB_MouseMove;
                propInfo.Label.MouseUp += cellTB_MouseUp;
            }
        }

        /// <summary>
        /// Dragging works only on unconnected int or float ports. The label captures the mouse and
        /// the cursor is hidden until the button is released.
        /// </summary>
        void cellTB_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            var sourceLabel = (RadLabel)sender;
            var prop = sourceLabel.Tag as PropertyItem;
            var port = prop.Tag as Port;
            if (port.Connected)
                return;
            if (port is PortInt)
            {
                m_StartValueInt = ((PortInt)port).Value;
            }
            else if (port is PortFloat)
            {
                m_StartValueFloat = ((PortFloat)port).Value;
            }
            else
            {
                return;
            }
            sourceLabel.Capture = true;
            Cursor.Hide();
            m_CursorHidden = true;
            m_MouseStartPos = MousePosition;
            m_MouseMovedDist = new Point(0, 0);
        }
        void cellTB_MouseUp(object sender, MouseEventArgs e)
        {
            ((RadLabel)sender).Capture = false;
            // Only a mouse-down that hid the cursor is balanced here.
            if (m_CursorHidden)
                Cursor.Show();
            m_CursorHidden = false;
        }
        /// <summary>
        /// The cursor is moved back to the start point after every move. So each event's offset
        /// from the start is the step since the last event, and these steps add up in
        /// m_MouseMovedDist. Only X is used. For example, a float port with Step 0.01 dragged 50 px
        /// right with Shift gets 50 * 0.01 * 10 = 5 added to its start value. Both modifiers
        /// together match neither test, so the step stays 1.
        /// </summary>
        void cellTB_MouseMove(object sender, MouseEventArgs e)
        {
            var sourceLabel = (RadLabel)sender;
            if (!sourceLabel.Capture)
                return;

            // Moving the cursor back to the start point raises a move event of its own. This check
            // ignores that event.
            if (MousePosition == m_MouseStartPos)
                return;

            m_MouseMovedDist.Offset(MousePosition.X - m_MouseStartPos.X, MousePosition.Y - m_MouseStartPos.Y);
            float dist = m_MouseMovedDist.X;
            var prop = sourceLabel.Tag as PropertyItem;
            var port = prop.Tag as Port;
            float step = 1.0f;
            if (ModifierKeys == Keys.Control)
                step *= 0.1f;
            if (ModifierKeys == Keys.Shift)
                step *= 10.0f;

            // handle movement
            if (port is PortInt)
            {
                PortInt pi = (PortInt)port;
                // Int ports ignore the Control slow-down, so every pixel changes the value by at
                // least 1.
                if (step < 1.0f)
                    step = 1.0f;
                int i = (int)(m_StartValueInt + dist * step);
                i = Math.Max(Math.Min(i, pi.Max), pi.Min);
                port.FromString(i.ToString());
                prop.Value = port.ToString();
                Program.MainWin.NodeChanged(m_Node, port, false);
            }
            else if (port is PortFloat)
            {
                PortFloat pf = (PortFloat)port;
                float f = m_StartValueFloat + dist * pf.Step * step;
                f = Math.Max(Math.Min(f, pf.Max), pf.Min);
                port.FromString(f.ToString(CultureInfo.InvariantCulture));
                prop.Value = port.ToString();
                Program.MainWin.NodeChanged(m_Node, port, false);
            }
            if (m_MouseStartPos != Cursor.Position)
            {
                Cursor.Position = m_MouseStartPos;
            }
        }

        void OnNodeUpdated(object sender)
        {
            RefreshFromNode(false);
        }

        /// <summary>
        /// Runs every 200 ms. String edits are sent once 400 ms pass with no further typing.
        /// Polling the engine is skipped on any tick that began with pending edits, including the
        /// tick that flushes the last one. Otherwise a NodeGet goes out at most every 500 ms, which
        /// is about every third tick.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            var now = DateTime.UtcNow;
            // This is read before flushing, so a flush tick never also polls.
            var anyPending = _pendingUpdates.Any();

            // issue pending changes
            var pendings = _pendingUpdates.Where(c => ((now - c.Time).TotalMilliseconds > 400)).Select(c => c).ToArray();
            foreach (var pending in pendings)
            {
                // Ports without an owner node are sent against the selected node.
                Program.MainWin.NodeChanged(pending.Port.OwnerNode == null ? m_Node : pending.Port.OwnerNode, pending.Port, true);
                _pendingUpdates.Remove(pending);
            }

            if (anyPending)
            {
                return;
            }


            if (m_Node == null || (DateTime.UtcNow - _lastNodeUpdate).TotalMilliseconds < 500)
            {
                return;
            }

            _lastNodeUpdate = DateTime.UtcNow;
            Command c = new Command("NodeGet");
            c.Set("Name", m_Node.Name);
            ScriptEngine.Instance.AddCmd(c);
        }

        void Instance_CmdNode(object sender, CmdEventArgs e)
        {
            if (m_Node == null)
            {
                return;
            }

            // Replies for another scene file or another node name are dropped.
            if (e.Cmd.GetString("SceneFile") != m_SceneFile)
            {
                return;
            }

            if (e.Cmd.GetString("Name") != m_Node.Name)
            {
                return;
            }

            // Engine snapshots are ignored while string edits wait to be sent. Otherwise an older
            // engine value would overwrite text the user is still typing.
            if(_pendingUpdates.Any())
            {
                return;
            }

            foreach (var child in e.Cmd.Children)
            {
                var name = child.GetString("Name");
                // Children naming ports that are not inputs of this node are ignored.
                if (m_Node.In.ContainsKey(name))
                {
                    var port = m_Node.In[name];
                    var value = child.GetString("Value");
                    port.FromString(value);
                }
            }

            // The first reply after a selection rebuilds every row. Later replies only refresh
            // read-only rows.
            RefreshFromNode(m_RefreshAllPorts);
            m_RefreshAllPorts = false;
        }

        void cellTB_TextChanged(object sender, EventArgs e)
        {
            UpdatePortValue(sender, false);
        }

        void tb_LostFocus(object sender, EventArgs e)
        {
            UpdatePortValue(sender, true);
        }

        private void UpdatePortValue(object sender, bool mustBeValid)
        {
            var tb = sender as Control;
            var port = tb.Tag as Port;
            // Nothing is sent when the text already equals the port value, unless a number out of
            // its range is left and must be clamped below.
            bool outOfRange = false;
            if (mustBeValid && port is PortFloat)
            {
                var pf = (PortFloat)port;
                outOfRange = pf.Value < pf.Min || pf.Value > pf.Max;
            }
            else if (mustBeValid && port is PortInt)
            {
                var pi = (PortInt)port;
                outOfRange = pi.Value < pi.Min || pi.Value > pi.Max;
            }
            if (port.ToString() == tb.Text && !outOfRange)
            {
                return;
            }
            // Empty text is ignored while typing but is handled on focus loss.
            if (string.IsNullOrEmpty(tb.Text) && !mustBeValid)
            {
                return;
            }

            // While typing, an expression is sent only when its '(' and ')' counts match and it
            // ends in a letter, digit, ')' or ';'. For example, "sin(t" waits and "sin(t)" is
            // sent.
            if (port.OwnerNode != null && port.Name == "Expression" && !mustBeValid)
            {
                var s = tb.Text.Trim();
                if (s.Length == 0)
                    return;
                int open = 0, close = 0;
                for (int i = 0; i < s.Length; ++i)
                {
                    char c = s[i];
                    if (c == '(')
                        ++open;
                    else if (c == ')')
                        ++close;
                }
                if (open != close)
                    return;
                char last = s[s.Length - 1];
                if (!(Char.IsLetterOrDigit(last) || last == ')' || last == ';'))
                    return;
            }


            // Runs on focus loss. The whole pending list is cleared, and the value below is sent
            // straight away.
            if (mustBeValid)
            {
                _pendingUpdates.Clear();

                // check the min and max of the numeric ports
                if (port is PortFloat)
                {
                    var pf = (PortFloat)port;
                    float val;
                    if (float.TryParse(tb.Text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val))
                    {
                        // Setting Text raises TextChanged, which comes back here with mustBeValid
                        // false. Text that cannot be parsed becomes max(0, Min): Min -5 gives "0",
                        // Min 2 gives "2".
                        if (val < pf.Min)
                            tb.Text = pf.Min.ToString(CultureInfo.InvariantCulture);
                        else if (val > pf.Max)
                            tb.Text = pf.Max.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                        tb.Text = (Math.Max(0.0f, pf.Min)).ToString(CultureInfo.InvariantCulture);
                }
                else if (port is PortInt)
                {
                    var pi = (PortInt)port;
                    int val;
                    if (int.TryParse(tb.Text, out val))
                    {
                        if (val < pi.Min)
                            tb.Text = pi.Min.ToString();
                        else if (val > pi.Max)
                            tb.Text = pi.Max.ToString();
                    }
                    else
                        tb.Text = (Math.Max(0, pi.Min)).ToString();
                }
            }
            else
            {
                // While typing, a string port's value is stored at once, but sending is deferred
                // to the timer. Each keystroke restarts the 400 ms wait. Other port types are sent
                // on every keystroke.
                if (port.Type == PortType.String)
                {
                    // Create/Update a pending edit
                    var pending = _pendingUpdates.Where(c => (c.Port == port)).Select(c => c).FirstOrDefault();
                    if (pending == null)
                    {
                        _pendingUpdates.Add(new PendingCtrlUpdate { Port = port, Time = DateTime.UtcNow });
                    }
                    else
                    {
                        pending.Port = port;
                        pending.Time = DateTime.UtcNow;
                    }
                    port.FromString(tb.Text);
                    return;
                }
            }

            port.FromString(tb.Text);
            Program.MainWin.NodeChanged(port.OwnerNode == null ? m_Node : port.OwnerNode, port, true);
        }

        void cb_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            RadCheckBox cb = sender as RadCheckBox;
            PortBool pbool = cb.Tag as PortBool;
            var s = (cb.ToggleState == Telerik.WinControls.Enumerations.ToggleState.On).ToString();
            // A change is sent only when the parsed state differs from the port.
            if (pbool.ToString() != s)
            {
                pbool.FromString(s);
                Program.MainWin.NodeChanged(m_Node, pbool, true);
            }
        }

        void cellCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cb = sender as RadComboBox;
            var i = cb.SelectedItem as RadComboBoxItem;
            var port = cb.Tag as Port;
            if (port is PortString)
            {
                if (port.ToString() != "data\\" + i.Text && !string.IsNullOrEmpty(i.Text))
                {
                    port.FromString("data\\" + i.Text);
                    Program.MainWin.NodeChanged(m_Node, port, true);
                }
                return;
            }
            if (port.ToString() != i.Text && !string.IsNullOrEmpty(i.Text))
            {
                port.FromString(i.Text);
                Program.MainWin.NodeChanged(m_Node, port, true);
            }
        }

        #region Designer Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer updateTimer;
        private PropertyCtrl propertyCtrl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.propertyCtrl = new Ralvanor.Editor.Ctrls.PropertyCtrl();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);

            this.SuspendLayout();

            // propertyCtrl
            this.propertyCtrl.DescriptionText = "";
            this.propertyCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyCtrl.Location = new System.Drawing.Point(0, 0);
            this.propertyCtrl.Name = "propertyCtrl";
            this.propertyCtrl.Size = new System.Drawing.Size(376, 560);
            this.propertyCtrl.TabIndex = 0;

            // updateTimer
            this.updateTimer.Enabled = true;
            this.updateTimer.Interval = 200;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);

            // PortsWin
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.propertyCtrl);
            this.Name = "PortsWin";
            this.Size = new System.Drawing.Size(376, 560);
            this.Load += new System.EventHandler(this.PortsWin_Load);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
