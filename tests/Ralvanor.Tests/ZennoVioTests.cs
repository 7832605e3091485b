/*
 * Tests how ZennoVio action lists bind one action to Telerik menu and button elements. Clicking a
 * bound element runs the action, flips its check state when CheckOnClick is set, and copies text
 * and check state to every bound element. Once the action is removed from its list, the link is
 * cut: clicks no longer run it and its text changes no longer reach the elements.
 */
using System;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Xunit;
using Action = ZennoVio.Action;

namespace Ralvanor.Tests
{
    public class ZennoVioTests
    {
        [Fact]
        public void AMenuItemBoundToAnActionRunsItAndShowsItsTextAndCheckState()
        {
            var list = new ZennoVio.TelerikActionList();
            var action = new Action { CheckOnClick = true };
            var item = new RadMenuItem();
            var button = new RadToggleButtonElement();
            int executed = 0;
            action.Execute += (s, e) => executed++;
            // The bindings and the text are set between BeginInit and EndInit, before the action
            // is added to the list. Both elements must still pick up the text once EndInit runs.
            list.BeginInit();
            list.SetAction(item, action);
            list.SetAction(button, action);
            action.Text = "Lock FPS";
            list.Actions.Add(action);
            list.EndInit();

            // With CheckOnClick set, one click both runs Execute and turns Checked on. That state
            // shows on the menu item and as On on the toggle button.
            item.PerformClick();

            Assert.Equal(1, executed);
            Assert.Equal("Lock FPS", item.Text);
            Assert.True(action.Checked && item.IsChecked);
            Assert.Equal(ToggleState.On, button.ToggleState);
            // After initialisation a text change reaches the bound button at once.
            action.Text = "Unlock FPS";
            Assert.Equal("Unlock FPS", button.Text);
        }

        [Fact]
        public void AnActionRemovedFromItsListNoLongerRunsOrUpdatesItsTargets()
        {
            var list = new ZennoVio.ActionList();
            var action = new Action { Text = "Refresh" };
            var button = new RadButtonElement();
            int executed = 0;
            action.Execute += (s, e) => executed++;
            list.SetAction(button, action);
            list.Actions.Add(action);

            // Removal clears ActionList. Afterwards the click runs nothing, and the rename leaves
            // the button's text at the earlier "Refresh".
            list.Actions.Remove(action);
            action.Text = "Reload";
            button.PerformClick();

            Assert.Null(action.ActionList);
            Assert.Equal(0, executed);
            Assert.Equal("Refresh", button.Text);
        }
    }
}
