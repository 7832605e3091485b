using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace ZennoVio
{
    /// <summary>
    /// The ActionList for Telerik menu items and button elements, which show an action's check
    /// state through their own properties.
    /// </summary>
    public class TelerikActionList : ActionList
    {
        protected override void SetTargetValue(object target, string propertyName, object value)
        {
            if (propertyName == "Checked")
            {
                RadMenuItem item = target as RadMenuItem;
                if (item != null)
                    item.IsChecked = (bool)value;
                RadToggleButtonElement button = target as RadToggleButtonElement;
                if (button != null)
                    button.ToggleState = (bool)value ? ToggleState.On : ToggleState.Off;
                return;
            }
            base.SetTargetValue(target, propertyName, value);
        }
    }
}
