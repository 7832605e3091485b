/*
 * Base user control for configuration tabs that pushes its tab type down to every nested tab
 * control and walks the control tree to notify nested tabs on activation, including those inside
 * Telerik tab strips.
 */
using System.Windows.Forms;

namespace Ralvanor.Config.Ctrls {
  public partial class TabBaseCtrl : UserControl {
    protected TabType _tabType;

    public TabBaseCtrl() {
      InitializeComponent();
    }
    public virtual TabType TabType {
      get {
        return _tabType;
      }

      set {
        // Descendants are updated before this control's own field is stored.
        SetTabType(this, value);
        _tabType = value;
      }
    }

    /// <summary>
    /// Any tab type other than Screensaver selects the music configuration.
    /// </summary>
    public ModeConfig TabModeCfg { get { return TabType == TabType.Screensaver ? P9.Instance.Cfg.ScreensaverCfg : P9.Instance.Cfg.MusicCfg; } }

    private void SetTabType(Control ctrl, TabType value) {
      foreach (Control c in ctrl.Controls) {
        if (c is TabBaseCtrl)
          ((TabBaseCtrl)c).TabType = value;
        SetTabType(c, value);
      }
    }
    public virtual void TabActivated(Control ctrl) {
      foreach (Control c in ctrl.Controls) {
        // Tab strip pages keep their controls in each item's content panel, so those panels are
        // searched explicitly.
        if (c is Telerik.WinControls.UI.RadTabStrip) {
          foreach (Telerik.WinControls.UI.TabItem tab in ((Telerik.WinControls.UI.RadTabStrip)c).Items) {
            foreach (Control tabc in tab.ContentPanel.Controls)
              if (tabc is TabBaseCtrl) ((TabBaseCtrl)tabc).TabActivated(tabc);
              else TabActivated(tabc);
          }
        }
        else if (c is TabBaseCtrl)
          ((TabBaseCtrl)c).TabActivated(c);
        else TabActivated(c);
      }
    }
  }
}
