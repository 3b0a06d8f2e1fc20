// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, hit-test part. Still a placeholder: every point is empty space.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        /// <summary>
        /// Tests the current mouse position.
        /// </summary>
        public BetterListViewHitTestInfo HitTest()
        {
            return this.HitTest(this.PointToClient(Control.MousePosition));
        }

        /// <summary>
        /// Tests a point in client coordinates.
        /// </summary>
        public BetterListViewHitTestInfo HitTest(Point location)
        {
            this.EnsureLayout();
            return new BetterListViewHitTestInfo();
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
    }
}
