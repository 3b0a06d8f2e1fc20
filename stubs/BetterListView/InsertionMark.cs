// Part of the stand-in for the outside list-view library, written from how the samples call it.
// A drop-position marker drawn without any drag, and the location it points at.
using System.Drawing;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewInsertionLocation
    {
        /// <summary>
        /// A location relative to an item or group address.
        /// </summary>
        public BetterListViewInsertionLocation(BetterListViewAddress address, BetterListViewDropPart dropPart)
            : this(address, dropPart, -1)
        {
        }

        /// <param name="level">hierarchy level at which a mark after a last child is drawn
        /// (-1 = the item's own level)</param>
        public BetterListViewInsertionLocation(BetterListViewAddress address, BetterListViewDropPart dropPart, int level)
        {
            this.Address = address;
            this.DropPart = dropPart;
            this.Level = level;
        }

        internal BetterListViewAddress Address { get; private set; }

        internal BetterListViewDropPart DropPart { get; private set; }

        internal int Level { get; private set; }
    }

    public class BetterListViewInsertionMark
    {
        /// <param name="color">Color.Empty = the default colour</param>
        /// <param name="enabled">false draws the mark grey (disabled)</param>
        public BetterListViewInsertionMark(BetterListViewInsertionLocation location, Color color, bool enabled)
        {
            this.Location = location;
            this.Color = color;
            this.Enabled = enabled;
        }

        internal BetterListViewInsertionLocation Location { get; private set; }

        internal Color Color { get; private set; }

        internal bool Enabled { get; private set; }
    }
}
