// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, hit-test part: what lies under a point (column header, group header,
// item and its parts, cell), from the same bounds the painting uses.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        /// <summary>
        /// Tests the current mouse position (also usable while painting).
        /// </summary>
        public BetterListViewHitTestInfo HitTest()
        {
            return this.HitTest(this.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// Tests a point in client coordinates. Locations: ColumnHeader over a header; Group
        /// (| ExpandButton) anywhere on a group header, with Group set; Item (| ExpandButton,
        /// CheckBox, SubItem) on an item row or cell, with Item, ItemSelection (the item a click
        /// selects) and SubItem set; None elsewhere.
        /// </summary>
        public BetterListViewHitTestInfo HitTest(Point location)
        {
            this.EnsureLayout();
            BetterListViewHitTestInfo info = new BetterListViewHitTestInfo();
            Rectangle client = this.ClientRectangleInner;
            if (!Rectangle.FromLTRB(client.Left, client.Top, client.Right - this.barWidth, client.Bottom - this.barHeight).Contains(location))
            {
                return info;
            }

            if (this.columnsVisible && location.Y < this.ClientRectangleInner.Top + this.headerHeight)
            {
                foreach (BetterListViewColumnHeader column in this.columns)
                {
                    if (this.BuildColumnHeaderBounds(column).BoundsOuter.Contains(location))
                    {
                        info.ColumnHeader = column;
                        info.Locations = BetterListViewHitTestLocations.ColumnHeader;
                    }
                }

                return info;
            }

            LayoutElement element = this.GetElementAt(location);
            if (element == null)
            {
                return info;
            }

            if (element.Item == null)
            {
                BetterListViewGroupBounds bounds = this.BuildGroupBounds(element);
                if (bounds.BoundsOuter.Contains(location))
                {
                    info.Group = element.Group;
                    info.Locations = bounds.BoundsExpandButton.Contains(location)
                        ? BetterListViewHitTestLocations.Group | BetterListViewHitTestLocations.ExpandButton
                        : BetterListViewHitTestLocations.Group;
                }

                return info;
            }

            BetterListViewItemBounds itemBounds = this.BuildItemBounds(element);
            info.Item = element.Item;
            info.ItemSelection = element.Item.SelectionTarget;
            info.Locations = BetterListViewHitTestLocations.Item;
            if (itemBounds.BoundsExpandButton.Contains(location))
            {
                info.Locations |= BetterListViewHitTestLocations.ExpandButton;
            }
            else if (itemBounds.BoundsCheckBox.Contains(location))
            {
                info.Locations |= BetterListViewHitTestLocations.CheckBox;
            }

            for (int i = 0; i < itemBounds.SubItemBounds.Count && i < element.Item.SubItems.Count; i++)
            {
                if (itemBounds.SubItemBounds[i].BoundsOuter.Contains(location))
                {
                    info.SubItem = element.Item.SubItems[i];
                    info.Locations |= BetterListViewHitTestLocations.SubItem;
                }
            }

            return info;
        }

        /// <summary>
        /// The item at a point in client coordinates, or null.
        /// </summary>
        public BetterListViewItem GetItemAt(Point location)
        {
            return this.HitTest(location).Item;
        }

        /// <summary>
        /// The cell at a point in client coordinates, or null.
        /// </summary>
        public BetterListViewSubItem GetSubItemAt(Point location)
        {
            return this.HitTest(location).SubItem;
        }

        /// <summary>
        /// The displayed element whose slot contains a client point, or null.
        /// </summary>
        internal LayoutElement GetElementAt(Point location)
        {
            if (!this.ContentRectangle.Contains(location))
            {
                return null;
            }

            Point point = new Point(location.X + this.scrollOffset.X, location.Y - this.headerHeight + this.scrollOffset.Y);
            for (int i = this.FindFirstElement(point.Y); i < this.elements.Count && (this.view == BetterListViewView.List || this.elements[i].Slot.Top <= point.Y); i++)
            {
                if (this.elements[i].Slot.Contains(point))
                {
                    return this.elements[i];
                }
            }

            return null;
        }
    }
}
