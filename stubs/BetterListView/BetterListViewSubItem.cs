// Part of the stand-in for the outside list-view library, written from how the samples call it.
// One cell of an item. SubItems[0] is the item's own text cell.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewSubItem : BetterListViewElementBase
    {
        private string text = string.Empty;
        private IComparable key;
        private Image image;
        private Font font;
        private Color foreColor = Color.Empty;
        private TextAlignmentHorizontal alignHorizontal = TextAlignmentHorizontal.Left;
        private TextAlignmentVertical alignVertical = TextAlignmentVertical.Middle;
        private TextTrimming textTrimming = TextTrimming.EllipsisCharacter;
        private BetterListViewTextWrapping textWrapping = BetterListViewTextWrapping.Layout;
        private int maximumTextLines = int.MaxValue;
        private bool hotkeyPrefix;

        public BetterListViewSubItem()
        {
            this.ItemIndex = -1;
        }

        public BetterListViewSubItem(string text)
            : this()
        {
            this.text = text ?? string.Empty;
        }

        /// <summary>
        /// Displayed text. For SubItems[0] this is the item's Text.
        /// </summary>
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
        /// Sort key, kept apart from the display text (null = sort by text).
        /// </summary>
        public IComparable Key
        {
            get { return this.key; }
            set
            {
                this.key = value;
                this.NotifyChanged();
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
        /// Effective font: the item's font while the item's style applies to its sub-items or no
        /// own font is set, otherwise the font set here. Never null.
        /// </summary>
        public Font Font
        {
            get
            {
                if (this.Item != null && (this.Item.UseItemStyleForSubItems || this.font == null))
                {
                    return this.Item.Font;
                }

                return this.font ?? Control.DefaultFont;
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
        /// Effective text colour (same rule as Font). Never Color.Empty.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                if (this.Item != null && (this.Item.UseItemStyleForSubItems || this.foreColor.IsEmpty))
                {
                    return this.Item.ForeColor;
                }

                return this.foreColor.IsEmpty ? SystemColors.WindowText : this.foreColor;
            }
            set
            {
                if (this.foreColor != value)
                {
                    this.foreColor = value;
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

        public TextAlignmentVertical AlignVertical
        {
            get { return this.alignVertical; }
            set
            {
                if (this.alignVertical != value)
                {
                    this.alignVertical = value;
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

        public BetterListViewTextWrapping TextWrapping
        {
            get { return this.textWrapping; }
            set
            {
                if (this.textWrapping != value)
                {
                    this.textWrapping = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Most lines this cell may take; the layout's own limit applies as well.
        /// </summary>
        public int MaximumTextLines
        {
            get { return this.maximumTextLines; }
            set
            {
                value = Math.Max(1, value);
                if (this.maximumTextLines != value)
                {
                    this.maximumTextLines = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// True: '&amp;' marks a mnemonic and is drawn as an underline; false: drawn as is.
        /// </summary>
        public bool HotkeyPrefix
        {
            get { return this.hotkeyPrefix; }
            set
            {
                if (this.hotkeyPrefix != value)
                {
                    this.hotkeyPrefix = value;
                    this.NotifyChanged();
                }
            }
        }

        /// <summary>
        /// Position in Item.SubItems (= column index), -1 while detached.
        /// </summary>
        public int Index
        {
            get { return this.ItemIndex; }
        }

        /// <summary>
        /// The owning item, or null while detached.
        /// </summary>
        public BetterListViewItem Item { get; internal set; }

        internal int ItemIndex { get; set; }

        // Own values without inheritance (for save/load and painting decisions).
        internal Font FontOwn
        {
            get { return this.font; }
        }

        internal Color ForeColorOwn
        {
            get { return this.foreColor; }
        }

        internal override BetterListView OwnerListView
        {
            get { return this.Item != null ? this.Item.ListView : null; }
        }

        /// <summary>
        /// Deep copy without an owner.
        /// </summary>
        internal BetterListViewSubItem CloneSubItem()
        {
            BetterListViewSubItem clone = (BetterListViewSubItem)this.MemberwiseClone();
            clone.Item = null;
            clone.ItemIndex = -1;
            this.CopyToolTipsTo(clone);
            return clone;
        }
    }
}
