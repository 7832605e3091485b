/*
 * Tests Command's XML round trip, its ordered equality and its typed getters. Also tests
 * ScriptEngine's outgoing batch, reply dispatch and duplicate dropping, and LogFile's writing of
 * log rows to disk. Most tests build Commands in memory, so no engine thread is needed. The tests
 * that hook the static Log event always detach their handler afterwards, so later tests see no
 * stray subscribers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Ralvanor.Engine;
using Xunit;

namespace Ralvanor.Tests
{
    public class CommandTests
    {
        [Fact]
        public void XmlRoundTripKeepsAttributesAndChildren()
        {
            var cmd = new Command("Scene");
            cmd.Set("File", "a.p9s");
            cmd.Set("WarmupTime", 1.5f);
            var child = new Command("Node");
            child.Set("Name", "Sin1");
            cmd.AddCmd(child);

            var doc = new XmlDocument();
            var back = new Command();
            // ToXml builds an element in the given document, and FromXml fills an empty Command
            // from it. IsEqual then compares the two, including children.
            back.FromXml(cmd.ToXml(doc));

            Assert.True(cmd.IsEqual(back));
            Assert.Equal(1.5f, back.GetFloat("WarmupTime"));
            Assert.Equal("Sin1", back.GetChild("Node").GetString("Name"));
            // Child lookup is case-sensitive, so "node" does not find the "Node" child.
            Assert.Null(back.GetChild("node"));
        }

        [Fact]
        public void IsEqualComparesChildrenInOrder()
        {
            var a = new Command("p9p");
            a.AddCmd(new Command("A"));
            a.AddCmd(new Command("B"));
            var b = new Command("p9p");
            b.AddCmd(new Command("B"));
            b.AddCmd(new Command("A"));
            // Both commands hold the same two children, but swapped, and are still unequal.
            Assert.False(a.IsEqual(b));
        }

        [Fact]
        public void TypedGettersReadFlagsAndThrowOnBadValues()
        {
            var cmd = new Command("Config");
            cmd.Set("A", "2");
            cmd.Set("B", "False");
            cmd.Set("C", "maybe");
            cmd.Set("D", true);
            // "2" reads as true, so GetBool accepts a nonzero number as well as "True". A word
            // such as "maybe" throws FormatException instead of defaulting.
            Assert.True(cmd.GetBool("A"));
            Assert.False(cmd.GetBool("B"));
            Assert.True(cmd.GetBool("D"));
            Assert.Throws<FormatException>(() => cmd.GetBool("C"));
            // A missing attribute throws KeyNotFoundException rather than returning zero.
            Assert.Throws<KeyNotFoundException>(() => cmd.GetInt("Missing"));
            Assert.Throws<FormatException>(() => cmd.GetInt("C"));

            cmd.Set("Min", "0.5 -1.25");
            var culture = Thread.CurrentThread.CurrentCulture;
            // German uses a comma as the decimal separator. Getting 0.5 and -1.25 back here shows
            // GetFloatArray parses the space-separated list independently of the thread culture.
            // The finally block restores the culture for other tests on this thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 0.5f, -1.25f }, cmd.GetFloatArray("Min"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DatesRoundTripToTheMinuteAndBadDatesReadAsMinValue()
        {
            var cmd = new Command("Scene");
            var when = new DateTime(2010, 3, 4, 5, 6, 0);
            cmd.Set("Created", when);
            cmd.Set("LastModified", DateTime.MinValue);
            cmd.Set("Bad", "yesterday");
            // The time is stored as year, month and day, a space, then hours and minutes with no
            // seconds. A round trip therefore keeps only whole minutes.
            Assert.Equal("20100304 05:06", cmd.GetString("Created"));
            Assert.Equal(when, cmd.GetDateTime("Created"));
            // MinValue is stored as an empty string and reads back as MinValue. Unparseable text
            // also reads as MinValue rather than throwing.
            Assert.Equal("", cmd.GetString("LastModified"));
            Assert.Equal(DateTime.MinValue, cmd.GetDateTime("LastModified"));
            Assert.Equal(DateTime.MinValue, cmd.GetDateTime("Bad"));
        }
    }

    public class ScriptEngineTests
    {
        [Fact]
        public void OutputScriptWrapsTheQueueInOneBatchAndEmptiesIt()
        {
            var se = new ScriptEngine();
            se.AddCmd("NodeTypesGet");
            var cmd = new Command("SceneLoad");
            cmd.Set("File", "x.p9s");
            se.AddCmd(cmd);

            var doc = new XmlDocument();
            // The whole queue comes back as one XML document with a p9p root and one child per
            // command, in queue order.
            doc.LoadXml(se.GetOutputScript());

            Assert.Equal("p9p", doc.DocumentElement.Name);
            Assert.Equal(2, doc.DocumentElement.ChildNodes.Count);
            Assert.Equal("x.p9s", ((XmlElement)doc.DocumentElement.ChildNodes[1]).GetAttribute("File"));
            // The queue is emptied, so a second call yields an empty p9p element.
            Assert.Empty(se.SendQueue);
            Assert.Equal("<p9p />", se.GetOutputScript());
        }

        [Fact]
        public void RepliesAreDispatchedByName()
        {
            var se = new ScriptEngine();
            var seen = new List<string>();
            se.CmdConfig += (s, e) => seen.Add("Config " + e.Cmd.GetString("AppPath"));
            se.CmdProfiler += (s, e) => seen.Add("Profiler " + e.Cmd.GetFloat("fps"));
            // The Unknown element has no handler and is skipped without stopping the Profiler
            // reply after it. fps='30' reads back as the float 30.
            se.RunScript("<p9p><Config AppPath='c:\\app' /><Unknown /><Profiler fps='30' /></p9p>");
            Assert.Equal(new[] { "Config c:\\app", "Profiler 30" }, seen);
        }

        [Fact]
        public void DuplicateSceneGetIsDroppedButOtherCommandsStay()
        {
            var se = new ScriptEngine();
            for (int i = 0; i < 2; i++)
            {
                var get = new Command("SceneGet");
                get.Set("File", "a.p9s");
                get.Set("Name", "a");
                se.AddCmd(get);
                se.AddCmd(new Command("NodeGet"));
            }
            // Four commands are added, but only three remain. The single surviving SceneGet sits
            // between the two NodeGets, where the second SceneGet was added. So the earlier
            // SceneGet with the same File and Name is dropped, while both NodeGets stay.
            Assert.Equal(new[] { "NodeGet", "SceneGet", "NodeGet" }, se.SendQueue.ConvertAll(c => c.Name));
        }

        [Fact]
        public void BrokenScriptIsLoggedNotThrown()
        {
            var se = new ScriptEngine();
            var errors = new List<string>();
            // Log.NewLogRow is static, so the handler is removed in finally to keep it from
            // collecting rows from other tests.
            LogEvent handler = (t, m) => { if (t == LogType.Error) errors.Add(m); };
            Log.NewLogRow += handler;
            try
            {
                // The script is cut off mid-element. RunScript is expected to log exactly one
                // Error row instead of throwing.
                se.RunScript("<p9p><Config");
            }
            finally
            {
                Log.NewLogRow -= handler;
            }
            Assert.Single(errors);
            Assert.StartsWith("Failed to execute script", errors[0]);
        }
    }

    public class LogFileTests
    {
        [Fact]
        public void RowsAreAppendedAndAnOversizedFileIsStartedAfresh()
        {
            string file = Path.Combine(Path.GetTempPath(), "ralvanortest" + Guid.NewGuid().ToString("N") + ".txt");
            // The file is pre-filled past the size at which LogFile starts afresh, so only the two
            // new rows should remain.
            File.WriteAllText(file, new string('x', 110001));
            var log = new LogFile(file);
            try
            {
                Log.Info("first row");
                Log.Error("second row");
            }
            finally
            {
                // Every subscriber is cleared from the static event through its private backing
                // field. This detaches the LogFile before its file is read and deleted, so later
                // log calls do not write to it.
                typeof(Log).GetField("NewLogRow", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(null, null);
            }
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(2, lines.Length);
            // Only the "| message" ending of each row is checked; the text before it is left open.
            Assert.EndsWith("| first row", lines[0]);
            Assert.EndsWith("| second row", lines[1]);
        }
    }
}
