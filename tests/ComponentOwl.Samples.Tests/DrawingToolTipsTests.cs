/*
 * Tests of tooltips, context menus, owner drawing, image and text layout, each running a sample
 * inside a CoreHost window. Positions come from the list's laid-out bounds (GetItemBounds,
 * GetColumnHeaderBounds, GetGroupBounds). Tooltips are read through GetToolTipAt, and input is
 * sent by calling protected Control handlers through reflection. Drawing is checked on bitmaps
 * from host.Paint, with brightness and colour thresholds for "ink". WaitFor pumps the message loop
 * where a result arrives asynchronously, such as a shown tooltip or a real key state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ComponentOwl.BetterListView;
using ComponentOwl.BetterListViewSamplesExplorer;

using Xunit;

using ListView = ComponentOwl.BetterListView.BetterListView;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// Tooltips, context menus, owner drawing and text/image layout, driven through the samples
    /// that use them.
    /// </summary>
    public class DrawingToolTipsTests
    {
        [Fact]
        public void ToolTipsSampleNamesEveryElementPartAndTheCustomSquare()
        {
            using (CoreHost host = new CoreHost(typeof(ToolTipsSampleControl)))
            {
                ListView list = host.List;
                BetterListViewColumnHeaderBounds column = list.GetColumnHeaderBounds(list.Columns[0]);
                BetterListViewGroupBounds group = list.GetGroupBounds(list.Groups[0]);
                BetterListViewItemBounds item = list.GetItemBounds(list.Items[0]);
                BetterListViewItemBounds child = list.GetItemBounds(list.Items[0].ChildItems[0]);
                BetterListViewItemBounds custom = list.GetItemBounds(list.Items[1]);
                // Each rectangle matches, by position, the expected name below. The header border
                // is a 1×2 strip two pixels left of the header's right edge. The custom square is
                // 16×16 at item 1's inner top-left, because custom tooltip bounds are relative to
                // the element's corner. The last 1×1 rectangle sits near the bottom-left, in the
                // empty client area.
                Rectangle[] parts =
                {
                    column.BoundsImage, column.BoundsText, new Rectangle(column.BoundsOuter.Right - 2, column.BoundsOuter.Top, 1, 2), column.BoundsSortGlyph,
                    group.BoundsExpandButton, group.BoundsImage, group.BoundsText, item.BoundsExpandButton, item.BoundsImage,
                    child.BoundsCheckBox, child.BoundsText, item.SubItemBounds[1].BoundsImage, item.SubItemBounds[1].BoundsText,
                    new Rectangle(custom.BoundsInner.Location, new Size(16, 16)), new Rectangle(10, list.ClientSize.Height - 10, 1, 1)
                };

                // Every part is probed at its centre. The last entry is the client-area tooltip,
                // whose text spans two lines.
                Assert.Equal(
                    new[]
                    {
                        "column header image", "column header text", "column header border", "column header sort glyph",
                        "group expand button", "group image", "group text", "item expand button", "item image",
                        "child item check box", "child item text", "sub-item image", "sub-item text",
                        "ToolTip on custom location", "Customized ToolTip on client area." + Environment.NewLine + "Such customized ToolTips can be used anywhere else."
                    },
                    parts.Select(part => TipAt(list, host.Center(part))));
            }
        }

        [Fact]
        public void HoveringShowsTheOwnerDrawnTipThroughDrawToolTipAndTheStyledClientTip()
        {
            using (CoreHost host = new CoreHost(typeof(ToolTipsSampleControl)))
            {
                ListView list = host.List;
                List<string> events = new List<string>();
                list.PopupToolTip += (sender, e) => events.Add("popup");
                list.DrawToolTip += (sender, e) => events.Add("draw:" + e.ToolTipText);

                Point ownerDrawn = host.Center(list.GetItemBounds(list.Items[1]).SubItemBounds[1].BoundsText);
                // Hovering item 1's sub-item text shows an owner-drawn tooltip, so DrawToolTip
                // must fire with its text.
                Send(list, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, ownerDrawn.X, ownerDrawn.Y, 0));
                // The recorded events are joined into the failure message to show what did happen.
                Assert.True(WaitFor(() => events.Contains("draw:Owner-drawn ToolTip text.")), string.Join(",", events));
                Assert.True(list.ToolTipShown.OwnerDraw);

                Send(list, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, list.ClientSize.Height - 10, 0));
                // Moving to the empty area replaces the owner-drawn tip with the styled
                // client-area one.
                Assert.True(WaitFor(() => list.ToolTipShown != null && !list.ToolTipShown.OwnerDraw));
                ToolTip tip = list.ToolTipShown;
                // The title, icon, colours and balloon flag are compared as one array, so a
                // failure shows every value at once.
                Assert.Equal(new object[] { "Title", ToolTipIcon.Info, Color.DarkGreen, Color.LightCoral, true }, new object[] { tip.ToolTipTitle, tip.ToolTipIcon, tip.BackColor, tip.ForeColor, tip.IsBalloon });
                // Two popups are expected, one for each tooltip shown.
                Assert.Equal(2, events.Count(text => text == "popup"));

                // Leaving the list must hide the shown tooltip.
                Send(list, "OnMouseLeave", EventArgs.Empty);
                Assert.Null(list.ToolTipShown);
            }
        }

        [Fact]
        public void EachShowSwitchGatesItsKindAndTheListTipIsTheFallback()
        {
            using (CoreHost host = new CoreHost(typeof(ToolTipsSampleControl)))
            {
                ListView list = host.List;
                Point column = host.Center(list.GetColumnHeaderBounds(list.Columns[0]).BoundsText);
                Point group = host.Center(list.GetGroupBounds(list.Groups[0]).BoundsText);
                Point subItem = host.Center(list.GetItemBounds(list.Items[0]).SubItemBounds[1].BoundsText);
                Point item = host.Center(list.GetItemBounds(list.Items[0]).BoundsImage);
                Point empty = new Point(10, list.ClientSize.Height - 10);
                // The client-area text is read before any switch changes, as the expected
                // fallback.
                string client = TipAt(list, empty);
                list.ShowToolTipsColumns = false;
                list.ShowToolTipsGroups = false;
                list.ShowToolTipsSubItems = false;
                // With the column, group and sub-item switches off, those points give the
                // client-area tip. The item image keeps its own tip because item tooltips stay on.
                Assert.Equal(new[] { client, client, client, "item image" }, new[] { column, group, subItem, item }.Select(p => TipAt(list, p)));

                list.ShowToolTips = false;
                // ShowToolTips off silences everything, the client-area fallback included.
                Assert.Equal(new string[] { null, null }, new[] { item, empty }.Select(p => TipAt(list, p)));
            }
        }

        [Fact]
        public void RightClickOpensTheMenuOfTheHeaderItemGroupOrEmptyArea()
        {
            using (CoreHost host = new CoreHost(typeof(ContextMenuSampleControl)))
            {
                ListView list = host.List;
                // Points on a header, an item, a group's text and the empty area near the bottom
                // centre, in the same order as the menus array.
                Point[] points =
                {
                    host.Center(list.GetColumnHeaderBounds(list.Columns[0]).BoundsOuter), host.At(list.Items[0]),
                    host.Center(list.GetGroupBounds(list.Groups[0]).BoundsText), new Point(list.ClientSize.Width / 2, list.ClientSize.Height - 10)
                };
                ContextMenuStrip[] menus = { list.ContextMenuStripColumns, list.ContextMenuStripItems, list.ContextMenuStripGroups, list.ContextMenuStrip };
                List<string> opened = new List<string>();
                foreach (Point point in points)
                {
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0);
                    Send(list, "OnMouseDown", e);
                    Send(list, "OnMouseUp", e);
                    // Joins the first item text of every open menu, so a click that opened two
                    // menus would fail with "a+b".
                    opened.Add(string.Join("+", menus.Where(menu => menu.Visible).Select(menu => menu.Items[0].Text)));
                    // All menus are closed before the next click, so only that click's menu
                    // counts.
                    Array.ForEach(menus, menu => menu.Close());
                }

                Assert.Equal(new[] { "Column Menu 1", "Item Menu 1", "Group Menu 1", "Common Menu 1" }, opened);
            }
        }

        [Fact]
        public void OwnerDrawSampleDrawsOnTheLaidOutBoundsAndEnlargesTheSelectedOutline()
        {
            using (CoreHost host = new CoreHost(typeof(OwnerDrawSampleControl)))
            {
                ListView list = host.List;
                Dictionary<BetterListViewItem, Rectangle> drawn = new Dictionary<BetterListViewItem, Rectangle>();
                // Records the inner bounds handed to DrawItem for each item, to compare with the
                // layout.
                list.DrawItem += (sender, e) => drawn[e.Item] = e.ItemBounds.BoundsInner;
                Bitmap plain = host.Paint();
                // Every item must be drawn exactly on its laid-out inner bounds.
                Assert.Equal(list.Items.Select(item => list.GetItemBounds(item).BoundsInner), list.Items.Select(item => drawn[item]));

                // The blue tint of the custom-background item; the outlined text grows when selected.
                Rectangle tinted = list.GetItemBounds(list.Items[3]).BoundsInner;
                Color tint = plain.GetPixel(tinted.Left + 2, tinted.Top + 2);
                // Two pixels inside item 3, blue must exceed red by more than 20.
                Assert.True(tint.B > tint.R + 20, tint.ToString());
                // The selected outline is measured over the whole spacing row, so growth beyond
                // the inner bounds still counts.
                Rectangle row = list.GetItemBounds(list.Items[2]).BoundsSpacing;
                int width = InkWidth(plain, row);
                host.Click(list.Items[2]);
                // After selection the ink width must be 1.2 to 2 times the unselected width; with
                // 50 columns before, that is 60 to 100 (integer division).
                Assert.InRange(InkWidth(host.Paint(), row), width * 6 / 5, width * 2);
            }
        }

        [Fact]
        public void OwnerDrawSampleItemsShowThroughTheBackgroundOverlay()
        {
            using (CoreHost host = new CoreHost(typeof(OwnerDrawSampleControl)))
            {
                // The 320 px image drawn over the middle of the list covers every item here.
                host.List.Size = new Size(330, 330);
                // At least one dark pixel column must show inside item 0 despite the image drawn
                // over it.
                Assert.NotEqual(0, InkWidth(host.Paint(), host.List.GetItemBounds(host.List.Items[0]).BoundsInner));
            }
        }

        [Fact]
        public void InvisibleItemsCloseUpWhenHiddenLeaveABlankSlotWhenOwnerDrawnAndReshow()
        {
            using (CoreHost host = new CoreHost(typeof(InvisibleItemsSampleControl)))
            {
                ListView list = host.List;
                // Slots are recorded before the clicks, while every item is still laid out.
                Rectangle slotTwo = list.GetItemBounds(host.Item("2 is happy!")).BoundsOuter;
                Rectangle slotEight = list.GetItemBounds(host.Item("8 is happy!")).BoundsOuter;
                Rectangle slotSeven = list.GetItemBounds(host.Item("7 is sad")).BoundsOuter;
                host.Click(host.Item("2 is happy!"));
                host.Click(host.Item("7 is sad"));
                // A hidden item has no bounds at all.
                Assert.Null(list.GetItemBounds(host.Item("2 is happy!")));
                // The next item closes up into the hidden item's slot.
                Assert.Equal(slotTwo, list.GetItemBounds(host.Item("3 is sad")).BoundsOuter);
                // Later items move up by exactly one slot height.
                Assert.Equal(slotEight.Top - slotTwo.Height, list.GetItemBounds(host.Item("8 is happy!")).BoundsOuter.Top);
                // Item 7's slot moves up by the removed slot's height. Being owner-drawn blank, it
                // must hold no ink.
                slotSeven.Offset(0, -slotTwo.Height);
                Assert.Equal(0, InkWidth(host.Paint(), slotSeven));

                ExplorerRun.Click(host.Find<Button>("Reshow all items"));
                // After reshowing, item 2 is back in its original slot.
                Assert.Equal(slotTwo, list.GetItemBounds(host.Item("2 is happy!")).BoundsOuter);
                Assert.NotEqual(0, InkWidth(host.Paint(), list.GetItemBounds(host.Item("7 is sad")).BoundsOuter));
            }
        }

        [Fact]
        public void LayoutOptionsResizeItemsAndFillTheLastChangedRegion()
        {
            using (CoreHost host = new CoreHost(typeof(LayoutSampleControl)))
            {
                ListView list = host.List;
                LayoutOptionsControl options = (LayoutOptionsControl)host.Sample.OptionsControl;
                Named<NumericUpDown>(options, "numericUpDownItemWidth").Value = 200;
                Assert.Equal(LastModifiedValue.ItemSize, options.LastModifiedValue);
                // An item width of 200 gives spacing bounds 200 wide, and the options record
                // ItemSize as last changed.
                Assert.Equal(200, list.GetItemBounds(list.Items[0]).BoundsSpacing.Width);

                Named<NumericUpDown>(options, "numericUpDownItemInnerPadding").Value = 8;
                Assert.Equal(LastModifiedValue.ItemInnerPadding, options.LastModifiedValue);
                BetterListViewItemBounds bounds = list.GetItemBounds(list.Items[0]);
                // Inner padding 8 inflates the inner bounds by 8 on every side.
                Assert.Equal(bounds.BoundsOuter, Rectangle.Inflate(bounds.BoundsInner, 8, 8));
                Bitmap bitmap = host.Paint();
                Color band = bitmap.GetPixel(bounds.BoundsOuter.Left + 4, bounds.BoundsOuter.Top + bounds.BoundsOuter.Height / 2);
                Color spacing = bitmap.GetPixel(bounds.BoundsSpacing.Right - 2, bounds.BoundsSpacing.Bottom - 2);
                // A pixel 4 px into the padding band is greenish (G exceeds R by more than 5). A
                // spacing pixel stays neutral (G equals R), so only the last changed region is
                // filled.
                Assert.True(band.G > band.R + 5 && spacing.G == spacing.R, band + " " + spacing);

                Named<NumericUpDown>(options, "numericUpDownItemOuterPadding").Value = 6;
                Assert.Equal(LastModifiedValue.ItemOuterPadding, options.LastModifiedValue);
                bounds = list.GetItemBounds(list.Items[0]);
                Assert.Equal(bounds.BoundsSpacing, Rectangle.Inflate(bounds.BoundsOuter, 6, 6));
                // Now the outer spacing, 3 px in from its left edge, carries the green fill
                // instead.
                band = host.Paint().GetPixel(bounds.BoundsSpacing.Left + 3, bounds.BoundsSpacing.Top + bounds.BoundsSpacing.Height / 2);
                Assert.True(band.G > band.R + 5, band.ToString());
                Named<NumericUpDown>(options, "numericUpDownGroupSize").Value = 100;
                Assert.Equal(LastModifiedValue.GroupSize, options.LastModifiedValue);
                // A group size of 100 gives a group selection height between 90 and 100.
                Assert.InRange(list.GetGroupBounds(list.Groups[0]).BoundsSelection.Height, 90, 100);
            }
        }

        [Fact]
        public void ThumbnailSliderAndCtrlWheelSizeImagesAndTheBorderFollowsTheOptions()
        {
            using (CoreHost host = new CoreHost(typeof(ThumbnailsSampleControl)))
            {
                ListView list = host.List;
                Control options = host.Sample.OptionsControl;
                Named<TrackBar>(options, "trackBarThumbnailSize").Value = 2;
                // Slider step 2 gives 64×64 thumbnails.
                Assert.Equal(new Size(64, 64), list.GetItemBounds(list.Items[0]).BoundsImage.Size);

                Send(list, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120));
                // A wheel without Ctrl leaves the size alone.
                Assert.Equal(64, list.GetItemBounds(list.Items[0]).BoundsImage.Width);
                Point screen = list.PointToScreen(new Point(10, 10));
                // Control.ModifierKeys reads the real keyboard state, so Ctrl is held at system
                // level by the spawned command.
                Process.Start("xdotool", "mousemove " + screen.X + " " + screen.Y + " keydown ctrl").WaitForExit();
                try
                {
                    Assert.True(WaitFor(() => Control.ModifierKeys == Keys.Control));
                    Send(list, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120));
                }
                finally
                {
                    // Ctrl is released in finally, even when an assertion fails, so later tests
                    // don't see it held.
                    Process.Start("xdotool", "keyup ctrl").WaitForExit();
                    WaitFor(() => Control.ModifierKeys == Keys.None);
                }

                // One Ctrl+wheel notch up grows the thumbnails from 64 to 96.
                Assert.Equal(96, list.GetItemBounds(list.Items[0]).BoundsImage.Width);

                Named<ComboBox>(options, "comboBoxBorderStyle").SelectedIndex = (int)ImageBorderType.Normal;
                Named<NumericUpDown>(options, "numericUpDownBorderThickness").Value = 6;
                // A Normal border of thickness 6 gives 6 on every side (GetBorderPadding). The
                // image padding comes to 10, so 4 more surround the border.
                Assert.Equal(new Padding(10), list.LayoutItemsCurrent.ImagePadding);
                Rectangle image = list.GetItemBounds(list.Items[0]).BoundsImage;
                Bitmap bitmap = host.Paint();
                // 3 px left of the image lies inside the 6 px border, so it is dark. 8 px left
                // lies outside it, so it is light.
                Assert.Equal(new[] { true, false }, new[] { 3, 8 }.Select(offset => bitmap.GetPixel(image.Left - offset, image.Top + image.Height / 2).GetBrightness() < 0.8f));
            }
        }

        [Fact]
        public void AThumbnailWiderThanTheListScrollsSideways()
        {
            using (CoreHost host = new CoreHost(typeof(ThumbnailsSampleControl)))
            {
                ListView list = host.List;
                list.FindForm().ClientSize = new Size(500, 400);
                Named<TrackBar>(host.Sample.OptionsControl, "trackBarThumbnailSize").Value = 16;
                // Single throws unless the list has exactly one horizontal scroll bar.
                HScrollBar bar = list.Controls.OfType<HScrollBar>().Single();
                Assert.True(bar.Visible);
                // Maximum − LargeChange + 1 is the furthest value a user can scroll to.
                bar.Value = bar.Maximum - bar.LargeChange + 1;
                // Scrolled fully right, the over-wide thumbnail's right edge must be inside the
                // client area.
                Assert.InRange(list.GetItemBounds(list.Items[0]).BoundsImage.Right, 0, list.ClientSize.Width);
            }
        }

        [Fact]
        public void ListViewRunsItemsDownInColumns()
        {
            using (CoreHost host = new CoreHost(typeof(CheckBoxesSampleControl)))
            {
                ListView list = host.List;
                // The combo box indices follow the BetterListViewView values, so the enum value is
                // used as the index.
                host.Options<ComboBox>().SelectedIndex = (int)BetterListViewView.List;
                Rectangle first = list.GetItemBounds(list.Items[0]).BoundsOuter;
                // Room for two items plus 8 px, so the third item must start a new column.
                list.Height = first.Height * 2 + 8;
                Rectangle second = list.GetItemBounds(list.Items[1]).BoundsOuter;
                Rectangle third = list.GetItemBounds(list.Items[2]).BoundsOuter;
                Assert.True(second.Left == first.Left && second.Top > first.Top, second.ToString());
                Assert.True(third.Left > first.Left && third.Top == first.Top, third.ToString());
                // Hit testing must agree with the column layout.
                Assert.Same(list.Items[2], list.GetItemAt(host.Center(third)));
            }
        }

        [Fact]
        public void BackgroundImageFollowsAlignmentOpacityAndLayout()
        {
            using (CoreHost host = new CoreHost(typeof(BackgroundImageSampleControl)))
            {
                ListView list = host.List;
                Control options = host.Sample.OptionsControl;
                // Repaints on every call. A pixel that is not white means the image is drawn
                // there.
                Func<Point, bool> imageAt = point => host.Paint().GetPixel(point.X, point.Y).ToArgb() != Color.White.ToArgb();
                Point topRight = new Point(list.ClientSize.Width - 3, 3);
                Point bottomRight = new Point(list.ClientSize.Width - 3, list.ClientSize.Height - 3);
                Point bottomLeft = new Point(3, list.ClientSize.Height - 3);
                Named<TrackBar>(options, "trackBarOpacity").Value = 255;
                // With the default alignment at full opacity, the image covers the bottom right
                // but not the top right.
                Assert.Equal(new[] { false, true }, new[] { topRight, bottomRight }.Select(imageAt));

                ExplorerRun.Click(Named<RadioButton>(options, "radioButtonAlignmentTopRight"));
                // Top-right alignment swaps which corner the image covers.
                Assert.Equal(new[] { true, false }, new[] { topRight, bottomRight }.Select(imageAt));
                Named<ComboBox>(options, "comboBoxLayout").SelectedIndex = (int)ImageLayout.Stretch;
                // Stretch layout fills the whole area, so even the bottom left shows the image.
                Assert.True(imageAt(bottomLeft));
                Named<TrackBar>(options, "trackBarOpacity").Value = 0;
                // Opacity 0 leaves the stretched image invisible.
                Assert.False(imageAt(bottomLeft));
            }
        }

        [Fact]
        public void OverviewPaintsBadgesAndBarsTogglesTheUrgentFlagAndRollsUpChecks()
        {
            using (CoreHost host = new CoreHost(typeof(OverviewSampleControl)))
            {
                ListView list = host.List;
                BetterListViewItem fix = host.Item("Fix issues no. 314 - 316");
                BetterListViewItemBounds bounds = list.GetItemBounds(fix);
                Bitmap bitmap = host.Paint();
                Rectangle badge = bounds.SubItemBounds[1].BoundsInner;
                // A point left of the badge's centre and low in sub-item 1 must be red-dominant,
                // the colour of the urgent badge.
                Color urgent = bitmap.GetPixel(badge.Left + badge.Width / 2 - 20, badge.Top + badge.Height * 3 / 4 - 1);
                Assert.True(urgent.R > urgent.G + 40, urgent.ToString());
                Rectangle bar = bounds.SubItemBounds[3].BoundsInner;
                // Counts blue pixels along the middle row of the progress bar.
                int filled = Enumerable.Range(bar.Left, bar.Width).Count(x => IsBlue(bitmap.GetPixel(x, bar.Top + bar.Height / 2)));
                // Expects 24 % of the bar's width less 3, ±1. A 103 px bar gives 24.
                Assert.InRange(filled, 24 * (bar.Width - 3) / 100 - 1, 24 * (bar.Width - 3) / 100 + 1);
                // The notes row under the coffee machine task has no percentage, so the task keeps its own.
                Assert.Equal((short)33, host.Item("Fix cofee machine in sales dept").SubItems[3].Key);

                BetterListViewItem tablet = host.Item("Check Pete's tablet");
                Point flag = host.Center(list.GetItemBounds(tablet).SubItemBounds[4].BoundsInner);
                // The first click on the flag cell sets an image, and the second clears it.
                host.Click(flag);
                Assert.NotNull(tablet.SubItems[4].Image);
                host.Click(flag);
                Assert.Null(tablet.SubItems[4].Image);

                host.Click(host.Center(list.GetItemBounds(fix.ChildItems[0]).BoundsCheckBox));
                host.Click(host.Center(list.GetItemBounds(fix.ChildItems[2]).BoundsCheckBox));
                // Once these two issues are checked, the task's check box rolls up to Checked.
                Assert.Equal(CheckState.Checked, fix.CheckState);

                // Once indeterminate again, a click on the task's box checks it and all its issues.
                host.Click(host.Center(list.GetItemBounds(fix.ChildItems[0]).BoundsCheckBox));
                Assert.Equal(CheckState.Indeterminate, fix.CheckState);
                host.Click(host.Center(list.GetItemBounds(fix).BoundsCheckBox));
                Assert.All(new[] { fix }.Concat(fix.ChildItems), each => Assert.Equal(CheckState.Checked, each.CheckState));
            }
        }

        [Fact]
        public void MultiLineSampleShowsThePoemAndTheFocusedPersonLargeWithThreeLines()
        {
            using (CoreHost host = new CoreHost(typeof(MultiLineItemsSampleControl)))
            {
                ListView list = host.List;
                int line = list.Font.Height;
                // The poem item in the first group is 11 to 13 text lines tall.
                Assert.InRange(list.GetItemBounds(list.Groups[0].Items[0]).BoundsInner.Height, 11 * line, 13 * line);
                BetterListViewItem lucy = list.Groups[3].Items[2];
                BetterListViewItem alexander = list.Groups[3].Items[1];
                int small = list.GetItemBounds(lucy).BoundsOuter.Height;

                host.Click(lucy);
                // Focused, the item grows to at least three lines and beyond its previous height,
                // but to no more than five lines.
                Assert.InRange(list.GetItemBounds(lucy).BoundsOuter.Height, Math.Max(small + 1, 3 * line), 5 * line);
                // Up moves focus to the previous item. That one grows and the first shrinks back.
                host.Key(Keys.Up);
                Assert.Equal(small, list.GetItemBounds(lucy).BoundsOuter.Height);
                Assert.True(list.GetItemBounds(alexander).BoundsOuter.Height > small);
            }
        }

        [Fact]
        public void EveryLineOfAMultiLineItemIsDrawn()
        {
            using (CoreHost host = new CoreHost(typeof(NonselectableItemsSampleControl)))
            {
                // The intro's three written lines (the second one is empty) show as three runs of inked rows.
                Rectangle text = host.List.GetItemBounds(host.List.Items[0]).SubItemBounds[0].BoundsText;
                Bitmap bitmap = host.Paint();
                // For each pixel row of the text bounds, true when any pixel is dark.
                bool[] inked = Enumerable.Range(text.Top, text.Height).Select(y => Enumerable.Range(text.Left, text.Width).Any(x => bitmap.GetPixel(x, y).GetBrightness() < 0.8f)).ToArray();
                // Counts the starts of runs of inked rows, so an empty line between two written
                // lines keeps them as separate runs.
                Assert.Equal(3, inked.Where((row, i) => row && (i == 0 || !inked[i - 1])).Count());

                // Narrowed to less than the separators' insets, the list still paints.
                host.List.Dock = DockStyle.None;
                host.List.Width = 48;
                // At 48 px wide, item 1 still gets an outer width of 3 to 32.
                Assert.InRange(host.List.GetItemBounds(host.List.Items[1]).BoundsOuter.Width, 3, 32);
                // Painting must not throw at this narrow width.
                host.Paint();
            }
        }

        [Fact]
        public void TextSampleTipsLineOptionsAndEveryTrimmingAndHotkeyRowDiffer()
        {
            using (CoreHost host = new CoreHost(typeof(TextSampleControl)))
            {
                ListView list = host.List;
                BetterListViewItem path = list.Groups[0].Items[5];
                // The tooltip of the sixth item in the first group must start with these two
                // lines.
                Assert.StartsWith("See the example in second column:" + Environment.NewLine + "Text is trimmed with respect to a path", TipAt(list, host.At(path)));
                Rectangle header = list.GetColumnHeaderBounds(list.Columns[2]).BoundsOuter;
                Assert.Equal("Text in this column is allowed to break on maximum of four lines.", TipAt(list, host.Center(header)));

                // The same text is drawn differently by each trimming (compared among rows of one
                // background: None/TrimWord/EllipsisWord, TrimCharacter/EllipsisCharacter/EllipsisPath)
                // and by the hotkey rows.
                Bitmap bitmap = host.Paint();
                // Ink patterns of sub-item 1 for the first group's rows (indices 0–5) and then the
                // third group's (6–7).
                List<string> inks = list.Groups[0].Items.Concat(list.Groups[2].Items).Select(row => Ink(bitmap, list.GetItemBounds(row).SubItemBounds[1].BoundsInner)).ToList();
                // Rows are compared only within the same background: 0, 2, 4 and 1, 3, 5 must each
                // give three patterns, and the two hotkey rows two.
                Assert.Equal(new[] { 3, 3, 2 }, new[] { new[] { 0, 2, 4 }, new[] { 1, 3, 5 }, new[] { 6, 7 } }.Select(rows => rows.Select(row => inks[row]).Distinct().Count()));

                BetterListViewItem wrapped = list.Groups[1].Items[1];
                int oneLine = list.GetItemBounds(wrapped).BoundsOuter.Height;
                host.Find<CheckBox>("Multi-line column header text").Checked = false;
                host.Find<CheckBox>("Multi-line item text").Checked = true;
                // Turning off multi-line header text makes the third header shorter.
                Assert.True(list.GetColumnHeaderBounds(list.Columns[2]).BoundsOuter.Height < header.Height);
                // Multi-line item text makes the wrapped item one text line taller, within 2 px.
                Assert.InRange(list.GetItemBounds(wrapped).BoundsOuter.Height, oneLine + list.Font.Height - 2, oneLine + list.Font.Height + 2);
            }
        }

        private static string TipAt(ListView list, Point point)
        {
            Rectangle area;
            BetterListViewToolTipInfo info = list.GetToolTipAt(point, out area);
            // Null when no tooltip applies there.
            return info != null ? info.ToString() : null;
        }

        /// <summary>
        /// Runs the message loop until the condition holds, for at most three seconds.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Pumps messages every 20 ms so tooltips, timers and key state can update.
            while (!condition() && watch.ElapsedMilliseconds < 3000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            // The condition is checked once more, so one that comes true just at the timeout still
            // counts.
            return condition();
        }

        private static T Named<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. [0] throws when no control has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// How many pixel columns of the area hold dark (text or outline) pixels.
        /// </summary>
        private static int InkWidth(Bitmap bitmap, Rectangle area)
        {
            // Clips the area to the bitmap, so GetPixel is never asked for a point outside it.
            area.Intersect(new Rectangle(Point.Empty, bitmap.Size));
            // A column counts when any of its pixels is darker than brightness 0.35.
            return Enumerable.Range(area.Left, area.Width).Count(x => Enumerable.Range(area.Top, area.Height).Any(y => bitmap.GetPixel(x, y).GetBrightness() < 0.35f));
        }

        /// <summary>
        /// The dark pixels of an area, as text: one character per pixel, relative to its left edge.
        /// </summary>
        private static string Ink(Bitmap bitmap, Rectangle area)
        {
            // The characters run row by row, so two areas give equal strings only when their sizes
            // and dark pixels match.
            return string.Concat(Enumerable.Range(area.Top, area.Height).SelectMany(y => Enumerable.Range(area.Left, area.Width).Select(x => bitmap.GetPixel(x, y).GetBrightness() < 0.35f ? '#' : '.')));
        }

        private static bool IsBlue(Color color)
        {
            // Blue must exceed red by more than 60.
            return color.B > color.R + 60;
        }

        private static void Send(Control control, string method, EventArgs e)
        {
            // Calls the protected Control handler by reflection, so events fire without real input
            // messages.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }
    }
}
