/*
 * Carries commands between this side and a script peer as XML. Callers queue outgoing commands
 * with AddCmd. GetOutputScript wraps the whole queue in a single p9p root element, returns the
 * text and empties the queue. RunScript parses an incoming document and raises one named event for
 * each child command. All of this state sits in SendQueue and the shared Instance, so a command
 * added after GetOutputScript goes out in the next batch.
 */
using System;
using System.Collections.Generic;
using Ralvanor.Engine;
using System.Xml;
using System.Diagnostics;

namespace Ralvanor.Engine {
    /// <summary>
    /// Passes a single child command from the incoming script to the event handlers.
    /// </summary>
    public class CmdEventArgs : EventArgs { public Command Cmd; public CmdEventArgs(Command cmd) { Cmd = cmd; } }

    public class ScriptEngine {

#region Definition
        public event CommandEvent CmdNodeTypes;
        public event CommandEvent CmdProjectLoaded;
        public event CommandEvent CmdProjectCreated;
        public event CommandEvent CmdScenes;
        public event CommandEvent CmdScene;
        public event CommandEvent CmdSceneCreated;
        public event CommandEvent CmdSceneActivated;
        public event CommandEvent CmdSceneUpdated;
        public event CommandEvent CmdSceneSaved;
        public event CommandEvent CmdSceneRemoved;
        public event CommandEvent CmdNodeCreated;
        public event CommandEvent CmdNodeRemoved;
        public event CommandEvent CmdNode;
        public event CommandEvent CmdConnectionCreated;
        public event CommandEvent CmdConnectionRemoved;
        public event CommandEvent CmdWinCreated;
        public event CommandEvent CmdConfig;
        public event CommandEvent CmdRenderInfo;
        public event CommandEvent CmdProfiler;
        /// <summary>
        /// Commands wait here in call order until GetOutputScript turns them into XML and clears
        /// the list.
        /// </summary>
        public List<Command> SendQueue = new List<Command>();
#endregion Definition

        /// <summary>
        /// Shared instance, so every caller queues into the same SendQueue and subscribes to the
        /// same events.
        /// </summary>
        public static ScriptEngine Instance = new ScriptEngine();


        public string GetOutputScript() {
            XmlDocument doc = new XmlDocument();
            XmlElement el = doc.CreateElement("p9p");

            foreach (Command cmd in SendQueue) {
                // NodeGet and PortSet commands are left out of the log but are still written into
                // the output.
                if(cmd.Name != "NodeGet" && cmd.Name != "PortSet")
                    Log.Info("> " + cmd.ShortDesc());
                el.AppendChild(cmd.ToXml(doc));
            }

            doc.AppendChild(el);

            // The queue is cleared only after every command is serialized, so each queued command
            // is sent once.
            SendQueue.Clear();

            return doc.OuterXml;
        }

        public void RunScript(string script) {
            // A null or empty script returns at once and raises no events.
            if (string.IsNullOrEmpty(script)) return;

            try {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // Parse errors are thrown here and handled by the catch below, so bad input is
                // logged and not passed on to the caller.
                doc.LoadXml(script);
                Command cmd = new Command();
                // Only the children of the root command are dispatched. The root's own name is
                // never checked.
                cmd.FromXml(doc.DocumentElement);
                foreach (Command child in cmd.Children) {
                    if (child.Name != "Node" && child.Name != "Port" && child.Name != "Profiler")
                        Trace.WriteLine("< " + child.ShortDesc());

                    switch (child.Name) {
                        // Each event fires only when it has subscribers, and handlers run one
                        // after another in document order. A child whose name has no case is
                        // skipped.
                        case "NodeTypes": if (CmdNodeTypes != null) CmdNodeTypes(this, new CmdEventArgs(child)); break;
                        case "ProjectLoaded": if (CmdProjectLoaded != null) CmdProjectLoaded(this, new CmdEventArgs(child)); break;
                        case "ProjectCreated": if (CmdProjectCreated != null) CmdProjectCreated(this, new CmdEventArgs(child)); break;
                        case "Scenes": if (CmdScenes != null) CmdScenes(this, new CmdEventArgs(child)); break;
                        case "Scene": if (CmdScene != null) CmdScene(this, new CmdEventArgs(child)); break;
                        case "SceneCreated": if (CmdSceneCreated != null) CmdSceneCreated(this, new CmdEventArgs(child)); break;
                        case "SceneActivated": if (CmdSceneActivated != null) CmdSceneActivated(this, new CmdEventArgs(child)); break;
                        case "SceneUpdated": if (CmdSceneUpdated != null) CmdSceneUpdated(this, new CmdEventArgs(child)); break;
                        case "SceneSaved": if (CmdSceneSaved != null) CmdSceneSaved(this, new CmdEventArgs(child)); break;
                        case "SceneRemoved": if (CmdSceneRemoved != null) CmdSceneRemoved(this, new CmdEventArgs(child)); break;
                        case "NodeCreated": if (CmdNodeCreated != null) CmdNodeCreated(this, new CmdEventArgs(child)); break;
                        case "NodeRemoved": if (CmdNodeRemoved != null) CmdNodeRemoved(this, new CmdEventArgs(child)); break;
                        case "Node": if (CmdNode != null) CmdNode(this, new CmdEventArgs(child)); break;
                        case "ConnectionCreated": if (CmdConnectionCreated != null) CmdConnectionCreated(this, new CmdEventArgs(child)); break;
                        case "ConnectionRemoved": if (CmdConnectionRemoved != null) CmdConnectionRemoved(this, new CmdEventArgs(child)); break;
                        case "WinCreated": if (CmdWinCreated != null) CmdWinCreated(this, new CmdEventArgs(child)); break;
                        case "Config": if (CmdConfig != null) CmdConfig(this, new CmdEventArgs(child)); break;
                        case "RenderInfo": if (CmdRenderInfo != null) CmdRenderInfo(this, new CmdEventArgs(child)); break;
                        case "Profiler": if (CmdProfiler != null) CmdProfiler(this, new CmdEventArgs(child)); break;
                    }
                }

            } catch (Exception ex) {
                // Any exception, from parsing or from a handler, is logged with the full script.
                // Children after the failing one are not dispatched.
                Log.Error("Failed to execute script: " + script + "\n" + ex);
            }
        }

        /// <summary>
        /// Adds the command with no duplicate check.
        /// </summary>
        public void AddCmd(string commandName) {
            SendQueue.Add(new Command(commandName));
        }

        public void AddCmd(Command cmd) {
            // kill duplicate requests if there are any
            if (cmd.Name == "SceneGet") {
                // For SceneGet, the first queued command equal to the new one is removed, and the
                // new one is then added at the end, so in effect it moves to the back of the
                // queue.
                foreach (Command tmpCmd in SendQueue) {
                    if (cmd.IsEqual(tmpCmd)) {
                        SendQueue.Remove(tmpCmd);
                        // Leaving the loop right after Remove stops the foreach from going on over
                        // a list that has changed, which would throw.
                        break;
                    }
                }
            }
            SendQueue.Add(cmd);
        }
    }
}
