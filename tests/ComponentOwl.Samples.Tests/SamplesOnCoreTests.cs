/*
 * Opens each sample through CoreHost and works it as a user would, with clicks, double-clicks and
 * keys on the list and by setting the options panel's controls. Each test then checks the list's
 * state, bounds, hit tests or painted pixels. CoreHost is disposed at the end of each test. The
 * file explorer tests also build a uniquely named folder tree under the temp path and delete it in
 * finally, even when an assert fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using ComponentOwl.BetterListView;
using ComponentOwl.BetterListViewSamplesExplorer;

using Xunit;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// The samples that stand on the list's core, used as a user would: through the sample's
    /// list and options panel.
    /// </summary>
    public class SamplesOnCoreTests
    {
        /// <summary>
        /// The light grey that a drawn grid line pixel is expected to have.
        /// </summary>
        private static readonly Color GridLine = Color.FromArgb(226, 226, 226);

        [Fact]
        public void CheckBoxesCycleByClickAndFollowTheOptions()
        {
            using (CoreHost host = new CoreHost(typeof(CheckBoxesSampleControl)))
            {
                // The items are copied once, so indices into items stay fixed while their states
                // change.
                BetterListViewItem[] items = host.List.Items.ToArray();
                // box(i) is the centre of item i's check box.
                Func<int, Point> box = i => host.Center(host.List.GetItemBounds(items[i]).BoundsCheckBox);
                List<CheckState> states = new List<CheckState>();
                for (int i = 0; i < 3; i++)
                {
                    host.Click(box(0));
                    states.Add(items[0].CheckState);
                }

                // Three clicks on the first box cycle it through Checked, Indeterminate and
                // Unchecked, and clicking a box selects nothing.
                Assert.Equal("Checked Indeterminate Unchecked", string.Join(" ", states));
                Assert.Empty(host.List.SelectedItems);

                // Two-state boxes: the indeterminate item, drawn checked, goes to Unchecked, then Checked.
                host.Find<CheckBox>("Three state check boxes").Checked = false;
                // With two-state boxes, item 2, which is Indeterminate, goes to Unchecked on the
                // first click and to Checked on the second.
                host.Click(box(2));
                Assert.Equal(CheckState.Unchecked, items[2].CheckState);
                host.Click(box(2));
                Assert.Equal(CheckState.Checked, items[2].CheckState);

                // Item 3's check box is hidden, so its bounds are empty until the option shows all
                // boxes.
                Assert.True(host.List.GetItemBounds(items[3]).BoundsCheckBox.IsEmpty);
                host.Find<CheckBox>("Hide some check boxes").Checked = false;
                host.Click(box(3));
                Assert.True(items[3].Checked);

                // Icon views lay the items side by side.
                Func<int, Rectangle> bounds = i => host.List.GetItemBounds(items[i]).BoundsOuter;
                // The enum value is used as the combo index. In LargeIcon view item 1 sits on the
                // same row, to the right of item 0.
                host.Options<ComboBox>().SelectedIndex = (int)BetterListViewView.LargeIcon;
                Assert.True(bounds(1).Top == bounds(0).Top && bounds(1).Left > bounds(0).Left);
            }
        }

        [Fact]
        public void CombinedItemsDoubleClicksCombiningGridLinesAndSelectionOutOfFocus()
        {
            using (CoreHost host = new CoreHost(typeof(CombinedItemsSampleControl)))
            {
                BetterListViewItem shoes = host.Item("Black Shoes");
                // A double-click on the row expands Black Shoes. A double-click near the list's
                // bottom, where the test expects no row, leaves it expanded.
                host.DoubleClick(host.At(shoes));
                Assert.True(shoes.IsExpanded);
                host.DoubleClick(new Point(40, host.List.ClientSize.Height - 4));
                Assert.True(shoes.IsExpanded);

                // With items combined, a click on a child selects the parent; with them separate,
                // it selects the child itself.
                host.Click(shoes.ChildItems[1]);
                Assert.Same(shoes, host.List.SelectedItems.Single());
                host.Find<CheckBox>("Combine items").Checked = false;
                host.Click(shoes.ChildItems[1]);
                Assert.Same(shoes.ChildItems[1], host.List.SelectedItems.Single());

                host.Find<CheckBox>("Show grid lines").Checked = true;
                // The checkbox sets GridLines to Light.
                Assert.Equal(BetterListViewGridLines.Light, host.List.GridLines);

                // The selection is hidden while the list is not focused.
                Rectangle selected = host.List.GetItemBounds(shoes.ChildItems[1]).BoundsOuter;
                // Reads the pixel 4 in from the selected child's right edge at mid-height; white
                // there means no selection colour is drawn.
                Func<int> pixel = () => host.Paint().GetPixel(selected.Right - 4, selected.Top + selected.Height / 2).ToArgb();
                host.List.Focus();
                Assert.NotEqual(Color.White.ToArgb(), pixel());
                // Moving focus to the option checkbox takes it away from the list.
                host.Find<CheckBox>("Combine items").Focus();
                Assert.Equal(Color.White.ToArgb(), pixel());
            }
        }

        [Fact]
        public void GroupsOptionsShowHeadersButtonsEmptyGroupsAndPickTheView()
        {
            using (CoreHost host = new CoreHost(typeof(GroupsSampleControl)))
            {
                BetterListView.BetterListView list = host.List;
                // Group 2 starts with no bounds because it is empty and hidden, while the
                // ungrouped item sits below a header, so its top is above 0.
                BetterListViewItem ungrouped = host.Item("Item without group lingers in the 'Default' group");
                Assert.Null(list.GetGroupBounds(list.Groups[2]));
                Assert.True(list.GetItemBounds(ungrouped).BoundsOuter.Top > 0);

                host.Find<CheckBox>("Show empty groups").Checked = true;
                host.Find<CheckBox>("Show expand buttons").Checked = false;
                host.Find<CheckBox>("Show default group header").Checked = false;
                // Now group 2 shows, group 0 has no expand button, and with no default header the
                // ungrouped item moves to the top.
                Assert.NotNull(list.GetGroupBounds(list.Groups[2]));
                Assert.True(list.GetGroupBounds(list.Groups[0]).BoundsExpandButton.IsEmpty);
                Assert.Equal(0, list.GetItemBounds(ungrouped).BoundsOuter.Top);

                host.Find<CheckBox>("Show groups").Checked = false;
                // Without groups no group has bounds, and the empty-groups checkbox is disabled.
                Assert.Null(list.GetGroupBounds(list.Groups[0]));
                Assert.False(host.Find<CheckBox>("Show empty groups").Enabled);

                // The radio buttons pick the view, and Custom view hands the choice to the combo.
                ExplorerRun.Click(host.Find<RadioButton>("Horizontal (List view)"));
                Assert.Equal(BetterListViewView.List, list.View);
                ExplorerRun.Click(host.Find<RadioButton>("Custom view:"));
                host.Options<ComboBox>().SelectedIndex = (int)BetterListViewView.Thumbnails;
                Assert.Equal(BetterListViewView.Thumbnails, list.View);
            }
        }

        [Fact]
        public void GroupHeaderBehaviourDecidesWhatKeysAndClicksDoOnHeaders()
        {
            using (CoreHost host = new CoreHost(typeof(GroupsSampleControl)))
            {
                Func<string> selected = () => string.Join(",", host.List.SelectedItems.Select(item => item.Text));
                // With the default behaviour, Down from Total Awakening is expected to select all
                // three items of the next group.
                host.Click(host.Item("Total Awakening"));
                host.Key(Keys.Down);
                Assert.Equal("Painter's Impression,Story of Chucky,Supernovae", selected());

                // Inactive on keyboard: Down passes the header and selects only Painter's
                // Impression.
                ExplorerRun.Click(host.Find<RadioButton>("Inactive on keyboard"));
                host.Click(host.Item("Total Awakening"));
                host.Key(Keys.Down);
                Assert.Equal("Painter's Impression", selected());

                // The centre of group 0's header text. While not selectable, a click there keeps
                // the selection; while selectable, it selects group 0's three items.
                Point header = host.Center(host.List.GetGroupBounds(host.List.Groups[0]).BoundsText);
                host.Find<CheckBox>("Selectable by mouse").Checked = false;
                host.Click(header);
                Assert.Equal("Painter's Impression", selected());
                host.Find<CheckBox>("Selectable by mouse").Checked = true;
                host.Click(header);
                Assert.Equal("Blue Mountain,Sleeping in the Clouds,Total Awakening", selected());
            }
        }

        [Fact]
        public void ItemHierarchyOptionsSwitchExpandButtonsAndSetTheIndent()
        {
            using (CoreHost host = new CoreHost(typeof(ItemHierarchySampleControl)))
            {
                // left(text) is the named item's inner left edge, so a child's edge minus its
                // parent's is the indent.
                Func<string, int> left = text => host.List.GetItemBounds(host.Item(text)).BoundsInner.Left;
                int standard = left("Alice's Documents") - left("Documents");
                TrackBar slider = host.Options<TrackBar>();
                // The slider stays disabled until Custom indent is checked. At 40 the indent
                // measures 40, and unchecking restores the standard value measured first.
                Assert.False(slider.Enabled);
                host.Find<CheckBox>("Custom indent:").Checked = true;
                slider.Value = 40;
                Assert.Equal(40, left("Alice's Documents") - left("Documents"));
                host.Find<CheckBox>("Custom indent:").Checked = false;
                Assert.Equal(standard, left("Alice's Documents") - left("Documents"));

                // The button's centre is taken while buttons are shown. After they are hidden, a
                // click there must not collapse Documents, and the hit test must report no expand
                // button.
                Point button = host.Center(host.List.GetItemBounds(host.Item("Documents")).BoundsExpandButton);
                host.Find<CheckBox>("Show expand buttons").Checked = false;
                host.Click(button);
                Assert.True(host.Item("Documents").IsExpanded);
                Assert.Equal(BetterListViewHitTestLocations.None, host.List.HitTest(button).Locations & BetterListViewHitTestLocations.ExpandButton);
            }
        }

        [Fact]
        public void NonselectableItemsLeaveOnlyTheFlightsSelectable()
        {
            using (CoreHost host = new CoreHost(typeof(NonselectableItemsSampleControl)))
            {
                List<string> selected = new List<string>();
                // Home, then five rounds that record the selected item before each Down. The last
                // two entries match because the final Down finds no further selectable item.
                host.Key(Keys.Home);
                for (int i = 0; i < 5; i++)
                {
                    selected.Add(host.List.SelectedItems.Single().Text);
                    host.Key(Keys.Down);
                }

                Assert.Equal("From Denver (DEN) to San Jose (SJC)|Air France #1983|From Brussels (BRU) to  London (LON)|Scandinavian Airlines #505|Scandinavian Airlines #505", string.Join("|", selected));
                // A click on row 4 or on the canceled flight leaves nothing selected.
                host.Click(host.List.Items[4]);
                Assert.Empty(host.List.SelectedItems);
                host.Click(host.Item("Czech Airlines #760 (Canceled)"));
                Assert.Empty(host.List.SelectedItems);
            }
        }

        [Fact]
        public void EmptyTextShowsOnlyWhileTheListIsEmpty()
        {
            using (CoreHost host = new CoreHost(typeof(EmptyTextSampleControl)))
            {
                // Looks for a bluish pixel (blue above 180, red below 120) in the top 80 rows of
                // the painted list; the list must be at least 80 pixels high or GetPixel throws.
                Func<bool> blue = () =>
                {
                    Bitmap bitmap = host.Paint();
                    return Enumerable.Range(0, bitmap.Width * 80).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width)).Any(c => c.B > 180 && c.R < 120);
                };

                Assert.True(blue());
                // A single added item hides the empty text.
                host.List.Items.Add("item");
                Assert.False(blue());
            }
        }

        [Fact]
        public void GridLinesComboSwitchesTheLines()
        {
            using (CoreHost host = new CoreHost(typeof(GridLinesSampleControl)))
            {
                // Checks the pixel 40 in from the left on the last pixel row of Earth's spacing
                // bounds.
                Rectangle row = host.List.GetItemBounds(host.Item("Earth")).BoundsSpacing;
                Assert.Equal(GridLine, host.Paint().GetPixel(row.Left + 40, row.Bottom - 1));
                // The enum value is used as the combo index, and None removes the line.
                host.Options<ComboBox>().SelectedIndex = (int)BetterListViewGridLines.None;
                Assert.NotEqual(GridLine, host.Paint().GetPixel(row.Left + 40, row.Bottom - 1));
            }
        }

        [Fact]
        public void PerformanceFillsTheCountAndEndScrollsToTheLastItem()
        {
            using (CoreHost host = new CoreHost(typeof(PerformanceSampleControl)))
            {
                // Fill uses the count from the numeric box. Afterwards the options panel shows a
                // status that starts with the formatted count.
                host.Options<NumericUpDown>().Value = 20000;
                host.Find<Button>("Fill").PerformClick();
                Assert.Equal(20000, host.List.Items.Count);
                Assert.Contains(CoreHost.Descendants(host.Sample.OptionsControl), control => control.Text.StartsWith("20,000 items filled in"));

                // End selects the last item and scrolls so that its point is inside the client
                // area and hit-tests back to that item.
                host.Key(Keys.End);
                BetterListViewItem last = host.List.Items[19999];
                Assert.Same(last, host.List.SelectedItems.Single());
                Assert.True(host.List.ClientRectangle.Contains(host.At(last)));
                Assert.Same(last, host.List.GetItemAt(host.At(last)));
            }
        }

        [Fact]
        public void FileExplorerTreeAndFileListFollowEachOther()
        {
            // A unique folder under the temp path holding sub/inner, a.txt of 1536 bytes and
            // sub/b.bin of 2048 bytes.
            string root = Path.Combine(Path.GetTempPath(), "explorer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "sub", "inner"));
            File.WriteAllBytes(Path.Combine(root, "a.txt"), new byte[1536]);
            File.WriteAllBytes(Path.Combine(root, "sub", "b.bin"), new byte[2048]);
            try
            {
                using (CoreHost host = new CoreHost(typeof(FileExplorerSampleControl)))
                {
                    Func<string> files = () => string.Join(",", host.List.Items.Select(item => item.Text));
                    FolderListView tree = ExplorerRun.Field<FolderListView>(host.Sample.ContentControl, "folderListView");
                    // The tree starts at '/', and the file list first shows the first folder the
                    // system returns for it.
                    Assert.Equal("/", tree.SelectedDirectory);
                    Assert.Equal(Path.GetFileName(Directory.GetDirectories("/")[0]), host.List.Items[0].Text);

                    // A click on a folder in the tree lists it (folders first); an arrow move alone does not.
                    tree.SelectedDirectory = Path.Combine(root, "sub");
                    // A second CoreHost sends clicks and keys to the tree.
                    CoreHost treeHost = new CoreHost(tree);
                    BetterListViewItem folder = tree.SelectedFolderListViewItem.ParentItem;
                    tree.EnsureVisible(folder);
                    // root/sub was selected in code only; clicking its parent, the temp root,
                    // lists sub before a.txt. 1536 bytes show as 1.50 KB (1536 / 1024).
                    treeHost.Click(folder);
                    Assert.Equal("sub,a.txt", files());
                    Assert.Equal("1.50 KB", host.List.Items[1].SubItems[2].Text);
                    // Down moves the tree selection to sub, but the file list keeps the root's
                    // content.
                    treeHost.Key(Keys.Down);
                    Assert.Equal("sub", tree.SelectedItems[0].Text);
                    Assert.Equal("sub,a.txt", files());

                    // Collapsing and expanding reloads the children one level ahead.
                    treeHost.Click(treeHost.Center(tree.GetItemBounds(folder).BoundsExpandButton));
                    // The two clicks on the expand button collapse the root and open it again;
                    // after the reload, sub's child inner is loaded.
                    treeHost.Click(treeHost.Center(tree.GetItemBounds(folder).BoundsExpandButton));
                    Assert.Equal("inner", folder.ChildItems[0].ChildItems[0].Text);

                    // A double-click on a folder in the file list opens it in the tree too.
                    host.DoubleClick(host.At(host.List.Items[0]));
                    // Items[0] is the sub folder. Double-clicking it opens sub in the tree and
                    // lists inner before b.bin.
                    Assert.Equal(Path.Combine(root, "sub"), tree.SelectedDirectory);
                    Assert.Equal("inner,b.bin", files());

                    // The view radio button is fetched from the content control by its field name
                    // through ExplorerRun.Field.
                    ExplorerRun.Click(ExplorerRun.Field<RadioButton>(host.Sample.ContentControl, "radioButtonViewList"));
                    Assert.Equal(BetterListViewView.List, host.List.View);
                }
            }
            finally
            {
                // The recursive delete removes the whole tree, even after an assert has failed.
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void FileExplorerOpensAFolderCollapsedLoadingOneLevelAhead()
        {
            string root = Path.Combine(Path.GetTempPath(), "explorer-" + Guid.NewGuid().ToString("N"));
            // Five nested folders a/b/c/d/e, deeper than the one level that is loaded ahead.
            Directory.CreateDirectory(Path.Combine(root, "a", "b", "c", "d", "e"));
            try
            {
                using (CoreHost host = new CoreHost(typeof(FileExplorerSampleControl)))
                {
                    FolderListView tree = ExplorerRun.Field<FolderListView>(host.Sample.ContentControl, "folderListView");
                    // Double-clicks in the file list then open a, then b.
                    tree.SelectedDirectory = root;
                    host.DoubleClick(host.At(host.Item("a")));
                    host.DoubleClick(host.At(host.Item("b")));

                    // The opened folder shows its subfolder closed, with its expand button: one level is loaded ahead.
                    FolderListViewItem c = (FolderListViewItem)tree.SelectedFolderListViewItem.ChildItems[0];
                    // c is b's first child. It is closed, with the closed icon and an expand
                    // button, and its child d has no children loaded yet.
                    Assert.Equal(Path.Combine(root, "a", "b", "c"), c.FullPath);
                    Assert.False(c.IsExpanded);
                    Assert.Equal((int)FolderIcon.DirectoryClosed, c.ImageIndex);
                    Assert.False(tree.GetItemBounds(c).BoundsExpandButton.IsEmpty);
                    Assert.Empty(c.ChildItems[0].ChildItems);

                    // A folder made on disk under the open folder rebuilds the tree once, keeping the selection.
                    Directory.CreateDirectory(Path.Combine(root, "a", "b", "new"));
                    // A new folder is made next to c before Renew. Afterwards b's children are c
                    // and new, and b stays selected.
                    tree.Renew();
                    Assert.Equal("c,new", string.Join(",", tree.SelectedFolderListViewItem.ChildItems.Select(item => item.Text)));
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
