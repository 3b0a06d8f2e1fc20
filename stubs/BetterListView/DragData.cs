// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The payload a list puts into the data object when it starts dragging items.
using System;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewItemDragData
    {
        internal BetterListViewItemDragData(string dragSourceName, Guid dragSourceID, BetterListViewItemCollection items)
        {
            this.DragSourceName = dragSourceName;
            this.DragSourceID = dragSourceID;
            this.Items = items ?? new BetterListViewItemCollection();
        }

        /// <summary>
        /// Name of the list the drag started from.
        /// </summary>
        public string DragSourceName { get; private set; }

        /// <summary>
        /// DragSourceID of the list the drag started from.
        /// </summary>
        public Guid DragSourceID { get; private set; }

        /// <summary>
        /// The dragged item instances (a standalone collection).
        /// </summary>
        public BetterListViewItemCollection Items { get; private set; }
    }
}
