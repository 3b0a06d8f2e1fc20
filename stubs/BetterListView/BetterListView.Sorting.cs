// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, sorting part: comparer, sort state and sorted-column look.
// Sort() and Unsort() are still placeholders.
using System.ComponentModel;
using System.Drawing;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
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
        /// Sorts again with the current sort state.
        /// </summary>
        public void Sort()
        {
            // Placeholder: the sorting part reorders the items here.
        }

        /// <summary>
        /// Returns the items to the order they were added in.
        /// </summary>
        public void Unsort()
        {
            // Placeholder: the sorting part restores the insertion order here.
        }

        internal void RaiseAfterItemSort(BetterListViewAfterItemSortEventArgs eventArgs)
        {
            BetterListViewAfterItemSortEventHandler handler = this.AfterItemSort;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
