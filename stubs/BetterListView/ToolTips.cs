// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Tooltip descriptions and the per-element tooltip collection.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// One tooltip: where it applies, its text and how it looks.
    /// </summary>
    public class BetterListViewToolTipInfo
    {
        public BetterListViewToolTipInfo(BetterListViewToolTipLocation location, string text)
        {
            this.Location = location;
            this.Text = text ?? string.Empty;
            this.BackColor = Color.Empty;
            this.ForeColor = Color.Empty;
            this.StripAmpersands = false;
            this.UseAnimation = true;
            this.Icon = ToolTipIcon.None;
            this.Title = string.Empty;
        }

        /// <summary>
        /// A tooltip over a rectangle given relative to the element's top-left corner.
        /// </summary>
        public BetterListViewToolTipInfo(Rectangle customBounds, string text)
            : this(BetterListViewToolTipLocation.Custom, text)
        {
            this.CustomBounds = customBounds;
        }

        /// <summary>
        /// A customised tooltip; the options mirror those of System.Windows.Forms.ToolTip.
        /// </summary>
        public BetterListViewToolTipInfo(
            BetterListViewToolTipLocation location,
            string text,
            bool toolTipOwnerDraw,
            Color backColor,
            Color foreColor,
            bool isBalloon,
            bool stripAmpersands,
            bool useAnimation,
            ToolTipIcon icon,
            string title)
            : this(location, text)
        {
            this.ToolTipOwnerDraw = toolTipOwnerDraw;
            this.BackColor = backColor;
            this.ForeColor = foreColor;
            this.IsBalloon = isBalloon;
            this.StripAmpersands = stripAmpersands;
            this.UseAnimation = useAnimation;
            this.Icon = icon;
            this.Title = title ?? string.Empty;
        }

        /// <summary>
        /// When true, the tooltip is painted by the list's DrawToolTip event.
        /// </summary>
        public bool ToolTipOwnerDraw { get; set; }

        internal BetterListViewToolTipLocation Location { get; private set; }

        internal string Text { get; private set; }

        // Used with Location == Custom only.
        internal Rectangle CustomBounds { get; private set; }

        // Color.Empty = the system default.
        internal Color BackColor { get; private set; }

        internal Color ForeColor { get; private set; }

        internal bool IsBalloon { get; private set; }

        internal bool StripAmpersands { get; private set; }

        internal bool UseAnimation { get; private set; }

        internal ToolTipIcon Icon { get; private set; }

        internal string Title { get; private set; }

        /// <summary>
        /// A plain string becomes a client-area tooltip with that text.
        /// </summary>
        public static implicit operator BetterListViewToolTipInfo(string text)
        {
            return new BetterListViewToolTipInfo(BetterListViewToolTipLocation.ClientArea, text);
        }

        public override string ToString()
        {
            return this.Text;
        }
    }

    /// <summary>
    /// Tooltips of one element.
    /// </summary>
    public class BetterListViewToolTipInfoCollection
    {
        private readonly List<BetterListViewToolTipInfo> list = new List<BetterListViewToolTipInfo>();

        internal BetterListViewToolTipInfoCollection()
        {
        }

        public void Add(BetterListViewToolTipInfo toolTipInfo)
        {
            if (toolTipInfo != null)
            {
                this.list.Add(toolTipInfo);
            }
        }

        internal int Count
        {
            get { return this.list.Count; }
        }

        internal BetterListViewToolTipInfo this[int index]
        {
            get { return this.list[index]; }
        }

        internal void Clear()
        {
            this.list.Clear();
        }
    }
}
