// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, painting part: the redraw entry point, the owner-draw hooks and events.
// The drawing itself is still a placeholder (background only).
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private BetterListViewInvalidationInfo invalidationInfo = new BetterListViewInvalidationInfo(Rectangle.Empty);

        public event BetterListViewDrawItemEventHandler DrawItem;

        public event BetterListViewDrawItemBackgroundEventHandler DrawItemBackground;

        public event BetterListViewDrawGroupBackgroundEventHandler DrawGroupBackground;

        /// <summary>
        /// What the current repaint covers. Never null.
        /// </summary>
        protected BetterListViewInvalidationInfo InvalidationInfo
        {
            get { return this.invalidationInfo; }
        }

        /// <summary>
        /// The client area without the border.
        /// </summary>
        protected Rectangle ClientRectangleInner
        {
            get { return this.ClientRectangle; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle clip = e.ClipRectangle;
            this.invalidationInfo = new BetterListViewInvalidationInfo(
                clip.Contains(this.ClientRectangle) ? Rectangle.Empty : clip);

            this.DrawingRedrawCore(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Performs the whole redraw of the control.
        /// </summary>
        protected virtual void DrawingRedrawCore(Graphics graphics)
        {
            this.EnsureLayout();
            this.OnDrawBackground(new BetterListViewDrawBackgroundEventArgs(graphics, this.ClientRectangleInner));
        }

        /// <summary>
        /// Paints the control background; an override that does not call base replaces it.
        /// </summary>
        protected virtual void OnDrawBackground(BetterListViewDrawBackgroundEventArgs eventArgs)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                eventArgs.Graphics.FillRectangle(brush, eventArgs.BackgroundBounds);
            }
        }

        /// <summary>
        /// Draws an item's background, then raises DrawItemBackground.
        /// </summary>
        protected virtual void OnDrawItemBackground(BetterListViewDrawItemBackgroundEventArgs eventArgs)
        {
            BetterListViewDrawItemBackgroundEventHandler handler = this.DrawItemBackground;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Draws an item as the DrawText/DrawImage/DrawSelection flags allow, then raises DrawItem
        /// (subscribers paint on top).
        /// </summary>
        protected virtual void OnDrawItem(BetterListViewDrawItemEventArgs eventArgs)
        {
            BetterListViewDrawItemEventHandler handler = this.DrawItem;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Draws a group header's background, then raises DrawGroupBackground.
        /// </summary>
        protected virtual void OnDrawGroupBackground(BetterListViewDrawGroupBackgroundEventArgs eventArgs)
        {
            BetterListViewDrawGroupBackgroundEventHandler handler = this.DrawGroupBackground;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Draws a group header as the DrawExpandButton/DrawSeparator flags allow.
        /// </summary>
        protected virtual void OnDrawGroup(BetterListViewDrawGroupEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Draws a column header.
        /// </summary>
        protected virtual void OnDrawColumnHeader(BetterListViewDrawColumnHeaderEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Repaints the area of one item (placeholder: the whole control).
        /// </summary>
        internal void InvalidateItem(BetterListViewItem item)
        {
            this.RequestRepaint();
        }
    }
}
