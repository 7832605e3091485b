/*
 * Hosts a render window that the engine creates inside this WinForms control. On load it
 * subscribes to the engine's window-created event and queues a WinCreate command carrying its own
 * handle as the parent. When the event reports the child's handle, it is stored, and every later
 * resize stretches the child over the control's full area.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ralvanor.Engine;
using Ralvanor.Helper;

namespace Ralvanor.Editor {
  public class RenderWin : UserControl {
    private IContainer components;

    [DllImport("user32.dll")]
    private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter,
       int X, int Y, int cx, int cy, uint uFlags);
    /// <summary>
    /// Stays zero until the engine reports the child, so any resizes before then are skipped.
    /// </summary>
    private IntPtr ChildHwnd = IntPtr.Zero;

    public RenderWin() {
      InitializeComponent();
      Text = "Render";
    }

    private void RenderWin_Shown(object sender, EventArgs e) {

    }

    private void RenderWin_Load(object sender, EventArgs e) {
      // Subscribing before the command is queued means a handler is already attached when the
      // reply event fires.
      Ralvanor.Engine.ScriptEngine.Instance.CmdWinCreated += new Ralvanor.Engine.CommandEvent(Instance_CmdWinCreated);
      Ralvanor.Engine.Command cmd = new Ralvanor.Engine.Command("WinCreate");
      cmd.Set("ParentHWND", Handle.ToInt32());
      cmd.Set("AppType", 5);
      Ralvanor.Engine.ScriptEngine.Instance.AddCmd(cmd);
      this.Resize += new EventHandler(this.RenderWin_Resize);
    }

    private void Instance_CmdWinCreated(object sender, Ralvanor.Engine.CmdEventArgs e) {
      this.ChildHwnd = (IntPtr)e.Cmd.GetInt("hwnd");
    }

    private void RenderWin_Resize(object sender, EventArgs e) {
      if (ChildHwnd != IntPtr.Zero) {
        // A zero insert-after handle puts the child at the top of the Z order. With flags 0,
        // position, size and order all change.
        SetWindowPos(ChildHwnd, IntPtr.Zero,
            0, 0, this.Width, Height,0);
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      // The engine outlives this view, so its handler is taken off.
      if (disposing)
        Ralvanor.Engine.ScriptEngine.Instance.CmdWinCreated -= new Ralvanor.Engine.CommandEvent(Instance_CmdWinCreated);
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "RenderWin";
      this.Size = new System.Drawing.Size(292, 266);
      this.Load += new EventHandler(this.RenderWin_Load);
      this.Resize += new EventHandler(this.RenderWin_Resize);
      this.ResumeLayout(false);
    }
  }
}
