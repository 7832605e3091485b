using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ralvanor.Editor.Engine;
using Ralvanor.Engine;
using Xunit;

namespace Ralvanor.Tests
{
    public class NodeTypesTests
    {
        [Fact]
        public void EveryNodeTypeTheEngineReportsFillsANodeType()
        {
            var se = new ScriptEngine();
            Command reply = null;
            se.CmdNodeTypes += (s, e) => reply = e.Cmd;
            se.AddCmd("NodeTypesGet");
            var p9m = new Plane9Marshal();
            var thread = new Thread(p9m.Run);
            thread.Start(IntPtr.Zero);
            EngineBridgeTests.Pump(p9m, se, () => reply != null);
            p9m.Quit();
            thread.Join(2000);

            var types = new List<NodeType>();
            foreach (Command c in reply.Children)
            {
                var type = new NodeType();
                type.Set(c);
                types.Add(type);
            }
            Assert.Equal(reply.Children.Count, types.Count);
            var all = types.SelectMany(t => t.PortsIn.Concat(t.PortsOut)).Select(p => p.Type).Distinct();
            Assert.Equal(Enum.GetValues(typeof(PortType)).Length, all.Count());
            Assert.Equal(GroupType.Render, types.Single(t => t.Type == "Screen").Group);
            Assert.IsType<PortVector>(new Node(types.Single(t => t.Type == "Camera")).In["CamPos"]);
        }
    }
}
