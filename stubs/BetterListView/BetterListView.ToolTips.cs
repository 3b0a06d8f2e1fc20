// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, tooltip and context-menu part. Showing tooltips and opening the
// per-part menus is still a placeholder.
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private BetterListViewToolTipInfo toolTipInfo;
        private bool showToolTips;
        private bool showToolTipsColumns;
        private bool showToolTipsGroups;
        private bool showToolTipsSubItems;

        /// <summary>
        /// Paints a tooltip whose ToolTipOwnerDraw is set.
        /// </summary>
        public event DrawToolTipEventHandler DrawToolTip;

        /// <summary>
        /// Raised before a tooltip is shown.
        /// </summary>
        public event PopupEventHandler PopupToolTip;

        /// <summary>
        /// Default tooltip of the control, used where no element tooltip applies (null = none).
        /// </summary>
        [DefaultValue(null)]
        public BetterListViewToolTipInfo ToolTipInfo
        {
            get { return this.toolTipInfo; }
            set { this.toolTipInfo = value; }
        }

        /// <summary>
        /// Shows tooltips of items (and the control's ToolTipInfo).
        /// </summary>
        [DefaultValue(false)]
        public bool ShowToolTips
        {
            get { return this.showToolTips; }
            set { this.showToolTips = value; }
        }

        [DefaultValue(false)]
        public bool ShowToolTipsColumns
        {
            get { return this.showToolTipsColumns; }
            set { this.showToolTipsColumns = value; }
        }

        [DefaultValue(false)]
        public bool ShowToolTipsGroups
        {
            get { return this.showToolTipsGroups; }
            set { this.showToolTipsGroups = value; }
        }

        [DefaultValue(false)]
        public bool ShowToolTipsSubItems
        {
            get { return this.showToolTipsSubItems; }
            set { this.showToolTipsSubItems = value; }
        }

        /// <summary>
        /// Menu for a right-click on a column header.
        /// </summary>
        [DefaultValue(null)]
        public ContextMenuStrip ContextMenuStripColumns { get; set; }

        /// <summary>
        /// Menu for a right-click on an item.
        /// </summary>
        [DefaultValue(null)]
        public ContextMenuStrip ContextMenuStripItems { get; set; }

        /// <summary>
        /// Menu for a right-click on a group header.
        /// </summary>
        [DefaultValue(null)]
        public ContextMenuStrip ContextMenuStripGroups { get; set; }

        internal void RaiseDrawToolTip(DrawToolTipEventArgs eventArgs)
        {
            DrawToolTipEventHandler handler = this.DrawToolTip;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        internal void RaisePopupToolTip(PopupEventArgs eventArgs)
        {
            PopupEventHandler handler = this.PopupToolTip;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
