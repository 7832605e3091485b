/*
 * Shows a small form with a label and OK and buy buttons, and the buy handler opens the purchase
 * page through the shell.
 */
namespace Ralvanor.Config
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Resources;
    using Telerik.WinControls.UI;
    using Ralvanor.Config;

    public partial class LimitsWin : System.Windows.Forms.Form
    {
        IContainer components;
        RadLabel radLabel1;
        RadButton okBtn;
        RadButton buyBtn;
        RadPanel radPanel2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        public LimitsWin()
        {
            InitializeComponent();
        }

        private void buyBtn_Click(object sender, EventArgs e)
        {
            // Process.Start with a URL hands it to the default browser.
            Process.Start("http://www.vendor.example/buyl");
        }
    }
}
