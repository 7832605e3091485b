/*
 * A tree of node types, rebuilt on every node-type reply from the engine. It has one branch per
 * GroupType that has types, in the enum's order, with each branch's types sorted by name. A label
 * below shows the selected type's description.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ralvanor.Editor.Engine;
using Ralvanor.Engine;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor
{
	/// <summary>
	/// The node types the engine reports, by group, with the selected type's description below.
	/// </summary>
	public class NodesWin : UserControl
	{
		private TreeView nodesTV = new TreeView { Dock = DockStyle.Fill, ImageList = new ImageList() };
		private RadLabel descLbl = new RadLabel { AutoSize = false, Dock = DockStyle.Bottom, Height = 48 };

		public NodesWin()
		{
			Controls.Add(nodesTV);
			Controls.Add(descLbl);
			nodesTV.AfterSelect += nodesTV_AfterSelect;
			// The factory subscribes first, so its list is filled when the reply reaches FillNodes.
			NodeFactory factory = NodeFactory.Instance;
			ScriptEngine.Instance.CmdNodeTypes += Instance_CmdNodeTypes;
		}

		private void nodesTV_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Selecting a group branch, which has no tag, empties the description.
			if (e.Node.Tag is NodeType)
				descLbl.Text = ((NodeType)e.Node.Tag).Desc;
			else
				descLbl.Text = "";
		}

		private void Instance_CmdNodeTypes(object sender, CmdEventArgs e)
		{
			FillNodes();
		}

		private void FillNodes()
		{
			nodesTV.BeginUpdate();
			nodesTV.Nodes.Clear();
			foreach (GroupType group in Enum.GetValues(typeof(GroupType)))
			{
				TreeNode groupNode = new TreeNode(group.ToString());
				foreach (NodeType type in NodeFactory.Instance.NodeTypes.Where(t => t.Group == group).OrderBy(t => t.Type))
				{
					// Each type's icon is registered in the image list under its type name, which
					// the tree node then uses as its image key.
					nodesTV.ImageList.Images.Add(type.Type, NodeFactory.Instance.GetIcon(type.Type));
					groupNode.Nodes.Add(new TreeNode(type.Type) { Tag = type, ImageKey = type.Type, SelectedImageKey = type.Type });
				}
				// Groups without any types are left out.
				if (groupNode.Nodes.Count > 0)
					nodesTV.Nodes.Add(groupNode);
			}
			nodesTV.ExpandAll();
			nodesTV.EndUpdate();
		}
	}
}
