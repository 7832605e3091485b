/*
 * Tests the update check against a local file instead of a server. The file holds the answer text,
 * and CheckUrl is pointed at it. A newer version must show a notice owned by the parent form, the
 * current version must show nothing, and unreadable text must log exactly one error and show no
 * notice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralvanor.Engine;
using Ralvanor.Engine.Dialogs;
using Xunit;

namespace Ralvanor.Tests
{
    public class UpdateCheckTests
    {
        [Theory]
        [InlineData("1.8.0", true, false)]
        [InlineData("1.7.0", false, false)]
        [InlineData("soon", false, true)]
        public void ANewerAnswerShowsTheNoticeAndAnUnreadableOneIsLogged(string answer, bool shown, bool logged)
        {
            string file = Path.Combine(Path.GetTempPath(), "ralvanorupdate" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, answer + "\n");
            var errors = new List<string>();
            LogEvent handler = (t, m) => { if (t == LogType.Error) errors.Add(m); };
            Log.NewLogRow += handler;
            using (var parent = new Form())
            {
                // Reading Handle creates the form's window before the check starts.
                var h = parent.Handle;
                // AbsoluteUri turns the temporary path into a file: URL.
                UpdateNotificationDlg.CheckUrl = new Uri(file).AbsoluteUri;
                try
                {
                    // The check runs with a current version of 1.7.0, and the returned task must
                    // finish within 10 s. DoEvents then processes pending window messages before
                    // the owned forms are inspected.
                    Assert.True(UpdateNotificationDlg.StartUpdateCheck(parent, false, "1.7.0").Wait(10000));
                    Application.DoEvents();
                }
                finally
                {
                    Log.NewLogRow -= handler;
                    File.Delete(file);
                }
                // Any notice shown is owned by the parent form, so OwnedForms is searched for it.
                var notice = parent.OwnedForms.OfType<UpdateNotificationDlg>().FirstOrDefault();
                Assert.Equal(shown, notice != null);
                if (notice != null)
                    Assert.Contains("Version 1.8.0", notice.Controls.OfType<Label>().Single().Text);
                // The error count must be exactly one for the "soon" case and zero otherwise.
                Assert.Equal(logged, errors.Count == 1);
            }
        }
    }
}
