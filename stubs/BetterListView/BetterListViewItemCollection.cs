// Part of the stand-in for the outside list-view library, written from how the samples call it.
// A collection of items. Depending on its owner it is
//  - the list's top-level items (owns the items),
//  - an item's child items (owns the items; sets ParentItem),
//  - a group's items (membership only; sets item.Group, and items join the list once the group
//    is in the list's Groups),
//  - a standalone container (public ctors; does not touch the items at all).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewItemCollection : IEnumerable<BetterListViewItem>
    {
        private enum OwnerKind
        {
            None,
            ListView,
            Item,
            Group
        }

        private readonly List<BetterListViewItem> list = new List<BetterListViewItem>();
        private readonly OwnerKind kind;
        private readonly BetterListView ownerListView;
        private readonly BetterListViewItem ownerItem;
        private readonly BetterListViewGroup ownerGroup;

        /// <summary>
        /// A standalone container that does not take ownership of its items.
        /// </summary>
        public BetterListViewItemCollection()
        {
            this.kind = OwnerKind.None;
        }

        /// <summary>
        /// A standalone container holding the given items.
        /// </summary>
        public BetterListViewItemCollection(BetterListViewItem[] items)
            : this()
        {
            if (items == null)
            {
                return;
            }

            foreach (BetterListViewItem item in items)
            {
                if (item != null)
                {
                    this.list.Add(item);
                }
            }
        }

        internal BetterListViewItemCollection(BetterListView listView)
        {
            this.kind = OwnerKind.ListView;
            this.ownerListView = listView;
        }

        internal BetterListViewItemCollection(BetterListViewItem parentItem)
        {
            this.kind = OwnerKind.Item;
            this.ownerItem = parentItem;
        }

        internal BetterListViewItemCollection(BetterListViewGroup group)
        {
            this.kind = OwnerKind.Group;
            this.ownerGroup = group;
        }

        #region Public members

        public int Count
        {
            get { return this.list.Count; }
        }

        public BetterListViewItem this[int index]
        {
            get { return this.list[index]; }
        }

        public BetterListViewItem Add(BetterListViewItem item)
        {
            this.Insert(this.list.Count, item);
            return item;
        }

        public BetterListViewItem Add(string text)
        {
            return this.Add(new BetterListViewItem(text));
        }

        public BetterListViewItem Add(string[] texts)
        {
            return this.Add(new BetterListViewItem(texts));
        }

        public BetterListViewItem Add(Image image, string text)
        {
            return this.Add(new BetterListViewItem(image, text));
        }

        public void AddRange(params BetterListViewItem[] items)
        {
            this.InsertRange(this.list.Count, items);
        }

        public void AddRange(IEnumerable<BetterListViewItem> items)
        {
            this.InsertRange(this.list.Count, items);
        }

        /// <summary>
        /// Inserts an item. In an owning collection an item that is elsewhere is moved here.
        /// </summary>
        public void Insert(int index, BetterListViewItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            switch (this.kind)
            {
                case OwnerKind.ListView:
                case OwnerKind.Item:
                    this.InsertOwned(index, item);
                    break;

                case OwnerKind.Group:
                    this.InsertMember(index, item);
                    break;

                default:
                    this.list.Insert(this.ClampIndex(index), item);
                    break;
            }
        }

        public void InsertRange(int index, IEnumerable<BetterListViewItem> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // A snapshot: the source may be a collection that changes while items move here.
            List<BetterListViewItem> snapshot = new List<BetterListViewItem>(items);
            BetterListView listView = this.TargetListView;

            if (listView != null)
            {
                listView.BeginUpdateInternal();
                listView.BeginSelectionBatch(BetterListViewSelectionChangeMode.UserCode);
            }

            try
            {
                foreach (BetterListViewItem item in snapshot)
                {
                    this.Insert(index, item);
                    index = this.IndexOfInserted(item, index) + 1;
                }
            }
            finally
            {
                if (listView != null)
                {
                    listView.EndSelectionBatch();
                    listView.EndUpdateInternal();
                }
            }
        }

        /// <summary>
        /// Removes the given items that are in this collection; others are ignored.
        /// </summary>
        public void RemoveRange(IEnumerable<BetterListViewItem> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            List<BetterListViewItem> snapshot = new List<BetterListViewItem>(items);
            BetterListView listView = this.TargetListView;

            if (listView != null)
            {
                listView.BeginUpdateInternal();
                listView.BeginSelectionBatch(BetterListViewSelectionChangeMode.UserCode);
            }

            try
            {
                foreach (BetterListViewItem item in snapshot)
                {
                    this.Remove(item);
                }
            }
            finally
            {
                if (listView != null)
                {
                    listView.EndSelectionBatch();
                    listView.EndUpdateInternal();
                }
            }
        }

        public void Clear()
        {
            if (this.list.Count == 0)
            {
                return;
            }

            BetterListView listView = this.TargetListView;
            if (listView != null)
            {
                listView.BeginUpdateInternal();
                listView.BeginSelectionBatch(BetterListViewSelectionChangeMode.UserCode);
            }

            try
            {
                for (int i = this.list.Count - 1; i >= 0; i--)
                {
                    this.RemoveAt(i);
                }
            }
            finally
            {
                if (listView != null)
                {
                    listView.EndSelectionBatch();
                    listView.EndUpdateInternal();
                }
            }
        }

        public void CopyTo(BetterListViewItem[] array, int arrayIndex)
        {
            this.list.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Deep clones of the items, detached from any list.
        /// </summary>
        public BetterListViewItem[] CloneToArray()
        {
            BetterListViewItem[] clones = new BetterListViewItem[this.list.Count];
            for (int i = 0; i < clones.Length; i++)
            {
                clones[i] = (BetterListViewItem)this.list[i].Clone();
            }

            return clones;
        }

        public IEnumerator<BetterListViewItem> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region Internal members

        /// <summary>
        /// The list view that the items of this collection belong to (null for standalone
        /// collections and detached owners).
        /// </summary>
        internal BetterListView TargetListView
        {
            get
            {
                switch (this.kind)
                {
                    case OwnerKind.ListView:
                        return this.ownerListView;

                    case OwnerKind.Item:
                        return this.ownerItem.ListView;

                    case OwnerKind.Group:
                        return this.ownerGroup.ListView;

                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// The parent item of a ChildItems collection, else null.
        /// </summary>
        internal BetterListViewItem OwnerItem
        {
            get { return this.ownerItem; }
        }

        /// <summary>
        /// The group of a group's Items collection, else null.
        /// </summary>
        internal BetterListViewGroup OwnerGroup
        {
            get { return this.ownerGroup; }
        }

        internal bool Contains(BetterListViewItem item)
        {
            return this.IndexOf(item) >= 0;
        }

        internal int IndexOf(BetterListViewItem item)
        {
            if (item == null)
            {
                return -1;
            }

            if ((this.kind == OwnerKind.ListView || this.kind == OwnerKind.Item) && item.OwnerCollection == this)
            {
                return item.IndexInternal;
            }

            return this.kind == OwnerKind.ListView || this.kind == OwnerKind.Item ? -1 : this.list.IndexOf(item);
        }

        /// <summary>
        /// Removes one item. Owning collections detach it from the list (selection, focus, group);
        /// a group's Items only ends the membership.
        /// </summary>
        internal bool Remove(BetterListViewItem item)
        {
            int index = this.IndexOf(item);
            if (index < 0)
            {
                return false;
            }

            this.RemoveAt(index);
            return true;
        }

        internal void RemoveAt(int index)
        {
            switch (this.kind)
            {
                case OwnerKind.ListView:
                case OwnerKind.Item:
                    this.DetachAt(index, true);
                    break;

                case OwnerKind.Group:
                    this.RemoveMemberAt(index);
                    break;

                default:
                    this.list.RemoveAt(index);
                    break;
            }
        }

        internal BetterListViewItem[] ToArrayInternal()
        {
            return this.list.ToArray();
        }

        /// <summary>
        /// Reorders the items (stable) and fixes their indices. Used by sorting and reordering.
        /// </summary>
        internal void SortCore(Comparison<BetterListViewItem> comparison)
        {
            if (this.list.Count < 2)
            {
                return;
            }

            List<KeyValuePair<int, BetterListViewItem>> keyed = new List<KeyValuePair<int, BetterListViewItem>>(this.list.Count);
            for (int i = 0; i < this.list.Count; i++)
            {
                keyed.Add(new KeyValuePair<int, BetterListViewItem>(i, this.list[i]));
            }

            keyed.Sort(
                delegate(KeyValuePair<int, BetterListViewItem> a, KeyValuePair<int, BetterListViewItem> b)
                {
                    int result = comparison(a.Value, b.Value);
                    return result != 0 ? result : a.Key.CompareTo(b.Key);
                });

            for (int i = 0; i < keyed.Count; i++)
            {
                this.list[i] = keyed[i].Value;
            }

            this.Reindex(0);
            this.NotifyOwner();
        }

        #endregion

        #region Owning collections (list's Items, item's ChildItems)

        private void InsertOwned(int index, BetterListViewItem item)
        {
            if (this.kind == OwnerKind.Item && this.ownerItem.IsSelfOrDescendantOf(item))
            {
                throw new InvalidOperationException("An item cannot become a child of itself or of its descendants.");
            }

            BetterListView targetListView = this.TargetListView;

            if (item.OwnerCollection != null)
            {
                BetterListViewItemCollection previous = item.OwnerCollection;
                int previousIndex = item.IndexInternal;
                bool leaving = item.ListView != targetListView;
                previous.DetachAt(previousIndex, leaving);
                if (previous == this && previousIndex < index)
                {
                    index--;
                }
            }

            index = this.ClampIndex(index);
            this.list.Insert(index, item);
            item.OwnerCollection = this;
            item.ParentItem = this.ownerItem;
            this.Reindex(index);

            // Child items have no group.
            if (this.kind == OwnerKind.Item && item.Group != null)
            {
                item.Group.Items.Remove(item);
            }

            if (item.ListView != targetListView)
            {
                List<BetterListViewItem> subtree = new List<BetterListViewItem>(item.SelfAndDescendants());
                foreach (BetterListViewItem member in subtree)
                {
                    member.ListView = targetListView;
                }

                if (targetListView != null)
                {
                    targetListView.OnItemsJoined(subtree);
                }
            }
            else if (targetListView != null)
            {
                item.AssignInsertionStamp();
            }

            this.NotifyOwner();
        }

        /// <summary>
        /// Takes the item at 'index' out of this owning collection. 'leaving' = the item also
        /// leaves its list view (selection, focus and group membership in that list end).
        /// </summary>
        private void DetachAt(int index, bool leaving)
        {
            BetterListViewItem item = this.list[index];
            BetterListView listView = item.ListView;

            this.list.RemoveAt(index);
            this.Reindex(index);
            item.OwnerCollection = null;
            item.ParentItem = null;
            item.IndexInternal = -1;

            if (leaving && listView != null)
            {
                if (item.Group != null && item.Group.ListView == listView)
                {
                    item.Group.Items.Remove(item);
                }

                List<BetterListViewItem> subtree = new List<BetterListViewItem>(item.SelfAndDescendants());
                foreach (BetterListViewItem member in subtree)
                {
                    member.ListView = null;
                }

                listView.OnItemsLeft(subtree);
            }

            if (listView != null)
            {
                listView.OnModelChanged();
            }
        }

        #endregion

        #region Group membership

        private void InsertMember(int index, BetterListViewItem item)
        {
            if (item.ParentItem != null)
            {
                throw new InvalidOperationException("Child items cannot belong to a group.");
            }

            if (item.Group == this.ownerGroup)
            {
                int previousIndex = this.list.IndexOf(item);
                if (previousIndex >= 0)
                {
                    this.list.RemoveAt(previousIndex);
                    if (previousIndex < index)
                    {
                        index--;
                    }
                }
            }
            else if (item.Group != null)
            {
                item.Group.Items.Remove(item);
            }

            this.list.Insert(this.ClampIndex(index), item);
            item.SetGroupField(this.ownerGroup);

            // An item that is only in the group becomes a list item once the group is attached.
            BetterListView listView = this.ownerGroup.ListView;
            if (listView != null && item.OwnerCollection == null)
            {
                listView.Items.Add(item);
            }

            if (item.ListView != null)
            {
                item.ListView.OnModelChanged();
            }
        }

        private void RemoveMemberAt(int index)
        {
            BetterListViewItem item = this.list[index];
            this.list.RemoveAt(index);
            item.SetGroupField(null);

            if (item.ListView != null)
            {
                item.ListView.OnModelChanged();
            }
        }

        #endregion

        #region Helpers

        private int ClampIndex(int index)
        {
            return Math.Max(0, Math.Min(index, this.list.Count));
        }

        private int IndexOfInserted(BetterListViewItem item, int fallback)
        {
            int index = this.kind == OwnerKind.None ? fallback : this.IndexOf(item);
            return index >= 0 ? index : fallback;
        }

        private void Reindex(int start)
        {
            if (this.kind != OwnerKind.ListView && this.kind != OwnerKind.Item)
            {
                return;
            }

            for (int i = start; i < this.list.Count; i++)
            {
                this.list[i].IndexInternal = i;
            }
        }

        private void NotifyOwner()
        {
            BetterListView listView = this.TargetListView;
            if (listView != null)
            {
                listView.OnModelChanged();
            }
        }

        #endregion
    }
}
