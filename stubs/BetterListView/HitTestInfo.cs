// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Result of a hit test.
namespace ComponentOwl.BetterListView
{
    public class BetterListViewHitTestInfo
    {
        internal BetterListViewHitTestInfo()
        {
            this.Locations = BetterListViewHitTestLocations.None;
        }

        /// <summary>
        /// The group whose header is under the point, or null.
        /// </summary>
        public BetterListViewGroup Group { get; internal set; }

        /// <summary>
        /// The item a click here would select (for combined items the root item), or null over
        /// empty space.
        /// </summary>
        public BetterListViewItem ItemSelection { get; internal set; }

        /// <summary>
        /// What is under the point; None over empty space.
        /// </summary>
        public BetterListViewHitTestLocations Locations { get; internal set; }

        // The item actually under the point (may be a child of ItemSelection).
        internal BetterListViewItem Item { get; set; }

        internal BetterListViewSubItem SubItem { get; set; }

        internal BetterListViewColumnHeader ColumnHeader { get; set; }
    }
}
