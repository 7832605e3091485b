/*
 * Tests the script engine against a Plane9Marshal running on its own thread, passing XML scripts
 * back and forth until the expected replies arrive. Pump is the shared loop. Each pass hands the
 * engine's queued output to the marshal, feeds the marshal's reply back into the engine, then
 * sleeps. The tests check three things: a Config reply comes before the answer to SceneCreate,
 * scripts sent before Run are all answered in order, and Quit ends the thread only after the last
 * script handed over has run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ralvanor.Engine;
using Xunit;

namespace Ralvanor.Tests
{
    public class EngineBridgeTests
    {
        // Swaps scripts like MainForm.Tick until done, for at most 10 s.
        internal static void Pump(Plane9Marshal p9m, ScriptEngine se, Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            // The 10 s cap keeps a stalled engine from hanging the run. On timeout Pump returns
            // quietly, so the asserts that follow report the failure.
            while (!done() && clock.ElapsedMilliseconds < 10000)
            {
                // Sending comes before receiving, so commands queued before Pump reach the marshal
                // on the first pass. GetOutputScript empties the queue, so each command is sent
                // once.
                p9m.SendScript(se.GetOutputScript());
                se.RunScript(p9m.ReceiveScript());
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void ConfigComesFirstThenSceneCreateIsAnsweredAndQuitStopsTheThreadAfterTheLastScript()
        {
            var se = new ScriptEngine();
            var seen = new List<string>();
            se.CmdConfig += (s, e) => seen.Add("Config");
            se.CmdSceneCreated += (s, e) => seen.Add("SceneCreated " + e.Cmd.GetString("Name"));
            se.AddCmd("SceneCreate");
            var p9m = new Plane9Marshal();
            var thread = new Thread(p9m.Run);
            thread.Start(IntPtr.Zero);

            // Two callbacks are expected, Config and SceneCreated, so the loop stops as soon as
            // both have been recorded.
            Pump(p9m, se, () => seen.Count >= 2);
            // As the editor's closing does: a save handed over just before Quit still runs.
            string file = Path.Combine(Path.GetTempPath(), "ralvanorquit" + Guid.NewGuid().ToString("N") + ".p9s");
            var save = new Command("SceneSave");
            save.Set("File", "");
            // The scene name is cut from the recorded entry after its "SceneCreated " prefix, so
            // the save targets the scene the engine actually created.
            save.Set("Name", seen[1].Substring("SceneCreated ".Length));
            save.Set("DiskFile", file);
            se.AddCmd(save);
            // The script is sent directly rather than pumped, so Quit follows at once. The file
            // existing afterwards shows the marshal still ran this script before stopping.
            p9m.SendScript(se.GetOutputScript());
            p9m.Quit();

            // Join returns false if the thread is still running after 2 s, which fails the test.
            Assert.True(thread.Join(2000));
            Assert.Equal(2, seen.Count);
            Assert.Equal("Config", seen[0]);
            Assert.StartsWith("SceneCreated ", seen[1]);
            Assert.True(File.Exists(file));
            File.Delete(file);
        }

        [Fact]
        public void ScriptsSentBeforeTheEngineRunsAreAllAnsweredInOrder()
        {
            var se = new ScriptEngine();
            var seen = new List<string>();
            se.CmdSceneCreated += (s, e) => seen.Add("SceneCreated");
            se.CmdNodeTypes += (s, e) => seen.Add("NodeTypes");
            var p9m = new Plane9Marshal();
            se.AddCmd("SceneCreate");
            // Two separate scripts are handed over before the thread starts, so the marshal must
            // hold both and answer them in the order sent.
            p9m.SendScript(se.GetOutputScript());
            se.AddCmd("NodeTypesGet");
            p9m.SendScript(se.GetOutputScript());
            var thread = new Thread(p9m.Run);
            thread.Start(IntPtr.Zero);

            Pump(p9m, se, () => seen.Count >= 2);
            p9m.Quit();
            thread.Join(2000);

            Assert.Equal(new[] { "SceneCreated", "NodeTypes" }, seen);
        }
    }
}
