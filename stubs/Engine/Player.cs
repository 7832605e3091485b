// Stand-in for the engine's player (Ralvanor.exe -f "file" "name"): a plain window showing the scene, closed by a key or a click.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ralvanor.Stubs
{
    internal static class Player
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string file = args.Length > 1 ? args[1] : "";
            string name = args.Length > 2 ? args[2] : Path.GetFileNameWithoutExtension(file.Replace('\\', '/'));
            var form = new Form { Text = name, BackColor = Color.Black, Bounds = Screen.PrimaryScreen.Bounds, KeyPreview = true };
            var label = new Label { Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 16), Text = name + "\n" + file };
            form.Controls.Add(label);
            form.KeyDown += (s, e) => form.Close();
            label.Click += (s, e) => form.Close();
            Application.Run(form);
        }
    }
}
