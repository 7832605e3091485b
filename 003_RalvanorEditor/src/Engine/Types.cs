/*
 * Port value kinds, node groups with fixed numbers, and a name-number pair.
 */
namespace Ralvanor.Editor.Engine
{
	public enum PortType
	{
		Bool, Int, Float, Vector2, Vector, Rect, Color, String, Effect, Object, Render, Mesh, Texture
	}

	public enum GroupType
	{
		/// <summary>
		/// NodesWin lists the groups in this declared order.
		/// </summary>
		None = 0, Render = 1, Effect = 2, Object = 3, Mesh = 4, Texture = 5, Math = 6, Camera = 7, Sound = 8
	}

	public class ValueName
	{
		internal string Name;
		internal int Value;
	}
}
