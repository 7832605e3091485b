/*
 * A text box and a picker button edit one colour. Each text change repaints the button in the
 * parsed colour and is passed on as the control's own TextChanged; losing focus is passed on too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralvanor.Editor.Engine;

namespace Ralvanor.Editor.Ctrls
{
	/// <summary>
	/// Edits a colour as "r g b a" text (0..1 each) or through the colour picker.
	/// </summary>
	public class ColorCtrl : UserControl
	{
		private TextBox colorTB = new TextBox { Dock = DockStyle.Fill };
		private Button pickBtn = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };

		public ColorCtrl()
		{
			Height = 22;
			Controls.Add(colorTB);
			Controls.Add(pickBtn);
			colorTB.TextChanged += colorTB_TextChanged;
			colorTB.LostFocus += colorTB_LostFocus;
			pickBtn.Click += pickBtn_Click;
		}

		public override string Text { get { return colorTB.Text; } set { colorTB.Text = value; } }

		public RGBA SelectedColor { get { return RGBA.Parse(Text); } set { Text = value.ToString(); } }

		private static Color ToColor(RGBA c)
		{
			// Each part is clamped to 0..1 and scaled to 0..255, so 0.5 gives 128 and 1.7 gives
			// 255; alpha is not shown.
			Func<float, int> b = v => (int)Math.Round(Math.Max(0f, Math.Min(1f, v)) * 255);
			return Color.FromArgb(b(c.R), b(c.G), b(c.B));
		}

		private void colorTB_TextChanged(object sender, EventArgs e)
		{
			pickBtn.BackColor = ToColor(SelectedColor);
			OnTextChanged(e);
		}

		private void colorTB_LostFocus(object sender, EventArgs e)
		{
			OnLostFocus(e);
		}

		private void pickBtn_Click(object sender, EventArgs e)
		{
			RGBA c = SelectedColor;
			// Setting SelectedColor rewrites the text, which raises colorTB_TextChanged and so
			// recolours the button.
			using (var dlg = new ColorDialog { Color = ToColor(c), FullOpen = true })
			{
				// The picker has no alpha, so the alpha part is kept.
				if (dlg.ShowDialog(this) == DialogResult.OK)
					SelectedColor = new RGBA(dlg.Color.R / 255f, dlg.Color.G / 255f, dlg.Color.B / 255f, c.A);
			}
		}
	}
}
