namespace Ralvanor.Config.Ctrls {
  partial class TabBaseCtrl {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      // 
      // TabBaseCtrl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Name = "TabBaseCtrl";
      this.ResumeLayout(false);
    }
  }
}
