/*
 * Drives the list samples with synthetic mouse and drag events to check column reordering and
 * resizing, item reordering across groups and levels, drops between lists, the insertion mark and
 * a data-bound move. Each test calls Open first, which shows a fresh sample on the fixed-size form
 * and returns its list. Option and Content then find the sample's named controls, and the point
 * helpers turn item, header and group bounds into client coordinates. Mouse and Drop call the
 * protected event methods through reflection, so no real input is needed, while Pixel reads what
 * was painted and Pump lets timers run.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using ComponentOwl.BetterListView;
using ComponentOwl.BetterListViewSamplesExplorer;
using ComponentOwl.Samples;

using Xunit;

using ListView = ComponentOwl.BetterListView.BetterListView;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// Column and item reordering, resizing, drag and drop between lists and the insertion mark,
    /// driven with the mouse through the samples' own lists and option panels.
    /// </summary>
    public class ReorderDragDropTests : IDisposable
    {
        /// <summary>
        /// Manual placement at the screen origin and a fixed client size keep the layout, and so
        /// every bounds the tests read, the same on each run. xUnit builds a new instance per test,
        /// so each test gets its own form, which Dispose releases.
        /// </summary>
        private readonly Form form = new Form { ClientSize = new Size(960, 640), StartPosition = FormStartPosition.Manual, Location = Point.Empty };
        /// <summary>
        /// Set by Open and read by Option and Content, so those two work only after Open has run.
        /// </summary>
        private SampleControl sample;

        [Fact]
        public void ColumnReorderModesMoveColumnsWithTheirCellsAndNeverSort()
        {
            ListView list = this.Open(typeof(ColumnReorderSampleControl));
            // The drop point is 90% across header 2, past its middle, so Album Name lands after
            // header 2. The second assert checks that the first row's cells moved with their
            // headers, with 11 now leading as Track does.
            Drag(list, Header(list, 0), Header(list, 2, 0.9));
            Assert.Equal("Track Title Artist Duration Album Name", Texts(list.Columns.Select(c => c.Text)));
            Assert.Equal("11 See The Sun Dido 10:37", Texts(list.Items[0].SubItems.Take(4).Select(s => s.Text)));

            // AnyToAny swaps with the header dropped on; Disabled leaves the headers alone.
            this.Option<ComboBox>("comboBoxReorderMode").SelectedIndex = 2;
            // With mode index 2, header 0 dropped on header 4 trades places with it. The first row
            // is still 'Life for Rent', so the rows kept their order and were not sorted.
            Drag(list, Header(list, 0), Header(list, 4));
            Assert.Equal("Album Name Title Artist Duration Track", Texts(list.Columns.Select(c => c.Text)));
            Assert.Equal("Life for Rent", list.Items[0].Text);
            this.Option<ComboBox>("comboBoxReorderMode").SelectedIndex = 0;
            // With index 0 the same drag changes nothing: Album Name stays first and the rows keep
            // their order.
            Drag(list, Header(list, 0), Header(list, 4));
            Assert.Equal("Album Name", list.Columns[0].Text);
            Assert.Equal("Life for Rent", list.Items[0].Text);
        }

        [Fact]
        public void HeadersSortOnAClickOnlyWhileClickable()
        {
            ListView list = this.Open(typeof(ColumnReorderSampleControl));
            // A drag that starts and ends on the same point is a click. Clicking header 1 sorts
            // the rows by its cells, which come out ascending.
            Drag(list, Header(list, 1), Header(list, 1));
            Assert.Equal("03 04 05 06 09 11", Texts(list.Items.Select(item => item.SubItems[1].Text)));
            this.Option<CheckBox>("checkBoxMakeClickable").Checked = false;
            // Once the headers are not clickable, a click on header 0 leaves the order from the
            // previous sort.
            Drag(list, Header(list, 0), Header(list, 0));
            Assert.Equal("03 04 05 06 09 11", Texts(list.Items.Select(item => item.SubItems[1].Text)));
        }

        [Fact]
        public void HeaderBordersResizeWithinTheLimitsOnlyWhileAllowed()
        {
            ListView list = this.Open(typeof(ColumnReorderSampleControl));
            BetterListViewColumnHeader artist = list.Columns[0];
            // DragBorder grabs the middle of column 0's border. With no limits a 200 pixel drag
            // gives 328, so the column starts 128 wide.
            DragBorder(list, 0, 200);
            Assert.Equal(328, artist.Width);

            this.Option<CheckBox>("checkBoxMaximumWidth").Checked = true;
            this.Option<CheckBox>("checkBoxMinimumWidth").Checked = true;
            // With both limits on, the same +200 drag stops at the maximum of 256. A -300 drag
            // from there (256 - 300 is below zero) stops at the minimum of 64.
            DragBorder(list, 0, 200);
            Assert.Equal(256, artist.Width);
            DragBorder(list, 0, -300);
            Assert.Equal(64, artist.Width);

            this.Option<CheckBox>("checkBoxAllowResize").Checked = false;
            // With resizing off the border no longer responds, and the width stays 64.
            DragBorder(list, 0, 100);
            Assert.Equal(64, artist.Width);
        }

        [Fact]
        public void OverviewKeepsTheTaskColumnFirstAndPriorityWithin64To160()
        {
            ListView list = this.Open(typeof(OverviewSampleControl));
            // ModalWindows wraps the drags so that windows.Texts can be checked for the sample's
            // messages; a legal reorder must raise none.
            using (ModalWindows windows = new ModalWindows())
            {
                // Header 1 dropped on header 3: in the expected order Priority comes after Date
                // Created, and Task Name stays at the front.
                Drag(list, Header(list, 1), Header(list, 3));
                Assert.Equal("Task Name,% Done,Date Created,Priority,!", string.Join(",", list.Columns.Select(c => c.Text)));
                Assert.Empty(windows.Texts);

                // The first drag tries to move Task Name away from the front, the second to put
                // the last column before it. The order must not change, and each refusal adds one
                // message, hence the count of 2.
                Drag(list, Header(list, 0), Header(list, 2));
                Drag(list, Header(list, 4), Header(list, 0));
                Assert.Equal("Task Name,% Done,Date Created,Priority,!", string.Join(",", list.Columns.Select(c => c.Text)));
                Assert.Equal(2, windows.Texts.Count(text => text.StartsWith("Column Reorder\n'Task' column should be always the first column.")));
            }

            // Column 3 is Priority in the order asserted above. A 300 pixel drag either way is
            // clamped to 160 and to 64.
            DragBorder(list, 3, 300);
            Assert.Equal(160, list.Columns[3].Width);
            DragBorder(list, 3, -300);
            Assert.Equal(64, list.Columns[3].Width);
        }

        [Fact]
        public void OverviewSwapsATaskWithItsNeighbourAcrossLevelsAndGroups()
        {
            ListView list = this.Open(typeof(OverviewSampleControl));
            BetterListViewItem pete = Find(list, "Check Pete's tablet");
            BetterListViewItem issues = Find(list, "Fix issues no. 314 - 316");
            // Dragging Pete's tablet onto its neighbour swaps the two, so the rows at indices 1
            // and 2 become issues, then pete.
            Drag(list, At(list, pete), At(list, issues));
            Assert.Equal(new[] { issues, pete }, list.Items.Skip(1).Take(2));

            // Now the neighbour above is a child row of "Fix issues": they trade parents too.
            BetterListViewItem issue316 = issues.ChildItems[2];
            // pete takes issue316's place: it becomes the third child (index 2) of issues.
            // issue316 takes pete's old spot as a top-level row in group 0.
            Drag(list, At(list, pete), At(list, issue316));
            Assert.Same(issues, pete.ParentItem);
            Assert.Equal(2, pete.Index);
            Assert.Null(issue316.ParentItem);
            Assert.Same(list.Groups[0], issue316.Group);

            // A first child and its parent trade rows: the child moves up into the group.
            BetterListViewItem coffee = list.Items[0];
            // After the swap the first two top-level rows are both in group 0, and coffee is left
            // with no children.
            Drag(list, At(list, coffee.ChildItems[0]), At(list, coffee));
            Assert.Equal(new[] { list.Groups[0], list.Groups[0] }, list.Items.Take(2).Select(item => item.Group));
            Assert.Equal(0, coffee.ChildItems.Count);

            // The last task of Phil and the first of Susan trade groups; a distant row is refused.
            list.Groups[1].IsExpanded = true;
            // Group 1 is expanded first so that its rows have bounds At can use.
            BetterListViewItem fan = Find(list, "Replace fan in my notebook");
            BetterListViewItem golf = Find(list, "Golf on Monday!");
            // fan and golf sit on either side of the group boundary, so the swap moves each into
            // the other's group.
            Drag(list, At(list, fan), At(list, golf));
            Assert.Same(list.Groups[1], fan.Group);
            Assert.Same(list.Groups[0], golf.Group);
            // Items[0] is far from golf, so this drag is refused and the first row keeps its text.
            Drag(list, At(list, list.Items[0]), At(list, golf));
            Assert.Equal("Notes: Maybe some rock-hard beans stuck in it.", list.Items[0].Text);
        }

        [Fact]
        public void ItemReorderingMovesItemsAcrossGroupsAndLevelsAndIntoEmptyGroups()
        {
            ListView list = this.Open(typeof(ItemReorderSampleControl));
            BetterListViewItem alpha = Find(list, "Alpha item");
            BetterListViewItem bravo = Find(list, "Bravo item");
            // A drop at 80% of Golf's height, in its lower half, places alpha right after Golf
            // among Bravo's children.
            Drag(list, At(list, alpha), At(list, Find(list, "Golf item"), 0.8));
            Assert.Equal("Golf item,Alpha item,Hotel item,India item", string.Join(",", bravo.ChildItems.Select(item => item.Text)));

            // Bravo leaves the second group empty; the empty group still takes a drop.
            Drag(list, At(list, bravo), At(list, Find(list, "Charlie item"), 0.2));
            Assert.Same(list.Groups[0], bravo.Group);
            Assert.Equal("Bravo item", list.Items[0].Text);
            BetterListViewItem echo = Find(list, "Echo item");
            // GroupHeader aims at the middle of group 1's header; the group has no items now, and
            // Echo moves into it.
            Drag(list, At(list, echo), GroupHeader(list, 1));
            Assert.Same(list.Groups[1], echo.Group);
        }

        [Fact]
        public void ReorderOptionsKeepGroupsHierarchyAndParentAndCreateChildren()
        {
            ListView list = this.Open(typeof(ItemReorderSampleControl));
            BetterListViewItem alpha = Find(list, "Alpha item");
            BetterListViewItem juliet = Find(list, "Juliet item");
            BetterListViewItem mike = Find(list, "Mike item");
            BetterListViewItem delta = Find(list, "Delta item");

            // Each option is turned on, checked with one or two drags and turned off again, so the
            // cases do not affect one another. The items found above keep their identity across
            // the moves.
            this.Option<CheckBox>("checkBoxKeepGroups").Checked = true;
            // With groups kept, a drop on group 1's header is refused and alpha stays in group 0.
            Drag(list, At(list, alpha), GroupHeader(list, 1));
            Assert.Same(list.Groups[0], alpha.Group);
            this.Option<CheckBox>("checkBoxKeepGroups").Checked = false;

            this.Option<CheckBox>("checkBoxKeepItemHierarchy").Checked = true;
            // With hierarchy kept, Juliet dropped above the top-level alpha stays under Delta.
            // Dropped above Golf it takes Golf's parent, Bravo, so its level holds while its
            // parent may change.
            Drag(list, At(list, juliet), At(list, alpha, 0.2));
            Assert.Same(delta, juliet.ParentItem);
            Drag(list, At(list, juliet), At(list, Find(list, "Golf item"), 0.2));
            Assert.Equal("Bravo item", juliet.ParentItem.Text);
            this.Option<CheckBox>("checkBoxKeepItemHierarchy").Checked = false;

            this.Option<CheckBox>("checkBoxSameParentOnly").Checked = true;
            // With same parent only, Mike dropped above Juliet ends at index 0, and dropped below
            // Oscar at index 2.
            Drag(list, At(list, mike), At(list, juliet, 0.2));
            Assert.Equal(0, mike.Index);
            Drag(list, At(list, mike), At(list, Find(list, "Oscar item"), 0.8));
            Assert.Equal(2, mike.Index);
            this.Option<CheckBox>("checkBoxSameParentOnly").Checked = false;

            // Create child: the middle of an item takes the drop; never into the dragged branch.
            this.Option<CheckBox>("checkBoxAllowCreateChild").Checked = true;
            // At's default of 0.5 hits the middle of Echo, which with create child on makes alpha
            // a child of Echo.
            Drag(list, At(list, alpha), At(list, Find(list, "Echo item")));
            Assert.Equal("Echo item", alpha.ParentItem.Text);
            // This drop on Kilo is refused, so delta keeps no parent.
            Drag(list, At(list, delta), At(list, Find(list, "Kilo item")));
            Assert.Null(delta.ParentItem);

            // Auto collapse folds the dragged parent only while it is dragged.
            this.Option<CheckBox>("checkBoxAutoCollapse").Checked = true;
            // The drag is split into its three events so that the collapsed state can be checked
            // between the move and the release.
            Mouse(list, "OnMouseDown", At(list, delta));
            Mouse(list, "OnMouseMove", At(list, alpha.ParentItem));
            Assert.False(delta.IsExpanded);
            // Releasing at 10% of the target's height ends the drag, and delta is expanded again.
            Mouse(list, "OnMouseUp", At(list, alpha.ParentItem, 0.1));
            Assert.True(delta.IsExpanded);
        }

        [Fact]
        public void AutoExpandDelayOpensAHoveredCollapsedItemWhileDragging()
        {
            ListView list = this.Open(typeof(ItemReorderSampleControl));
            BetterListViewItem bravo = Find(list, "Bravo item");
            // Bravo starts collapsed so that the delay has something to open.
            bravo.IsExpanded = false;
            this.Option<NumericUpDown>("numericUpDownAutoExpandDelay").Value = 200;
            Mouse(list, "OnMouseDown", At(list, Find(list, "Alpha item")));
            Mouse(list, "OnMouseMove", At(list, bravo));
            // Pump runs the message loop so that the delay's timer can fire. After about 100 ms of
            // the 200 ms delay Bravo is still closed; after about 500 ms in all it is open.
            Pump(100);
            Assert.False(bravo.IsExpanded);
            Pump(400);
            Assert.True(bravo.IsExpanded);
            // The release ends the drag started by the mouse-down above.
            Mouse(list, "OnMouseUp", At(list, bravo, 0.1));
        }

        [Fact]
        public void ItemsMoveCopyAndLinkBetweenTheListsByTheHeldKeys()
        {
            this.Open(typeof(DragDropSampleControl));
            ListView left = this.Content<ListView>("listViewPredefined");
            ListView right = this.Content<ListView>("listViewCustom");
            // The test turns on drops for the right list before it sends drag events to it.
            right.AllowDrop = true;
            BetterListViewItem train = left.Items[0];

            // The drag from the left list offers its effects; no key held gives Move.
            DragEventArgs over = Drop(right, "OnDragOver", Data(left, train), At(right, right.Items[1], 0.8), DragDropEffects.None);
            Assert.Equal(DragDropEffects.Move, over.Effect);
            // Red Green Blue Black is the right list before the drop. At 80% of item 1 the drop
            // goes after Green, so Train lands at index 2 and leaves the left list.
            Drop(right, "OnDragDrop", Data(left, train), At(right, right.Items[1], 0.8), DragDropEffects.Move);
            Assert.Equal("Sailboat Helicopter Sports Car", Texts(left.Items.Select(item => item.Text)));
            Assert.Equal("Red Green Train Blue Black", Texts(right.Items.Select(item => item.Text)));

            // Copy (Ctrl) keeps the original; Link (Alt) adds an underlined stand-in. The upper
            // half of an item drops at its index.
            Drop(right, "OnDragDrop", Data(left, left.Items[0]), At(right, right.Items[0], 0.2), DragDropEffects.Copy);
            // The Copy drop put Sailboat at index 0, and this Link drop puts Helicopter at index 0
            // too, giving Helicopter, Sailboat, Red. The linked row is underlined, and the left
            // list keeps both items, so its count stays 3.
            Drop(right, "OnDragDrop", Data(left, left.Items[1]), At(right, right.Items[0], 0.2), DragDropEffects.Link);
            Assert.Equal("Helicopter Sailboat Red", Texts(right.Items.Take(3).Select(item => item.Text)));
            Assert.True(right.Items[0].Font.Underline);
            Assert.Equal(3, left.Items.Count);
        }

        [Fact]
        public void ReorderInsideTheLeftListIsNoDropFromTheSameControl()
        {
            this.Open(typeof(DragDropSampleControl));
            ListView left = this.Content<ListView>("listViewPredefined");
            BetterListViewItem train = left.Items[0];
            using (ModalWindows windows = new ModalWindows())
            {
                // Inside one list the drag is taken as a reorder: DragOver offers Move, and the
                // drop at 80% of item 2 gives the asserted order with no message.
                Assert.Equal(DragDropEffects.Move, Drop(left, "OnDragOver", Data(left, train), At(left, left.Items[2], 0.8), DragDropEffects.None).Effect);
                Drop(left, "OnDragDrop", Data(left, train), At(left, left.Items[2], 0.8), DragDropEffects.Move);
                Assert.Equal("Sailboat Helicopter Train Sports Car", Texts(left.Items.Select(item => item.Text)));
                Assert.Empty(windows.Texts);

                // Without item reordering the same drop is an ordinary drop, which the sample refuses.
                left.ItemReorderMode = BetterListViewItemReorderMode.Disabled;
                // With reordering disabled the sample handles the drop itself and reports it, so
                // exactly one message is expected.
                Drop(left, "OnDragDrop", Data(left, train), At(left, left.Items[0], 0.8), DragDropEffects.Move);
                Assert.Contains("Item dropped from the same control. You can use item reordering for this.", Assert.Single(windows.Texts));
            }
        }

        [Fact]
        public void NewItemsDropFromTheStarAndTheBinDeletesTheSourceSelection()
        {
            this.Open(typeof(DragDropSampleControl));
            ListView left = this.Content<ListView>("listViewPredefined");
            // The data object holds a bare BetterListViewItem, not drag data from a list. At 80%
            // of row 0 it is inserted at index 1; at 20% it goes to index 0.
            Drop(left, "OnDragDrop", new DataObject(new BetterListViewItem("New Item 0")), At(left, left.Items[0], 0.8), DragDropEffects.Move);
            Assert.Equal("New Item 0", left.Items[1].Text);
            Drop(left, "OnDragDrop", new DataObject(new BetterListViewItem("New Item 1")), At(left, left.Items[0], 0.2), DragDropEffects.Move);
            Assert.Equal("New Item 1", left.Items[0].Text);

            // After the two inserts the order is New Item 1, Train, New Item 0, Sailboat,
            // Helicopter, Sports Car, so Items[3] is Sailboat.
            left.Items[3].Selected = true;
            Panel bin = this.Content<Panel>("panelDeleteItem");
            // The dragged item is New Item 1, yet the drop on the bin removes only the selected
            // Sailboat. The bin does no hit test, so Point.Empty serves as the position.
            Drop(bin, "OnDragDrop", Data(left, left.Items[0]), Point.Empty, DragDropEffects.Move);
            Assert.Equal("New Item 1 Train New Item 0 Helicopter Sports Car", Texts(left.Items.Select(item => item.Text)));
        }

        [Fact]
        public void InsertionMarkIsDrawnAtEachPlacementInItsColourOrGrey()
        {
            ListView list = this.Open(typeof(InsertionMarkSampleControl));
            BetterListViewItemBounds first = list.GetItemBounds(list.Items[0]);
            // In the starting view the mark shows as black at the first item's right edge, 4
            // pixels below its top.
            Assert.Equal(Color.Black.ToArgb(), Pixel(list, first.BoundsOuter.Right, first.BoundsOuter.Top + 4).ToArgb());

            // The enum value is used as the combo index. The bounds are read again below because
            // the view change moves the item.
            this.Option<ComboBox>("comboBoxView").SelectedIndex = (int)BetterListViewView.Details;
            first = list.GetItemBounds(list.Items[0]);
            // In Details view the mark lies along the first item's bottom edge, 30 pixels in from
            // the left.
            Assert.Equal(Color.Black.ToArgb(), Pixel(list, first.BoundsOuter.Left + 30, first.BoundsOuter.Bottom).ToArgb());

            // Inside the first item: a frame; after the last child at level 1, then at level 0.
            this.Option<ComboBox>("comboBoxInsertionMarkPlacement").SelectedIndex = 2;
            Assert.Equal(Color.Black.ToArgb(), Pixel(list, first.BoundsOuter.Left + 30, first.BoundsOuter.Top + 1).ToArgb());
            // last is the bounds of the first child of row 1's second child. level0 is 4 pixels
            // inside the top-level row 1. Placement 4 leaves that point not black, while placement
            // 5 draws the mark there.
            Rectangle last = list.GetItemBounds(list.Items[1].ChildItems[1].ChildItems[0]).BoundsOuter;
            int level0 = list.GetItemBounds(list.Items[1]).BoundsOuter.Left + 4;
            this.Option<ComboBox>("comboBoxInsertionMarkPlacement").SelectedIndex = 4;
            Assert.NotEqual(Color.Black.ToArgb(), Pixel(list, level0, last.Bottom).ToArgb());
            this.Option<ComboBox>("comboBoxInsertionMarkPlacement").SelectedIndex = 5;
            Assert.Equal(Color.Black.ToArgb(), Pixel(list, level0, last.Bottom).ToArgb());

            // Half-transparent blue over white, and grey while not enabled.
            this.Option<CheckBox>("checkBoxCustomColor").Checked = true;
            Color custom = Pixel(list, level0, last.Bottom);
            // Blue stays at 255 while red falls between 100 and 160, as half-transparent blue over
            // white gives. The colour is shown if the assert fails.
            Assert.True(custom.B == 255 && custom.R > 100 && custom.R < 160, custom.ToString());
            this.Option<CheckBox>("checkBoxEnabled").Checked = false;
            // While not enabled, the mark uses the system GrayText colour.
            Assert.Equal(SystemColors.GrayText.ToArgb(), Pixel(list, level0, last.Bottom).ToArgb());
        }

        [Fact]
        public void DataBoundRowDraggedWithTheMouseMovesInTheStore()
        {
            ListView list = this.Open(typeof(DataBindSampleControl));
            // Index 2 of the data source combo. The cast in the assert below needs DataSource to
            // be a DataTable.
            this.Option<ComboBox>("comboBoxDataSource").SelectedIndex = 2;
            // Row 1 dropped at 80% of row 2 moves Bob Hudson below Carol Jennings, both in the
            // table's rows and in the list.
            Drag(list, At(list, list.Items[1]), At(list, list.Items[2], 0.8));
            string[] moved = { "Alice Parker", "Carol Jennings", "Bob Hudson", "David Moore", "Eve Sanders" };
            Assert.Equal(moved, ((System.Data.DataTable)list.DataSource).Rows.Cast<System.Data.DataRow>().Select(row => (string)row["Name"]));
            Assert.Equal(moved, list.Items.Select(item => item.Text));
        }

        public void Dispose()
        {
            // Disposing the form also disposes the sample that Open added to it.
            this.form.Dispose();
        }

        private ListView Open(Type sampleType)
        {
            // Activator needs a public parameterless constructor. The sample is kept for Option
            // and Content.
            this.sample = (SampleControl)Activator.CreateInstance(sampleType);
            this.sample.Dock = DockStyle.Fill;
            this.form.Controls.Add(this.sample);
            this.form.Show();
            // DoEvents lets the newly shown form handle its pending messages before any bounds are
            // read.
            Application.DoEvents();
            // The cast throws if the sample's Component is not a BetterListView.
            return (ListView)this.sample.Component;
        }

        private T Option<T>(string name) where T : Control
        {
            // Single throws unless exactly one control of type T under the options panel has the
            // name.
            return LauncherTests.Descendants(this.sample.OptionsControl).OfType<T>().Single(control => control.Name == name);
        }

        private T Content<T>(string name) where T : Control
        {
            // Works like Option, but searches under the sample's content panel.
            return LauncherTests.Descendants(this.sample.ContentControl).OfType<T>().Single(control => control.Name == name);
        }

        private static BetterListViewItem Find(ListView list, string text)
        {
            // Single throws unless exactly one item has the text. Tests find child rows such as
            // Golf item this way too.
            return list.Single(item => item.Text == text);
        }

        private static string Texts(System.Collections.Generic.IEnumerable<string> texts)
        {
            // The result is compared with space-separated strings, so a text that holds spaces is
            // indistinguishable from two texts.
            return string.Join(" ", texts);
        }

        /// <summary>
        /// A point on the item: fraction 'y' of its height down, a quarter of its width in.
        /// </summary>
        private static Point At(ListView list, BetterListViewItem item, double y = 0.5)
        {
            // Example: bounds (10, 40, 200, 20) with y 0.8 give (60, 56). A y above 0.5 aims at
            // the lower half and one below at the upper half, which the reorder tests use to drop
            // after or before an item.
            Rectangle bounds = list.GetItemBounds(item).BoundsOuter;
            return new Point(bounds.X + bounds.Width / 4, bounds.Y + (int)(bounds.Height * y));
        }

        private static Point Header(ListView list, int index, double x = 0.5)
        {
            // Example: a header at X 100 and 120 wide gives X 208 for x 0.9, at half the header's
            // height.
            Rectangle bounds = list.GetColumnHeaderBounds(list.Columns[index]).BoundsOuter;
            return new Point(bounds.X + (int)(bounds.Width * x), bounds.Y + bounds.Height / 2);
        }

        private static Point GroupHeader(ListView list, int index)
        {
            // Uses the inner bounds, so the point lies on the group header itself.
            Rectangle bounds = list.GetGroupBounds(list.Groups[index]).BoundsInner;
            return new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
        }

        private static void Mouse(Control control, string handler, Point point)
        {
            // The method is looked up on Control, yet Invoke dispatches virtually, so the list's
            // own override runs. The args give the left button, one click for down and up, none
            // for a move, and no wheel delta.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, handler == "OnMouseMove" ? 0 : 1, point.X, point.Y, 0) });
        }

        private static void Drag(ListView list, Point from, Point to)
        {
            // There is one move straight to the target. With the same from and to, the sequence is
            // a plain click.
            Mouse(list, "OnMouseDown", from);
            Mouse(list, "OnMouseMove", to);
            Mouse(list, "OnMouseUp", to);
        }

        private static void DragBorder(ListView list, int index, int distance)
        {
            // Aims at the middle of the column's border and moves only along X, so a negative
            // distance narrows the column.
            Rectangle border = list.GetColumnHeaderBounds(list.Columns[index]).BoundsBorder;
            Point from = new Point(border.X + border.Width / 2, border.Y + border.Height / 2);
            Drag(list, from, new Point(from.X + distance, from.Y));
        }

        /// <summary>
        /// The data object a list puts on the clipboard when it drags the item.
        /// </summary>
        private static DataObject Data(ListView source, BetterListViewItem item)
        {
            // Carries the source list's name and DragSourceID together with a one-item collection.
            return new DataObject(new BetterListViewItemDragData(source.Name, source.DragSourceID, new BetterListViewItemCollection(new[] { item })));
        }

        private static DragEventArgs Drop(Control target, string handler, IDataObject data, Point point, DragDropEffects effect)
        {
            // The pointer is where a user drops: DragDrop handlers hit-test its position.
            Point screen = target.PointToScreen(point);
            Cursor.Position = screen;
            // Key state 0 means no keys are held. Copy, Move and Link are all allowed, and effect
            // is passed in as the current effect, which is how the tests choose Copy or Link
            // drops.
            DragEventArgs eventArgs = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link, effect);
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { eventArgs });
            return eventArgs;
        }

        private static Color Pixel(ListView list, int x, int y)
        {
            // The bitmap has the list's size and is freed after the read. GetPixel throws for a
            // point outside it.
            using (Bitmap bitmap = new Bitmap(list.Width, list.Height))
            {
                list.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                return bitmap.GetPixel(x, y);
            }
        }

        private static void Pump(int milliseconds)
        {
            // Loops until the time has passed, pumping messages every 10 ms so that timers on this
            // thread can fire. The wait lasts at least the given time.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
