/*
 * One shared Project listens for node and connection changes from the script engine. For each
 * change it asks for the active scene again with a SceneGet command carrying the scene's file and
 * name, and sends nothing while no scene is active.
 */
using Ralvanor.Engine;

namespace Ralvanor.Editor.Engine
{
	public class Project
	{
		public static Project Instance = new Project();

		public Scene ActiveScene = null;

		private Project()
		{
			ScriptEngine.Instance.CmdNodeCreated += new CommandEvent(GraphChanged);
			ScriptEngine.Instance.CmdNodeRemoved += new CommandEvent(GraphChanged);
			ScriptEngine.Instance.CmdConnectionCreated += new CommandEvent(GraphChanged);
			ScriptEngine.Instance.CmdConnectionRemoved += new CommandEvent(GraphChanged);
		}

		/// <summary>
		/// Asks again for the active scene so its open graph shows the change.
		/// </summary>
		private void GraphChanged(object sender, CmdEventArgs e)
		{
			if (ActiveScene == null)
				return;
			Command c = new Command("SceneGet");
			c.Set("File", ActiveScene.SceneFile);
			c.Set("Name", ActiveScene.Name);
			ScriptEngine.Instance.AddCmd(c);
		}
	}
}
