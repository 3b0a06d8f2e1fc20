// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The cells of one item. Index 0 is always the item's own text cell.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewSubItemCollection : IEnumerable<BetterListViewSubItem>
    {
        private readonly List<BetterListViewSubItem> list = new List<BetterListViewSubItem>();
        private readonly BetterListViewItem owner;

        internal BetterListViewSubItemCollection(BetterListViewItem owner)
        {
            this.owner = owner;
            this.InsertCore(0, new BetterListViewSubItem());
        }

        // Used by cloning: the cells are filled by CloneFor.
        private BetterListViewSubItemCollection(BetterListViewItem owner, bool empty)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public BetterListViewSubItem this[int index]
        {
            get { return this.list[index]; }
        }

        public void Add(BetterListViewSubItem subItem)
        {
            this.Insert(this.list.Count, subItem);
        }

        public void AddRange(params BetterListViewSubItem[] subItems)
        {
            if (subItems == null)
            {
                return;
            }

            foreach (BetterListViewSubItem subItem in subItems)
            {
                this.Insert(this.list.Count, subItem);
            }
        }

        public IEnumerator<BetterListViewSubItem> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #region Internal

        /// <summary>
        /// The cell at 'index', or null when the item has fewer cells.
        /// </summary>
        internal BetterListViewSubItem GetOrNull(int index)
        {
            return index >= 0 && index < this.list.Count ? this.list[index] : null;
        }

        /// <summary>
        /// Inserts a cell; a cell owned by another item is moved here.
        /// </summary>
        internal void Insert(int index, BetterListViewSubItem subItem)
        {
            if (subItem == null)
            {
                throw new ArgumentNullException("subItem");
            }

            if (subItem.Item == this.owner && this.list.Count == 1)
            {
                // The only cell stays where it is.
                return;
            }

            if (subItem.Item != null)
            {
                BetterListViewSubItemCollection previous = subItem.Item.SubItems;
                int previousIndex = subItem.ItemIndex;
                previous.RemoveAt(previousIndex);
                if (previous == this && previousIndex < index)
                {
                    index--;
                }
            }

            this.InsertCore(Math.Max(0, Math.Min(index, this.list.Count)), subItem);
            this.owner.NotifyChanged();
        }

        /// <summary>
        /// Removes a cell. The item always keeps a cell 0; an empty one is made if needed.
        /// </summary>
        internal void RemoveAt(int index)
        {
            BetterListViewSubItem subItem = this.list[index];
            this.list.RemoveAt(index);
            subItem.Item = null;
            subItem.ItemIndex = -1;

            if (this.list.Count == 0)
            {
                this.InsertCore(0, new BetterListViewSubItem());
            }

            this.Reindex(index);
            this.owner.NotifyChanged();
        }

        /// <summary>
        /// Moves a cell from one position to another (used when columns are reordered).
        /// </summary>
        internal void Move(int indexFrom, int indexTo)
        {
            if (indexFrom == indexTo || indexFrom < 0 || indexFrom >= this.list.Count)
            {
                return;
            }

            BetterListViewSubItem subItem = this.list[indexFrom];
            this.list.RemoveAt(indexFrom);
            indexTo = Math.Max(0, Math.Min(indexTo, this.list.Count));
            this.list.Insert(indexTo, subItem);
            this.Reindex(0);
            this.owner.NotifyChanged();
        }

        internal BetterListViewSubItemCollection CloneFor(BetterListViewItem newOwner)
        {
            BetterListViewSubItemCollection clone = new BetterListViewSubItemCollection(newOwner, true);
            foreach (BetterListViewSubItem subItem in this.list)
            {
                BetterListViewSubItem subItemClone = subItem.CloneSubItem();
                clone.InsertCore(clone.list.Count, subItemClone);
            }

            return clone;
        }

        private void InsertCore(int index, BetterListViewSubItem subItem)
        {
            this.list.Insert(index, subItem);
            subItem.Item = this.owner;
            this.Reindex(index);
        }

        private void Reindex(int start)
        {
            for (int i = start; i < this.list.Count; i++)
            {
                this.list[i].ItemIndex = i;
            }
        }

        #endregion
    }
}
