// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The groups of a list view.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewGroupCollection : IEnumerable<BetterListViewGroup>
    {
        private readonly List<BetterListViewGroup> list = new List<BetterListViewGroup>();
        private readonly BetterListView owner;

        internal BetterListViewGroupCollection(BetterListView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public BetterListViewGroup this[int index]
        {
            get { return this.list[index]; }
        }

        /// <summary>
        /// Adds a group; its items that are in no list yet become top-level items of this list.
        /// </summary>
        public BetterListViewGroup Add(BetterListViewGroup group)
        {
            this.Insert(this.list.Count, group);
            return group;
        }

        public BetterListViewGroup Add(string header)
        {
            return this.Add(new BetterListViewGroup(header));
        }

        public void AddRange(params BetterListViewGroup[] groups)
        {
            if (groups == null)
            {
                throw new ArgumentNullException("groups");
            }

            this.owner.BeginUpdateInternal();
            try
            {
                foreach (BetterListViewGroup group in groups)
                {
                    this.Add(group);
                }
            }
            finally
            {
                this.owner.EndUpdateInternal();
            }
        }

        public IEnumerator<BetterListViewGroup> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #region Internal

        internal void Insert(int index, BetterListViewGroup group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            if (group.ListView != null)
            {
                group.ListView.Groups.Remove(group);
            }

            index = Math.Max(0, Math.Min(index, this.list.Count));
            this.list.Insert(index, group);
            group.ListView = this.owner;
            this.Reindex(index);

            // Items only in the group's Items become list items now.
            BetterListViewItem[] members = group.Items.ToArrayInternal();
            if (members.Length != 0)
            {
                this.owner.BeginUpdateInternal();
                try
                {
                    foreach (BetterListViewItem item in members)
                    {
                        if (item.OwnerCollection == null)
                        {
                            this.owner.Items.Add(item);
                        }
                    }
                }
                finally
                {
                    this.owner.EndUpdateInternal();
                }
            }

            this.owner.OnModelChanged();
        }

        /// <summary>
        /// Removes a group from the list. Its members stay list items and keep their Group;
        /// the layout shows items of groups not in Groups as ungrouped.
        /// </summary>
        internal bool Remove(BetterListViewGroup group)
        {
            int index = group != null && group.ListView == this.owner ? group.IndexInternal : -1;
            if (index < 0)
            {
                return false;
            }

            this.RemoveAt(index);
            return true;
        }

        internal void RemoveAt(int index)
        {
            BetterListViewGroup group = this.list[index];
            this.list.RemoveAt(index);
            group.ListView = null;
            group.IndexInternal = -1;
            this.Reindex(index);
            this.owner.OnModelChanged();
        }

        internal void Clear()
        {
            for (int i = this.list.Count - 1; i >= 0; i--)
            {
                this.RemoveAt(i);
            }
        }

        private void Reindex(int start)
        {
            for (int i = start; i < this.list.Count; i++)
            {
                this.list[i].IndexInternal = i;
            }
        }

        #endregion
    }
}
