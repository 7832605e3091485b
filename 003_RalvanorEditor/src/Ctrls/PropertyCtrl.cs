using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Ralvanor.Editor.Ctrls
{
	/// <summary>
	/// Shows one row of label and editor per PropertyItem under a description of what is shown.
	/// </summary>
	public class PropertyCtrl : UserControl
	{
		private RadLabel descLbl = new RadLabel { AutoSize = false, Dock = DockStyle.Top, Height = 64, Padding = new Padding(4) };
		private Panel rowsPanel = new Panel { AutoScroll = true, Dock = DockStyle.Fill };

		public List<PropertyItem> Properties { get; } = new List<PropertyItem>();

		public string DescriptionText { get { return descLbl.Text; } set { descLbl.Text = value; } }

		public PropertyCtrl()
		{
			Controls.Add(rowsPanel);
			Controls.Add(descLbl);
			rowsPanel.Resize += rowsPanel_Resize;
		}

		private void rowsPanel_Resize(object sender, EventArgs e)
		{
			PlaceRows();
		}

		public void AddProperty(PropertyItem item)
		{
			item.Label = new RadLabel { Text = item.Name, AutoSize = false };
			Properties.Add(item);
			rowsPanel.Controls.Add(item.Label);
			rowsPanel.Controls.Add(item.EditorCtrl);
		}

		public void ClearProperties()
		{
			Properties.Clear();
			rowsPanel.Controls.Clear();
		}

		public void BeginUpdate()
		{
			rowsPanel.SuspendLayout();
		}

		/// <summary>
		/// A full rebuild starts at the top; otherwise the scroll position stays.
		/// </summary>
		public void EndUpdate(bool recreateAll)
		{
			if (recreateAll)
				rowsPanel.AutoScrollPosition = Point.Empty;
			PlaceRows();
			rowsPanel.ResumeLayout();
		}

		private void PlaceRows()
		{
			int y = rowsPanel.AutoScrollPosition.Y;
			int w = Math.Max(60, rowsPanel.Width - 120 - SystemInformation.VerticalScrollBarWidth);
			foreach (PropertyItem item in Properties)
			{
				item.Label.Bounds = new Rectangle(2, y + 3, 110, 18);
				item.EditorCtrl.Bounds = new Rectangle(114, y, w, item.Height);
				// Read-only rows show values fed by a connection.
				item.EditorCtrl.Enabled = !item.ReadOnly;
				y += item.Height + 2;
			}
		}
	}
}
