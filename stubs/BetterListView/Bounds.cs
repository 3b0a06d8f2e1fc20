// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Bounds of drawn elements (client coordinates), filled by the layout, plus the small state
// holders handed to drawing code.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// Bounds of an item. BoundsSpacing contains BoundsOuter, which contains BoundsInner.
    /// </summary>
    public class BetterListViewItemBounds
    {
        private static readonly ReadOnlyCollection<BetterListViewSubItemBounds> NoSubItemBounds =
            new ReadOnlyCollection<BetterListViewSubItemBounds>(new BetterListViewSubItemBounds[0]);

        internal BetterListViewItemBounds()
        {
            this.SubItemBounds = NoSubItemBounds;
        }

        /// <summary>
        /// The item's slot including the spacing around it.
        /// </summary>
        public Rectangle BoundsSpacing { get; internal set; }

        /// <summary>
        /// The item without spacing (the selection area).
        /// </summary>
        public Rectangle BoundsOuter { get; internal set; }

        /// <summary>
        /// The content area (BoundsOuter without the inner padding).
        /// </summary>
        public Rectangle BoundsInner { get; internal set; }

        /// <summary>
        /// Bounds of each cell, indexed like SubItems/Columns; has an entry for index 0 in every
        /// view and one per column in Details view.
        /// </summary>
        public ReadOnlyCollection<BetterListViewSubItemBounds> SubItemBounds { get; private set; }

        // Parts used by drawing, hit testing and tooltips.
        internal Rectangle BoundsExpandButton { get; set; }

        internal Rectangle BoundsCheckBox { get; set; }

        internal Rectangle BoundsImage { get; set; }

        internal Rectangle BoundsText { get; set; }

        internal void SetSubItemBounds(IList<BetterListViewSubItemBounds> subItemBounds)
        {
            this.SubItemBounds = subItemBounds != null
                ? new ReadOnlyCollection<BetterListViewSubItemBounds>(subItemBounds)
                : NoSubItemBounds;
        }
    }

    /// <summary>
    /// Bounds of one cell.
    /// </summary>
    public class BetterListViewSubItemBounds
    {
        internal BetterListViewSubItemBounds()
        {
        }

        /// <summary>
        /// The cell's content area.
        /// </summary>
        public Rectangle BoundsInner { get; internal set; }

        internal Rectangle BoundsOuter { get; set; }

        internal Rectangle BoundsImage { get; set; }

        internal Rectangle BoundsText { get; set; }
    }

    /// <summary>
    /// Bounds of a group header.
    /// </summary>
    public class BetterListViewGroupBounds
    {
        internal BetterListViewGroupBounds()
        {
        }

        /// <summary>
        /// The header content area.
        /// </summary>
        public Rectangle BoundsInner { get; internal set; }

        /// <summary>
        /// The highlighted/selected header area.
        /// </summary>
        public Rectangle BoundsSelection { get; internal set; }

        public Rectangle BoundsText { get; internal set; }

        public Rectangle BoundsExpandButton { get; internal set; }

        internal Rectangle BoundsOuter { get; set; }

        internal Rectangle BoundsImage { get; set; }
    }

    /// <summary>
    /// Bounds of a column header.
    /// </summary>
    public class BetterListViewColumnHeaderBounds
    {
        internal BetterListViewColumnHeaderBounds()
        {
        }

        public Rectangle BoundsOuter { get; internal set; }

        internal Rectangle BoundsInner { get; set; }

        internal Rectangle BoundsImage { get; set; }

        internal Rectangle BoundsText { get; set; }

        internal Rectangle BoundsSortGlyph { get; set; }

        // The resize grip at the right edge.
        internal Rectangle BoundsBorder { get; set; }
    }

    /// <summary>
    /// State of an item while it is drawn.
    /// </summary>
    public class BetterListViewItemStateInfo
    {
        internal BetterListViewItemStateInfo(BetterListViewItemStates itemState)
        {
            this.ItemState = itemState;
        }

        public BetterListViewItemStates ItemState { get; private set; }
    }

    /// <summary>
    /// What the current repaint covers.
    /// </summary>
    public class BetterListViewInvalidationInfo
    {
        internal BetterListViewInvalidationInfo(Rectangle region)
        {
            this.Region = region;
        }

        /// <summary>
        /// The area being repainted; Rectangle.Empty when nothing specific was invalidated
        /// (the whole control).
        /// </summary>
        public Rectangle Region { get; private set; }
    }
}
