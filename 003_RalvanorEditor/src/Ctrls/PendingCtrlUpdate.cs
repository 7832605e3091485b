using System;
using Ralvanor.Editor.Engine;

namespace Ralvanor.Editor.Ctrls
{
	/// <summary>
	/// A port edit waiting to be sent: Time is the last keystroke.
	/// </summary>
	internal class PendingCtrlUpdate
	{
		public Port Port;
		public DateTime Time;
	}
}
