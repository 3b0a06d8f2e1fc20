/*
 * Tests of the data-binding sample. Each test switches the sample's store through the options
 * combo box, then drives the bound list and the grid. It reaches protected handlers by reflection,
 * uses the internal label-edit hooks, and catches message boxes with ModalWindows. It then checks
 * the list's items against the data source and its CurrencyManager. Most tests build the sample
 * directly with no window. The Enter-key test runs it inside a CoreHost instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ComponentOwl.BetterListView;
using ComponentOwl.BetterListViewSamplesExplorer;
using Xunit;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// The Data Binding sample (J41-J47): the list bound to the store chosen in its options panel.
    /// </summary>
    public class DataBindingTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test starts from a
        /// freshly built sample with its default store.
        /// </summary>
        private readonly SampleControl sample = (SampleControl)Activator.CreateInstance(typeof(DataBindSampleControl));

        private BetterListView.BetterListView ListView
        {
            get { return (BetterListView.BetterListView)this.sample.Component; }
        }

        private CurrencyManager Manager
        {
            // The binding manager of the list's current DataSource in the list's own
            // BindingContext. Tests set and read its Position to check that the selection follows
            // it.
            get { return (CurrencyManager)this.ListView.BindingContext[this.ListView.DataSource]; }
        }

        [Fact]
        public void EachStoreFromTheOptionsFillsTheListWithAutomaticOrCustomColumns()
        {
            // The expected cells of the second item (index 1), the same in every store.
            string[] row = { "Bob Hudson", "45", "Male" };
            for (int store = 0; store < 4; store++)
            {
                this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = store;
                // Store 0 (the string array) gives one automatic column, because each string is a
                // whole row. The other three stores give three columns.
                Assert.Equal(store == 0 ? 1 : 3, this.ListView.Columns.Count);
                Assert.Equal(5, this.ListView.Items.Count);
                // Take trims the expected row to the column count, so one row serves both the
                // one-column array and the three-column stores.
                Assert.Equal(row.Take(this.ListView.Columns.Count), this.ListView.Items[1].SubItems.Select(subItem => subItem.Text));
                // The list and the grid must be bound to the very same source object, or edits in
                // one would not show in the other.
                Assert.Same(this.ListView.DataSource, this.Find<DataGridView>("dataGridView").DataSource);
            }

            // Custom columns show their DisplayMember; in an array each string is the row.
            ExplorerRun.Click(this.Choose<RadioButton>("radioButtonColumnsCustom"));
            Assert.Equal(new[] { "Name", "Age", "Gender" }, this.ListView.Columns.Select(column => column.DisplayMember));
            Assert.Equal(row, this.ListView.Items[1].SubItems.Select(subItem => subItem.Text));
            // Back on the array with custom columns still chosen, the item text is again the whole
            // string.
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 0;
            Assert.Equal("Bob Hudson", this.ListView.Items[1].Text);
        }

        [Fact]
        public void AddedRowSortAndEditsInTheStoreShowInTheList()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 2;
            DataTable table = (DataTable)this.ListView.DataSource;

            // Add: a new last row, which becomes the current and selected one.
            ExplorerRun.Click(this.Find<Button>("buttonAddListView"));
            // The added row is the sixth item, index 5, and it is selected because the binding's
            // position moved to it.
            Assert.Equal(6, this.ListView.Items.Count);
            Assert.Equal(5, this.ListView.SelectedIndices[0]);

            // An edit in the table shows at once; a click on the Age header sorts the table's view.
            table.Rows[0]["Name"] = "Zoe Adams";
            this.ClickHeader(1);
            // The header click sets the sort expression of the table's DefaultView; it does not
            // sort the list alone.
            Assert.Equal("Age ASC", table.DefaultView.Sort);
            // The added row, whose text is empty, sorts first by Age. The renamed row 0 shows its
            // new text at its sorted place.
            Assert.Equal(new[] { "", "Carol Jennings", "Zoe Adams", "Bob Hudson", "David Moore", "Eve Sanders" }, this.ListView.Items.Select(item => item.Text));

            // A list of objects tells nobody about changes; the grid's end of edit refreshes the binding.
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 1;
            ((List<Person>)this.ListView.DataSource)[0].Age = 35;
            // The control tree is created before the grid's protected OnCellEndEdit is invoked by
            // reflection, as if a cell edit at column 1, row 0 had ended.
            this.sample.CreateControl();
            typeof(DataGridView).GetMethod("OnCellEndEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this.Find<DataGridView>("dataGridView"), new object[] { new DataGridViewCellEventArgs(1, 0) });
            // Lets any refresh posted to the message queue run before the list is read.
            Application.DoEvents();
            Assert.Equal("35", this.ListView.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void AcceptedLabelEditsAreWrittenBackAndInvalidValuesRefused()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 1;
            // The internal hook raises AfterLabelEdit on sub-item 1 (Age) of the first item. "50"
            // must be converted and written into the Person object.
            this.ListView.RaiseAfterLabelEdit(new BetterListViewLabelEditEventArgs(this.ListView.Items[0].SubItems[1], "50", false));
            Assert.Equal(50, ((List<Person>)this.ListView.DataSource)[0].Age);

            // A DataView refuses a bad number before it is committed (the sample's own check) ...
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 3;
            // "abc" cannot become an Age, so the sample's check on the DataView store refuses it.
            BetterListViewLabelEditEventArgs edit = new BetterListViewLabelEditEventArgs(this.ListView.Items[0].SubItems[1], "abc", false);
            using (ModalWindows windows = new ModalWindows())
            {
                // The cancel hook runs the sample's check, which shows one message box.
                // ModalWindows collects its text.
                this.ListView.RaiseAfterLabelEditCancel(edit);
                Assert.Contains("Provided value is not valid.", Assert.Single(windows.Texts));
            }

            // Refusal is reported by setting CancelEdit on the same event arguments.
            Assert.True(edit.CancelEdit);

            // ... and a DataTable, which has no such check, keeps its value and the list shows it again.
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 2;
            this.ListView.Items[0].SubItems[1].Text = "abc";
            // Write-back of "abc" into the DataTable fails and returns false. The row keeps 34,
            // and the list's text is restored from "abc" to "34".
            Assert.False(this.ListView.DataBindingWriteBack(this.ListView.Items[0].SubItems[1], "abc"));
            Assert.Equal(34, ((DataTable)this.ListView.DataSource).Rows[0]["Age"]);
            Assert.Equal("34", this.ListView.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void AnEditedRowOfASortedTableMovesWithItsItemInTheListAndTheGrid()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 2;
            // Sorts the table by Name, so the first item is the first row alphabetically.
            this.ClickHeader(0);
            BetterListViewItem alice = this.ListView.Items[0];
            // Renaming the first item moves its row to the end of the sort. The same item object
            // must move with it rather than be rebuilt.
            this.ListView.RaiseAfterLabelEdit(new BetterListViewLabelEditEventArgs(alice.SubItems[0], "Zoe Adams", false));
            Assert.Equal(new[] { "Bob Hudson", "Carol Jennings", "David Moore", "Eve Sanders", "Zoe Adams" }, this.ListView.Items.Select(item => item.Text));
            Assert.Same(alice, this.ListView.Items[4]);
            // The grid shares the sorted view, so its fifth row shows the new name too.
            Assert.Equal("Zoe Adams", this.Find<DataGridView>("dataGridView").Rows[4].Cells[0].Value);
        }

        [Fact]
        public void AddInASortedViewMovesToTheNewRowWhereTheSortPlacedIt()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 3;
            this.ClickHeader(0);
            ExplorerRun.Click(this.Find<Button>("buttonAddListView"));
            Assert.Equal(string.Empty, this.ListView.Items[0].Text);
            // The sorted DataView puts the new empty-named row first, so the binding position is 0
            // and that item is the only one selected.
            Assert.Equal(0, this.Manager.Position);
            Assert.Same(this.ListView.Items[0], this.ListView.SelectedItems.Single());
        }

        [Fact]
        public void RemovingEveryRowOfADataViewEmptiesTheList()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 3;
            // Selects all five items before Remove, which must delete every row of the view.
            this.ListView.SelectedIndices.Set(Enumerable.Range(0, 5));
            ExplorerRun.Click(this.Find<Button>("buttonRemoveListView"));
            Assert.Equal(0, ((DataView)this.ListView.DataSource).Count);
            Assert.Empty(this.ListView.Items);
        }

        [Fact]
        public void AGridEditEndedWithEnterShowsInTheList()
        {
            // CoreHost shows the sample in a real window, so the grid can start and end an edit
            // through its editing control.
            using (CoreHost host = new CoreHost(typeof(DataBindSampleControl)))
            {
                host.Options<ComboBox>().SelectedIndex = 2;
                DataGridView grid = CoreHost.Descendants(host.Sample.ContentControl).OfType<DataGridView>().Single();
                grid.CurrentCell = grid.Rows[1].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "50";
                // Enter sent through the protected ProcessDialogKey commits the grid edit the way
                // a key press would.
                typeof(DataGridView).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { Keys.Enter });
                Application.DoEvents();
                Assert.Equal("50", host.List.Items[1].SubItems[1].Text);
            }
        }

        [Fact]
        public void DraggedRowsMoveInTheStoreAndBoundColumnsReportReordering()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 2;
            // Moves item 1 to the address of item 3. With rows A,B,C,D,E the moved row is put
            // before D, giving A,C,B,D,E in both the table and the list.
            this.ListView.RaiseItemReorder(new BetterListViewItemReorderEventArgs(new[] { this.ListView.Items[1] }, this.ListView.Items[3].Address));
            string[] moved = { "Alice Parker", "Carol Jennings", "Bob Hudson", "David Moore", "Eve Sanders" };
            Assert.Equal(moved, ((DataTable)this.ListView.DataSource).Rows.Cast<DataRow>().Select(row => row["Name"]));
            Assert.Equal(moved, this.ListView.Items.Select(item => item.Text));

            using (ModalWindows windows = new ModalWindows())
            {
                // Moving column 0 to position 1 is refused with a message box, and the binding's
                // columns are left unchanged.
                this.ListView.RaiseColumnReordered(new BetterListViewColumnReorderedEventArgs(this.ListView.Columns[0], 0, 1));
                Assert.Contains("Cannot reorder bound columns.", Assert.Single(windows.Texts));
            }
        }

        [Fact]
        public void SelectionFollowsThePositionAndRemoveKeepsTheAnchorRow()
        {
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 2;
            // Moving the binding position to 3 selects item 3.
            this.Manager.Position = 3;
            Assert.Equal(3, this.ListView.SelectedIndices[0]);
            // Selecting items 1 and 3 moves the position to 1.
            this.ListView.SelectedIndices.Set(new[] { 1, 3 });
            Assert.Equal(1, this.Manager.Position);

            // Remove deletes both selected rows. From A,B,C,D,E it leaves A,C,E, and the selection
            // lands on the row now at index 1, which was originally third.
            ExplorerRun.Click(this.Find<Button>("buttonRemoveListView"));
            Assert.Equal(new[] { "Alice Parker", "Carol Jennings", "Eve Sanders" }, ((DataTable)this.ListView.DataSource).Rows.Cast<DataRow>().Select(row => row["Name"]));
            Assert.Equal("Carol Jennings", this.ListView.SelectedItems.Single().Text);

            // An array cannot grow or shrink.
            this.Choose<ComboBox>("comboBoxDataSource").SelectedIndex = 0;
            using (ModalWindows windows = new ModalWindows())
            {
                ExplorerRun.Click(this.Find<Button>("buttonAddListView"));
                ExplorerRun.Click(this.Find<Button>("buttonRemoveListView"));
                // Each collected text starts with the message box caption on its first line, one
                // for each button pressed.
                Assert.Equal(new[] { "Add Row", "Remove Row" }, windows.Texts.Select(text => text.Split('\n')[0]));
                Assert.Contains("Cannot add new items in a fixed-size array.", windows.Texts[0]);
                Assert.Contains("Cannot remove items from a fixed-size array.", windows.Texts[1]);
            }

            // Neither refused operation changed the fixed-size array, so all five items remain.
            Assert.Equal(5, this.ListView.Items.Count);
        }

        [Fact]
        public void BindingWaitsForABindingContext()
        {
            // The DataSource is set before the list has a BindingContext, so no items exist until
            // the list joins a form.
            BetterListView.BetterListView listView = new BetterListView.BetterListView { DataSource = new[] { "one", "two" } };
            Assert.Equal(0, listView.Items.Count);
            using (Form form = new Form())
            {
                form.Controls.Add(listView);
                Assert.Equal(new[] { "one", "two" }, listView.Items.Select(item => item.Text));
            }
        }

        private void ClickHeader(int column)
        {
            BetterListView.BetterListView listView = this.ListView;
            // Scans the row y = 4 from the left and takes the first x whose hit test falls on the
            // wanted header. It throws if the header is not visible.
            System.Drawing.Point point = Enumerable.Range(0, listView.Width).Select(x => new System.Drawing.Point(x, 4))
                .First(p => listView.HitTest(p).ColumnHeader == listView.Columns[column]);
            // Mouse down then up through the protected Control handlers, as a left click on the
            // header.
            foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(listView, new object[] { new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0) });
        }

        private T Choose<T>(string name) where T : Control
        {
            // Searches only the options panel. Single throws when the name is missing or found
            // twice.
            return LauncherTests.Descendants(this.sample.OptionsControl).OfType<T>().Single(control => control.Name == name);
        }

        private T Find<T>(string name) where T : Control
        {
            // Same as Choose, but searches the sample's content area where the list, grid and
            // buttons live.
            return LauncherTests.Descendants(this.sample.ContentControl).OfType<T>().Single(control => control.Name == name);
        }
    }
}
