/*
 * Builds a tile view of ten users in two groups with icons, and draws each layout region beneath
 * them. Two background-draw handlers outline a group's selection, text and padded-text regions,
 * and an item's spacing, outer, inner and padded-inner regions. They also tint the regions tied to
 * whichever layout value the options control reports as last modified. The options control gets
 * the list view and is registered through SetControls, and the handlers read it back through
 * OptionsControl while painting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using ComponentOwl.BetterListView;
using global::System.ComponentModel;
using global::System.Windows.Forms;

namespace ComponentOwl.BetterListViewSamplesExplorer {
    /// <summary>
    ///     Sample of items layout.
    /// </summary>
    [global::System.ComponentModel.ToolboxItem(false)]
    internal sealed class LayoutSampleControl : BetterListViewSampleControl {
        public const int GroupIconSize = 48;

        /// <summary>
        /// These must match the embedded resource names exactly; a name not found gives a null
        /// stream and the constructor fails at Image.FromStream.
        /// </summary>
        private const string PathIconGroup = "ComponentOwl.BetterListViewSamplesExplorer.Controls.LayoutSampleControl.Resources.icon-group.png";
        private const string PathIconItem1 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.LayoutSampleControl.Resources.icon-item1.png";
        private const string PathIconItem2 = "ComponentOwl.BetterListViewSamplesExplorer.Controls.LayoutSampleControl.Resources.icon-item2.png";

        // For drawing regions with padding.
        private readonly Brush brushPadding = new SolidBrush(Color.FromArgb(24, Color.Green));
        /// <summary>
        /// Both are semi-transparent (alpha 24 and 64 of 255), so overlapping fills visibly darken
        /// and content stays readable; both draw handlers share them.
        /// </summary>
        private readonly Pen penPadding = new Pen(Color.FromArgb(64, Color.Gray));

        public LayoutSampleControl() {
            // Load images.
            var assembly = Assembly.GetExecutingAssembly();
            var imageGroup = Image.FromStream(assembly.GetManifestResourceStream(PathIconGroup));
            var imageItem1 = Image.FromStream(assembly.GetManifestResourceStream(PathIconItem1));
            var imageItem2 = Image.FromStream(assembly.GetManifestResourceStream(PathIconItem2));

            var listView = new BetterListView.BetterListView();

            // Begin listview update.
            listView.BeginUpdate();
            {
                // Add groups.
                listView.Groups.AddRange(new[] {
                    new BetterListViewGroup("Online Users"),
                    new BetterListViewGroup("Offline Users")
                });

                foreach (var group in listView.Groups) {
                    // Every group shares the same Image instance, and items below share one of two
                    // instances.
                    group.Image = imageGroup;
                }

                // Add items.
                listView.Items.AddRange(new[] {
                    new BetterListViewItem("Mr. Crow"),
                    new BetterListViewItem("Longin"),
                    new BetterListViewItem("Marty"),
                    new BetterListViewItem("Simone"),
                    new BetterListViewItem("T-Rex"),
                    new BetterListViewItem("Hermann"),
                    new BetterListViewItem("Bernard"),
                    new BetterListViewItem("Joshua"),
                    new BetterListViewItem("Barney"),
                    new BetterListViewItem("Alexis")
                });

                // Assign groups and images to separate items and bind images.
                foreach (var item in listView.Items) {
                    // Indices 0 to 3 go online to group 0 with the first icon, and indices 4 to 9
                    // go offline to group 1; for example, index 3 is online and index 4 offline.
                    var online = (item.Index < 4);
                    item.Group = listView.Groups[online ? 0 : 1];
                    item.Image = online ? imageItem1 : imageItem2;
                }

                // Setup appearance.
                listView.LayoutItemsThumbnails.ImageBorderType = ImageBorderType.Normal;
                listView.ShowGroups = true;
                listView.Size = new Size(320, 256);
                listView.OptimizedInvalidation = false;
                listView.View = BetterListViewView.Tiles;
            }

            // End listview update and draw changes.
            listView.EndUpdate();

            // Attach event handlers.
            listView.DrawGroupBackground += BetterListViewOnDrawGroupBackground;
            listView.DrawItemBackground += BetterListViewOnDrawItemBackground;

            // The draw handlers cast OptionsControl to LayoutOptionsControl, so the third
            // SetControls argument must be of that type.
            var optionsControl = new LayoutOptionsControl(listView);
            SetControls(listView, null, optionsControl);

            optionsControl.UpdateView();
        }

        /// <summary>
        /// Grows rect outward by each side of padding. Example: (10, 10, 100, 20) with padding left
        /// 2, top 3, right 4, bottom 5 gives (8, 7, 106, 28).
        /// </summary>
        private static Rectangle ExpandRectangle(Rectangle rect, Padding padding) {
            return new Rectangle(rect.Left - padding.Left, rect.Top - padding.Top, rect.Width + padding.Horizontal, rect.Height + padding.Vertical);
        }

        private void BetterListViewOnDrawGroupBackground(object sender, BetterListViewDrawGroupBackgroundEventArgs eventArgs) {
            var layoutGroups = ((BetterListView.BetterListView) sender).LayoutGroupsCurrent;

            var boundsSelection = eventArgs.GroupBounds.BoundsSelection;
            var boundsText = eventArgs.GroupBounds.BoundsText;
            var boundsTextPadded = ExpandRectangle(boundsText, layoutGroups.TextPadding);

            // Rectangle.Empty means no fill. For GroupTextPadding both text rectangles are filled,
            // so the text gets two alpha layers and the padding band around it one, which shows
            // the band as a lighter ring.
            var paddingTogetherRect1 = Rectangle.Empty;
            var paddingTogetherRect2 = Rectangle.Empty;
            var optionsControl = (LayoutOptionsControl) OptionsControl;
            if (optionsControl.LastModifiedValue == LastModifiedValue.GroupSize) {
                paddingTogetherRect1 = boundsSelection;
            }
            else if (optionsControl.LastModifiedValue == LastModifiedValue.GroupTextPadding) {
                paddingTogetherRect1 = boundsText;
                paddingTogetherRect2 = boundsTextPadded;
            }

            if (!paddingTogetherRect1.IsEmpty) {
                eventArgs.Graphics.FillRectangle(brushPadding, paddingTogetherRect1);
            }
            if (!paddingTogetherRect2.IsEmpty) {
                eventArgs.Graphics.FillRectangle(brushPadding, paddingTogetherRect2);
            }

            // Outlines are drawn whatever the last modified value, after the fills so they stay on
            // top.
            eventArgs.Graphics.DrawRectangle(penPadding, boundsSelection);
            eventArgs.Graphics.DrawRectangle(penPadding, boundsText);
            eventArgs.Graphics.DrawRectangle(penPadding, boundsTextPadded);
        }

        private void BetterListViewOnDrawItemBackground(object sender, BetterListViewDrawItemBackgroundEventArgs eventArgs) {
            var layoutItems = ((BetterListView.BetterListView) Component).LayoutItemsCurrent;

            var boundsSpacing = eventArgs.ItemBounds.BoundsSpacing;
            var boundsOuter = eventArgs.ItemBounds.BoundsOuter;
            var boundsInner = eventArgs.ItemBounds.BoundsInner;
            var boundsInnerPadded = ExpandRectangle(boundsInner, layoutItems.ElementInnerPadding);

            // Same scheme as the group handler: other LastModifiedValue cases tint nothing, and
            // where two tinted rectangles overlap, the alpha stacks.
            var paddingTogetherRect1 = Rectangle.Empty;
            var paddingTogetherRect2 = Rectangle.Empty;
            var optionsControl = (LayoutOptionsControl) OptionsControl;
            if (optionsControl.LastModifiedValue == LastModifiedValue.ItemSize) {
                paddingTogetherRect1 = boundsOuter;
            }
            else if (optionsControl.LastModifiedValue == LastModifiedValue.ItemOuterPadding) {
                paddingTogetherRect1 = boundsOuter;
                paddingTogetherRect2 = boundsSpacing;
            }
            else if (optionsControl.LastModifiedValue == LastModifiedValue.ItemInnerPadding) {
                paddingTogetherRect1 = boundsInner;
                paddingTogetherRect2 = boundsInnerPadded;
            }

            if (!paddingTogetherRect1.IsEmpty) {
                eventArgs.Graphics.FillRectangle(brushPadding, paddingTogetherRect1);
            }
            if (!paddingTogetherRect2.IsEmpty) {
                eventArgs.Graphics.FillRectangle(brushPadding, paddingTogetherRect2);
            }

            // All four item rectangles are outlined every time an item background is drawn.
            eventArgs.Graphics.DrawRectangle(penPadding, boundsSpacing);
            eventArgs.Graphics.DrawRectangle(penPadding, boundsOuter);
            eventArgs.Graphics.DrawRectangle(penPadding, boundsInner);
            eventArgs.Graphics.DrawRectangle(penPadding, boundsInnerPadded);
        }
    }
}
