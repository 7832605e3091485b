/*
 * Reads and writes the user's settings as an XML file: registration details, two general flags,
 * and one ModeConfig each for screensaver and music mode, with per-monitor display modes. Load
 * fills the fields from whatever sections are present, keeps the defaults for the rest, and always
 * raises ConfigUpdated at the end so listeners can redraw. Save rebuilds the whole document from
 * the current fields and overwrites the file. LoadRenderer and SaveRenderer handle one mode
 * section each and catch their own errors, so a bad section is logged without stopping the rest of
 * the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Linq;
using System.Windows.Forms;
using Ralvanor.Engine;
using Telerik.WinControls;

namespace Ralvanor.Config
{
    class UserConfig
    {
		public string			SerialNr;
		public string			RegisteredTo;
		/// <summary>
		/// Any non-empty serial counts as registered; the value itself is not checked here.
		/// </summary>
		public bool				IsRegistered		{ get { return !String.IsNullOrEmpty( SerialNr ); } }
		public ModeConfig		ScreensaverCfg		= new ModeConfig( Ralvanor.Config.Ctrls.TabType.Screensaver );
		public ModeConfig		MusicCfg			= new ModeConfig( Ralvanor.Config.Ctrls.TabType.Music );
		public bool				CheckForNewVersion		= true;
		public bool				SendAnonymousUsageInfo	= true;

		public event SignalEvent ConfigUpdated;

		internal UserConfig()
		{
		}

		/// <summary>
		/// The directory is created even when no file exists yet. This lets a later Save to the
		/// same path write without failing on a missing folder.
		/// </summary>
		internal void Load( string file )
		{
			var dir = Path.GetDirectoryName( file );
			if( !Directory.Exists(dir) )
				Directory.CreateDirectory( dir );

			if( File.Exists( file ) )
			{
				Log.Info("Loading user config from '" + file + "'");
				try
				{
					var doc = Misc.LoadXml( file );
					// The "//" queries match an element anywhere in the document. Section order in
					// the file therefore doesn't matter, and only the first match of each name is
					// read.
					var node = doc.SelectSingleNode("//Registration") as XmlElement;
					if( node != null )
					{
						SerialNr		= node.GetAttribute("Serial");
						RegisteredTo	= node.GetAttribute("RegisteredTo");
					}
					node = doc.SelectSingleNode("//Config") as XmlElement;
					if( node != null )
					{
						// Only an explicit "0" turns a flag off. A missing attribute gives an
						// empty string, which leaves the flag true.
						CheckForNewVersion		= (node.GetAttribute("CheckForNewVersion")   == "0") ? false : true;
						SendAnonymousUsageInfo	= (node.GetAttribute("SendAnonymousUsageInfo") == "0") ? false : true;
					}
					node = doc.SelectSingleNode("//Screensaver") as XmlElement;
					if( node != null )
						LoadRenderer( ScreensaverCfg, node );
					node = doc.SelectSingleNode("//Music") as XmlElement;
					if( node != null )
						LoadRenderer( MusicCfg, node );
				}
				catch( Exception ex )
				{
					// Fields read before the failure keep their loaded values. Clearing both
					// projects means Save will leave out the mode sections until a project is set
					// again.
					ScreensaverCfg.Project	= null;
					MusicCfg.Project		= null;
					Log.Error( "Failed to load config. " + ex );
					RadMessageBox.Show("Failed to load the configuration\nError: " + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error );
				}
			}
			else
				Log.Info("No config file found at '"+file+"'. Starting without config file");

			// fire event to notify gui of new cfg
			var e = ConfigUpdated;
			if( e != null )
				e( this );
		}


		internal void Save( string file )
		{
			var dir = Path.GetDirectoryName( file );
			if( !Directory.Exists(dir) )
				Directory.CreateDirectory( dir );

			Log.Info("Saving user config to '" + file + "'");
			try
			{
				var doc	= new XmlDocument();
				var p9Node = doc.CreateElement("Ralvanor");

				var regNode = doc.CreateElement("Registration");					
				regNode.SetAttribute("Serial",			SerialNr );
				regNode.SetAttribute("RegisteredTo",	RegisteredTo );
				p9Node.AppendChild( regNode );

				// A mode section is written only when it has a project. Its other settings are
				// then lost on the next Load, which falls back to the ModeConfig defaults.
				if( !String.IsNullOrEmpty(ScreensaverCfg.Project) )
				{
					var ssNode = doc.CreateElement(  "Screensaver");
					SaveRenderer( ScreensaverCfg, doc, ssNode );
					p9Node.AppendChild( ssNode );
				}

				if( !String.IsNullOrEmpty(MusicCfg.Project) )
				{
					var ssNode = doc.CreateElement(  "Music");
					SaveRenderer( MusicCfg, doc, ssNode );
					p9Node.AppendChild( ssNode );
				}

				var cfgNode = doc.CreateElement("Config");
				cfgNode.SetAttribute("CheckForNewVersion",		CheckForNewVersion ? "1" : "0");
				cfgNode.SetAttribute("SendAnonymousUsageInfo",	SendAnonymousUsageInfo ? "1" : "0");
				p9Node.AppendChild( cfgNode );

				doc.AppendChild(p9Node);
				// Overwrites any existing file. If SaveRenderer failed partway, the partly filled
				// section is still saved.
				doc.Save( file );
			}
			catch( Exception ex )
			{
				Log.Error( "Failed to save config. " + ex );
				RadMessageBox.Show("Failed to save the configuration\nError: " + ex.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error );
			}
		}

		/// <summary>
		/// Fields are assigned in order and any exception ends the method, keeping the fields
		/// already set. For example, a missing SceneMinRunTime makes Convert.ToInt32("") throw, so
		/// SceneMaxRunTime, the sound settings and the monitor list keep their earlier values.
		/// </summary>
		void LoadRenderer( ModeConfig modeCfg, XmlElement appNode )
		{
			try
			{
				modeCfg.Project = P9.Instance.ExpandPath( appNode.GetAttribute("Project") );
				// Unlike the Config flags, only an explicit "1" turns these on. A missing
				// attribute means false.
				modeCfg.AutoGotoNextScene	= (appNode.GetAttribute("AutoGotoNextScene")=="1") ? true : false;
				modeCfg.RandomizeNextScene	= (appNode.GetAttribute("RandomizeScene")   =="1") ? true : false;
				modeCfg.MinSceneTime		= Convert.ToInt32( appNode.GetAttribute("SceneMinRunTime") );
				modeCfg.MaxSceneTime		= Convert.ToInt32( appNode.GetAttribute("SceneMaxRunTime") );
				// CaptureSound and MaxSilenceTime keep their constructor defaults when the
				// attribute is absent or empty.
				modeCfg.CaptureSound		= String.IsNullOrEmpty( appNode.GetAttribute("CaptureSound")      ) ? modeCfg.CaptureSound :  (appNode.GetAttribute("CaptureSound") == "1");
				modeCfg.MaxSilenceTime		= String.IsNullOrEmpty( appNode.GetAttribute("MaxSilenceTime")      ) ? modeCfg.MaxSilenceTime :  Convert.ToInt32( appNode.GetAttribute("MaxSilenceTime") );

				// Without a Renderer element, renderNode is null and the next line throws; the
				// catch below logs this.
				var renderNode = appNode.SelectSingleNode(".//Renderer") as XmlElement;
				modeCfg.SameImageOnAllMonitors	= (renderNode.GetAttribute("AllScreensSame")    == "1") ? true : false;
				var oglNode = renderNode["RenderOGL"];
				foreach( XmlElement sNode in oglNode.SelectNodes("Screen") )
				{
					var mCfg = new MonitorCfg();
					mCfg.LeaveBlack				= (sNode.GetAttribute("LeaveBlack") == "1") ? true : false;					
					mCfg.DisplayMode.Width		= Convert.ToInt32( sNode.GetAttribute("Width") );
					mCfg.DisplayMode.Height		= Convert.ToInt32( sNode.GetAttribute("Height") );
					mCfg.DisplayMode.BPP		= Convert.ToInt32( sNode.GetAttribute("BPP") );
					// Entries are keyed by the Id attribute and added to whatever the dictionary
					// already holds. A duplicate Id replaces the earlier entry, and nothing is
					// cleared first.
					modeCfg.MonitorConfigs[ sNode.GetAttribute("Id") ] = mCfg;
				}
			}
			catch( Exception ex )
			{
				Log.Error( "Failed to load render config."+ex +"\n"+ex.StackTrace );
			}
		}

		void SaveRenderer( ModeConfig modeCfg, XmlDocument doc, XmlElement ssNode )
		{
			try
			{
				ssNode.SetAttribute( "Project", P9.Instance.CompressPath(modeCfg.Project) );
				ssNode.SetAttribute( "AutoGotoNextScene", modeCfg.AutoGotoNextScene ? "1" : "0" );
				ssNode.SetAttribute( "RandomizeScene", modeCfg.RandomizeNextScene ? "1" : "0" );
				ssNode.SetAttribute( "SceneMinRunTime", modeCfg.MinSceneTime.ToString() );
				ssNode.SetAttribute( "SceneMaxRunTime", modeCfg.MaxSceneTime.ToString() );
				ssNode.SetAttribute( "CaptureSound", modeCfg.CaptureSound ? "1" : "0" );
				ssNode.SetAttribute( "MaxSilenceTime", modeCfg.MaxSilenceTime.ToString() );
				
				var renderNode = doc.CreateElement("Renderer");
				renderNode.SetAttribute("AllScreensSame",	modeCfg.SameImageOnAllMonitors ? "1" : "0" );
				// Load ignores this attribute.
				renderNode.SetAttribute("Type",	"2" );
				var oglNode = doc.CreateElement("RenderOGL");
				
				foreach( var mcfg in modeCfg.MonitorConfigs )
				{
					var sNode = doc.CreateElement("Screen");
					sNode.SetAttribute("Id",			mcfg.Key );
					sNode.SetAttribute("LeaveBlack",	mcfg.Value.LeaveBlack ? "1" : "0" );
					sNode.SetAttribute("Width",			mcfg.Value.DisplayMode.Width.ToString() );
					sNode.SetAttribute("Height",		mcfg.Value.DisplayMode.Height.ToString() );
					sNode.SetAttribute("BPP",			mcfg.Value.DisplayMode.BPP.ToString() );
					oglNode.AppendChild( sNode );
				}
				renderNode.AppendChild( oglNode );
				ssNode.AppendChild( renderNode );
			}
			catch( Exception ex )
			{
				Log.Error( "Failed to save render config."+ex +"\n"+ex.StackTrace );
			}
		}
    }

	public class ModeConfig
	{
		public string						Project;
		public bool							SameImageOnAllMonitors { get; set; }
		public bool							AutoGotoNextScene { get; set; }
		public bool							RandomizeNextScene { get; set; }
		public int							MinSceneTime { get; set; }
		public int							MaxSceneTime { get; set; }
		public Dictionary<string,MonitorCfg>	MonitorConfigs { get; set; }
		public bool							CaptureSound { get; set; }
		public int							MaxSilenceTime { get; set; }
	
		/// <summary>
		/// Music mode defaults to a 10–20 scene time range with sound capture off and
		/// MaxSilenceTime 0. Every other tab type gets 10–30 with capture on and MaxSilenceTime 10.
		/// </summary>
		public ModeConfig( Ralvanor.Config.Ctrls.TabType type )
		{
			MonitorConfigs = new Dictionary<string,MonitorCfg>();
			SameImageOnAllMonitors	= false;
			AutoGotoNextScene		= true;
			RandomizeNextScene		= true;
			if( type == Ralvanor.Config.Ctrls.TabType.Music )
			{
				MinSceneTime			= 10;
				MaxSceneTime			= 20;
				CaptureSound			= false;
				MaxSilenceTime			= 0;
			}
			else
			{
				MinSceneTime			= 10;
				MaxSceneTime			= 30;
				CaptureSound			= true;
				MaxSilenceTime			= 10;
			}
		}
	}

	public class MonitorCfg
	{
		public DisplayMode	DisplayMode { get; set; }
		public bool			LeaveBlack	{ get; set; }

		public MonitorCfg()
		{
			DisplayMode = new DisplayMode();
		}
	}

	public class DisplayMode
	{
		public int Width { get; set; }
		public int Height { get; set; }
		public int BPP { get; set; }

		/// <summary>
		/// A null argument is never equal; otherwise width, height and colour depth must all match.
		/// </summary>
		internal bool IsEqual( DisplayMode dm )
		{
			if( dm == null )
				return false;
			return ( Width == dm.Width && Height == dm.Height && BPP == dm.BPP );
		}


	}
}
