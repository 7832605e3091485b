/*
 * Describes one row of a property editor: its id, label, optional Telerik editor control and row
 * height. MultiLine sets the height, with fixed sizes for the rows named Shader and TextLines.
 * Value pushes text into the editor only when it is a RadLabel or RadTextBox. The event args class
 * carries a changed item.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor.Ctrls
{
	public class PropertyItemChangedEventArgs : EventArgs
	{
		public PropertyItemChangedEventArgs(PropertyItem pi)
		{
			PropertyItem = pi;
		}

		public PropertyItem PropertyItem { get; set; }
	}

	[Serializable]
	public class PropertyItem
	{
		private bool _multiLine;

		public string Id { get; set; }
		public string Name { get; set; }
		public string Desc { get; set; }
		public Control EditorCtrl { get; set; }
		public bool ReadOnly { get; set; }
		public object Tag { get; set; }

		public bool MultiLine
		{
			get { return _multiLine; }
			set
			{
				_multiLine = value;
				if (Name == "Shader")
				{
					Height = 440;
					return;
				}
				if (Name == "TextLines")
				{
					Height = 110;
					return;
				}
				// Any other name gets 330 when multi-line and 22 otherwise.
				Height = _multiLine ? 330 : 22;
			}
		}

		public int Height { get; set; }

		public string Value
		{
			get { return "xxx"; }
			set
			{
				RadLabel label = EditorCtrl as RadLabel;
				if (label != null)
				{
					label.Text = value;
					return;
				}
				RadTextBox textBox = EditorCtrl as RadTextBox;
				if (textBox != null)
					textBox.Text = value;
			}
		}

		public RadLabel Label { get; set; }

		public PropertyItem()
		{
			// Runs the setter so that Height starts at 22, since Name is still null here.
			MultiLine = false;
		}
	}
}
