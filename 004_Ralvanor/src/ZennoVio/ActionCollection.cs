/*
 * Keeps each Action's ActionList back-reference in step with its membership in this collection.
 * Every insert, replace, remove or clear goes through the overrides below, so an item points to
 * the parent list while it is held and to null once it leaves. The type editor attribute lets the
 * designer edit the collection.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using ZennoVio.Design;

namespace ZennoVio
{
    [Editor(typeof(ActionCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class ActionCollection : Collection<Action>
    {
        ActionList parent;

        public ActionCollection(ActionList parent)
        {
            this.parent = parent;
        }

        public ActionList Parent
        {
            get { return parent; }
        }

        protected override void ClearItems()
        {
            foreach (Action action in this)
                action.ActionList = null;

            base.ClearItems();
        }

        protected override void InsertItem(int index, Action item)
        {
            base.InsertItem(index, item);
            // The back-reference is set only after the base insert succeeds, so an item is left
            // untouched if the insert throws.
            item.ActionList = Parent;
        }

        protected override void RemoveItem(int index)
        {
            this[index].ActionList = null;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, Action item)
        {
            // The item being replaced is detached before the new one takes its slot.
            if (Count > index)
                this[index].ActionList = null;

            base.SetItem(index, item);
            item.ActionList = Parent;
        }
    }
}
