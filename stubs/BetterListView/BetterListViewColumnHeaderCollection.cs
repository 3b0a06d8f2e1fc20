// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The column headers of a list view. Columns[i] pairs with item.SubItems[i].
using System;
using System.Collections;
using System.Collections.Generic;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewColumnHeaderCollection : IEnumerable<BetterListViewColumnHeader>
    {
        private readonly List<BetterListViewColumnHeader> list = new List<BetterListViewColumnHeader>();
        private readonly BetterListView owner;

        internal BetterListViewColumnHeaderCollection(BetterListView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return this.list.Count; }
        }

        public BetterListViewColumnHeader this[int index]
        {
            get { return this.list[index]; }
        }

        public BetterListViewColumnHeader Add(BetterListViewColumnHeader columnHeader)
        {
            this.Insert(this.list.Count, columnHeader);
            return columnHeader;
        }

        /// <summary>
        /// Adds a column with the given text and starting width in pixels.
        /// </summary>
        public BetterListViewColumnHeader Add(string text, int width)
        {
            return this.Add(new BetterListViewColumnHeader(text, width));
        }

        public void AddRange(params BetterListViewColumnHeader[] columnHeaders)
        {
            if (columnHeaders == null)
            {
                throw new ArgumentNullException("columnHeaders");
            }

            foreach (BetterListViewColumnHeader columnHeader in columnHeaders)
            {
                this.Add(columnHeader);
            }
        }

        public IEnumerator<BetterListViewColumnHeader> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #region Internal

        internal void Insert(int index, BetterListViewColumnHeader columnHeader)
        {
            if (columnHeader == null)
            {
                throw new ArgumentNullException("columnHeader");
            }

            if (columnHeader.ListView != null)
            {
                columnHeader.ListView.Columns.Remove(columnHeader);
            }

            index = Math.Max(0, Math.Min(index, this.list.Count));
            this.list.Insert(index, columnHeader);
            columnHeader.ListView = this.owner;
            this.Reindex(index);
            this.owner.OnModelChanged();
        }

        internal bool Remove(BetterListViewColumnHeader columnHeader)
        {
            int index = columnHeader != null && columnHeader.ListView == this.owner ? columnHeader.IndexInternal : -1;
            if (index < 0)
            {
                return false;
            }

            this.RemoveAt(index);
            return true;
        }

        internal void RemoveAt(int index)
        {
            BetterListViewColumnHeader columnHeader = this.list[index];
            this.list.RemoveAt(index);
            columnHeader.ListView = null;
            columnHeader.IndexInternal = -1;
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

        /// <summary>
        /// Moves a column only (the caller moves the cells of every item with
        /// BetterListViewSubItemCollection.Move so that SubItems[i] still pairs with Columns[i]).
        /// </summary>
        internal void Move(int indexFrom, int indexTo)
        {
            if (indexFrom == indexTo || indexFrom < 0 || indexFrom >= this.list.Count)
            {
                return;
            }

            BetterListViewColumnHeader columnHeader = this.list[indexFrom];
            this.list.RemoveAt(indexFrom);
            indexTo = Math.Max(0, Math.Min(indexTo, this.list.Count));
            this.list.Insert(indexTo, columnHeader);
            this.Reindex(0);
            this.owner.OnModelChanged();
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
