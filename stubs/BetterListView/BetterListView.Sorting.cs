// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, sorting part: comparer, sort state, header-click sorting, Sort/Unsort
// and the sorted-column look.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        // Tint of sorted columns while ColorSortedColumn is empty.
        private static readonly Color DefaultSortedColumnColor = Color.FromArgb(24, Color.Black);

        private readonly BetterListViewItemComparer defaultItemComparer = new BetterListViewItemComparer();
        private readonly BetterListViewSortList sortList = new BetterListViewSortList();
        private BetterListViewItemComparer itemComparer;
        private bool sortVirtual;
        private Color colorSortedColumn = Color.Empty;
        private BetterListViewSortedColumnsRowsHighlight sortedColumnsRowsHighlight = BetterListViewSortedColumnsRowsHighlight.ShowMultiColumnOnly;

        public event BetterListViewAfterItemSortEventHandler AfterItemSort;

        /// <summary>
        /// The comparer used for sorting. Setting null restores the default; never returns null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewItemComparer ItemComparer
        {
            get { return this.itemComparer ?? this.defaultItemComparer; }
            set { this.itemComparer = value; }
        }

        /// <summary>
        /// The current sort columns and directions, in priority order.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewSortList SortList
        {
            get { return this.sortList; }
        }

        /// <summary>
        /// True: sorting only records and shows the sort state (AfterItemSort still fires); the
        /// items are not reordered.
        /// </summary>
        [DefaultValue(false)]
        public bool SortVirtual
        {
            get { return this.sortVirtual; }
            set { this.sortVirtual = value; }
        }

        /// <summary>
        /// Background tint of the sorted column's cells; Color.Empty = the default look.
        /// </summary>
        public Color ColorSortedColumn
        {
            get { return this.colorSortedColumn; }
            set
            {
                this.colorSortedColumn = value;
                this.RequestRepaint();
            }
        }

        /// <summary>
        /// ShowMultiColumnOnly: the sorted columns are tinted only while two or more columns sort.
        /// </summary>
        [DefaultValue(BetterListViewSortedColumnsRowsHighlight.ShowMultiColumnOnly)]
        public BetterListViewSortedColumnsRowsHighlight SortedColumnsRowsHighlight
        {
            get { return this.sortedColumnsRowsHighlight; }
            set
            {
                this.sortedColumnsRowsHighlight = value;
                this.RequestRepaint();
            }
        }

        /// <summary>
        /// Sorts again with the current sort state and comparer.
        /// </summary>
        public void Sort()
        {
            BetterListViewItemComparer comparer = this.ItemComparer;
            comparer.SetSortList(this.sortList, this.columns, true);
            this.Reorder(comparer.Compare);
            this.RaiseAfterItemSort(new BetterListViewAfterItemSortEventArgs());
        }

        /// <summary>
        /// Returns the items to the order they were added in and forgets the sort columns.
        /// </summary>
        public void Unsort()
        {
            this.sortList.Clear();
            this.Reorder((itemA, itemB) => itemA.InsertionStamp.CompareTo(itemB.InsertionStamp));
        }

        /// <summary>
        /// True when the column is one of the sort columns; 'ascending' gives its direction.
        /// </summary>
        internal bool IsColumnSorted(int columnIndex, out bool ascending)
        {
            int index = this.sortList.IndexOf(columnIndex);
            ascending = index < 0 || this.sortList[index].OrderAscending;
            return index >= 0;
        }

        /// <summary>
        /// Tint of a column's cells, or Color.Empty when the column is not tinted.
        /// </summary>
        internal Color GetSortedColumnColor(int columnIndex)
        {
            bool ascending;
            if (!this.IsColumnSorted(columnIndex, out ascending))
            {
                return Color.Empty;
            }

            return this.colorSortedColumn.IsEmpty ? DefaultSortedColumnColor : this.colorSortedColumn;
        }

        /// <summary>
        /// Tints the cells of the sorted columns in an item's row (Details view); called from
        /// the item background painting.
        /// </summary>
        private void PaintSortedColumns(Graphics graphics, BetterListViewItemBounds itemBounds)
        {
            if (this.View != BetterListViewView.Details ||
                (this.sortedColumnsRowsHighlight == BetterListViewSortedColumnsRowsHighlight.ShowMultiColumnOnly && this.sortList.Count < 2))
            {
                return;
            }

            foreach (BetterListViewSortInfo sortInfo in this.sortList)
            {
                BetterListViewColumnHeaderBounds columnBounds = this.GetColumnHeaderBounds(sortInfo.Column);
                if (columnBounds != null)
                {
                    Rectangle row = itemBounds.BoundsOuter;
                    using (SolidBrush brush = new SolidBrush(this.GetSortedColumnColor(sortInfo.ColumnIndex)))
                    {
                        graphics.FillRectangle(brush, columnBounds.BoundsOuter.Left, row.Top, columnBounds.BoundsOuter.Width, row.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the sort glyph (a triangle pointing up when ascending) of a sorted column header.
        /// </summary>
        private void PaintSortGlyph(Graphics graphics, BetterListViewColumnHeader column, BetterListViewColumnHeaderBounds bounds)
        {
            bool ascending;
            if (!this.IsColumnSorted(column.Index, out ascending))
            {
                return;
            }

            Rectangle outer = bounds.BoundsOuter;
            Rectangle glyph = !bounds.BoundsSortGlyph.IsEmpty
                ? bounds.BoundsSortGlyph
                : new Rectangle(outer.Right - 14, outer.Top + (outer.Height - 5) / 2, 9, 5);
            Point[] points = ascending
                ? new Point[] { new Point(glyph.Left, glyph.Bottom), new Point(glyph.Right, glyph.Bottom), new Point(glyph.Left + glyph.Width / 2, glyph.Top) }
                : new Point[] { new Point(glyph.Left, glyph.Top), new Point(glyph.Right, glyph.Top), new Point(glyph.Left + glyph.Width / 2, glyph.Bottom) };
            graphics.FillPolygon(SystemBrushes.ControlDark, points);
        }

        internal void RaiseAfterItemSort(BetterListViewAfterItemSortEventArgs eventArgs)
        {
            BetterListViewAfterItemSortEventHandler handler = this.AfterItemSort;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Header click: sorts by the column (first click ascending, then flipping). Shift adds
        /// the column to the sort columns instead of replacing them. Nominal and NonClickable
        /// headers do not sort.
        /// </summary>
        partial void SortOnColumnHeaderClick(BetterListViewColumnHeader column, bool addToSortList)
        {
            if (column.Style == BetterListViewColumnHeaderStyle.Nominal || column.Style == BetterListViewColumnHeaderStyle.NonClickable)
            {
                return;
            }

            bool wasAscending;
            bool ascending = !this.IsColumnSorted(column.Index, out wasAscending) || !wasAscending;
            if (!addToSortList)
            {
                this.sortList.Clear();
            }

            this.sortList.Set(column, ascending);
            this.Sort();
        }

        /// <summary>
        /// Reorders the top-level items, each group's items and each parent's child items (so
        /// children stay under their parent and items in their group), unless SortVirtual.
        /// </summary>
        private void Reorder(Comparison<BetterListViewItem> comparison)
        {
            this.RequestRepaint();
            if (this.sortVirtual)
            {
                return;
            }

            this.BeginUpdateInternal();
            try
            {
                this.items.SortCore(comparison);
                foreach (BetterListViewGroup group in this.groups)
                {
                    group.Items.SortCore(comparison);
                }

                foreach (BetterListViewItem item in new List<BetterListViewItem>(this))
                {
                    if (item.HasChildItems)
                    {
                        item.ChildItems.SortCore(comparison);
                    }
                }
            }
            finally
            {
                this.EndUpdateInternal();
            }
        }
    }
}
