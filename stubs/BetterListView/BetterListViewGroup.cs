// Part of the stand-in for the outside list-view library, written from how the samples call it.
// A group of top-level items with a header.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewGroup : BetterListViewElementBase
    {
        private readonly BetterListViewItemCollection items;
        private string header = string.Empty;
        private Image image;
        private Font font;
        private Color foreColor = Color.Empty;
        private bool isExpanded = true;

        public BetterListViewGroup()
        {
            this.items = new BetterListViewItemCollection(this);
            this.IndexInternal = -1;
        }

        /// <summary>
        /// A group with the given header text (it may contain new lines).
        /// </summary>
        public BetterListViewGroup(string header)
            : this()
        {
            this.header = header ?? string.Empty;
        }

        public string Header
        {
            get { return this.header; }
            set
            {
                value = value ?? string.Empty;
                if (this.header != value)
                {
                    this.header = value;
                    this.NotifyChanged();
                }
            }
        }

        public Image Image
        {
            get { return this.image; }
            set
            {
                if (this.image != value)
                {
                    this.image = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Effective header font: the own font, else the list's Font. Never null.
        /// </summary>
        public Font Font
        {
            get
            {
                if (this.font != null)
                {
                    return this.font;
                }

                return this.ListView != null ? this.ListView.Font : Control.DefaultFont;
            }
            set
            {
                if (this.font != value)
                {
                    this.font = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Header text colour; Color.Empty = the default header colour.
        /// </summary>
        public Color ForeColor
        {
            get { return this.foreColor; }
            set
            {
                if (this.foreColor != value)
                {
                    this.foreColor = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Collapsed groups show only their header.
        /// </summary>
        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (this.isExpanded != value)
                {
                    this.isExpanded = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Position in the list's Groups, -1 while detached.
        /// </summary>
        public int Index
        {
            get { return this.IndexInternal; }
        }

        /// <summary>
        /// Members of the group. Adding an item sets its Group; while the group is in a list's
        /// Groups, items that are in no list yet become top-level items of that list.
        /// </summary>
        public BetterListViewItemCollection Items
        {
            get { return this.items; }
        }

        public BetterListViewAddress Address
        {
            get { return new BetterListViewAddress(this.IndexInternal, null, true); }
        }

        internal BetterListView ListView { get; set; }

        internal int IndexInternal { get; set; }

        internal Font FontOwn
        {
            get { return this.font; }
        }

        internal override BetterListView OwnerListView
        {
            get { return this.ListView; }
        }
    }
}
