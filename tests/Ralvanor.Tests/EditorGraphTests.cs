/*
 * Checks the node editor's graph against engine replies: a NodeTypes reply run once in the static
 * constructor registers three node types that every test creates nodes from, and a Scene reply
 * fills a DagWin's scene and its GraphCtrl. The tests cover per-node port copies, which nodes
 * become roots and children, layout order, drag-to-connect, selecting a link by clicking, and the
 * command queued when a node is created in the active scene. DragGraph calls the protected mouse
 * handlers so a whole drag runs without a shown window.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralvanor.Editor;
using Ralvanor.Editor.Engine;
using Ralvanor.Engine;
using Xunit;

namespace Ralvanor.Tests
{
	public class EditorGraphTests
	{
		/// <summary>
		/// The subclass gives access to the protected mouse handlers of GraphCtrl.
		/// </summary>
		class DragGraph : GraphCtrl
		{
			public void Drag(Point from, Point to)
			{
				// Press at from, move with the button held, release at to; when both points are
				// equal this acts as a click.
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
				OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
			}
		}

		static EditorGraphTests()
		{
			var factory = NodeFactory.Instance;
			ScriptEngine.Instance.RunScript("<p9p><NodeTypes>" +
				"<NodeType Type='Screen' Desc='' Group='1'><InPorts><Port Type='Render' Name='Render' Desc='' Input='1'/></InPorts><OutPorts/></NodeType>" +
				"<NodeType Type='BasicEffect' Desc='' Group='2'><InPorts><Port Type='Float' Name='Speed' Desc='' Input='1' Min='0' Max='1' Step='0.1'/>" +
				"<Port Type='Vector' Name='Pos' Desc='' Input='1' Min='0 0 0' Max='1 1 1' Step='1 1 1'/></InPorts>" +
				"<OutPorts><Port Type='Render' Name='Render' Desc='' Input='0'/></OutPorts></NodeType>" +
				"<NodeType Type='Sin' Desc='' Group='6'><InPorts><Port Type='Float' Name='Freq' Desc='' Input='1' Min='0' Max='1' Step='0.1'/></InPorts>" +
				"<OutPorts><Port Type='Float' Name='Out' Desc='' Input='0' Min='0' Max='1' Step='0.1'/></OutPorts></NodeType>" +
				"</NodeTypes></p9p>");
		}

		static DagWin OpenScene(string file)
		{
			var dag = new DagWin(null, file, null);
			// The scene includes Gone, a type never registered, a connection out of Gone1, and
			// Sin2 feeding only the x component of Pos.
			ScriptEngine.Instance.RunScript("<p9p><Scene File='" + file + "' Name='s' Author='' Desc='' WarmupTime='0' SceneType='1' Created='' LastModified='' Version='1'>" +
				"<Nodes><Node Type='Screen' Name='Screen1'/><Node Type='BasicEffect' Name='Fx1' Speed='0.5' Pos='1 2 3'/><Node Type='Sin' Name='Sin1'/><Node Type='Sin' Name='Sin2'/><Node Type='Gone' Name='Gone1'/></Nodes>" +
				"<Connections><Connection Out='Fx1.Render' In='Screen1.Render'/><Connection Out='Sin1.Out' In='Fx1.Speed'/><Connection Out='Sin2.Out' In='Fx1.Pos.x'/>" +
				"<Connection Out='Gone1.Out' In='Fx1.Speed'/></Connections></Scene></p9p>");
			// Commands queued while opening are cleared so tests see only what their own steps
			// send.
			ScriptEngine.Instance.SendQueue.Clear();
			return dag;
		}

		[Fact]
		public void NodeTypesReplyGivesTypesWhosePortsClonePerNode()
		{
			Assert.Equal(new[] { "Screen", "BasicEffect", "Sin" }, NodeFactory.Instance.NodeTypes.Select(t => t.Type));
			Assert.IsType<PortLink>(NodeFactory.Instance.NodeTypes[0].PortsIn[0]);
			Node a = NodeFactory.Instance.CreateNode("BasicEffect");
			Node b = NodeFactory.Instance.CreateNode("BasicEffect");
			a.In["Pos"].FromString("1 2 3");
			a.In["Speed"].FromString("0.5");
			// b still shows the defaults after a's ports were set, so each node holds its own
			// copies of the type's ports.
			Assert.Equal("0 0 0", b.In["Pos"].ToString());
			Assert.Equal("0", b.In["Speed"].ToString());
			Assert.Same(a, a.In["Pos"].OwnerNode);
			// An unregistered type yields null rather than a node.
			Assert.Null(NodeFactory.Instance.CreateNode("Gone"));
		}

		[Fact]
		public void SceneReplyBuildsTheGraphOfRootsAndLinks()
		{
			DagWin dag = OpenScene("c:\\t\\graph.p9s");
			GraphCtrl g = dag.m_GraphCtrl;
			// Sin2 feeds only a component, which the graph does not draw, so it is a root.
			Assert.Equal(new[] { "Screen1", "Sin2" }, g.Roots.Cast<NodeShape>().Select(n => n.m_Node.Name));
			// Gone1 gets no shape because its type is unknown, and its connection is dropped with
			// it.
			Assert.Null(g.GetNode("Gone1"));
			Assert.Equal(new ShapeBase[] { g.GetNode("Fx1") }, g.GetNode("Screen1").m_ChildNodes);
			Assert.Equal(new ShapeBase[] { g.GetNode("Sin1") }, g.GetNode("Fx1").m_ChildNodes);
			Node fx = dag.m_Scene.GetNode("Fx1");
			Assert.Same(dag.m_Scene.GetNode("Sin2").Out["Out"], fx.In["Pos"].GetComponent("x").OutputPort);
			// A link into one component leaves the Pos port as a whole unconnected.
			Assert.False(fx.In["Pos"].Connected);
		}

		[Fact]
		public void LayoutPutsANodeLeftOfItsConsumer()
		{
			GraphCtrl g = OpenScene("c:\\t\\layout.p9s").m_GraphCtrl;
			g.LayoutGraph();
			// The strict comparisons require a gap between a node's right edge and its consumer's
			// left edge.
			Assert.True(g.GetNode("Sin1").X + g.GetNode("Sin1").Width < g.GetNode("Fx1").X);
			Assert.True(g.GetNode("Fx1").X + g.GetNode("Fx1").Width < g.GetNode("Screen1").X);
		}

		[Fact]
		public void DragFromOutputToInputReportsThePair()
		{
			var g = new DragGraph();
			Node sin = NodeFactory.Instance.CreateNode("Sin");
			sin.Name = "Sin1";
			Node fx = NodeFactory.Instance.CreateNode("BasicEffect");
			fx.Name = "Fx1";
			NodeShape from = new NodeShape(g, sin), to = new NodeShape(g, fx);
			g.AddShape(from);
			g.AddShape(to);
			g.Roots.Add(to);
			g.Roots.Add(from);
			g.LayoutGraph();
			CreateConnectionEventArgs args = null;
			g.OnCreateConnection += (s, e) => args = e;

			// Connector points and locations are in graph coordinates; m_Pos is added to turn them
			// into control coordinates.
			Point start = from.GetConnector("Out", false).Point, end = to.Location, pos = g.m_Pos;
			Rectangle row = to.Ports.Find(p => p.Port.Name == "Pos").Rect;
			start.Offset(pos);
			// The release lands 50 px right and 7 px down from the top-left of the Pos row, inside
			// that row.
			end.Offset(pos.X + row.X + 50, pos.Y + row.Y + 7);
			g.Drag(start, end);

			Assert.Same(sin.Out["Out"], args.FromPort.Port);
			Assert.Same(fx.In["Pos"], args.ToPort.Port);
			Assert.True(args.ToPort.IsInput);
		}

		[Fact]
		public void ClickOnALevelLinkSelectsIt()
		{
			var g = new DragGraph();
			NodeShape a = new NodeShape(g, NodeFactory.Instance.CreateNode("Sin")), b = new NodeShape(g, NodeFactory.Instance.CreateNode("Sin"));
			g.AddConnection(new Connector(new Point(0, 50), a), new Connector(new Point(200, 50), b));
			// The link runs level at y 50 from x 0 to 200; clicking at x 100, one pixel below it,
			// checks the hit tolerance around the line.
			Point mid = new Point(g.m_Pos.X + 100, g.m_Pos.Y + 51);
			g.Drag(mid, mid);
			Assert.IsType<Connection>(g.m_SelectedEntity);
		}

		[Fact]
		public void ProjectAsksForTheActiveSceneAfterANodeIsCreated()
		{
			var scene = new Scene("c:\\t\\project.p9s", "project");
			ScriptEngine.Instance.SendQueue.Clear();
			Project.Instance.ActiveScene = scene;
			try
			{
				// With an active scene, a NodeCreated reply queues exactly one SceneGet for that
				// scene's file and name.
				ScriptEngine.Instance.RunScript("<p9p><NodeCreated Name='Sin3'/></p9p>");
				Command get = Assert.Single(ScriptEngine.Instance.SendQueue);
				Assert.Equal("SceneGet", get.Name);
				Assert.Equal("c:\\t\\project.p9s", get.GetString("File"));
				Assert.Equal("project", get.GetString("Name"));
			}
			finally
			{
				// The singleton's active scene and the shared queue are reset even on failure so
				// later tests start clean.
				Project.Instance.ActiveScene = null;
				ScriptEngine.Instance.SendQueue.Clear();
			}
		}
	}
}
