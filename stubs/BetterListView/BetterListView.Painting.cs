// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, painting part: the redraw entry point, the owner-draw hooks and events,
// and a plain renderer (background image, group headers, items, grid lines, column headers,
// empty text).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private static readonly Color ColorGridLines = Color.FromArgb(226, 226, 226);

        private BetterListViewInvalidationInfo invalidationInfo = new BetterListViewInvalidationInfo(Rectangle.Empty);

        public event BetterListViewDrawItemEventHandler DrawItem;

        // Hook for the drag-drop part: drawn after the items.
        partial void PaintInsertionMark(Graphics graphics);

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
            // Here the stub returns the whole ClientRectangle with no border width taken off, so
            // painting reaches the control edges, unlike the library's ClientRectangleInner, which
            // leaves out the area its drawn border takes.
            get { return this.ClientRectangle; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Everything, the background included, is painted by DrawingRedrawCore.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Drawing stays inside the repainted area, so a partial repaint leaves the rest as is.
            Rectangle clip = Rectangle.Intersect(e.ClipRectangle, this.ClientRectangle);
            if (clip.Width <= 0 || clip.Height <= 0)
            {
                return;
            }

            this.invalidationInfo = new BetterListViewInvalidationInfo(clip == this.ClientRectangle ? Rectangle.Empty : clip);
            e.Graphics.SetClip(clip);
            this.DrawingRedrawCore(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Performs the whole redraw of the control: background, group headers and items of the
        /// repainted area, grid lines, insertion mark, column headers and the empty text.
        /// </summary>
        protected virtual void DrawingRedrawCore(Graphics graphics)
        {
            this.EnsureLayout();
            this.OnDrawBackground(new BetterListViewDrawBackgroundEventArgs(graphics, this.ClientRectangleInner));

            Rectangle content = this.ContentRectangle;
            Rectangle region = content;
            GraphicsState state = graphics.Save();
            graphics.SetClip(content, CombineMode.Intersect);

            int top = region.Top - this.headerHeight + this.scrollOffset.Y;
            int bottom = region.Bottom - this.headerHeight + this.scrollOffset.Y;
            int last = -1;
            for (int i = this.FindFirstElement(top); i < this.elements.Count && this.elements[i].Slot.Top < bottom; i++)
            {
                this.DrawElement(graphics, this.elements[i]);
                last = i;
            }

            if (this.gridLines == BetterListViewGridLines.Light && this.view == BetterListViewView.Details)
            {
                this.DrawGridLines(graphics, content, last);
            }

            this.PaintInsertionMark(graphics);
            graphics.Restore(state);

            if (this.columnsVisible)
            {
                this.DrawColumnHeaders(graphics);
            }

            if (this.items.Count == 0 && this.emptyText != null)
            {
                this.DrawEmptyText(graphics, content);
            }
        }

        /// <summary>
        /// Paints the control background (BackColor, then the background image); an override that
        /// does not call base replaces it.
        /// </summary>
        protected virtual void OnDrawBackground(BetterListViewDrawBackgroundEventArgs eventArgs)
        {
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                eventArgs.Graphics.FillRectangle(brush, eventArgs.BackgroundBounds);
            }

            if (this.BackgroundImage != null && this.backgroundImageOpacity != 0)
            {
                this.DrawBackgroundImage(eventArgs.Graphics, eventArgs.BackgroundBounds);
            }
        }

        /// <summary>
        /// Fills the item's BackColor, then raises DrawItemBackground.
        /// </summary>
        protected virtual void OnDrawItemBackground(BetterListViewDrawItemBackgroundEventArgs eventArgs)
        {
            if (!eventArgs.Item.BackColor.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(eventArgs.Item.BackColor))
                {
                    eventArgs.Graphics.FillRectangle(brush, eventArgs.ItemBounds.BoundsOuter);
                }
            }

            // Sorted-column tint (sorting part).
            this.PaintSortedColumns(eventArgs.Graphics, eventArgs.ItemBounds);

            BetterListViewDrawItemBackgroundEventHandler handler = this.DrawItemBackground;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Draws an item as the DrawText/DrawImage/DrawSelection flags allow (expand button and
        /// check box always), then raises DrawItem (subscribers paint on top).
        /// </summary>
        protected virtual void OnDrawItem(BetterListViewDrawItemEventArgs eventArgs)
        {
            Graphics graphics = eventArgs.Graphics;
            BetterListViewItem item = eventArgs.Item;
            BetterListViewItemBounds bounds = eventArgs.ItemBounds;
            BetterListViewItemStates state = eventArgs.ItemStateInfo.ItemState;
            bool active;

            if (eventArgs.DrawSelection)
            {
                if ((state & BetterListViewItemStates.Selected) != 0 && this.IsSelectionVisible(out active))
                {
                    DrawHighlight(graphics, bounds.BoundsOuter, active ? 96 : 40, active ? SystemColors.Highlight : SystemColors.GrayText);
                }

                if ((state & BetterListViewItemStates.Focused) != 0 && this.Focused)
                {
                    ControlPaint.DrawFocusRectangle(graphics, bounds.BoundsOuter);
                }
            }

            if (!bounds.BoundsExpandButton.IsEmpty)
            {
                DrawExpandButton(graphics, bounds.BoundsExpandButton, item.IsExpanded);
            }

            if (!bounds.BoundsCheckBox.IsEmpty)
            {
                // Two-state boxes show an indeterminate state as checked.
                Rectangle box = bounds.BoundsCheckBox;
                bool indeterminate = item.CheckState == CheckState.Indeterminate && this.checkBoxes != BetterListViewCheckBoxes.TwoState;
                ControlPaint.DrawCheckBox(graphics, box, item.CheckState == CheckState.Unchecked || indeterminate ? ButtonState.Flat : ButtonState.Flat | ButtonState.Checked);
                if (indeterminate)
                {
                    graphics.FillRectangle(SystemBrushes.ControlText, box.X + 3, box.Y + 3, box.Width - 6, box.Height - 6);
                }
            }

            if (eventArgs.DrawImage && !bounds.BoundsImage.IsEmpty)
            {
                this.DrawItemImage(graphics, item, bounds.BoundsImage);
            }

            if (eventArgs.DrawText)
            {
                this.DrawItemTexts(graphics, item, bounds);
            }

            BetterListViewDrawItemEventHandler handler = this.DrawItem;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Draws the header highlight (mouse over a highlighting header) and the focus rectangle,
        /// then raises DrawGroupBackground.
        /// </summary>
        protected virtual void OnDrawGroupBackground(BetterListViewDrawGroupBackgroundEventArgs eventArgs)
        {
            if (eventArgs.Group == this.hotGroup && this.HasGroupBehavior(BetterListViewGroupHeaderBehavior.DisplayHighlight | BetterListViewGroupHeaderBehavior.HighlightOnMouseOver))
            {
                DrawHighlight(eventArgs.Graphics, eventArgs.GroupBounds.BoundsSelection, 40, SystemColors.Highlight);
            }

            if (eventArgs.Group == this.focusedGroup && this.Focused)
            {
                ControlPaint.DrawFocusRectangle(eventArgs.Graphics, eventArgs.GroupBounds.BoundsSelection);
            }

            BetterListViewDrawGroupBackgroundEventHandler handler = this.DrawGroupBackground;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Draws a group header: expand button and separator as the flags allow, image and text.
        /// </summary>
        protected virtual void OnDrawGroup(BetterListViewDrawGroupEventArgs eventArgs)
        {
            Graphics graphics = eventArgs.Graphics;
            BetterListViewGroup group = eventArgs.Group;
            BetterListViewGroupBounds bounds = eventArgs.GroupBounds;

            if (eventArgs.DrawExpandButton && !bounds.BoundsExpandButton.IsEmpty)
            {
                DrawExpandButton(graphics, bounds.BoundsExpandButton, group.IsExpanded);
            }

            if (group.Image != null)
            {
                graphics.DrawImage(group.Image, bounds.BoundsImage);
            }

            Color color = group.ForeColor.IsEmpty ? SystemColors.HotTrack : group.ForeColor;
            DrawText(graphics, group.Header, group.Font, color, bounds.BoundsText, TextAlignmentHorizontal.Left, TextAlignmentVertical.Middle, TextTrimming.EllipsisCharacter, BetterListViewTextWrapping.None, false, int.MaxValue);

            if (eventArgs.DrawSeparator && bounds.BoundsText.Right + 8 < bounds.BoundsInner.Right - 4)
            {
                int y = bounds.BoundsInner.Top + bounds.BoundsInner.Height / 2;
                using (Pen pen = new Pen(Color.FromArgb(128, color)))
                {
                    graphics.DrawLine(pen, bounds.BoundsText.Right + 8, y, bounds.BoundsInner.Right - 4, y);
                }
            }
        }

        /// <summary>
        /// Draws a column header: face, image and text.
        /// </summary>
        protected virtual void OnDrawColumnHeader(BetterListViewDrawColumnHeaderEventArgs eventArgs)
        {
            Graphics graphics = eventArgs.Graphics;
            BetterListViewColumnHeader column = eventArgs.ColumnHeader;
            BetterListViewColumnHeaderBounds bounds = eventArgs.ColumnHeaderBounds;
            Rectangle outer = bounds.BoundsOuter;

            graphics.FillRectangle(column == this.pressedColumn ? SystemBrushes.ControlLight : SystemBrushes.Control, outer);
            graphics.DrawLine(SystemPens.ControlDark, outer.Right - 1, outer.Top + 2, outer.Right - 1, outer.Bottom - 3);
            graphics.DrawLine(SystemPens.ControlDark, outer.Left, outer.Bottom - 1, outer.Right - 1, outer.Bottom - 1);

            if (column.Image != null)
            {
                graphics.DrawImage(column.Image, bounds.BoundsImage);
            }

            DrawText(graphics, column.Text, column.Font, SystemColors.ControlText, bounds.BoundsText, column.AlignHorizontal, TextAlignmentVertical.Middle, column.TextTrimming, BetterListViewTextWrapping.Layout, false, this.layoutColumns.MaximumTextLines);
            this.PaintSortGlyph(graphics, column, bounds);
        }

        /// <summary>
        /// Repaints the area of one item.
        /// </summary>
        internal void InvalidateItem(BetterListViewItem item)
        {
            LayoutElement element;
            if (this.IsUpdating || this.LayoutDirty || !this.itemElements.TryGetValue(item, out element))
            {
                this.RequestRepaint();
                return;
            }

            this.Invalidate(this.optimizedInvalidation ? this.ToClient(element.Slot) : this.ClientRectangle);
        }

        #region Drawing helpers

        /// <summary>
        /// First element whose slot reaches below 'top' (content coordinates); slot bottoms grow
        /// in display order, but for List view's columns, which start from the first.
        /// </summary>
        private int FindFirstElement(int top)
        {
            if (this.view == BetterListViewView.List)
            {
                return 0;
            }

            int low = 0;
            int high = this.elements.Count;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (this.elements[middle].Slot.Bottom <= top)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle;
                }
            }

            return low;
        }

        private void DrawElement(Graphics graphics, LayoutElement element)
        {
            GraphicsState state = graphics.Save();
            if (element.Item == null)
            {
                BetterListViewGroupBounds bounds = this.BuildGroupBounds(element);
                this.OnDrawGroupBackground(new BetterListViewDrawGroupBackgroundEventArgs(graphics, element.Group, bounds));
                this.OnDrawGroup(new BetterListViewDrawGroupEventArgs(graphics, element.Group, bounds));
            }
            else
            {
                // Children of a combined item show the selection of their root.
                BetterListViewItem item = element.Item;
                BetterListViewItemStates itemState = item.SelectionTarget.SelectedInternal ? BetterListViewItemStates.Selected : BetterListViewItemStates.None;
                if (item == this.focusedItem)
                {
                    itemState |= BetterListViewItemStates.Focused;
                }

                BetterListViewItemBounds bounds = this.BuildItemBounds(element);
                this.OnDrawItemBackground(new BetterListViewDrawItemBackgroundEventArgs(graphics, item, bounds));
                graphics.Restore(state);
                state = graphics.Save();
                this.OnDrawItem(new BetterListViewDrawItemEventArgs(graphics, item, bounds, new BetterListViewItemStateInfo(itemState)));
            }

            graphics.Restore(state);
        }

        /// <summary>
        /// Whether selected items show as selected now, and in the active (focused) look.
        /// HideSelection off: always shown. Otherwise by HideSelectionMode: Focused = always in
        /// the active look; WhenOutOfFocus = hidden without focus; HideWhenDeactivated = shown
        /// (inactive look) unless the form is deactivated.
        /// </summary>
        private bool IsSelectionVisible(out bool active)
        {
            active = this.Focused || this.hideSelectionMode == BetterListViewHideSelectionMode.Focused;
            if (active || !this.hideSelection)
            {
                return true;
            }

            if (this.hideSelectionMode == BetterListViewHideSelectionMode.HideWhenDeactivated)
            {
                Form form = this.FindForm();
                return form == null || Form.ActiveForm == null || Form.ActiveForm == form;
            }

            return false;
        }

        private static void DrawHighlight(Graphics graphics, Rectangle bounds, int alpha, Color color)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, color)))
            using (Pen pen = new Pen(Color.FromArgb(Math.Min(255, alpha * 2), color)))
            {
                graphics.FillRectangle(brush, bounds);
                graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            }
        }

        private static void DrawExpandButton(Graphics graphics, Rectangle bounds, bool expanded)
        {
            Rectangle box = new Rectangle(bounds.X + (bounds.Width - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
            int middleX = box.X + 4;
            int middleY = box.Y + 4;
            graphics.FillRectangle(SystemBrushes.Window, box);
            graphics.DrawRectangle(SystemPens.ControlDark, box);
            graphics.DrawLine(SystemPens.ControlText, box.X + 2, middleY, box.Right - 2, middleY);
            if (!expanded)
            {
                graphics.DrawLine(SystemPens.ControlText, middleX, box.Y + 2, middleX, box.Bottom - 2);
            }
        }

        private void DrawItemImage(Graphics graphics, BetterListViewItem item, Rectangle bounds)
        {
            int imageListIndex;
            Image image = this.GetItemImageSource(item, out imageListIndex);
            if (image != null)
            {
                // Scaled down to fit the slot, keeping the aspect ratio, and centred.
                float scale = Math.Min(1f, Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height));
                Size size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                graphics.DrawImage(image, new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height));
            }
            else if (imageListIndex >= 0)
            {
                this.imageList.Draw(graphics, bounds.X, bounds.Y, bounds.Width, bounds.Height, imageListIndex);
            }

            BetterListViewLayoutItems layout = this.LayoutItemsCurrent;
            if (layout.ImageBorderType != ImageBorderType.Normal && layout.ImageBorderType != ImageBorderType.RoundedShadow)
            {
                return;
            }

            int thickness = layout.ImageBorderThickness;
            Rectangle frame = Rectangle.Inflate(bounds, thickness, thickness);
            if (layout.ImageBorderType == ImageBorderType.RoundedShadow)
            {
                // Only the part beside the frame, so the image keeps its colours.
                using (Region shadow = new Region(new Rectangle(frame.X + Painter.ShadowSize, frame.Y + Painter.ShadowSize, frame.Width, frame.Height)))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(64, Color.Black)))
                {
                    shadow.Exclude(frame);
                    graphics.FillRegion(brush, shadow);
                }
            }

            using (Region border = new Region(frame))
            {
                border.Exclude(bounds);
                graphics.FillRegion(SystemBrushes.ControlDark, border);
            }
        }

        private void DrawItemTexts(Graphics graphics, BetterListViewItem item, BetterListViewItemBounds bounds)
        {
            bool vertical = this.view == BetterListViewView.LargeIcon || this.view == BetterListViewView.Thumbnails;
            for (int i = 0; i < bounds.SubItemBounds.Count && i < item.SubItems.Count; i++)
            {
                BetterListViewSubItem subItem = item.SubItems[i];
                BetterListViewSubItemBounds cell = bounds.SubItemBounds[i];
                if (!cell.BoundsImage.IsEmpty)
                {
                    graphics.DrawImage(subItem.Image, cell.BoundsImage);
                }

                string text = subItem.Text;
                if (this.view == BetterListViewView.Tiles)
                {
                    for (int j = 1; j < item.SubItems.Count; j++)
                    {
                        text += Environment.NewLine + item.SubItems[j].Text;
                    }
                }

                DrawText(
                    graphics, text, subItem.Font, subItem.ForeColor, cell.BoundsText,
                    vertical ? TextAlignmentHorizontal.Center : subItem.AlignHorizontal,
                    vertical ? TextAlignmentVertical.Top : subItem.AlignVertical,
                    subItem.TextTrimming, subItem.TextWrapping, subItem.HotkeyPrefix, this.GetMaximumTextLines(subItem, i));
            }
        }

        /// <summary>
        /// Draws text in the bounds: at most maximumLines lines (wrapped unless None), aligned and
        /// trimmed as given.
        /// </summary>
        internal static void DrawText(
            Graphics graphics, string text, Font font, Color color, Rectangle bounds,
            TextAlignmentHorizontal alignHorizontal, TextAlignmentVertical alignVertical,
            TextTrimming trimming, BetterListViewTextWrapping wrapping, bool hotkeyPrefix, int maximumLines)
        {
            if (string.IsNullOrEmpty(text) || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            // The lines are placed here (LineAlignment stays Near); a third of a line of slack
            // keeps descenders, LineLimit drops partial lines.
            int lines = MeasureTextLines(text, font, bounds.Width, wrapping, maximumLines);
            bool singleLines = lines == 1 || wrapping == BetterListViewTextWrapping.None;
            if (singleLines && trimming != TextTrimming.None)
            {
                text = string.Join("\n", Array.ConvertAll(text.Replace("\r", string.Empty).Split('\n'), line => TrimLine(line, font, bounds.Width, trimming)));
            }

            int lineHeight = LineHeight(font);
            int top = alignVertical == TextAlignmentVertical.Top ? bounds.Y : bounds.Y + Math.Max(0, (bounds.Height - lines * lineHeight) / 2);
            int height = Math.Min(bounds.Bottom - top, TextHeight(lines, font));

            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(color))
            {
                format.Alignment = alignHorizontal == TextAlignmentHorizontal.Center
                    ? StringAlignment.Center
                    : (alignHorizontal == TextAlignmentHorizontal.Right ? StringAlignment.Far : StringAlignment.Near);
                format.Trimming = singleLines ? StringTrimming.None : GetStringTrimming(trimming);
                format.HotkeyPrefix = hotkeyPrefix ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.None;
                if (lines == 1 || wrapping == BetterListViewTextWrapping.None)
                {
                    format.FormatFlags |= StringFormatFlags.NoWrap;
                }

                if (height >= lineHeight)
                {
                    format.FormatFlags |= StringFormatFlags.LineLimit;
                }

                graphics.DrawString(text, font, brush, new Rectangle(bounds.X, top, bounds.Width, height), format);
            }
        }

        /// <summary>
        /// Cuts one line to the width as the trimming says (whole characters or words, with an
        /// ellipsis at the end or, for paths, before the last path part); done here because
        /// the drawing library does not trim unwrapped lines on every platform.
        /// </summary>
        private static string TrimLine(string line, Font font, int width, TextTrimming trimming)
        {
            if (MeasureTextWidth(line, font) <= width)
            {
                return line;
            }

            bool words = trimming == TextTrimming.TrimWord || trimming == TextTrimming.EllipsisWord;
            string ellipsis = trimming == TextTrimming.EllipsisCharacter || trimming == TextTrimming.EllipsisWord || trimming == TextTrimming.EllipsisPath ? "..." : string.Empty;
            int cut = trimming == TextTrimming.EllipsisPath ? line.LastIndexOfAny(new char[] { '\\', '/' }) : -1;
            string tail = cut > 0 ? line.Substring(cut) : string.Empty;
            int end = cut > 0 ? cut : line.Length;

            // The longest start that fits (binary search), then back to a word boundary.
            int low = 0;
            int high = end;
            while (low < high)
            {
                int middle = (low + high + 1) / 2;
                if (MeasureTextWidth(line.Substring(0, middle) + ellipsis + tail, font) <= width)
                {
                    low = middle;
                }
                else
                {
                    high = middle - 1;
                }
            }

            while (words && low > 0 && low < end && !char.IsWhiteSpace(line[low]))
            {
                low--;
            }

            return line.Substring(0, low).TrimEnd() + ellipsis + tail;
        }

        private static StringTrimming GetStringTrimming(TextTrimming trimming)
        {
            switch (trimming)
            {
                case TextTrimming.None:
                    return StringTrimming.None;
                case TextTrimming.TrimWord:
                    return StringTrimming.Word;
                case TextTrimming.EllipsisCharacter:
                    return StringTrimming.EllipsisCharacter;
                case TextTrimming.EllipsisWord:
                    return StringTrimming.EllipsisWord;
                case TextTrimming.EllipsisPath:
                    return StringTrimming.EllipsisPath;
                default:
                    return StringTrimming.Character;
            }
        }

        /// <summary>
        /// Light lines under every drawn item row and at every column's right edge.
        /// </summary>
        private void DrawGridLines(Graphics graphics, Rectangle content, int lastDrawn)
        {
            int right = Math.Min(content.Right, this.ToClient(new Rectangle(0, 0, this.contentSize.Width, 0)).Right);
            int bottom = content.Bottom;
            using (Pen pen = new Pen(ColorGridLines))
            {
                for (int i = this.FindFirstElement(content.Top - this.headerHeight + this.scrollOffset.Y); i <= lastDrawn; i++)
                {
                    if (this.elements[i].Item != null)
                    {
                        Rectangle slot = this.ToClient(this.elements[i].Slot);
                        graphics.DrawLine(pen, content.Left, slot.Bottom - 1, right, slot.Bottom - 1);
                    }
                }

                for (int i = 0; i < this.columns.Count; i++)
                {
                    int x = this.ToClient(new Rectangle(this.columnOffsets[i] + this.columns[i].Width - 1, 0, 0, 0)).X;
                    graphics.DrawLine(pen, x, content.Top, x, bottom);
                }
            }
        }

        private void DrawColumnHeaders(Graphics graphics)
        {
            Rectangle client = this.ClientRectangleInner;
            Rectangle area = new Rectangle(client.X, client.Y, client.Width - this.barWidth, this.headerHeight);
            graphics.FillRectangle(SystemBrushes.Control, area);
            foreach (BetterListViewColumnHeader column in this.columns)
            {
                BetterListViewColumnHeaderBounds bounds = this.BuildColumnHeaderBounds(column);
                if (bounds.BoundsOuter.Right < area.Left || bounds.BoundsOuter.Left > area.Right)
                {
                    continue;
                }

                GraphicsState state = graphics.Save();
                graphics.SetClip(area, CombineMode.Intersect);
                this.OnDrawColumnHeader(new BetterListViewDrawColumnHeaderEventArgs(graphics, column, bounds));
                graphics.Restore(state);
            }
        }

        private void DrawEmptyText(Graphics graphics, Rectangle content)
        {
            Font font = this.emptyText.Font ?? this.Font;
            Color color = this.emptyText.Color.IsEmpty ? SystemColors.GrayText : this.emptyText.Color;
            Rectangle bounds = Rectangle.FromLTRB(content.Left, content.Top + 16, content.Right, content.Bottom);
            DrawText(graphics, this.emptyText.Text, font, color, bounds, TextAlignmentHorizontal.Center, TextAlignmentVertical.Top, TextTrimming.EllipsisCharacter, BetterListViewTextWrapping.Layout, false, int.MaxValue);
        }

        /// <summary>
        /// Draws BackgroundImage per BackgroundImageLayout (None: at BackgroundImageAlignment,
        /// Tile, Center, Stretch, Zoom) with BackgroundImageOpacity as alpha.
        /// </summary>
        private void DrawBackgroundImage(Graphics graphics, Rectangle bounds)
        {
            Image image = this.BackgroundImage;
            Size size = image.Size;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = this.backgroundImageOpacity / 255f });
                switch (this.BackgroundImageLayout)
                {
                    case ImageLayout.Tile:
                        for (int y = bounds.Top; y < bounds.Bottom; y += size.Height)
                        {
                            for (int x = bounds.Left; x < bounds.Right; x += size.Width)
                            {
                                DrawImage(graphics, image, new Rectangle(new Point(x, y), size), attributes);
                            }
                        }

                        break;

                    case ImageLayout.Center:
                        DrawImage(graphics, image, new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height), attributes);
                        break;

                    case ImageLayout.Stretch:
                        DrawImage(graphics, image, bounds, attributes);
                        break;

                    case ImageLayout.Zoom:
                        float scale = Math.Min((float)bounds.Width / size.Width, (float)bounds.Height / size.Height);
                        Size zoomed = new Size((int)(size.Width * scale), (int)(size.Height * scale));
                        DrawImage(graphics, image, new Rectangle(bounds.X + (bounds.Width - zoomed.Width) / 2, bounds.Y + (bounds.Height - zoomed.Height) / 2, zoomed.Width, zoomed.Height), attributes);
                        break;

                    default:
                        DrawImage(graphics, image, new Rectangle(Align(bounds, size, this.backgroundImageAlignment), size), attributes);
                        break;
                }
            }
        }

        private static void DrawImage(Graphics graphics, Image image, Rectangle bounds, ImageAttributes attributes)
        {
            graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }

        private static Point Align(Rectangle bounds, Size size, ContentAlignment alignment)
        {
            int x = bounds.X;
            int y = bounds.Y;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                x += (bounds.Width - size.Width) / 2;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x = bounds.Right - size.Width;
            }

            if ((alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                y += (bounds.Height - size.Height) / 2;
            }
            else if ((alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y = bounds.Bottom - size.Height;
            }

            return new Point(x, y);
        }

        #endregion
    }
}
