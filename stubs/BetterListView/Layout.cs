// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Layout settings objects. They only hold values; a change asks the owning list to relayout.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// Item layout of one view.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class BetterListViewLayoutItems
    {
        private bool autoSizeImages;
        private ReadOnlyCollection<Size> imageSizes;
        private Padding imagePadding;
        private Padding elementInnerPadding;
        private Padding elementOuterPadding;
        private ImageBorderType imageBorderType;
        private int imageBorderThickness;
        private int maximumTextLines;
        private int itemWidth;
        private int itemHeight;

        internal BetterListViewLayoutItems(BetterListView owner, Size imageSize, int maximumTextLines)
        {
            this.Owner = owner;
            this.autoSizeImages = true;
            this.imageSizes = new ReadOnlyCollection<Size>(new Size[] { imageSize });
            this.imagePadding = new Padding(2);
            this.elementInnerPadding = new Padding(2);
            this.elementOuterPadding = new Padding(2);
            this.imageBorderType = ImageBorderType.None;
            this.imageBorderThickness = 1;
            this.maximumTextLines = maximumTextLines;
        }

        internal BetterListView Owner { get; private set; }

        internal void NotifyChanged()
        {
            if (this.Owner != null)
            {
                this.Owner.OnModelChanged();
            }
        }

        /// <summary>
        /// True: image slots take the size of the actual images; false: the size from ImageSizes.
        /// </summary>
        public bool AutoSizeImages
        {
            get { return this.autoSizeImages; }
            set
            {
                this.autoSizeImages = value;
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Allowed image sizes (the first is used for the image slot).
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCollection<Size> ImageSizes
        {
            get { return this.imageSizes; }
            set
            {
                this.imageSizes = value ?? new ReadOnlyCollection<Size>(new Size[0]);
                this.NotifyChanged();
            }
        }

        public Padding ImagePadding
        {
            get { return this.imagePadding; }
            set
            {
                this.imagePadding = value;
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Padding between an item's outer bounds and its content.
        /// </summary>
        public Padding ElementInnerPadding
        {
            get { return this.elementInnerPadding; }
            set
            {
                this.elementInnerPadding = value;
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Padding between an item's slot (BoundsSpacing) and its outer bounds (BoundsOuter).
        /// </summary>
        public Padding ElementOuterPadding
        {
            get { return this.elementOuterPadding; }
            set
            {
                this.elementOuterPadding = value;
                this.NotifyChanged();
            }
        }

        public ImageBorderType ImageBorderType
        {
            get { return this.imageBorderType; }
            set
            {
                this.imageBorderType = value;
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Border thickness in pixels (0..16).
        /// </summary>
        public int ImageBorderThickness
        {
            get { return this.imageBorderThickness; }
            set
            {
                this.imageBorderThickness = Math.Max(0, Math.Min(16, value));
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Most text lines of an item in this view.
        /// </summary>
        public int MaximumTextLines
        {
            get { return this.maximumTextLines; }
            set
            {
                this.maximumTextLines = Math.Max(1, value);
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Fixed item width in pixels; 0 = automatic.
        /// </summary>
        public int ItemWidth
        {
            get { return this.itemWidth; }
            set
            {
                this.itemWidth = Math.Max(0, value);
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Fixed item height in pixels; 0 = automatic.
        /// </summary>
        public int ItemHeight
        {
            get { return this.itemHeight; }
            set
            {
                this.itemHeight = Math.Max(0, value);
                this.NotifyChanged();
            }
        }
    }

    internal sealed class BetterListViewLayoutItemsDetails : BetterListViewLayoutItems
    {
        internal BetterListViewLayoutItemsDetails(BetterListView owner)
            : base(owner, new Size(16, 16), 1)
        {
            this.ElementOuterPadding = Padding.Empty;
        }
    }

    internal sealed class BetterListViewLayoutItemsSmallIcon : BetterListViewLayoutItems
    {
        internal BetterListViewLayoutItemsSmallIcon(BetterListView owner)
            : base(owner, new Size(16, 16), 1)
        {
        }
    }

    internal sealed class BetterListViewLayoutItemsThumbnails : BetterListViewLayoutItems
    {
        internal BetterListViewLayoutItemsThumbnails(BetterListView owner)
            : base(owner, new Size(128, 128), 2)
        {
            this.ImageBorderType = ImageBorderType.RoundedShadow;
            this.ImageBorderThickness = 4;
        }
    }

    internal sealed class BetterListViewLayoutItemsLargeIcon : BetterListViewLayoutItems
    {
        internal BetterListViewLayoutItemsLargeIcon(BetterListView owner)
            : base(owner, new Size(32, 32), 2)
        {
        }
    }

    internal sealed class BetterListViewLayoutItemsList : BetterListViewLayoutItems
    {
        internal BetterListViewLayoutItemsList(BetterListView owner)
            : base(owner, new Size(16, 16), 1)
        {
        }
    }

    internal sealed class BetterListViewLayoutItemsTiles : BetterListViewLayoutItems
    {
        internal BetterListViewLayoutItemsTiles(BetterListView owner)
            : base(owner, new Size(48, 48), 3)
        {
        }
    }

    /// <summary>
    /// Cell layout of the Details view.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class BetterListViewLayoutItemsDetailsColumns
    {
        private Padding textPadding = new Padding(2, 1, 2, 1);
        private int maximumTextLines = 1;

        internal BetterListViewLayoutItemsDetailsColumns(BetterListView owner)
        {
            this.Owner = owner;
        }

        internal BetterListView Owner { get; private set; }

        internal void NotifyChanged()
        {
            if (this.Owner != null)
            {
                this.Owner.OnModelChanged();
            }
        }

        public Padding TextPadding
        {
            get { return this.textPadding; }
            set
            {
                this.textPadding = value;
                this.NotifyChanged();
            }
        }

        public int MaximumTextLines
        {
            get { return this.maximumTextLines; }
            set
            {
                this.maximumTextLines = Math.Max(1, value);
                this.NotifyChanged();
            }
        }
    }

    /// <summary>
    /// Column header layout.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class BetterListViewLayoutColumns
    {
        private int maximumTextLines = 1;
        private int minimumTextHeight;

        internal BetterListViewLayoutColumns(BetterListView owner)
        {
            this.Owner = owner;
        }

        internal BetterListView Owner { get; private set; }

        internal void NotifyChanged()
        {
            if (this.Owner != null)
            {
                this.Owner.OnModelChanged();
            }
        }

        /// <summary>
        /// Most lines header text may wrap to (1 = a single line).
        /// </summary>
        public int MaximumTextLines
        {
            get { return this.maximumTextLines; }
            set
            {
                this.maximumTextLines = Math.Max(1, value);
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Smallest height of the header text area in pixels (0 = from the font).
        /// </summary>
        public int MinimumTextHeight
        {
            get { return this.minimumTextHeight; }
            set
            {
                this.minimumTextHeight = Math.Max(0, value);
                this.NotifyChanged();
            }
        }
    }

    /// <summary>
    /// Group header layout of one view.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed class BetterListViewLayoutGroups
    {
        private Padding textPadding = new Padding(4, 2, 4, 2);
        private int minimumHeight;

        internal BetterListViewLayoutGroups(BetterListView owner)
        {
            this.Owner = owner;
        }

        internal BetterListView Owner { get; private set; }

        internal void NotifyChanged()
        {
            if (this.Owner != null)
            {
                this.Owner.OnModelChanged();
            }
        }

        /// <summary>
        /// Padding around the header text.
        /// </summary>
        public Padding TextPadding
        {
            get { return this.textPadding; }
            set
            {
                this.textPadding = value;
                this.NotifyChanged();
            }
        }

        /// <summary>
        /// Smallest height of a group header in pixels, without the spacing above it; the header
        /// grows to it (0 = from its content).
        /// </summary>
        public int MinimumHeight
        {
            get { return this.minimumHeight; }
            set
            {
                this.minimumHeight = Math.Max(0, value);
                this.NotifyChanged();
            }
        }
    }
}
