// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Sort state (sort list) and the item comparers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// One sort column and its direction. The column is held by reference, so ColumnIndex
    /// follows column reordering (-1 once the column left the list).
    /// </summary>
    public class BetterListViewSortInfo
    {
        internal BetterListViewSortInfo(BetterListViewColumnHeader column, bool orderAscending)
        {
            this.Column = column;
            this.OrderAscending = orderAscending;
        }

        public int ColumnIndex
        {
            get { return this.Column.Index; }
        }

        public bool OrderAscending { get; private set; }

        internal BetterListViewColumnHeader Column { get; private set; }
    }

    /// <summary>
    /// The sort columns in priority order.
    /// </summary>
    public class BetterListViewSortList : IEnumerable<BetterListViewSortInfo>
    {
        private readonly List<BetterListViewSortInfo> list = new List<BetterListViewSortInfo>();

        internal BetterListViewSortList()
        {
        }

        internal int Count
        {
            get { return this.list.Count; }
        }

        internal BetterListViewSortInfo this[int index]
        {
            get { return this.list[index]; }
        }

        /// <summary>
        /// Adds a column at the lowest priority, or changes its direction if it is there already.
        /// Columns that left the list are dropped.
        /// </summary>
        internal void Set(BetterListViewColumnHeader column, bool orderAscending)
        {
            this.list.RemoveAll(sortInfo => sortInfo.ColumnIndex < 0);
            int index = this.IndexOf(column.Index);
            BetterListViewSortInfo newInfo = new BetterListViewSortInfo(column, orderAscending);
            if (index >= 0)
            {
                this.list[index] = newInfo;
            }
            else
            {
                this.list.Add(newInfo);
            }
        }

        internal int IndexOf(int columnIndex)
        {
            return columnIndex < 0 ? -1 : this.list.FindIndex(sortInfo => sortInfo.ColumnIndex == columnIndex);
        }

        internal void Clear()
        {
            this.list.Clear();
        }

        internal BetterListViewSortList Copy()
        {
            BetterListViewSortList copy = new BetterListViewSortList();
            copy.list.AddRange(this.list);
            return copy;
        }

        public IEnumerator<BetterListViewSortInfo> GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Default item comparison: by the sort columns (keys first, then texts), each in its
    /// direction, ties by item text; without sort columns all items are equal (a stable sort
    /// keeps their order). Null items come first.
    /// </summary>
    public class BetterListViewItemComparer : IComparer<BetterListViewItem>, IComparer
    {
        private BetterListViewSortList sortList = new BetterListViewSortList();
        private bool useKeys = true;

        public BetterListViewItemComparer()
        {
        }

        public virtual int Compare(BetterListViewItem itemA, BetterListViewItem itemB)
        {
            if (ReferenceEquals(itemA, itemB))
            {
                return 0;
            }

            if (itemA == null)
            {
                return -1;
            }

            if (itemB == null)
            {
                return 1;
            }

            for (int i = 0; i < this.sortList.Count; i++)
            {
                BetterListViewSortInfo sortInfo = this.sortList[i];
                int result = this.CompareCells(
                    itemA.SubItems.GetOrNull(sortInfo.ColumnIndex),
                    itemB.SubItems.GetOrNull(sortInfo.ColumnIndex),
                    sortInfo.Column.SortMethod);

                if (result != 0)
                {
                    return sortInfo.OrderAscending ? result : -result;
                }
            }

            return this.sortList.Count == 0 ? 0 : this.CompareTexts(itemA.Text, itemB.Text);
        }

        /// <summary>
        /// Gives the comparer the sort columns and directions (a copy is kept). The sort infos
        /// hold their columns, whose SortMethod applies, so 'columns' is not needed here.
        /// </summary>
        /// <param name="useKeys">true: cells with keys compare by key; false: by text only</param>
        public void SetSortList(BetterListViewSortList sortList, BetterListViewColumnHeaderCollection columns, bool useKeys)
        {
            this.sortList = sortList != null ? sortList.Copy() : new BetterListViewSortList();
            this.useKeys = useKeys;
        }

        int IComparer.Compare(object x, object y)
        {
            return this.Compare(x as BetterListViewItem, y as BetterListViewItem);
        }

        /// <summary>
        /// Text comparison used for cells and item texts (culture-aware, case-insensitive).
        /// </summary>
        internal virtual int CompareTexts(string textA, string textB)
        {
            return string.Compare(textA ?? string.Empty, textB ?? string.Empty, StringComparison.CurrentCultureIgnoreCase);
        }

        private int CompareCells(BetterListViewSubItem subItemA, BetterListViewSubItem subItemB, BetterListViewSortMethod sortMethod)
        {
            // Missing cells come first.
            if (subItemA == null || subItemB == null)
            {
                return subItemA == null ? (subItemB == null ? 0 : -1) : 1;
            }

            if (this.useKeys)
            {
                IComparable keyA = subItemA.Key;
                IComparable keyB = subItemB.Key;

                if (sortMethod == BetterListViewSortMethod.KeyAscending && (keyA == null || keyB == null))
                {
                    // Cells without a key come first.
                    if (keyA != null || keyB != null)
                    {
                        return keyA == null ? -1 : 1;
                    }
                }
                else if (keyA != null && keyB != null && keyA.GetType() == keyB.GetType())
                {
                    int result = keyA.CompareTo(keyB);
                    if (result != 0 || sortMethod == BetterListViewSortMethod.KeyAscending)
                    {
                        return result;
                    }
                }
            }

            return this.CompareTexts(subItemA.Text, subItemB.Text);
        }
    }

    /// <summary>
    /// Natural (alphanumeric) ordering: digit runs compare by their numeric value, so "Item 9"
    /// comes before "Item 10".
    /// </summary>
    public class BetterListViewNaturalItemComparer : BetterListViewItemComparer
    {
        public BetterListViewNaturalItemComparer()
        {
        }

        internal override int CompareTexts(string textA, string textB)
        {
            textA = textA ?? string.Empty;
            textB = textB ?? string.Empty;

            int indexA = 0;
            int indexB = 0;

            while (indexA < textA.Length && indexB < textB.Length)
            {
                bool digitA = char.IsDigit(textA[indexA]);
                bool digitB = char.IsDigit(textB[indexB]);

                string chunkA = ReadChunk(textA, ref indexA, digitA);
                string chunkB = ReadChunk(textB, ref indexB, digitB);

                int result;
                if (digitA && digitB)
                {
                    string trimmedA = chunkA.TrimStart('0');
                    string trimmedB = chunkB.TrimStart('0');
                    result = trimmedA.Length.CompareTo(trimmedB.Length);
                    if (result == 0)
                    {
                        result = string.CompareOrdinal(trimmedA, trimmedB);
                    }

                    if (result == 0)
                    {
                        // "007" after "7".
                        result = chunkA.Length.CompareTo(chunkB.Length);
                    }
                }
                else
                {
                    result = string.Compare(chunkA, chunkB, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            return (textA.Length - indexA).CompareTo(textB.Length - indexB);
        }

        private static string ReadChunk(string text, ref int index, bool digits)
        {
            int start = index;
            while (index < text.Length && char.IsDigit(text[index]) == digits)
            {
                index++;
            }

            return text.Substring(start, index - start);
        }
    }
}
