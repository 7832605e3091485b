/*
 * A node instance is built from its NodeType. Each input and output port of the type is cloned
 * into a per-node dictionary keyed by port name, so every node gets its own Port objects and owns
 * them. Set then copies a command's name and attribute strings into the matching input ports and
 * raises NodeUpdated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralvanor.Engine;

namespace Ralvanor.Editor.Engine
{
    public class Node
    {
        public event Ralvanor.Engine.SignalEvent NodeUpdated;

        public NodeType Type;
        public string Name;
        public Dictionary<string, Port> In;
        public Dictionary<string, Port> Out;

        public Node(NodeType type)
        {
            Type = type;
            this.In = new Dictionary<string, Port>(Type.PortsIn.Count);
            foreach (Port p in Type.PortsIn)
            {
                Port np = p.ClonePort();
                np.OwnerNode = this;

                // Dictionary.Add throws if the type declares two input ports with the same name;
                // the same holds for outputs below.
                In.Add(p.Name, np);
            }

            this.Out = new Dictionary<string, Port>(Type.PortsOut.Count);
            foreach (Port p in Type.PortsOut)
            {
                Port np = p.ClonePort();
                np.OwnerNode = this;

                Out.Add(p.Name, np);
            }
        }

        public void Set(Command cmd)
        {
            Name = cmd.GetString("Name");

            Port p;
            foreach (KeyValuePair<string, string> kvp in cmd.Attribs)
            {
                // Matching uses each port's Name field, not the dictionary key. Attributes that
                // name no input port, including "Name" itself, are skipped.
                p = this.In.FirstOrDefault(pp => pp.Value.Name == kvp.Key).Value;
                if (p != null)
                {
                    p.FromString(kvp.Value);
                }
            }

            // some nodes need to update ports based on other ports (param nodes)
            if (NodeUpdated != null) NodeUpdated(this);
        }
    }
}
