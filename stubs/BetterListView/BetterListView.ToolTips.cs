// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, tooltip and context-menu part: the tooltip of the element part under
// the mouse (shown after a delay through a System.Windows.Forms.ToolTip) and the menu of the
// element right-clicked.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private const int WmContextMenu = 0x007B;

        private BetterListViewToolTipInfo toolTipInfo;
        private bool showToolTips;
        private bool showToolTipsColumns;
        private bool showToolTipsGroups;
        private bool showToolTipsSubItems;

        // The tooltip under the mouse (waiting for the delay or shown), the area it covers and
        // where the mouse entered it.
        private BetterListViewToolTipInfo toolTipCurrent;
        private Rectangle toolTipArea;
        private Point toolTipLocation;
        private Timer toolTipTimer;
        private ToolTip toolTip;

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

        #region Tooltips

        partial void InitializeToolTips()
        {
            this.toolTipTimer = new Timer { Interval = 500 };
            this.toolTipTimer.Tick += this.ToolTipTimerOnTick;
        }

        /// <summary>
        /// A tooltip waits for the delay once the mouse enters its area; leaving the area hides it.
        /// </summary>
        partial void ToolTipsOnMouseMove(MouseEventArgs e)
        {
            Rectangle area;
            BetterListViewToolTipInfo info = this.GetToolTipAt(e.Location, out area);
            if (info == this.toolTipCurrent && area == this.toolTipArea)
            {
                return;
            }

            this.HideToolTip();
            this.toolTipCurrent = info;
            this.toolTipArea = area;
            this.toolTipLocation = e.Location;
            if (info != null)
            {
                this.toolTipTimer.Start();
            }
        }

        partial void ToolTipsOnMouseLeave()
        {
            this.HideToolTip();
            this.toolTipCurrent = null;
            this.toolTipArea = Rectangle.Empty;
        }

        private void ToolTipTimerOnTick(object sender, EventArgs e)
        {
            this.toolTipTimer.Stop();
            if (this.toolTipCurrent != null && this.IsHandleCreated)
            {
                this.ShowToolTip();
            }
        }

        /// <summary>
        /// Shows the current tooltip with its looks; PopupToolTip and (for owner-drawn ones)
        /// DrawToolTip are raised by the ToolTip as it shows and paints.
        /// </summary>
        internal void ShowToolTip()
        {
            BetterListViewToolTipInfo info = this.toolTipCurrent;
            this.HideToolTip();
            this.toolTip = new ToolTip
            {
                OwnerDraw = info.ToolTipOwnerDraw,
                IsBalloon = info.IsBalloon,
                StripAmpersands = info.StripAmpersands,
                UseAnimation = info.UseAnimation,
                UseFading = info.UseAnimation,
                ToolTipIcon = info.Icon,
                ToolTipTitle = info.Title
            };

            if (!info.BackColor.IsEmpty)
            {
                this.toolTip.BackColor = info.BackColor;
            }

            if (!info.ForeColor.IsEmpty)
            {
                this.toolTip.ForeColor = info.ForeColor;
            }

            this.toolTip.Popup += (sender, e) => this.RaisePopupToolTip(e);
            this.toolTip.Draw += (sender, e) => this.RaiseDrawToolTip(e);
            this.toolTip.Show(info.Text, this, new Point(this.toolTipLocation.X, this.toolTipLocation.Y + 20), this.toolTip.AutoPopDelay);
        }

        /// <summary>
        /// The tooltip shown now, or null.
        /// </summary>
        internal ToolTip ToolTipShown
        {
            get { return this.toolTip; }
        }

        private void HideToolTip()
        {
            this.toolTipTimer.Stop();
            if (this.toolTip != null)
            {
                this.toolTip.Hide(this);
                this.toolTip.Dispose();
                this.toolTip = null;
            }
        }

        /// <summary>
        /// The tooltip at a client point and the area it covers there: the smallest matching area
        /// among the tips of the column header, group header, item and cell under the point (each
        /// kind only while its ShowToolTips… switch is on), else the control's ToolTipInfo.
        /// </summary>
        internal BetterListViewToolTipInfo GetToolTipAt(Point location, out Rectangle area)
        {
            BetterListViewHitTestInfo hitTest = this.HitTest(location);
            BetterListViewToolTipInfo found = null;
            area = Rectangle.Empty;

            if (hitTest.ColumnHeader != null && this.showToolTipsColumns)
            {
                BetterListViewColumnHeaderBounds bounds = this.BuildColumnHeaderBounds(hitTest.ColumnHeader);
                FindToolTip(hitTest.ColumnHeader, location, bounds.BoundsOuter, bounds.BoundsOuter, ref found, ref area, part =>
                    part == BetterListViewToolTipLocation.ColumnHeaderImage ? bounds.BoundsImage :
                    part == BetterListViewToolTipLocation.ColumnHeaderText ? bounds.BoundsText :
                    part == BetterListViewToolTipLocation.ColumnHeaderBorder ? bounds.BoundsBorder :
                    part == BetterListViewToolTipLocation.ColumnHeaderSortGlyph ? bounds.BoundsSortGlyph : Rectangle.Empty);
            }

            if (hitTest.Group != null && this.showToolTipsGroups)
            {
                BetterListViewGroupBounds bounds = this.GetGroupBounds(hitTest.Group);
                FindToolTip(hitTest.Group, location, bounds.BoundsOuter, bounds.BoundsInner, ref found, ref area, part =>
                    part == BetterListViewToolTipLocation.GroupExpandButton ? bounds.BoundsExpandButton :
                    part == BetterListViewToolTipLocation.GroupImage ? bounds.BoundsImage :
                    part == BetterListViewToolTipLocation.GroupText ? bounds.BoundsText : Rectangle.Empty);
            }

            if (hitTest.Item != null)
            {
                BetterListViewItemBounds bounds = this.GetItemBounds(hitTest.Item);
                if (this.showToolTips)
                {
                    FindToolTip(hitTest.Item, location, bounds.BoundsOuter, bounds.BoundsInner, ref found, ref area, part =>
                        part == BetterListViewToolTipLocation.ItemExpandButton ? bounds.BoundsExpandButton :
                        part == BetterListViewToolTipLocation.ItemImage ? bounds.BoundsImage :
                        part == BetterListViewToolTipLocation.ChildItemCheckBox ? bounds.BoundsCheckBox :
                        part == BetterListViewToolTipLocation.ChildItemText ? bounds.BoundsText : Rectangle.Empty);
                }

                if (hitTest.SubItem != null && this.showToolTipsSubItems && hitTest.SubItem.Index < bounds.SubItemBounds.Count)
                {
                    BetterListViewSubItemBounds cell = bounds.SubItemBounds[hitTest.SubItem.Index];
                    FindToolTip(hitTest.SubItem, location, cell.BoundsOuter, cell.BoundsInner, ref found, ref area, part =>
                        part == BetterListViewToolTipLocation.SubItemImage ? cell.BoundsImage :
                        part == BetterListViewToolTipLocation.SubItemText ? cell.BoundsText : Rectangle.Empty);
                }
            }

            if (found == null && this.showToolTips && this.toolTipInfo != null)
            {
                Rectangle client = this.ClientRectangle;
                area = this.toolTipInfo.Location == BetterListViewToolTipLocation.Custom ? this.toolTipInfo.CustomBounds : client;
                found = area.Contains(location) ? this.toolTipInfo : null;
            }

            return found;
        }

        /// <summary>
        /// Takes the element's tooltip whose area contains the point when it is smaller than the
        /// one found so far. ClientArea and Screen cover the whole element, Custom a rectangle
        /// from the origin, the rest the part given by 'part'.
        /// </summary>
        private static void FindToolTip(
            BetterListViewElementBase element, Point location, Rectangle whole, Rectangle origin,
            ref BetterListViewToolTipInfo found, ref Rectangle area, Func<BetterListViewToolTipLocation, Rectangle> part)
        {
            if (!element.HasToolTips)
            {
                return;
            }

            for (int i = 0; i < element.ToolTips.Count; i++)
            {
                BetterListViewToolTipInfo info = element.ToolTips[i];
                Rectangle bounds;
                switch (info.Location)
                {
                    case BetterListViewToolTipLocation.ClientArea:
                    case BetterListViewToolTipLocation.Screen:
                        bounds = whole;
                        break;

                    case BetterListViewToolTipLocation.Custom:
                        bounds = info.CustomBounds;
                        bounds.Offset(origin.Location);
                        break;

                    default:
                        bounds = part(info.Location);
                        break;
                }

                if (bounds.Contains(location) && (found == null || bounds.Width * bounds.Height < area.Width * area.Height))
                {
                    found = info;
                    area = bounds;
                }
            }
        }

        #endregion

        #region Context menus

        /// <summary>
        /// A right-click opens the menu of the element under the mouse.
        /// </summary>
        partial void ContextMenuOnMouseUp(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            ContextMenuStrip menu = this.GetContextMenu(hitTest);
            if (menu != null)
            {
                this.HideToolTip();
                menu.Show(this, e.Location);
            }

            handled = true;
        }

        /// <summary>
        /// The menu a right-click at a client point opens, or null.
        /// </summary>
        internal ContextMenuStrip GetContextMenuAt(Point location)
        {
            return this.GetContextMenu(this.HitTest(location));
        }

        /// <summary>
        /// The column, group or item menu of the element hit; the control's ContextMenuStrip
        /// for the rest (and for elements without a menu of their own).
        /// </summary>
        private ContextMenuStrip GetContextMenu(BetterListViewHitTestInfo hitTest)
        {
            ContextMenuStrip menu = hitTest.ColumnHeader != null
                ? this.ContextMenuStripColumns
                : (hitTest.Group != null ? this.ContextMenuStripGroups : (hitTest.Item != null ? this.ContextMenuStripItems : null));
            return menu ?? this.ContextMenuStrip;
        }

        /// <summary>
        /// Mouse right-clicks open their menu in ContextMenuOnMouseUp, so the control's own
        /// opening of ContextMenuStrip is skipped for them (keyboard requests still pass).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WmContextMenu && m.LParam.ToInt64() != -1)
            {
                return;
            }

            base.WndProc(ref m);
        }

        #endregion
    }
}
