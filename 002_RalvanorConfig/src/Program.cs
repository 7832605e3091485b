using System;
using System.IO;
using Ionic.Zip;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Ralvanor.Engine;
using System.Linq;
using Directory = System.IO.Directory;
using Environment = System.Environment;

namespace Ralvanor.Config
{
	public static class Program
	{
		public static SplashForm SplashWin;
		public static MainForm MainWin { get; set; }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Index 0 is the program path, so the switch and the file name are entries 1 and 2.
            if (Environment.GetCommandLineArgs().Length >= 3 && Environment.GetCommandLineArgs()[1] == "-i")
            {
                string importFile = Environment.GetCommandLineArgs()[2];

                if (!File.Exists(importFile))
                {
                    RadMessageBox.Show("Unable to find the \"" + importFile + "\" file to import");
                    return;
                }

                if (RadMessageBox.Show("Do you want to import the scene(s) from the \"" + Path.GetFileNameWithoutExtension(importFile) + "\" scene distribution file?", "Import scenes?", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    return;

                try
                {
                    var destDir = Path.Combine(Utils.UserScenesDir, "Imported");
                    if (!Directory.Exists(destDir)) 
                        Directory.CreateDirectory(destDir);

                    using (ZipFile zf = ZipFile.Read(importFile))
                    {
                        foreach (ZipEntry ent in zf)
                        {
                            // Entries named with a leading '/' go to the checked path directly,
                            // replacing any existing file; an empty entry name throws here and
                            // ends in the catch below.
                            if (!ent.IsDirectory && ent.FileName[0] == '/')
                            {
                                string path = GetExtractPath(destDir, ent.FileName.Substring(1));
                                if (File.Exists(path)) File.Delete(path);

                                using (var outFile = new FileStream(path, FileMode.Create))
                                    ent.Extract(outFile);
                            }
                            else
                            {
                                // Called only so an entry outside destDir throws before the
                                // library extracts it; the returned path is unused.
                                GetExtractPath(destDir, ent.FileName);
                                ent.Extract(destDir, ExtractExistingFileAction.OverwriteSilently);
                            }
                        }

                        if (RadMessageBox.Show("Scene file imported to\n" + destDir + "\n\nDo you want to show the configuration window to see the scenes?", "Import scenes", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                            return; // Return immediately, so the main Win isn't displayed.
                    }
                }
                catch (Exception ex)
                {
                    RadMessageBox.Show("Failed to import the scenes\n\n" + ex.Message);
                    return;
                }
            }

            SplashWin = new SplashForm();
            SplashWin.BackgroundImage = Properties.Resources.splash;
            SplashWin.Show();
            MainWin = new MainForm();
            System.Windows.Forms.Application.Run(MainWin);
		}

		private static string GetExtractPath(string destDir, string entryName)
		{
			// One trailing separator makes the prefix test match whole folders: with base
			// C:\S\Imported, C:\S\ImportedX\a.txt fails the test.
			string baseFull = Path.GetFullPath(destDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			// Stripping leading slashes stops Combine treating the name as rooted, and GetFullPath
			// resolves "..", so ../x.txt becomes C:\S\x.txt and fails below.
			string full = Path.GetFullPath(Path.Combine(baseFull, entryName.TrimStart('/', '\\')));
			if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
				throw new IOException("The entry \"" + entryName + "\" lies outside of \"" + destDir + "\"");
			return full;
		}

	}

}
