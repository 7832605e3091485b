/*
 * Keeps an editor-side copy of one scene held by ScriptEngine, and talks to the engine only by
 * queuing Commands and handling its command events. The constructor subscribes to those events and
 * queues a SceneGet. The reply reaches CmdScene, which rebuilds Nodes and the port links, picks
 * Root and raises SceneUpdated. Save and SaveAs queue a SceneUpdate before a SceneSave. The saved
 * reply clears IsModified, and node or connection commands set it. Each handler that reads a
 * scene's File or Name checks it against this scene: by file when both files are non-empty,
 * otherwise by name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.IO;
using Ralvanor.Engine;

namespace Ralvanor.Editor.Engine
{
	public class Scene
	{
		public string SceneFile;
		protected string _name;
		protected string _author;
		protected string _description;
		protected string _url;
		protected DateTime _created;
		protected DateTime _lastModified;
		protected int _version;
		protected float _warmupTime;
		protected SceneType _sceneType;

		/// <summary>
		/// Setters that change a summary value mark the scene modified; the dates and Version do
		/// not.
		/// </summary>
		public string Name { get { return _name; } set { if (_name != value) IsModified = true; _name = value; } }
		public string Author { get { return _author; } set { if (_author != value) IsModified = true; _author = value; } }
		public string Description { get { return _description; } set { if (_description != value) IsModified = true; _description = value; } }
		public DateTime Created { get { return _created; } set { _created = value; } }
		public DateTime LastModified { get { return _lastModified; } set { _lastModified = value; } }
		public int Version { get { return _version; } set { _version = value; } }
		public float WarmupTime { get { return _warmupTime; } set { if (_warmupTime != value) IsModified = true; _warmupTime = value; } }
		public SceneType SceneType { get { return _sceneType; } set { if (_sceneType != value) IsModified = true; _sceneType = value; } }

		public List<Node> Nodes = new List<Node>();
		public Node Root = null;

		private bool _isModified = false;
		public bool IsModified 
		{
			get { return _isModified; }
			set
			{
				// Returning early means SceneModifiedChanged fires only when the flag actually
				// flips.
				if (_isModified == value) return;
				_isModified = value;
				if (SceneModifiedChanged != null)
					SceneModifiedChanged(this);
			}
		}

		public event SignalEvent SceneUpdated;
		public event SignalEvent SceneModifiedChanged;

		public Scene(string filename, string name)
		{
			SceneFile = filename;
			// Set directly, so the scene starts unmodified and CmdScene takes its summary.
			_name = name; 
			
			ScriptEngine.Instance.CmdScene += new CommandEvent(CmdScene);
			ScriptEngine.Instance.CmdSceneUpdated += new CommandEvent(CmdSceneUpdated);
			ScriptEngine.Instance.CmdConnectionCreated += new CommandEvent(SceneModified);
			ScriptEngine.Instance.CmdConnectionRemoved += new CommandEvent(SceneModified);
			ScriptEngine.Instance.CmdNodeCreated += new CommandEvent(SceneModified);
			ScriptEngine.Instance.CmdNodeRemoved += new CommandEvent(SceneModified);
			ScriptEngine.Instance.CmdSceneSaved += new CommandEvent(Instance_CmdSceneSaved);

			Command c = new Command("SceneGet");
			c.Set("File", SceneFile);
			c.Set("Name", Name);
			// The engine answers through CmdScene, which fills in the rest of the summary and the
			// graph.
			ScriptEngine.Instance.AddCmd(c);
		}

		/// <summary>
		/// Saves this scene to disk
		/// </summary>
		public void Save()
		{
			// The summary is sent first so the engine writes current values when the SceneSave
			// that follows runs.
			Command c = new Command("SceneUpdate");
			c.Set("File", SceneFile);
			c.Set("Name", Name);
			c.Set("Author", Author);
			c.Set("Desc", Description);
			c.Set("Created", Created);
			c.Set("LastModified", LastModified);
			c.Set("Version", Version);
			c.Set("WarmupTime", WarmupTime);
			c.Set("SceneType", (int)SceneType);
			ScriptEngine.Instance.AddCmd(c);

			c = new Command("SceneSave");
			c.Set("File", SceneFile);
			c.Set("Name", Name);
			c.Set("DiskFile", SceneFile);
			ScriptEngine.Instance.AddCmd(c);
		}

		internal void SaveAs(string newFileName)
		{
			Command c = new Command("SceneUpdate");
			c.Set("File", SceneFile);
			c.Set("Name", Name);
			c.Set("Author", Author);
			c.Set("Desc", Description);
			c.Set("Created", Created);
			c.Set("LastModified", LastModified);
			c.Set("Version", Version);
			c.Set("WarmupTime", WarmupTime);
			c.Set("SceneType", (int)SceneType);
			ScriptEngine.Instance.AddCmd(c);

			// Renames the scene in the engine: the new name is the file name without extension, so
			// "scenes/level2.scn" gives "level2".
			c = new Command("SceneUpdate");
			c.Set("File", SceneFile);
			c.Set("NewFile", newFileName);
			c.Set("NewName", Path.GetFileNameWithoutExtension(newFileName));
			ScriptEngine.Instance.AddCmd(c);

			// The save now uses the new file, because the rename above has already moved the
			// scene.
			c = new Command("SceneSave");
			c.Set("File", newFileName);
			c.Set("Name", Path.GetFileNameWithoutExtension(newFileName));
			c.Set("DiskFile", newFileName);
			ScriptEngine.Instance.AddCmd(c);
		}

		void Instance_CmdSceneSaved(object sender, CmdEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Cmd.GetString("File")) && !string.IsNullOrEmpty(SceneFile))
			{
				if (e.Cmd.GetString("File") != SceneFile)
					return;
			}
			else if (e.Cmd.GetString("Name") != Name)
				return;

			IsModified = false;
		}

		private void SceneModified(object sender, CmdEventArgs e)
		{
			// Runs for every node or connection create and remove command, without matching file
			// or name.
			IsModified = true;
		}

		private void CmdScene(object sender, CmdEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Cmd.GetString("File")) && !string.IsNullOrEmpty(SceneFile))
			{
				if (e.Cmd.GetString("File") != SceneFile)
					return;
			}
			else if (e.Cmd.GetString("Name") != Name)
				return;

			//only update summary info if the scene is loaded, but not modified. ie. we have just loaded the scene
			//otherwise we would update by accident while the scene is being modified
			if (IsModified == false)
			{
				_author = e.Cmd.GetString("Author");
				_description = e.Cmd.GetString("Desc");
				_warmupTime = e.Cmd.GetFloat("WarmupTime");
				_sceneType = (SceneType)e.Cmd.GetInt("SceneType");
			}

			// Dates and version are always taken from the reply, whatever the modified state.
			_created = e.Cmd.GetDateTime("Created");
			_lastModified = e.Cmd.GetDateTime("LastModified");
			_version = e.Cmd.GetInt("Version");

			// The graph is rebuilt from scratch on each reply.
			Nodes.Clear();
			Root = null;
			
			foreach (Command cc in e.Cmd.Children)
			{
				if (cc.Name == "Nodes")
				{
					foreach(Command node in cc.Children)
					{
						// Types the factory does not know give null and are skipped.
						Node n = NodeFactory.Instance.CreateNode(node.GetString("Type"));
						if (n != null)
						{
							n.Set(node);
							Nodes.Add(n);
						}
					}
				}
				else if (cc.Name == "Connections")
				{
					foreach (Command connection in cc.Children)
					{
						// Ends read as node.port or node.port.component, e.g. "Blur1.Out" splits
						// into "Blur1" and "Out"; at least node and port are expected. Nodes are
						// looked up among those added so far, so the Nodes child must come before
						// Connections.
						string[] @out = connection.GetString("Out").Split(new char[]{'.'});
						string[] @in = connection.GetString("In").Split(new char[]{'.'});

						Node @outnode = GetNode(@out[0]);
						Node @innode = GetNode(@in[0]);
						// A link naming a missing node is skipped without a log entry; a missing
						// port or component is logged.
						if (@outnode != null && @innode != null)
						{
							Port outPort = @outnode.Out[@out[1]];
							Port inPort = @innode.In[@in[1]];

							if (@out.Length > 2 && outPort != null)
								outPort = outPort.GetComponent(@out[2]);

							if (@in.Length > 2 && inPort != null)
								inPort = inPort.GetComponent(@in[2]);

							if (outPort == null || inPort == null)
								Log.Error("Invalid connection : " + connection.GetString("Out") + " -> " + connection.GetString("In"));
							else
								inPort.OutputPort = outPort;
						}
					}
				}
			}

			// With no break, the last Screen node found becomes Root.
			foreach (Node node in Nodes)
				if (node.Type.Type == "Screen")
					Root = node;

			if (SceneUpdated != null)
				SceneUpdated(this);
		}



		private void CmdSceneUpdated(object sender, CmdEventArgs e)
		{
			// A scene without a file matches on the old or the new name; otherwise it matches on
			// the old or the new file.
			if (string.IsNullOrEmpty(SceneFile))
			{
				if (e.Cmd.GetString("Name") != Name && e.Cmd.GetString("NewName") != Name)
					return;
				Name = e.Cmd.GetString("NewName");
			}
			else if (e.Cmd.GetString("File") != SceneFile && e.Cmd.GetString("NewFile") != SceneFile)
				return;

			SceneFile = e.Cmd.GetString("NewFile");
			Name = e.Cmd.GetString("NewName");
			// These go through the property setters, so any changed summary value marks the scene
			// modified.
			Author = e.Cmd.GetString("Author");
			Description = e.Cmd.GetString("Desc");
			Version = e.Cmd.GetInt("Version");
			Created = e.Cmd.GetDateTime("Created");
			LastModified = e.Cmd.GetDateTime("LastModified");
			WarmupTime = e.Cmd.GetFloat("WarmupTime");
			SceneType = (SceneType)e.Cmd.GetInt("SceneType");
		}

		public bool IsEqual(Scene s)
		{
			// A scene matches only when both file and name are equal.
			return s.SceneFile == SceneFile && s.Name == Name;
		}

		public Node GetNode(string name)
		{
			// A linear scan that returns the first node with that name, or null.
			foreach (Node node in Nodes)
				if (node.Name == name)
					return node;
			return null;
		}

		internal string GetUniqueName(string baseName)
		{
			// Tries suffixes 1 to 999 in order; "Blur" gives "Blur1" if that name is free, else
			// "Blur2", and so on. When all of them are taken, the fixed string below is returned.
			for (int i = 1; i<1000; i++)
			{
				string name = baseName + i.ToString();
				if (GetNode(name) == null)
					return name;
			}
			return "GetUniqueNameFailed";
		}
	}

	/// <summary>
	/// A colour stored as four floats in its text form; the fields are internal so Parse can hand
	/// them to TryParse as out arguments.
	/// </summary>
	public class RGBA
	{
		internal float R;
		internal float G;
		internal float B;
		internal float A;

		public RGBA()
		{ }

		public RGBA(float r, float g, float b, float a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		/// <summary>
		/// Reads space-separated "r g b a" with dot decimals, as a colour port writes it. Missing or
		/// unparsable parts stay 0, e.g. "1 0.5" gives R=1, G=0.5, B=0 and A=0.
		/// </summary>
		public static RGBA Parse(string v)
		{
			string[] parts = v.Split(new char[]{' '});
			RGBA color = new RGBA();
			NumberStyles ns = NumberStyles.Float | NumberStyles.AllowThousands;
			if (parts.Length >= 1)
				float.TryParse(parts[0], ns, CultureInfo.InvariantCulture, out color.R);
			if (parts.Length >= 2)
				float.TryParse(parts[1], ns, CultureInfo.InvariantCulture, out color.G);
			if (parts.Length >= 3)
				float.TryParse(parts[2], ns, CultureInfo.InvariantCulture, out color.B);
			if (parts.Length >= 4)
				float.TryParse(parts[3], ns, CultureInfo.InvariantCulture, out color.A);
			return color;
		}

		public override string ToString()
		{
			CultureInfo ci = CultureInfo.InvariantCulture;
			// Writes the format Parse reads: invariant culture with single spaces between parts.
			return R.ToString(ci) + " " + G.ToString(ci) + " " + B.ToString(ci) + " " + A.ToString(ci);
		}
	}

}
