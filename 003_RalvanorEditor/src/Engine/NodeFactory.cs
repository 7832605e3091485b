using System.Collections.Generic;
using System.Drawing;
using Ralvanor.Engine;

namespace Ralvanor.Editor.Engine
{
	/// <summary>
	/// Holds the node types the engine reports and makes nodes of them.
	/// </summary>
	public class NodeFactory
	{
		public static NodeFactory Instance = new NodeFactory();

		public List<NodeType> NodeTypes = new List<NodeType>();
		private Image m_Icon = new Bitmap(16, 16);

		private NodeFactory()
		{
			ScriptEngine.Instance.CmdNodeTypes += new CommandEvent(CmdNodeTypes);
		}

		private void CmdNodeTypes(object sender, CmdEventArgs e)
		{
			NodeTypes.Clear();
			foreach (Command c in e.Cmd.Children)
			{
				NodeType type = new NodeType();
				type.Set(c);
				NodeTypes.Add(type);
			}
		}

		/// <summary>
		/// Returns null for a type the engine did not report.
		/// </summary>
		public Node CreateNode(string typeName)
		{
			NodeType type = NodeTypes.Find(t => t.Type == typeName);
			return type == null ? null : new Node(type);
		}

		/// <summary>
		/// One blank placeholder while no node art ships.
		/// </summary>
		public Image GetIcon(string typeName)
		{
			return m_Icon;
		}
	}
}
