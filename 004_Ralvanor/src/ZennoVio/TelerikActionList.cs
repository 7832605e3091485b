namespace ZennoVio
{
    /// <summary>
    /// The ActionList for Telerik menu items and button elements; they take an action's check
    /// state through their CheckState.
    /// </summary>
    public class TelerikActionList : ActionList
    {
    }
}
