// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Views of the list's selection: the selected items and the indices of selected top-level items.
using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// The selected items, in the order they were selected. Changes go through the list view,
    /// which raises SelectedItemsChanged once per change.
    /// </summary>
    public class BetterListViewSelectedItemCollection : IEnumerable<BetterListViewItem>
    {
        private readonly BetterListView owner;

        internal BetterListViewSelectedItemCollection(BetterListView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.owner.SelectionList.Count; }
        }

        public BetterListViewItem this[int index]
        {
            get { return this.owner.SelectionList[index]; }
        }

        /// <summary>
        /// Selects an item (with MultiSelect off it replaces the selection).
        /// </summary>
        public void Add(BetterListViewItem item)
        {
            this.owner.SetItemSelected(item, true, BetterListViewSelectionChangeMode.UserCode);
        }

        /// <summary>
        /// Deselects every item.
        /// </summary>
        public void Clear()
        {
            this.owner.SetSelectedItems(null, BetterListViewSelectionChangeMode.UserCode);
        }

        /// <summary>
        /// Replaces the selection with the given items; an empty collection clears it.
        /// </summary>
        public void Set(BetterListViewItemCollection items)
        {
            this.owner.SetSelectedItems(items, BetterListViewSelectionChangeMode.UserCode);
        }

        public IEnumerator<BetterListViewItem> GetEnumerator()
        {
            // A snapshot, so the selection may change while it is enumerated.
            return ((IEnumerable<BetterListViewItem>)this.owner.SelectionList.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Indices (in the list's Items) of the selected top-level items, ascending.
    /// </summary>
    public class BetterListViewSelectedIndexCollection
    {
        private readonly BetterListView owner;

        internal BetterListViewSelectedIndexCollection(BetterListView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.GetIndices().Count; }
        }

        public int this[int index]
        {
            get { return this.GetIndices()[index]; }
        }

        /// <summary>
        /// Replaces the selection with the top-level items at the given indices (invalid
        /// indices are ignored).
        /// </summary>
        public void Set(IEnumerable<int> indices)
        {
            List<BetterListViewItem> items = new List<BetterListViewItem>();
            if (indices != null)
            {
                foreach (int index in indices)
                {
                    if (index >= 0 && index < this.owner.Items.Count)
                    {
                        items.Add(this.owner.Items[index]);
                    }
                }
            }

            this.owner.SetSelectedItems(items, BetterListViewSelectionChangeMode.UserCode);
        }

        private List<int> GetIndices()
        {
            List<int> indices = new List<int>();
            foreach (BetterListViewItem item in this.owner.SelectionList)
            {
                if (item.ParentItem == null && item.IndexInternal >= 0)
                {
                    indices.Add(item.IndexInternal);
                }
            }

            indices.Sort();
            return indices;
        }
    }
}
