/*
 * Starts the editor: it shows the splash picture, then creates the main window and runs the
 * message loop until that window closes. The static fields let other code reach both windows and
 * the settings.
 */
using System;
using System.Windows.Forms;
using Ralvanor.Engine;

namespace Ralvanor.Editor
{
	public static class Program
	{
		public static SplashForm SplashWin;
		public static MainForm MainWin { get; set; }
		internal static Properties.Settings Cfg = Properties.Settings.Default;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			SplashWin = new SplashForm();
			SplashWin.BackgroundImage = Properties.Resources.splash;
			SplashWin.Show();
			MainWin = new MainForm();
			Application.Run(MainWin);
		}
	}
}
