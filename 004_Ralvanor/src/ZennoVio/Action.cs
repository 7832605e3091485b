using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoVio
{
    /// <summary>
    /// A command shared by the menu items and buttons bound to it in an ActionList. The properties
    /// marked [UpdatableProperty] are copied to every bound target when they change.
    /// </summary>
    public class Action : Component
    {
        private string text;
        private string toolTipText;
        private Image image;
        private CheckState checkState = CheckState.Unchecked;
        private ActionList actionList;

        public event EventHandler Execute;

        [UpdatableProperty]
        public string Text
        {
            get { return text; }
            set { text = value; Changed("Text", value); }
        }

        [UpdatableProperty]
        public string ToolTipText
        {
            get { return toolTipText; }
            set { toolTipText = value; Changed("ToolTipText", value); }
        }

        [UpdatableProperty]
        public Image Image
        {
            get { return image; }
            set { image = value; Changed("Image", value); }
        }

        [UpdatableProperty]
        public bool Checked
        {
            get { return checkState != CheckState.Unchecked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        [UpdatableProperty]
        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                checkState = value;
                Changed("CheckState", value);
                Changed("Checked", Checked);
            }
        }

        public bool CheckOnClick { get; set; }

        /// <summary>
        /// Set by the ActionCollection the action is added to; joining a list shows the action on
        /// its targets.
        /// </summary>
        [Browsable(false)]
        public ActionList ActionList
        {
            get { return actionList; }
            internal set
            {
                actionList = value;
                if (actionList != null)
                    actionList.RefreshTargets(this);
            }
        }

        internal void DoExecute()
        {
            if (CheckOnClick)
                Checked = !Checked;
            if (Execute != null)
                Execute(this, EventArgs.Empty);
        }

        private void Changed(string propertyName, object value)
        {
            if (actionList != null)
                actionList.UpdateTargets(this, propertyName, value);
        }
    }
}
