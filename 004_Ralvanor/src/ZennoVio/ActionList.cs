/*
 * Keeps a map from each bound target to its action. Binding hooks the target's Click event by
 * reflection, and a click runs the action only while it still belongs to this list. When an
 * action's updatable property changes, the new value goes to every target bound to that action. It
 * is written through a description object for each target type, created on first use and cached.
 * EndInit pushes all values once the designer has built the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace ZennoVio
{
    /// <summary>
    /// Binds menu items and buttons to actions: a click on a target runs its action, and the
    /// action's updatable properties are shown on all its targets.
    /// </summary>
    public class ActionList : Component, ISupportInitialize
    {
        private readonly ActionCollection actions;
        /// <summary>
        /// Several targets can share one action, but each target has at most one.
        /// </summary>
        private readonly Dictionary<object, Action> targets = new Dictionary<object, Action>();
        private readonly Dictionary<Type, ActionTargetDescriptionInfo> typeInfos = new Dictionary<Type, ActionTargetDescriptionInfo>();

        public ActionList()
        {
            actions = new ActionCollection(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActionCollection Actions
        {
            get { return actions; }
        }

        public ContainerControl ContainerControl { get; set; }

        public void SetAction(object target, Action action)
        {
            // Click is hooked only the first time a target is seen, so rebinding never adds a
            // second handler. A target without a Click event is bound but never runs its action.
            if (!targets.ContainsKey(target))
            {
                EventInfo click = target.GetType().GetEvent("Click");
                if (click != null)
                    click.AddEventHandler(target, new EventHandler(Target_Click));
            }
            targets[target] = action;
            // Values are copied at once only for an action already in this list; other actions are
            // shown when they join it.
            if (action != null && action.ActionList == this)
                RefreshTargets(action);
        }

        private Action GetAction(object target)
        {
            Action action;
            targets.TryGetValue(target, out action);
            return action;
        }

        private void Target_Click(object sender, EventArgs e)
        {
            // An action removed from the list no longer answers its targets.
            Action action = GetAction(sender);
            if (action != null && action.ActionList == this)
                action.DoExecute();
        }

        internal void RefreshTargets(Action action)
        {
            // Reflection finds each Action property marked [UpdatableProperty] and sends its
            // current value, which includes both Checked and CheckState.
            foreach (PropertyInfo property in typeof(Action).GetProperties())
            {
                if (property.GetCustomAttributes(typeof(UpdatablePropertyAttribute), false).Length > 0)
                    UpdateTargets(action, property.Name, property.GetValue(action, null));
            }
        }

        internal void UpdateTargets(Action action, string propertyName, object value)
        {
            foreach (KeyValuePair<object, Action> pair in targets)
            {
                if (pair.Value == action)
                    SetTargetValue(pair.Key, propertyName, value);
            }
        }

        protected virtual void SetTargetValue(object target, string propertyName, object value)
        {
            ActionTargetDescriptionInfo info;
            if (!typeInfos.TryGetValue(target.GetType(), out info))
            {
                info = new ActionTargetDescriptionInfo(target.GetType());
                typeInfos.Add(target.GetType(), info);
            }
            info.SetValue(propertyName, target, value);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            foreach (Action action in actions)
                RefreshTargets(action);
        }
    }
}
