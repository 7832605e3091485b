using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace Ralvanor.Editor.Properties
{
	/// <summary>
	/// The main window's place and state, kept between runs in the user's settings file.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		internal static Settings Default = (Settings)Synchronized(new Settings());

		[UserScopedSetting, DefaultSettingValue("0, 0")]
		public Size MainWinSize { get { return (Size)this["MainWinSize"]; } set { this["MainWinSize"] = value; } }

		[UserScopedSetting, DefaultSettingValue("0, 0")]
		public Point MainWinPos { get { return (Point)this["MainWinPos"]; } set { this["MainWinPos"] = value; } }

		[UserScopedSetting, DefaultSettingValue("Normal")]
		public FormWindowState MainWinState { get { return (FormWindowState)this["MainWinState"]; } set { this["MainWinState"] = value; } }
	}
}
