// Part of the stand-in for the outside list-view library, written from how the samples call it.
// A column header of the Details view.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewColumnHeader : BetterListViewElementBase
    {
        // Width of a column made without a width.
        internal const int DefaultWidth = 100;

        private string text = string.Empty;
        private int width = DefaultWidth;
        private Image image;
        private Font font;
        private BetterListViewColumnHeaderStyle style = BetterListViewColumnHeaderStyle.Nominal;
        private TextAlignmentHorizontal alignHorizontal = TextAlignmentHorizontal.Left;
        private TextTrimming textTrimming = TextTrimming.EllipsisCharacter;
        private BetterListViewSortMethod sortMethod = BetterListViewSortMethod.Auto;
        private bool allowResize = true;
        private int minimumWidth;
        private int maximumWidth = int.MaxValue;
        private bool visible = true;

        public BetterListViewColumnHeader()
        {
            this.IndexInternal = -1;
        }

        /// <summary>
        /// A column with the given text and starting width in pixels.
        /// </summary>
        public BetterListViewColumnHeader(string text, int width)
            : this()
        {
            this.text = text ?? string.Empty;
            this.width = Math.Max(0, width);
        }

        public string Text
        {
            get { return this.text; }
            set
            {
                value = value ?? string.Empty;
                if (this.text != value)
                {
                    this.text = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Width in pixels. MinimumWidth/MaximumWidth limit user resizing only.
        /// </summary>
        public int Width
        {
            get { return this.width; }
            set
            {
                value = Math.Max(0, value);
                if (this.width != value)
                {
                    this.width = value;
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
        /// Effective header font: the own font, else the list's FontColumns. Never null.
        /// </summary>
        public Font Font
        {
            get
            {
                if (this.font != null)
                {
                    return this.font;
                }

                return this.ListView != null ? this.ListView.FontColumns : Control.DefaultFont;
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

        public BetterListViewColumnHeaderStyle Style
        {
            get { return this.style; }
            set
            {
                if (this.style != value)
                {
                    this.style = value;
                    this.NotifyChanged();
                }
            }
        }

        public TextAlignmentHorizontal AlignHorizontal
        {
            get { return this.alignHorizontal; }
            set
            {
                if (this.alignHorizontal != value)
                {
                    this.alignHorizontal = value;
                    this.NotifyChanged();
                }
            }
        }

        public TextTrimming TextTrimming
        {
            get { return this.textTrimming; }
            set
            {
                if (this.textTrimming != value)
                {
                    this.textTrimming = value;
                    this.NotifyChanged();
                }
            }
        }

        public BetterListViewSortMethod SortMethod
        {
            get { return this.sortMethod; }
            set { this.sortMethod = value; }
        }

        /// <summary>
        /// False: the user cannot resize the column.
        /// </summary>
        public bool AllowResize
        {
            get { return this.allowResize; }
            set { this.allowResize = value; }
        }

        /// <summary>
        /// Smallest width the user can resize to (0 = no limit).
        /// </summary>
        public int MinimumWidth
        {
            get { return this.minimumWidth; }
            set { this.minimumWidth = Math.Max(0, value); }
        }

        /// <summary>
        /// Largest width the user can resize to (int.MaxValue = no limit).
        /// </summary>
        public int MaximumWidth
        {
            get { return this.maximumWidth; }
            set { this.maximumWidth = Math.Max(0, value); }
        }

        /// <summary>
        /// Data member shown in this column when the list is data bound.
        /// </summary>
        public string DisplayMember { get; set; }

        /// <summary>
        /// Data member stored as the cells' Key when the list is data bound (may be empty).
        /// </summary>
        public string ValueMember { get; set; }

        /// <summary>
        /// Position in the list's Columns, -1 while detached.
        /// </summary>
        public int Index
        {
            get { return this.IndexInternal; }
        }

        /// <summary>
        /// Whether the header is shown (columns are hidden while headers are not displayed).
        /// </summary>
        public bool Visible
        {
            get { return this.visible; }
            internal set { this.visible = value; }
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
