/*
 * Shows a node's ports or a scene's editable properties in one space. SelectObject always passes
 * the node, or null, on to portsWin, then makes either portsWin or sceneCtrl visible depending on
 * whether a Scene was chosen. ShowScene clears and rebuilds every scene row, and each editor
 * writes straight back to the scene.
 */
using System;
using System.Windows.Forms;
using Ralvanor.Editor.Ctrls;
using Ralvanor.Editor.Engine;
using Ralvanor.Engine;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor.Windows
{
	/// <summary>
	/// The ports of the selected node, or the properties of the scene when no node is selected.
	/// </summary>
	public class PropertyWin : UserControl
	{
		private PortsWin portsWin = new PortsWin { Dock = DockStyle.Fill };
		private PropertyCtrl sceneCtrl = new PropertyCtrl { Dock = DockStyle.Fill, Visible = false };
		private Scene m_Scene;

		public PropertyWin()
		{
			Controls.Add(portsWin);
			Controls.Add(sceneCtrl);
		}

		internal void SelectObject(Scene scene, object obj)
		{
			portsWin.SelectNode(scene, obj as Node);
			// Unhooks the previous scene so its updates no longer rebuild these rows.
			if (m_Scene != null)
				m_Scene.SceneUpdated -= ShowScene;
			m_Scene = obj as Scene;
			portsWin.Visible = m_Scene == null;
			sceneCtrl.Visible = m_Scene != null;
			if (m_Scene == null)
				return;
			// The rows are built again when the engine's reply fills the scene in.
			m_Scene.SceneUpdated += ShowScene;
			ShowScene(m_Scene);
		}

		private void ShowScene(object sender)
		{
			// Every edit goes through the scene's setters, which mark it modified.
			Scene s = m_Scene;
			sceneCtrl.BeginUpdate();
			sceneCtrl.ClearProperties();
			sceneCtrl.DescriptionText = "<html><b>Scene " + s.Name + "</b><br />The properties saved with the scene</html>";
			AddText("Name", s.Name, v => s.Name = v);
			AddText("Author", s.Author, v => s.Author = v);
			AddText("Description", s.Description, v => s.Description = v);
			// Text that is not a number is ignored and the scene keeps its previous warmup time.
			AddText("Warmup Time", s.WarmupTime.ToString(), v => { float f; if (float.TryParse(v, out f)) s.WarmupTime = f; });
			foreach (SceneType flag in Enum.GetValues(typeof(SceneType)))
			{
				// None is 0 and has no bit to toggle.
				if (flag == SceneType.None)
					continue;
				var cb = new RadCheckBox { Checked = Misc.CheckSceneType(s.SceneType, flag) };
				// Only this flag's bit changes. Unchecking Background on Standalone|Background (3)
				// leaves Standalone (1).
				cb.ToggleStateChanged += (o, e) => s.SceneType = cb.Checked ? s.SceneType | flag : s.SceneType & ~flag;
				sceneCtrl.AddProperty(new PropertyItem { Id = flag.ToString(), Name = Utils.MakeNice(flag.ToString()), EditorCtrl = cb });
			}
			sceneCtrl.EndUpdate(true);
		}

		private void AddText(string name, string value, Action<string> set)
		{
			var tb = new RadTextBox { Text = value };
			// Every keystroke writes through to the scene.
			tb.TextChanged += (o, e) => set(tb.Text);
			sceneCtrl.AddProperty(new PropertyItem { Id = name, Name = name, EditorCtrl = tb });
		}
	}
}
