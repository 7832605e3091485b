/*
 * Bundles a parent form, an editor flag, version text and a result string.
 */
using System;
using System.Windows.Forms;

namespace Ralvanor.Engine.Dialogs
{
	public class UpdateArgs
	{
		public Form ParentWin;
		public bool IsEditor;
		public string Version;

		public string Result { get; set; }
	}
}
