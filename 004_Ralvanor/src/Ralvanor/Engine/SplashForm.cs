using System;
using System.Windows.Forms;

namespace Ralvanor.Engine
{
    /// <summary>
    /// Borderless start-up picture, centred on the screen and sized to its background image.
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            if (BackgroundImage != null)
                ClientSize = BackgroundImage.Size;
            base.OnBackgroundImageChanged(e);
        }
    }
}
