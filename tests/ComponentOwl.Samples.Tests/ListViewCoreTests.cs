/*
 * Exercises the list's rules for selection, focus, check boxes, expansion and hit testing. Each
 * test builds a sample control, or takes the explorer's own list, inside a CoreHost that calls the
 * list's protected input handlers through reflection. Click points come from GetItemBounds and
 * GetGroupBounds, so each click lands where the list itself laid out the row or header. Outcomes
 * are read from item state and from the list's events, which are collected into strings in the
 * order they fire. ListView here is an alias for the library's list class.
 */
using System;
using System.Collections.Generic;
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
    /// The list's core rules (selection, focus, check boxes, expansion, hit testing), driven
    /// through the lists the explorer and its samples build.
    /// </summary>
    public class ListViewCoreTests
    {
        [Fact]
        public void ExplorerListSelectsByClickAndArrowsAndTogglesGroupsOnHeaderDoubleClick()
        {
            // The script runs against a live explorer form, which ExplorerRun creates.
            ExplorerRun.Run(ExplorerScript);
        }

        private static void ExplorerScript(SamplesExplorerForm form)
        {
            ListView list = ExplorerRun.Field<ListView>(form, "listViewSamples");
            Panel panelMain = ExplorerRun.Field<Panel>(form, "panelMain");
            List<string> modes = new List<string>();
            list.SelectedItemsChanged += (sender, e) => modes.Add(e.SelectionChangeMode.ToString());
            // This host wraps an existing list, so it has no form and no sample; Find and Options
            // are not usable on it.
            CoreHost host = new CoreHost(list);

            host.Click(host.Item("Check Boxes"));
            Assert.IsType<CheckBoxesSampleControl>(panelMain.Controls[0]);
            host.Key(Keys.Down);
            Assert.IsType<ColumnReorderSampleControl>(panelMain.Controls[0]);
            // The click and the Down key each change the selection once, and each is reported with
            // its own mode.
            Assert.Equal("LeftMouseClick Keyboard", string.Join(" ", modes));

            // A double-click on an item leaves the groups; on a header it toggles that group only.
            BetterListViewGroup main = list.Groups[0];
            host.DoubleClick(host.At(host.Item("Groups")));
            Assert.True(main.IsExpanded);
            host.DoubleClick(host.Center(list.GetGroupBounds(main).BoundsText));
            Assert.False(main.IsExpanded);
            // A collapsed group's items have no bounds, while items of other groups keep theirs.
            Assert.Null(list.GetItemBounds(host.Item("Groups")));
            Assert.NotNull(list.GetItemBounds(host.Item("File Explorer")));
            Assert.IsType<GroupsSampleControl>(panelMain.Controls[0]);
        }

        [Fact]
        public void KeyboardMovesSelectsRangesAndConfirmsWithSpaceAndEnter()
        {
            using (CoreHost host = new CoreHost(typeof(GridLinesSampleControl)))
            {
                List<string> events = new List<string>();
                // Each record pairs the change mode with the new selection, in list order.
                host.List.SelectedItemsChanged += (sender, e) => events.Add(e.SelectionChangeMode + ":" + string.Join(",", e.SelectedItemsNew.Select(i => i.Text)));
                host.List.ItemActivate += (sender, e) => events.Add("activate:" + e.Item.Text);

                host.Click(host.Item("Venus"));
                // Trace: the click selects Venus. Each Shift+Down extends the range, to Earth and
                // then Mars. Up without Shift collapses it to Earth. Space and Enter report Earth,
                // and Enter also activates it. End jumps to the last planet.
                host.Key(Keys.Down | Keys.Shift);
                host.Key(Keys.Down | Keys.Shift);
                host.Key(Keys.Up);
                host.Key(Keys.Space);
                host.Key(Keys.Enter);
                host.Key(Keys.End);
                Assert.Equal(new[]
                {
                    "LeftMouseClick:Venus", "Keyboard:Venus,Earth", "Keyboard:Venus,Earth,Mars", "Keyboard:Earth",
                    "SpaceKey:Earth", "EnterKey:Earth", "activate:Earth", "Keyboard:Neptune"
                }, events);
            }
        }

        [Fact]
        public void HitTestNamesHeadersButtonsItemsCellsAndEmptySpace()
        {
            using (CoreHost host = new CoreHost(typeof(GroupsSampleControl)))
            {
                ListView list = host.List;
                BetterListViewGroupBounds header = list.GetGroupBounds(list.Groups[1]);
                // A point on the header text hits only the group.
                Assert.Same(list.Groups[1], list.HitTest(host.Center(header.BoundsText)).Group);
                Assert.Equal(BetterListViewHitTestLocations.Group, list.HitTest(host.Center(header.BoundsText)).Locations);
                // The expand button adds its flag to Group, rather than replacing it.
                Assert.Equal(BetterListViewHitTestLocations.Group | BetterListViewHitTestLocations.ExpandButton, list.HitTest(host.Center(header.BoundsExpandButton)).Locations);

                BetterListViewItem item = host.Item("Story of Chucky");
                BetterListViewHitTestInfo onItem = list.HitTest(host.At(item));
                Assert.Equal(BetterListViewHitTestLocations.Item | BetterListViewHitTestLocations.SubItem, onItem.Locations);
                // The row's centre selects that item, carries no group, and falls within sub-item
                // 0.
                Assert.True(onItem.ItemSelection == item && onItem.Group == null && list.GetSubItemAt(host.At(item)) == item.SubItems[0]);
                // A point 5 pixels above the bottom edge, at x 10, lies below every row and hits
                // nothing.
                BetterListViewHitTestInfo empty = list.HitTest(new Point(10, list.ClientSize.Height - 5));
                Assert.True(empty.Locations == BetterListViewHitTestLocations.None && empty.ItemSelection == null);

                // The header's button collapses the group; its items leave the layout.
                host.Click(host.Center(header.BoundsExpandButton));
                Assert.False(list.Groups[1].IsExpanded);
                Assert.Null(list.GetItemBounds(host.Item("Supernovae")));
            }
        }

        [Fact]
        public void SpaceTogglesTheSelectedCheckBoxesInThreeStates()
        {
            using (CoreHost host = new CoreHost(typeof(CheckBoxesSampleControl)))
            {
                List<string> changes = new List<string>();
                // Each record holds the new state and the number of items changed at once.
                host.List.CheckedItemsChanged += (sender, e) => changes.Add(e.NewCheckState + ":" + e.Items.Count);
                host.Click(host.List.Items[0]);
                host.Key(Keys.Down | Keys.Shift);
                host.Key(Keys.Space);
                host.Key(Keys.Space);
                // Two rows are selected, so each press changes both together: the first gives
                // Indeterminate, the second Unchecked.
                Assert.Equal("Indeterminate:2 Unchecked:2", string.Join(" ", changes));

                // An item without a box cannot be checked by the user.
                host.Click(host.List.Items[4]);
                // Row 4 shows no box, so Space leaves its state as it was.
                host.Key(Keys.Space);
                Assert.Equal(CheckState.Unchecked, host.List.Items[4].CheckState);
            }
        }

        [Fact]
        public void SpaceTypedOnAnItemChecksItAndStartsNoSearch()
        {
            using (CoreHost host = new CoreHost(typeof(CheckBoxesSampleControl)))
            {
                // As a real key arrives: the key-down message, then its character.
                host.Click(host.List.Items[0]);
                host.Message(0x0100, (int)Keys.Space);
                host.Message(0x0102, ' ');
                // The character message that follows must not start an incremental search: the row
                // is checked and stays the only selection.
                Assert.Equal(CheckState.Checked, host.List.Items[0].CheckState);
                Assert.Same(host.List.Items[0], host.List.SelectedItems.Single());
            }
        }

        [Fact]
        public void ExpandButtonsAndKeysShowAndHideChildren()
        {
            using (CoreHost host = new CoreHost(typeof(ItemHierarchySampleControl)))
            {
                BetterListViewItem bob = host.Item("Bob's Documents");
                BetterListViewItem cooking = host.Item("Cooking for fools.pdf");
                // A child has no bounds until its parent is expanded.
                Assert.Null(host.List.GetItemBounds(cooking));
                host.Click(host.Center(host.List.GetItemBounds(bob).BoundsExpandButton));
                Assert.True(bob.IsExpanded);

                host.Click(cooking);
                // Left on a child first moves the selection to its parent; a second Left collapses
                // that parent.
                host.Key(Keys.Left);
                Assert.True(bob.Selected);
                host.Key(Keys.Left);
                Assert.False(bob.IsExpanded);
                // The Add key expands the parent again, and Right then moves to its first child.
                host.Key(Keys.Add);
                host.Key(Keys.Right);
                Assert.Equal("How to deal with Alice in 10 super-easy steps.pdf", host.List.SelectedItems[0].Text);
            }
        }

        [Fact]
        public void MovingAndRemovingItemsKeepsIndicesParentsAndSelection()
        {
            using (CoreHost host = new CoreHost(typeof(ItemHierarchySampleControl)))
            {
                BetterListViewItem notes = host.Item("Notes");
                BetterListViewItem proof = notes.ChildItems[0];
                host.Click(proof);
                host.Item("Alice's Documents").ChildItems.Insert(0, proof);
                Assert.True(proof.ParentItem == host.Item("Alice's Documents") && proof.Selected);
                // The two remaining children of Notes are renumbered from 0.
                Assert.Equal("0 1", string.Join(" ", notes.ChildItems.Select(i => i.Index)));

                // Removing the first top-level row takes its children with it: the moved item
                // leaves the list, the selection empties, and Notes moves to index 0.
                host.List.Items.RemoveRange(new[] { host.List.Items[0] });
                Assert.True(host.List.SelectedItems.Count == 0 && notes.Index == 0 && proof.ListView == null);
            }
        }
    }

    /// <summary>
    /// Shows a sample (or drives an existing list) and feeds the list mouse and key input
    /// through its own handlers; positions come from the bounds the list paints with.
    /// </summary>
    internal sealed class CoreHost : IDisposable
    {
        /// <summary>
        /// Null when the host wraps an existing list; Dispose then has nothing to dispose.
        /// </summary>
        private readonly Form form;

        public CoreHost(Type sampleType)
        {
            // The sample type needs a parameterless constructor, and its Component must be the
            // list class.
            this.Sample = (SampleControl)Activator.CreateInstance(sampleType);
            this.List = (ListView)this.Sample.Component;
            this.form = new Form { ClientSize = new Size(800, 600) };
            this.Sample.Dock = DockStyle.Fill;
            this.form.Controls.Add(this.Sample);
            if (this.Sample.OptionsControl != null)
            {
                this.Sample.OptionsControl.Dock = DockStyle.Right;
                this.form.Controls.Add(this.Sample.OptionsControl);
            }

            // Showing the form and pumping messages creates the handles and the layout before any
            // bounds are read.
            this.form.Show();
            Application.DoEvents();
        }

        public CoreHost(ListView list)
        {
            this.List = list;
        }

        public SampleControl Sample { get; private set; }

        public ListView List { get; private set; }

        /// <summary>
        /// Searches the host's own form; First fails when no control has that text.
        /// </summary>
        public T Find<T>(string text) where T : Control => Descendants(this.form).OfType<T>().First(control => control.Text == text);

        public T Options<T>() where T : Control => Descendants(this.Sample.OptionsControl).OfType<T>().Single();

        /// <summary>
        /// Takes the first item, in the list's enumeration order, whose text matches.
        /// </summary>
        public BetterListViewItem Item(string text) => this.List.Cast<BetterListViewItem>().First(item => item.Text == text);

        public Point At(BetterListViewItem item) => this.Center(this.List.GetItemBounds(item).BoundsInner);

        /// <summary>
        /// Halves with integer division: Left 10 and Width 25 give x 22.
        /// </summary>
        public Point Center(Rectangle bounds) => new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);

        public void Click(BetterListViewItem item) => this.Click(this.At(item));

        public void Click(Point point, int clicks = 1)
        {
            // Down and up share one argument set, so both handlers see the same point and click
            // count.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, clicks, point.X, point.Y, 0);
            this.Invoke("OnMouseDown", e);
            this.Invoke("OnMouseUp", e);
        }

        /// <summary>
        /// Two clicks with the pointer there (HitTest() reads the pointer), then the double-click.
        /// </summary>
        public void DoubleClick(Point point)
        {
            Cursor.Position = this.List.PointToScreen(point);
            this.Click(point);
            this.Click(point, 2);
            this.Invoke("OnDoubleClick", EventArgs.Empty);
        }

        /// <summary>
        /// Only OnKeyDown runs; no character message follows, which is what Message is for.
        /// </summary>
        public void Key(Keys keys) => this.Invoke("OnKeyDown", new KeyEventArgs(keys));

        public void Message(int msg, int wParam)
        {
            // The message goes through WndProc, so the list's full message handling runs,
            // including character messages.
            Message message = System.Windows.Forms.Message.Create(this.List.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.List, new object[] { message });
        }

        public Bitmap Paint()
        {
            // The bitmap matches the client area; the caller owns it and must dispose it.
            Bitmap bitmap = new Bitmap(this.List.ClientSize.Width, this.List.ClientSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                this.Invoke("OnPaint", new PaintEventArgs(graphics, this.List.ClientRectangle));
            }

            return bitmap;
        }

        private void Invoke(string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.List, new object[] { e });

        public void Dispose() => this.form?.Dispose();

        /// <summary>
        /// Yields each child before its own children.
        /// </summary>
        public static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }
}
