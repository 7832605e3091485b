using System;
using System.Collections.Generic;
using System.Text;

using Ralvanor.Engine;

namespace Ralvanor.Editor.Engine
{
	public class NodeType
	{
		internal string Type = "";
		internal string Desc = "";

		internal GroupType Group;
		internal List<Port> PortsIn = new List<Port>();
		internal List<Port> PortsOut = new List<Port>();

		public void Set(Command cmd)
		{
			this.Type = cmd.GetString("Type");
			this.Desc = cmd.GetString("Desc");
			// The group is cast from the integer without any range check.
			this.Group = (GroupType)cmd.GetInt("Group");

			foreach (Command c in cmd.Children)
			{
				if (c.Name == "InPorts")
				{
					PortsIn.Capacity = c.Children.Count;
					foreach (Command ci in c.Children)
					{
						// A type name that is not a PortType, like one the factory does not build,
						// gives no port and is logged.
						PortType pt;
						Port p = Enum.TryParse(ci.GetString("Type"), true, out pt) ? PortFactory.CreatePort(pt) : null;
						if (p == null)
						{
							Log.Error("Unknown in port type: " + ci.GetString("Type") + " on node type '" + this.Type + "'");
						}
						else
						{
							// Each template port is configured once here. Nodes later clone these
							// templates rather than re-reading the command.
							p.Set(ci);
							this.PortsIn.Add(p);
						}
					}
				}
				else if (c.Name == "OutPorts")
				{
					PortsOut.Capacity = c.Children.Count;
					foreach (Command ci in c.Children)
					{
						// Same as for input ports: an unrecognised name or a null result from the
						// factory is only logged and skipped.
						PortType pt;
						Port p = Enum.TryParse(ci.GetString("Type"), true, out pt) ? PortFactory.CreatePort(pt) : null;
						if (p == null)
						{
							Log.Error("Unknown out port type: " + ci.GetString("Type") + " on node type '" + this.Type + "'");
						}
						else
						{
							p.Set(ci);
							this.PortsOut.Add(p);
						}
					}
				}
			}
		}
	}

}
