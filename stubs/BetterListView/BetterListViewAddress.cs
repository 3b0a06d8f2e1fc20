// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The address of an item (index path through parents) or of a group.
namespace ComponentOwl.BetterListView
{
    public class BetterListViewAddress
    {
        internal BetterListViewAddress(int index, BetterListViewAddress parentAddress, bool isGroup)
        {
            this.Index = index;
            this.ParentAddress = parentAddress;
            this.IsGroup = isGroup;
        }

        /// <summary>
        /// Index in the owning collection (the list's Items, a parent's ChildItems or Groups).
        /// </summary>
        public int Index { get; private set; }

        // Address of the parent item; null for top-level items and groups.
        internal BetterListViewAddress ParentAddress { get; private set; }

        internal bool IsGroup { get; private set; }

        /// <summary>
        /// The item this address points to in the given list, or null.
        /// </summary>
        internal BetterListViewItem ResolveItem(BetterListView listView)
        {
            if (this.IsGroup || listView == null)
            {
                return null;
            }

            BetterListViewItemCollection collection;
            if (this.ParentAddress == null)
            {
                collection = listView.Items;
            }
            else
            {
                BetterListViewItem parent = this.ParentAddress.ResolveItem(listView);
                if (parent == null || !parent.HasChildItems)
                {
                    return null;
                }

                collection = parent.ChildItems;
            }

            return this.Index >= 0 && this.Index < collection.Count ? collection[this.Index] : null;
        }

        /// <summary>
        /// The group this address points to in the given list, or null.
        /// </summary>
        internal BetterListViewGroup ResolveGroup(BetterListView listView)
        {
            if (!this.IsGroup || listView == null)
            {
                return null;
            }

            return this.Index >= 0 && this.Index < listView.Groups.Count ? listView.Groups[this.Index] : null;
        }
    }
}
