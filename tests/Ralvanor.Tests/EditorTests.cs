/*
 * Drives the scene editor's main window through engine replies and private handlers, checking the
 * commands it queues. A static NodeTypes reply registers Screen, Blur and Expression for all
 * tests; OpenScene builds a MainForm, feeds it a three-node scene and makes that scene active, and
 * SelectNode then opens a node's property row in PortsWin. sent is the engine's shared send queue,
 * emptied at the start and end of each test, and Sent reads an attribute from the last command
 * with a given name. Dispose also clears the active scene and disposes the main window if one was
 * made.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ralvanor.Editor;
using Ralvanor.Editor.Ctrls;
using Ralvanor.Editor.Engine;
using Ralvanor.Engine;
using Telerik.WinControls.UI;
using Xunit;

namespace Ralvanor.Tests
{
	public class EditorTests : IDisposable
	{
		/// <summary>
		/// This constant hides System.IO.File inside the class, which is why file writes below
		/// spell out System.IO.File.
		/// </summary>
		const string File = "c:\\t\\editor.p9s";
		readonly List<Command> sent = ScriptEngine.Instance.SendQueue;
		MainForm main;

		static EditorTests()
		{
			var factory = NodeFactory.Instance;
			Reply("<NodeTypes><NodeType Type='Screen' Desc='' Group='1'><InPorts><Port Type='Render' Name='Render' Desc='' Input='1'/></InPorts><OutPorts/></NodeType>" +
				"<NodeType Type='Blur' Desc='' Group='2'><InPorts><Port Type='Render' Name='In' Desc='' Input='1'/><Port Type='Float' Name='Amount' Desc='' Input='1' Min='0' Max='1' Step='0.1'/>" +
				"<Port Type='Color' Name='Tint' Desc='' Input='1' Min='0 0 0 0' Max='1 1 1 1'/></InPorts>" +
				"<OutPorts><Port Type='Render' Name='Out' Desc='' Input='0'/></OutPorts></NodeType>" +
				"<NodeType Type='Expression' Desc='' Group='6'><InPorts><Port Type='String' Name='Expression' Desc='' Input='1'/></InPorts>" +
				"<OutPorts><Port Type='Float' Name='Out' Desc='' Input='0' Min='0' Max='1' Step='0.1'/></OutPorts></NodeType></NodeTypes>");
		}

		public EditorTests()
		{
			sent.Clear();
		}

		public void Dispose()
		{
			sent.Clear();
			Project.Instance.ActiveScene = null;
			main?.Dispose();
		}

		static void Reply(string xml)
		{
			ScriptEngine.Instance.RunScript("<p9p>" + xml + "</p9p>");
		}

		static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		static IEnumerable<T> Find<T>(Control c)
		{
			// Walks the control tree depth first, yielding each matching control before searching
			// its children; the cast through object lets a Control be cast to the generic T.
			return c.Controls.Cast<Control>().SelectMany(k => (k is T ? new[] { (T)(object)k } : new T[0]).Concat(Find<T>(k)));
		}

		string Sent(string cmd, string attrib)
		{
			// Last throws when no command with that name was queued, which fails the test.
			return sent.Last(c => c.Name == cmd).GetString(attrib);
		}

		/// <summary>
		/// The main window with the scene open: Screen1 is fed by Blur1, Expr1 stands alone.
		/// </summary>
		DagWin OpenScene()
		{
			main = new MainForm();
			// The document is opened first, and the Scene reply then fills the scene that window
			// is waiting for.
			main.ShowScene(File);
			Reply("<Scene File='" + File + "' Name='editor' Author='' Desc='' WarmupTime='0' SceneType='1' Created='' LastModified='' Version='1'>" +
				"<Nodes><Node Type='Screen' Name='Screen1'/><Node Type='Blur' Name='Blur1' Amount='0.5'/><Node Type='Expression' Name='Expr1' Expression='t'/></Nodes>" +
				"<Connections><Connection Out='Blur1.Out' In='Screen1.Render'/></Connections></Scene>");
			DagWin dag = main.FindDocument(File);
			Project.Instance.ActiveScene = dag.m_Scene;
			sent.Clear();
			return dag;
		}

		PropertyItem SelectNode(string node, string row)
		{
			main.SelectNode(main.ActiveWinDag.m_Scene.GetNode(node));
			// The Node reply fills PortsWin, whose one PropertyCtrl holds one row per port, looked
			// up by Id.
			Reply("<Node SceneFile='" + File + "' Name='" + node + "'/>");
			return Find<PortsWin>(main).Single().Controls.OfType<PropertyCtrl>().Single().Properties.Single(p => p.Id == row);
		}

		[Fact]
		public void EditingAPortSendsItAndSavingClearsTheModifiedMark()
		{
			DagWin dag = OpenScene();
			Assert.Same(dag, main.ActiveWinDag);

			// Typing a value sends PortSet at once and adds "*" to the window title.
			SelectNode("Blur1", "Amount").EditorCtrl.Text = "0.7";
			Assert.Equal("Blur1.Amount", Sent("PortSet", "Name"));
			Assert.Equal("0.7", Sent("PortSet", "Value"));
			Assert.Equal("editor*", dag.Text);

			sent.Clear();
			dag.Save();
			// Saving sends the summary update before the save; the SceneSaved reply then clears
			// the modified mark and the "*".
			Assert.Equal(new[] { "SceneUpdate", "SceneSave" }, sent.Select(c => c.Name));
			Reply("<SceneSaved File='" + File + "' Name='editor'/>");
			Assert.False(dag.m_Scene.IsModified);
			Assert.Equal("editor", dag.Text);
		}

		[Fact]
		public void PortsWinClampsANumberOnLeavingAndSendsAnExpressionOnlyWhenWhole()
		{
			OpenScene();
			Control amount = SelectNode("Blur1", "Amount").EditorCtrl;
			amount.Text = "5";
			Assert.Equal("5", Sent("PortSet", "Value"));
			// 5 is sent as typed, then clamped to the port's Max of 1 on losing focus and sent
			// again.
			Call(amount, "OnLostFocus", EventArgs.Empty);
			Assert.Equal("1", amount.Text);
			Assert.Equal("1", Sent("PortSet", "Value"));

			sent.Clear();
			PropertyItem row = SelectNode("Expr1", "Expression");
			Port expr = (Port)row.Tag;
			row.EditorCtrl.Text = "sin(t";
			// An unbalanced expression is not applied, so the port keeps its earlier value "t".
			Assert.Equal("t", expr.ToString());
			// A whole expression is kept at once but sent only after a pause in typing.
			row.EditorCtrl.Text = "sin(t)";
			Assert.Equal("sin(t)", expr.ToString());
			Assert.DoesNotContain(sent, c => c.Name == "PortSet");
			// After a pause longer than the typing delay, the tick handler is called by hand
			// because the window's timer has no message loop here.
			System.Threading.Thread.Sleep(450);
			Call(Find<PortsWin>(main).Single(), "updateTimer_Tick", null, EventArgs.Empty);
			Assert.Equal("Expr1.Expression", Sent("PortSet", "Name"));
			Assert.Equal("sin(t)", Sent("PortSet", "Value"));
		}

		[Fact]
		public void AddingANodeCreatesItAloneOrBetweenTheEndsOfTheSelectedConnection()
		{
			DagWin dag = OpenScene();
			var blur = new RadMenuItem("Blur", NodeFactory.Instance.NodeTypes.Single(t => t.Type == "Blur"));
			Call(dag, "addNodeItem_Click", blur, EventArgs.Empty);
			Assert.Equal("NodeCreate", Assert.Single(sent).Name);
			Assert.Equal("Blur", Sent("NodeCreate", "Type"));
			// Blur1 already exists, so the next free name is Blur2.
			Assert.Equal("Blur2", Sent("NodeCreate", "Name"));

			sent.Clear();
			GraphCtrl g = dag.m_GraphCtrl;
			// The scene's only connection, Blur1.Out to Screen1.Render, is selected through a
			// private field.
			g.m_SelectedEntity = ((IEnumerable<Connection>)typeof(GraphCtrl).GetField("m_Connections", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(g)).Single();
			Call(dag, "addNodeItem_Click", blur, EventArgs.Empty);
			// With a connection selected, the new node is placed in it: the old link is broken,
			// Blur2.Out feeds Screen1.Render, and Blur1.Out feeds Blur2.In.
			Assert.Equal(new[] { "NodeCreate", "ConnectionsBreak", "ConnectionCreate", "ConnectionCreate" }, sent.Select(c => c.Name));
			Assert.Equal("Screen1 Blur1", sent[1].GetString("Node1") + " " + sent[1].GetString("Node2"));
			Assert.Equal("Blur2.Out>Screen1.Render", sent[2].GetString("From") + ">" + sent[2].GetString("To"));
			Assert.Equal("Blur1.Out>Blur2.In", sent[3].GetString("From") + ">" + sent[3].GetString("To"));
		}

		[Fact]
		public void SaveAsRenamesTheSceneAndTheRepliesLeaveItUnmodified()
		{
			var scene = new Scene("c:\\t\\saveas.p9s", "saveas");
			scene.Author = "me";
			sent.Clear();

			scene.SaveAs("c:\\t\\renamed.p9s");
			// Save As sends the summary, then the new name, then a save to the new disk file.
			Assert.Equal(new[] { "SceneUpdate", "SceneUpdate", "SceneSave" }, sent.Select(c => c.Name));
			Assert.Equal("me", sent[0].GetString("Author"));
			Assert.Equal("renamed", sent[1].GetString("NewName"));
			Assert.Equal("c:\\t\\renamed.p9s", sent[2].GetString("DiskFile"));

			string info = "Name='saveas' Author='me' Desc='' Version='1' Created='' LastModified='' WarmupTime='0' SceneType='0'";
			// SceneUpdated moves the scene to its new file and name, and SceneSaved clears the
			// modified mark.
			Reply("<SceneUpdated File='c:\\t\\saveas.p9s' NewFile='c:\\t\\renamed.p9s' NewName='renamed' " + info + "/>" +
				"<SceneSaved File='c:\\t\\renamed.p9s' Name='renamed'/>");
			Assert.Equal("c:\\t\\renamed.p9s", scene.SceneFile);
			Assert.Equal("renamed", scene.Name);
			Assert.False(scene.IsModified);
		}

		[Fact]
		public void ANewSceneTakesItsSummaryFromTheEngineAndStaysUnmodified()
		{
			// An empty file name with the name Scene1 gives a new, unsaved scene.
			var dag = new DagWin(null, "", "Scene1");
			Reply("<Scene File='' Name='Scene1' Author='me' Desc='from a template' WarmupTime='2.5' SceneType='8' Created='' LastModified='' Version='1'><Nodes/><Connections/></Scene>");
			Assert.False(dag.m_Scene.IsModified);
			Assert.Equal("me from a template 2.5 8", dag.m_Scene.Author + " " + dag.m_Scene.Description + " " + dag.m_Scene.WarmupTime.ToString(CultureInfo.InvariantCulture) + " " + (int)dag.m_Scene.SceneType);
		}

		[Fact]
		public void PortsKeepDotDecimalsUnderACommaCultureAndAColourTakesATrailingSpace()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE uses a comma as decimal separator, yet the port must still show "0.5".
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				OpenScene();
				Assert.Equal("0.5", SelectNode("Blur1", "Amount").EditorCtrl.Text);
			}
			finally
			{
				// Restoring the culture in finally keeps a failure from leaving later tests under
				// de-DE.
				Thread.CurrentThread.CurrentCulture = culture;
			}
			SelectNode("Blur1", "Tint").EditorCtrl.Text = "1 0.5 0 1 ";
			Assert.Equal("Blur1.Tint", Sent("PortSet", "Name"));
			// The trailing space is typed but the value sent has it trimmed.
			Assert.Equal("1 0.5 0 1", Sent("PortSet", "Value"));
		}

		[Fact]
		public void CodeBoxUndoesToARedoneStateAndGeneratesIntoAnEmptyMarkedLine()
		{
			OpenScene();
			var tb = (SyntaxRichTextBox)SelectNode("Expr1", "Expression").EditorCtrl;
			tb.Text = "a";
			tb.Text = "ab";
			tb.Undo();
			tb.Redo();
			tb.Text = "abc";
			tb.Undo();
			// Sequence: "a", "ab", undo to "a", redo to "ab", type "abc", undo; the result must be
			// the redone "ab".
			Assert.Equal("ab", tb.Text);

			tb.Text = "*START*\n\n*END*";
			// Ctrl+G generates code into the empty line between the markers, leaving *END* on the
			// next line.
			Call(tb, "OnKeyDown", new KeyEventArgs(Keys.G | Keys.Control));
			Assert.StartsWith("uv.x=", tb.Lines[1]);
			Assert.Equal("*END*", tb.Lines[2]);
		}

		[Fact]
		public void RenamingAFolderInTheExplorerKeepsItsScenesReachable()
		{
			// Assigning main here lets Dispose close the window afterwards.
			var explorer = Find<ExplorerWin>(main = new MainForm()).Single();
			Directory.CreateDirectory(Path.Combine(Utils.UserScenesDir, "folder"));
			System.IO.File.WriteAllText(Path.Combine(Utils.UserScenesDir, "folder", "inner.p9s"), "");
			RadTreeView tree = Find<RadTreeView>(explorer).Single();
			Call(explorer, "AddScenes", tree.Nodes, "User scenes", Utils.UserScenesDir);
			RadTreeNode folder = tree.Nodes.First().Nodes.Single(n => n.Text == "folder");
			// The inner scene is opened before the rename so the open document must follow the
			// folder to its new path.
			main.ShowScene((string)folder.Nodes.Single().Tag);
			folder.Text = "renamed";
			// The edit handler is called after the node text changes, as the tree would call it
			// after an in-place rename.
			Call(explorer, "treeView_Edited", folder, EventArgs.Empty);
			tree.SelectedNode = tree.Nodes.First().Nodes.Single(n => n.Text == "renamed").Nodes.Single();
			Assert.True(System.IO.File.Exists(explorer.SelectedScene));
			Assert.EndsWith("inner.p9s", explorer.SelectedScene);
			// The open scene moves along, in the editor and in the engine.
			Assert.NotNull(main.FindDocument(explorer.SelectedScene));
			Assert.Equal(explorer.SelectedScene, Sent("SceneUpdate", "NewFile"));
		}
	}
}
