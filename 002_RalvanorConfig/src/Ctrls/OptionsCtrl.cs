/*
 * Edits one tab's scene-selection and music-capture settings in place. Each editor's change
 * handler writes its value straight into TabModeCfg. Cfg_ConfigUpdated is subscribed in the
 * constructor and removed in Dispose, and it copies the configuration back into the editors
 * whenever the engine signals an update. Setting an editor from that handler raises the editor's
 * own change event, so a refresh also writes the same values back into TabModeCfg.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Math = System.Math;

namespace Ralvanor.Config.Ctrls
{
    /// <summary>
    /// Picks which settings a tab shows; Music hides the music-capture group in OptionsCtrl.
    /// </summary>
    public enum TabType { Screensaver, Music };

    public class OptionsCtrl : TabBaseCtrl
    {
        private RadGroupBox radGroupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private RadSpinEditor minSceneTimeSE;
        private RadSpinEditor maxSceneTimeSE;
        private RadLabel radLabel2;
        private RadLabel radLabel1;
        private RadLabel radLabel3;
        private RadCheckBox autoGotoNextSceneCB;
        private RadLabel radLabel4;
        private RadCheckBox randomizeNextSceneCB;
        private RadGroupBox musicCaptureGB;
        private RadLabel radLabel5;
        private TableLayoutPanel tableLayoutPanel2;
        private RadSpinEditor disableSoundWhenSilentTB;
        private RadLabel radLabel6;
        private RadLabel radLabel7;
        private RadCheckBox reactToMusicChk;

        public OptionsCtrl()
        {
            InitializeComponent();
            P9.Instance.Cfg.ConfigUpdated += new Ralvanor.Engine.SignalEvent(Cfg_ConfigUpdated);
        }

        /// <summary>
        /// The base setter runs first so that TabType reads the new value; only Music hides
        /// musicCaptureGB, and nothing here makes it visible again.
        /// </summary>
        public override TabType TabType
        {
            get
            {
                return base.TabType;
            }
            set
            {
                base.TabType = value;
                if (TabType == TabType.Music)
                {
                    musicCaptureGB.Visible = false;
                }
            }
        }

        /// <summary>
        /// Pushes every setting of the current tab mode into its editor on each engine config
        /// signal.
        /// </summary>
        void Cfg_ConfigUpdated(object sender)
        {
            autoGotoNextSceneCB.Checked = TabModeCfg.AutoGotoNextScene;
            randomizeNextSceneCB.Checked = TabModeCfg.RandomizeNextScene;
            minSceneTimeSE.Value = TabModeCfg.MinSceneTime;
            maxSceneTimeSE.Value = TabModeCfg.MaxSceneTime;
            reactToMusicChk.Checked = TabModeCfg.CaptureSound;
            // Clamped to the editor's minimum of 1: a stored 0 or negative silence time shows as
            // 1, and if that changes the editor's value, its ValueChanged handler stores 1 back
            // into the configuration.
            disableSoundWhenSilentTB.Value = Math.Max(1, TabModeCfg.MaxSilenceTime);
        }

        private void autoGotoNextSceneCB_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            TabModeCfg.AutoGotoNextScene = autoGotoNextSceneCB.Checked;
        }

        private void randomizeNextSceneCB_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            TabModeCfg.RandomizeNextScene = randomizeNextSceneCB.Checked;
        }

        private void minSceneTimeSE_ValueChanged(object sender, EventArgs e)
        {
            // The spin editor holds a decimal, and the cast keeps only its integer part for the
            // int setting.
            TabModeCfg.MinSceneTime = (int)minSceneTimeSE.Value;
        }

        private void maxSceneTimeSE_ValueChanged(object sender, EventArgs e)
        {
            TabModeCfg.MaxSceneTime = (int)maxSceneTimeSE.Value;
        }

        private void disableSoundWhenSilentTB_ValueChanged(object sender, EventArgs e)
        {
            TabModeCfg.MaxSilenceTime = (int)disableSoundWhenSilentTB.Value;
        }

        private void reactToMusicChk_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            TabModeCfg.CaptureSound = reactToMusicChk.Checked;
        }

        #region CodeDOM
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // A new delegate over the same method and instance compares equal to the one added
                // in the constructor, so this removes it; without it the config object keeps
                // referencing this control and calls its handler after disposal.
                P9.Instance.Cfg.ConfigUpdated -= new Ralvanor.Engine.SignalEvent(Cfg_ConfigUpdated);
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.minSceneTimeSE = new Telerik.WinControls.UI.RadSpinEditor();
			this.maxSceneTimeSE = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.autoGotoNextSceneCB = new Telerik.WinControls.UI.RadCheckBox();
			this.radLabel4 = new Telerik.WinControls.UI.RadLabel();
			this.randomizeNextSceneCB = new Telerik.WinControls.UI.RadCheckBox();
			this.musicCaptureGB = new Telerik.WinControls.UI.RadGroupBox();
			this.radLabel5 = new Telerik.WinControls.UI.RadLabel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.disableSoundWhenSilentTB = new Telerik.WinControls.UI.RadSpinEditor();
			this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
			this.radLabel7 = new Telerik.WinControls.UI.RadLabel();
			this.reactToMusicChk = new Telerik.WinControls.UI.RadCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).BeginInit();
			this.radGroupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.minSceneTimeSE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxSceneTimeSE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.autoGotoNextSceneCB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.randomizeNextSceneCB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.musicCaptureGB)).BeginInit();
			this.musicCaptureGB.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).BeginInit();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.disableSoundWhenSilentTB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reactToMusicChk)).BeginInit();
			this.SuspendLayout();
			// 
			// radGroupBox1
			// 
			this.radGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.radGroupBox1.Controls.Add(this.tableLayoutPanel1);
			this.radGroupBox1.FooterImageIndex = -1;
			this.radGroupBox1.FooterImageKey = "";
			this.radGroupBox1.HeaderImageIndex = -1;
			this.radGroupBox1.HeaderImageKey = "";
			this.radGroupBox1.HeaderMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.radGroupBox1.HeaderText = "Scene selection";
			this.radGroupBox1.Location = new System.Drawing.Point(3, 3);
			this.radGroupBox1.Name = "radGroupBox1";
			this.radGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			this.radGroupBox1.RootElement.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			this.radGroupBox1.Size = new System.Drawing.Size(645, 140);
			this.radGroupBox1.TabIndex = 0;
			this.radGroupBox1.Text = "Scene selection";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.minSceneTimeSE, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.maxSceneTimeSE, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.radLabel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.radLabel1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.radLabel3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.autoGotoNextSceneCB, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.radLabel4, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.randomizeNextSceneCB, 1, 1);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(13, 28);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(622, 97);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// minSceneTimeSE
			// 
			this.minSceneTimeSE.BackColor = System.Drawing.Color.White;
			this.minSceneTimeSE.Location = new System.Drawing.Point(228, 51);
			this.minSceneTimeSE.Maximum = new decimal(new int[] {
				100000,
				0,
				0,
				0});
			this.minSceneTimeSE.Minimum = new decimal(new int[] {
				5,
				0,
				0,
				0});
			this.minSceneTimeSE.Name = "minSceneTimeSE";
			this.minSceneTimeSE.RootElement.AutoSizeMode = (Telerik.WinControls.RadAutoSizeMode)((Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren | Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren));
			this.minSceneTimeSE.ShowBorder = true;
			this.minSceneTimeSE.Size = new System.Drawing.Size(86, 21);
			this.minSceneTimeSE.TabIndex = 0;
			this.minSceneTimeSE.TabStop = false;
			this.minSceneTimeSE.Value = new decimal(new int[] {
				60,
				0,
				0,
				0});
			this.minSceneTimeSE.ValueChanged += new System.EventHandler(this.minSceneTimeSE_ValueChanged);
			// 
			// maxSceneTimeSE
			// 
			this.maxSceneTimeSE.BackColor = System.Drawing.Color.White;
			this.maxSceneTimeSE.Location = new System.Drawing.Point(228, 78);
			this.maxSceneTimeSE.Maximum = new decimal(new int[] {
				10000,
				0,
				0,
				0});
			this.maxSceneTimeSE.Minimum = new decimal(new int[] {
				5,
				0,
				0,
				0});
			this.maxSceneTimeSE.Name = "maxSceneTimeSE";
			this.maxSceneTimeSE.RootElement.AutoSizeMode = (Telerik.WinControls.RadAutoSizeMode)((Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren | Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren));
			this.maxSceneTimeSE.ShowBorder = true;
			this.maxSceneTimeSE.Size = new System.Drawing.Size(86, 21);
			this.maxSceneTimeSE.TabIndex = 0;
			this.maxSceneTimeSE.TabStop = false;
			this.maxSceneTimeSE.Value = new decimal(new int[] {
				300,
				0,
				0,
				0});
			this.maxSceneTimeSE.ValueChanged += new System.EventHandler(this.maxSceneTimeSE_ValueChanged);
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point(3, 78);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(139, 18);
			this.radLabel2.TabIndex = 1;
			this.radLabel2.Text = "Maximum scene time (sec)";
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point(3, 51);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(137, 18);
			this.radLabel1.TabIndex = 1;
			this.radLabel1.Text = "Minimum scene time (sec)";
			// 
			// radLabel3
			// 
			this.radLabel3.Location = new System.Drawing.Point(3, 3);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(157, 18);
			this.radLabel3.TabIndex = 1;
			this.radLabel3.Text = "Automatically goto next scene";
			// 
			// autoGotoNextSceneCB
			// 
			this.autoGotoNextSceneCB.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
			this.autoGotoNextSceneCB.Location = new System.Drawing.Point(228, 3);
			this.autoGotoNextSceneCB.Name = "autoGotoNextSceneCB";
			this.autoGotoNextSceneCB.RootElement.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
			this.autoGotoNextSceneCB.Size = new System.Drawing.Size(15, 15);
			this.autoGotoNextSceneCB.TabIndex = 2;
			this.autoGotoNextSceneCB.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.autoGotoNextSceneCB_ToggleStateChanged);
			// 
			// radLabel4
			// 
			this.radLabel4.Location = new System.Drawing.Point(3, 27);
			this.radLabel4.Name = "radLabel4";
			this.radLabel4.Size = new System.Drawing.Size(118, 18);
			this.radLabel4.TabIndex = 1;
			this.radLabel4.Text = "Randomize next scene";
			// 
			// randomizeNextSceneCB
			// 
			this.randomizeNextSceneCB.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
			this.randomizeNextSceneCB.Location = new System.Drawing.Point(228, 27);
			this.randomizeNextSceneCB.Name = "randomizeNextSceneCB";
			this.randomizeNextSceneCB.RootElement.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
			this.randomizeNextSceneCB.Size = new System.Drawing.Size(15, 15);
			this.randomizeNextSceneCB.TabIndex = 2;
			this.randomizeNextSceneCB.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.randomizeNextSceneCB_ToggleStateChanged);
			// 
			// musicCaptureGB
			// 
			this.musicCaptureGB.Controls.Add(this.radLabel5);
			this.musicCaptureGB.Controls.Add(this.tableLayoutPanel2);
			this.musicCaptureGB.FooterImageIndex = -1;
			this.musicCaptureGB.FooterImageKey = "";
			this.musicCaptureGB.HeaderImageIndex = -1;
			this.musicCaptureGB.HeaderImageKey = "";
			this.musicCaptureGB.HeaderMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.musicCaptureGB.HeaderText = "React to music";
			this.musicCaptureGB.Location = new System.Drawing.Point(3, 149);
			this.musicCaptureGB.Name = "musicCaptureGB";
			this.musicCaptureGB.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			this.musicCaptureGB.RootElement.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
			this.musicCaptureGB.Size = new System.Drawing.Size(645, 132);
			this.musicCaptureGB.TabIndex = 1;
			this.musicCaptureGB.Text = "React to music";
			// 
			// radLabel5
			// 
			this.radLabel5.AutoSize = false;
			this.radLabel5.Location = new System.Drawing.Point(10, 23);
			this.radLabel5.Name = "radLabel5";
			this.radLabel5.Size = new System.Drawing.Size(625, 35);
			this.radLabel5.TabIndex = 3;
			this.radLabel5.Text = "<html>The screensaver can capture the current playing music and use that to becom" +
				"e a music visualizer.<br />This only works on Vista and Windows 7</html>";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 225F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.disableSoundWhenSilentTB, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.radLabel6, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.radLabel7, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.reactToMusicChk, 1, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(10, 64);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(622, 53);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// disableSoundWhenSilentTB
			// 
			this.disableSoundWhenSilentTB.BackColor = System.Drawing.Color.White;
			this.disableSoundWhenSilentTB.Location = new System.Drawing.Point(228, 27);
			this.disableSoundWhenSilentTB.Maximum = new decimal(new int[] {
				100000,
				0,
				0,
				0});
			this.disableSoundWhenSilentTB.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.disableSoundWhenSilentTB.Name = "disableSoundWhenSilentTB";
			this.disableSoundWhenSilentTB.RootElement.AutoSizeMode = (Telerik.WinControls.RadAutoSizeMode)((Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren | Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren));
			this.disableSoundWhenSilentTB.ShowBorder = true;
			this.disableSoundWhenSilentTB.Size = new System.Drawing.Size(89, 21);
			this.disableSoundWhenSilentTB.TabIndex = 0;
			this.disableSoundWhenSilentTB.TabStop = false;
			this.disableSoundWhenSilentTB.Value = new decimal(new int[] {
				15,
				0,
				0,
				0});
			this.disableSoundWhenSilentTB.ValueChanged += new System.EventHandler(this.disableSoundWhenSilentTB_ValueChanged);
			// 
			// radLabel6
			// 
			this.radLabel6.Location = new System.Drawing.Point(3, 27);
			this.radLabel6.Name = "radLabel6";
			this.radLabel6.Size = new System.Drawing.Size(220, 18);
			this.radLabel6.TabIndex = 1;
			this.radLabel6.Text = "Disable sound capture when silent for (sec)";
			// 
			// radLabel7
			// 
			this.radLabel7.Location = new System.Drawing.Point(3, 3);
			this.radLabel7.Name = "radLabel7";
			this.radLabel7.Size = new System.Drawing.Size(166, 18);
			this.radLabel7.TabIndex = 1;
			this.radLabel7.Text = "React to currently playing music";
			// 
			// reactToMusicChk
			// 
			this.reactToMusicChk.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
			this.reactToMusicChk.Location = new System.Drawing.Point(228, 3);
			this.reactToMusicChk.Name = "reactToMusicChk";
			this.reactToMusicChk.RootElement.ForeColor = System.Drawing.Color.FromArgb(5, 5, 5);
			this.reactToMusicChk.Size = new System.Drawing.Size(15, 15);
			this.reactToMusicChk.TabIndex = 2;
			this.reactToMusicChk.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.reactToMusicChk_ToggleStateChanged);
			// 
			// OptionsCtrl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.musicCaptureGB);
			this.Controls.Add(this.radGroupBox1);
			this.Name = "OptionsCtrl";
			this.Size = new System.Drawing.Size(654, 448);
			((System.ComponentModel.ISupportInitialize)(this.radGroupBox1)).EndInit();
			this.radGroupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.minSceneTimeSE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxSceneTimeSE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.autoGotoNextSceneCB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.randomizeNextSceneCB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.musicCaptureGB)).EndInit();
			this.musicCaptureGB.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radLabel5)).EndInit();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.disableSoundWhenSilentTB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radLabel7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reactToMusicChk)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
        #endregion
    }
}
