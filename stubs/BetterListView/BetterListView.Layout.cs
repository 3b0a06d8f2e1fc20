// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, layout part: the layout settings objects and the layout pass.
// The layout pass itself is still a placeholder.
using System.ComponentModel;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        // Item layouts by view, indexed by (int)BetterListViewView.
        private BetterListViewLayoutItems[] layoutItems;
        private BetterListViewLayoutItemsDetailsColumns layoutItemsDetailsColumns;
        private BetterListViewLayoutColumns layoutColumns;
        private BetterListViewLayoutGroups layoutGroupsVertical;
        private BetterListViewLayoutGroups layoutGroupsHorizontal;

        partial void InitializeLayout()
        {
            this.layoutItems = new BetterListViewLayoutItems[]
            {
                new BetterListViewLayoutItemsDetails(this),
                new BetterListViewLayoutItemsLargeIcon(this),
                new BetterListViewLayoutItemsList(this),
                new BetterListViewLayoutItemsSmallIcon(this),
                new BetterListViewLayoutItemsThumbnails(this),
                new BetterListViewLayoutItemsTiles(this)
            };

            this.layoutItemsDetailsColumns = new BetterListViewLayoutItemsDetailsColumns(this);
            this.layoutColumns = new BetterListViewLayoutColumns(this);
            this.layoutGroupsVertical = new BetterListViewLayoutGroups(this);
            this.layoutGroupsHorizontal = new BetterListViewLayoutGroups(this);
        }

        /// <summary>
        /// Item layout of the Details view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsDetails
        {
            get { return this.GetLayoutItems(BetterListViewView.Details); }
        }

        /// <summary>
        /// Item layout of the Thumbnails view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsThumbnails
        {
            get { return this.GetLayoutItems(BetterListViewView.Thumbnails); }
        }

        /// <summary>
        /// Item layout of the SmallIcon view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsSmallIcon
        {
            get { return this.GetLayoutItems(BetterListViewView.SmallIcon); }
        }

        /// <summary>
        /// Item layout of the current view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItems LayoutItemsCurrent
        {
            get { return this.GetLayoutItems(this.View); }
        }

        /// <summary>
        /// Cell layout of the Details view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutItemsDetailsColumns LayoutItemsDetailsColumns
        {
            get { return this.layoutItemsDetailsColumns; }
        }

        /// <summary>
        /// Column header layout.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutColumns LayoutColumns
        {
            get { return this.layoutColumns; }
        }

        /// <summary>
        /// Group layout of the current view (groups stack vertically in Details and the icon
        /// views, horizontally in List view).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BetterListViewLayoutGroups LayoutGroupsCurrent
        {
            get { return this.View == BetterListViewView.List ? this.layoutGroupsHorizontal : this.layoutGroupsVertical; }
        }

        internal BetterListViewLayoutItems GetLayoutItems(BetterListViewView forView)
        {
            int index = (int)forView;
            return index >= 0 && index < this.layoutItems.Length ? this.layoutItems[index] : this.layoutItems[0];
        }

        /// <summary>
        /// Recomputes the layout when it is stale. Call before painting or hit testing.
        /// </summary>
        internal void EnsureLayout()
        {
            if (!this.LayoutDirty)
            {
                return;
            }

            this.LayoutDirty = false;

            // Placeholder: the real layout pass (element bounds, scroll range) goes here.
        }
    }
}
