/*
 * Welcome tab that shows whether the user is registered and to whom, and offers serial entry and a
 * shop link. It subscribes to the shared config's ConfigUpdated so that each config Load refreshes
 * the display. It also refreshes after a serial is accepted in the dialog, and it unsubscribes
 * when disposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Ralvanor.Config.Ctrls;
using Ralvanor.Engine;

namespace Ralvanor.Config
{
	public partial class WelcomeCtrl : TabBaseCtrl
	{
		private System.ComponentModel.IContainer		components;
		private System.Windows.Forms.Label				label4;
		private Telerik.WinControls.UI.RadLabel			radLabel1;
		private Telerik.WinControls.UI.RadPanel			radPanel3;
		private Telerik.WinControls.UI.RadPanel			radPanel4;
		private Telerik.WinControls.UI.RadLabel			radLabel2;
		private Telerik.WinControls.UI.RadPanel			radPanel1;
		private Telerik.WinControls.UI.RadButton		openShopBtn;
		private Telerik.WinControls.UI.RadLabel			radLabel3;
		private Telerik.WinControls.UI.RadLabel			radLabel4;
		private Telerik.WinControls.UI.RadTextBox		regStatusTB;
		private Telerik.WinControls.UI.RadTextBox		registeredToTB;
		private Telerik.WinControls.UI.RadLabel			radLabel5;
		private System.Windows.Forms.TableLayoutPanel	tableLayoutPanel1;
		private Telerik.WinControls.UI.RadButton		enterRegKeyBtn;
		private Telerik.WinControls.UI.RadPanel			radPanel2;
		private Telerik.WinControls.UI.RadLabel			radLabel9;
		private Telerik.WinControls.UI.RadLabel			radLabel10;

		public WelcomeCtrl()
		{
			InitializeComponent();

			// The button stays hidden until RefreshAll finds the config unregistered.
			openShopBtn.Visible				= false;
			// The event delegate holds a reference to this control. Without the unsubscribe in
			// Dispose, the control would stay reachable and RefreshAll would run on a disposed
			// control.
			P9.Instance.Cfg.ConfigUpdated	+= Cfg_ConfigUpdated;
		}

		void Cfg_ConfigUpdated( object sender )
		{
			RefreshAll();
		}

		private void openShopBtn_Click( object sender, EventArgs e )
		{
			Process.Start( "http://www.shop.example/buyc" ); 
		}

		private void enterRegKeyBtn_Click( object sender, EventArgs e )
		{
			var dlg = new EnterSerialDlg();
			// Only an OK result refreshes the display. The message asks for a restart, so other
			// parts of the program may not pick up the new registration until then.
			if( dlg.ShowDialog( this ) == DialogResult.OK )
			{
				RefreshAll();
				Telerik.WinControls.RadMessageBox.Show(this, "Thank you for supporting Ralvanor.\n\nPlease restart the configuration program to activate all features" , "Registration");
			}
		}



		/// <summary>
		/// The constructor and the empty Load handler don't call this. The fields keep their
		/// designer values until a config update or a successful serial entry.
		/// </summary>
		void RefreshAll()
		{
			if( P9.Instance.Cfg.IsRegistered )
			{
				registeredToTB.Text		= P9.Instance.Cfg.RegisteredTo;
				regStatusTB.Text		= "Thanks for your support";
				openShopBtn.Visible		= false;
			}
			else
			{
				registeredToTB.Text		= "";
				regStatusTB.Text		= "Not a supporter yet";
				openShopBtn.Visible		= true;
			}
		}

		private void WelcomeCtrl_Load( object sender, EventArgs e )
		{

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			// Separate from the components check, so the handler is removed even when no designer
			// container exists.
			if( disposing )
				P9.Instance.Cfg.ConfigUpdated	-= Cfg_ConfigUpdated;
			base.Dispose( disposing );
		}
	}

}
