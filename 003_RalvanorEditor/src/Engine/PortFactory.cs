/*
 * Turns a PortType into a new port object. Every named PortType has a case, so null comes back
 * only for a number outside the enum.
 */
namespace Ralvanor.Editor.Engine
{
	public static class PortFactory
	{
		/// <summary>
		/// The link types carry no value and share one port class.
		/// </summary>
		public static Port CreatePort(PortType type)
		{
			switch (type)
			{
				case PortType.Bool: return new PortBool();
				case PortType.Int: return new PortInt();
				case PortType.Float: return new PortFloat();
				case PortType.Vector2: return new PortVector2();
				case PortType.Vector: return new PortVector();
				case PortType.Rect: return new PortRect();
				case PortType.Color: return new PortColor();
				case PortType.String: return new PortString();
				case PortType.Effect:
				case PortType.Object:
				case PortType.Render:
				case PortType.Mesh:
				case PortType.Texture: return new PortLink();
			}
			return null;
		}
	}

	internal class PortLink : Port
	{
		/// <summary>
		/// Parsing a string value does nothing for these ports.
		/// </summary>
		internal override void FromString(string v)
		{
		}
	}
}
