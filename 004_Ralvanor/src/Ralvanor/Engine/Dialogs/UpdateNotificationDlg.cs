using System;
using System.Configuration;
using System.Drawing;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Ralvanor.Engine.Dialogs
{
    /// <summary>
    /// Asks the update service for the newest version in the background and, when it is newer than
    /// the running one, names it in a small window over the parent.
    /// </summary>
    public class UpdateNotificationDlg : Form
    {
        /// <summary>
        /// The update service's address, from the UpdateCheckUrl setting; a relative address is
        /// taken from the program's folder.
        /// </summary>
        internal static string CheckUrl = ConfigurationManager.AppSettings["UpdateCheckUrl"];

        public UpdateNotificationDlg(UpdateArgs args)
        {
            Text = "New version available";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(320, 90);
            var label = new Label { Location = new Point(12, 12), Size = new Size(296, 40) };
            label.Text = "Version " + args.Result + " of Ralvanor" + (args.IsEditor ? " Editor" : "") +
                " is available.\nYou are running version " + args.Version + ".";
            var okBtn = new Button { Text = "OK", Location = new Point(233, 58) };
            okBtn.Click += okBtn_Click;
            Controls.Add(label);
            Controls.Add(okBtn);
            AcceptButton = okBtn;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        public static Task StartUpdateCheck(Form parent, bool isEditor, string version)
        {
            var args = new UpdateArgs { ParentWin = parent, IsEditor = isEditor, Version = version };
            return Task.Run(() => CheckForUpdate(args));
        }

        private static void CheckForUpdate(UpdateArgs args)
        {
            try
            {
                using (var client = new WebClient())
                    args.Result = client.DownloadString(new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), CheckUrl)).Trim();

                // An unreadable answer throws here and is logged like a failed download.
                if (new Version(args.Result) <= new Version(args.Version) || args.ParentWin == null)
                    return;
                args.ParentWin.BeginInvoke(new MethodInvoker(() => new UpdateNotificationDlg(args).Show(args.ParentWin)));
            }
            catch (Exception ex)
            {
                Log.Error("Failed to check for a new version. " + ex.Message);
            }
        }
    }
}
