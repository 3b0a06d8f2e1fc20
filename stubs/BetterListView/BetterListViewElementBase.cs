// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Common base of items, sub-items, column headers and groups.
namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// Base of every list element: carries the user Tag, the element's tooltips and a way to
    /// reach the list view that owns it.
    /// </summary>
    public abstract class BetterListViewElementBase
    {
        private BetterListViewToolTipInfoCollection toolTips;

        internal BetterListViewElementBase()
        {
        }

        /// <summary>
        /// User data attached to the element.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Tooltips shown over parts of this element.
        /// </summary>
        public BetterListViewToolTipInfoCollection ToolTips
        {
            get
            {
                if (this.toolTips == null)
                {
                    this.toolTips = new BetterListViewToolTipInfoCollection();
                }

                return this.toolTips;
            }
        }

        /// <summary>
        /// The list view this element belongs to, or null while it is detached.
        /// </summary>
        internal abstract BetterListView OwnerListView { get; }

        /// <summary>
        /// True when ToolTips has been created and holds at least one tooltip.
        /// </summary>
        internal bool HasToolTips
        {
            get { return this.toolTips != null && this.toolTips.Count != 0; }
        }

        /// <summary>
        /// Tells the owning list view that something visible changed (relayout and repaint).
        /// </summary>
        internal void NotifyChanged()
        {
            BetterListView listView = this.OwnerListView;
            if (listView != null)
            {
                listView.OnModelChanged();
            }
        }

        /// <summary>
        /// Copies the tooltips of this element to another one (used by cloning).
        /// </summary>
        internal void CopyToolTipsTo(BetterListViewElementBase target)
        {
            target.toolTips = null;
            if (this.toolTips == null)
            {
                return;
            }

            for (int i = 0; i < this.toolTips.Count; i++)
            {
                target.ToolTips.Add(this.toolTips[i]);
            }
        }
    }
}
