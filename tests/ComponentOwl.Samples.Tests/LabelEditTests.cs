/*
 * Drives the label-edit samples through a CoreHost. Each test shows a sample's form, feeds clicks
 * and keys to the list, then looks for the one embedded editor the list has put among its own
 * child controls and sets that editor's value directly. Edits end in one of two ways. Either the
 * editor's protected OnKeyDown is invoked through reflection, or the focus moves and
 * Application.DoEvents pumps the queued focus messages. The private helpers at the end are shared
 * by all tests: FindEditor locates the editor, Editor<T> asserts its type, and CellCenter turns a
 * sub-item's inner bounds into a click point.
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

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// Label editing as the samples use it: edits started by F2, clicks or the program, values
    /// set in the editor the list opened and ended by Enter, Esc or the focus leaving.
    /// </summary>
    public class LabelEditTests
    {
        [Fact]
        public void LabelEditNameByF2ThenRightArrowsToBirthdateAndPosition()
        {
            using (CoreHost host = new CoreHost(typeof(LabelEditSampleControl)))
            {
                // Row 1 is selected by a click before F2, so the key has a focused item to edit.
                BetterListViewItem item = host.List.Items[1];
                host.Click(item);
                host.Key(Keys.F2);
                TextBox name = Editor<TextBox>(host);
                Assert.Equal("Jan Hejda", name.Text);
                name.Text = "Jan Novák";
                // The caret goes after the last character, so the Right press below reaches the
                // editor with the caret at the end of the text.
                name.SelectionStart = name.TextLength;

                // Right moves the edit on, committing the name; the birthdate gets a date picker.
                Press(name, Keys.Right);
                Assert.Equal("Jan Novák", item.Text);
                DateTimePicker date = Editor<DateTimePicker>(host);
                Assert.Equal(new DateTime(1978, 6, 18), date.Value);
                date.Value = new DateTime(1979, 3, 5);
                Press(date, Keys.Right);
                // The cell shows the date in the current culture's short format, while its Key
                // holds the DateTime value itself, so both are checked.
                Assert.Equal(new DateTime(1979, 3, 5).ToShortDateString(), item.SubItems[1].Text);
                Assert.Equal(new DateTime(1979, 3, 5), item.SubItems[1].Key);

                // The position is a list of the six positions only; Enter commits the choice.
                ComboBox position = Editor<ComboBox>(host);
                Assert.Equal(ComboBoxStyle.DropDownList, position.DropDownStyle);
                // Joining with spaces checks the count and the order in one string; two of the
                // entries contain a space of their own.
                Assert.Equal("Centre Defenceman Forward Goaltender Left wing Right wing", string.Join(" ", position.Items.Cast<string>()));
                Assert.Equal("Defenceman", position.SelectedItem);
                position.SelectedItem = "Left wing";
                Press(position, Keys.Enter);
                Assert.Equal("Left wing", item.SubItems[2].Text);
                // Enter on the last editable column closes the editor and opens no further one.
                Assert.Null(FindEditor(host));

                // Set in the Property Grid to ask for item editors too, the name keeps the stock text box.
                host.List.LabelEditModeItems = BetterListViewLabelEditMode.CustomEmbeddedControlsCallback;
                host.Key(Keys.F2);
                Assert.Equal("Jan Novák", Editor<TextBox>(host).Text);
            }
        }

        [Fact]
        public void LabelEditActivationOptionsGateClicksAndF2()
        {
            using (CoreHost host = new CoreHost(typeof(LabelEditSampleControl)))
            {
                BetterListViewItem item = host.List.Items[0];
                Point birthdate = CellCenter(host, item, 1);

                // Defaults: F2 only, so a click on the selected row does not edit.
                host.Click(birthdate);
                host.Click(birthdate);
                Assert.Null(FindEditor(host));

                // Single-click: a click on the already selected row edits the cell clicked.
                host.Find<CheckBox>("Single-click").Checked = true;
                host.Click(birthdate);
                Assert.IsType<BetterListViewDateTimePickerEmbeddedControl>(FindEditor(host));
                // Esc closes the picker, so the next step starts with no editor open.
                Press(Editor<Control>(host), Keys.Escape);

                // Both off: no editing at all.
                host.Find<CheckBox>("Single-click").Checked = false;
                host.Find<CheckBox>("Keyboard (F2 key)").Checked = false;
                // Both a click and F2 are tried, since either option alone would otherwise open an
                // editor.
                host.Click(birthdate);
                host.Key(Keys.F2);
                Assert.Null(FindEditor(host));
            }
        }

        [Fact]
        public void OverviewEditsPriorityAndDateAfterTwoClicksButNotEmptyDatesOrPercent()
        {
            using (CoreHost host = new CoreHost(typeof(OverviewSampleControl)))
            {
                BetterListViewItem item = host.Item("Check Pete's tablet");
                // Two clicks are needed: the first selects the row, the second on the priority
                // cell opens its editor.
                host.Click(item);
                host.Click(CellCenter(host, item, 1));
                ComboBox priority = Editor<ComboBox>(host);
                Assert.Equal(TaskPriority.Medium, priority.SelectedItem);
                priority.SelectedItem = TaskPriority.Urgent;
                Press(priority, Keys.Enter);
                // The cell's Key holds the enum value that was chosen in the drop-down.
                Assert.Equal(TaskPriority.Urgent, item.SubItems[1].Key);

                // The date picker is capped at 104 pixels and centred in its 112-pixel cell.
                host.Click(CellCenter(host, item, 2));
                DateTimePicker date = Editor<DateTimePicker>(host);
                Rectangle cell = host.List.GetItemBounds(item).SubItemBounds[2].BoundsInner;
                // Width / 2 uses integer division on both sides, so the centres are compared with
                // a 4-pixel slack rather than for equality.
                Assert.True(date.Width <= 104 && Math.Abs(date.Left + date.Width / 2 - (cell.Left + cell.Width / 2)) <= 4);
                Press(date, Keys.Escape);

                // No editor for "% Done", nor for the date of a task without one.
                host.Click(CellCenter(host, item, 3));
                Assert.Null(FindEditor(host));
                BetterListViewItem noDate = host.Item("Fix issues no. 314 - 316");
                host.Click(noDate);
                host.Click(CellCenter(host, noDate, 2));
                Assert.Null(FindEditor(host));
                // The click on an empty date leaves the cell's text empty, rather than filling in
                // a default date.
                Assert.Equal(string.Empty, noDate.SubItems[2].Text);
            }
        }

        [Fact]
        public void TeaGradeEditorOpensWithTheCellGradeAndWritesLettersBack()
        {
            using (CoreHost host = new CoreHost(typeof(EmbeddedControlSampleControl)))
            {
                // The grade sits in sub-item 2 of row 3; OpenTeaGrade clicks that column, so the
                // row must be selected first.
                BetterListViewSubItem grade = host.List.Items[3].SubItems[2];
                host.Click(host.List.Items[3]);

                // Keemun holds Flowery, Orange and Pekoe; adding the other three gives all six.
                TeaGradeControl editor = OpenTeaGrade(host, grade);
                List<CheckBox> boxes = Boxes(editor);
                // Boxes are ordered by Top, so the joined text follows the boxes from top to
                // bottom.
                Assert.Equal("Flowery Orange Pekoe", string.Join(" ", boxes.Where(box => box.Checked).Select(box => box.Text)));
                boxes.ForEach(box => box.Checked = true);
                Click(editor, "Submit");
                Assert.Equal("FTGFOP", grade.Text);

                // Cancel keeps the value; nothing checked and submitted gives "unknown".
                editor = OpenTeaGrade(host, grade);
                boxes = Boxes(editor);
                boxes.ForEach(box => box.Checked = false);
                Click(editor, "Cancel");
                Assert.Equal("FTGFOP", grade.Text);
                editor = OpenTeaGrade(host, grade);
                Boxes(editor).ForEach(box => box.Checked = false);
                Click(editor, "Submit");
                Assert.Equal("unknown", grade.Text);
                // After Submit, the editor is no longer among the list's controls.
                Assert.Null(FindEditor(host));
            }
        }

        [Fact]
        public void TeaGradeEditorStaysOpenWhileTheFocusMovesAmongItsBoxes()
        {
            using (CoreHost host = new CoreHost(typeof(EmbeddedControlSampleControl)))
            {
                BetterListViewSubItem grade = host.List.Items[3].SubItems[2];
                host.Click(host.List.Items[3]);
                TeaGradeControl editor = OpenTeaGrade(host, grade);
                List<CheckBox> boxes = Boxes(editor);
                // Moving the focus between two boxes inside the editor must not end the edit;
                // DoEvents lets the queued focus messages run before the check.
                boxes[0].Focus();
                boxes[1].Focus();
                Application.DoEvents();
                Assert.Same(editor, FindEditor(host));

                // The focus leaving the editor accepts it.
                boxes[1].Checked = true;
                host.List.Focus();
                Application.DoEvents();
                Assert.Null(FindEditor(host));
                Assert.Equal("TFOP", grade.Text);
            }
        }

        [Fact]
        public void ReadOnlyModeStopsEditingAndCheckingUntilLifted()
        {
            using (CoreHost host = new CoreHost(typeof(ReadOnlyModeSampleControl)))
            {
                BetterListViewItem item = host.List.Items[0];
                host.Click(item);
                CheckBox readOnly = host.Find<CheckBox>("Read-only mode");
                readOnly.Checked = true;
                // F2, a click on the selected row, and Space are all tried while the read-only
                // mode is on.
                host.Key(Keys.F2);
                host.Click(item);
                host.Key(Keys.Space);
                Assert.Null(FindEditor(host));
                Assert.False(item.Checked);

                readOnly.Checked = false;
                // The row is still selected from the earlier click, so Space acts on it once the
                // mode is lifted.
                host.Key(Keys.Space);
                Assert.True(item.Checked);
                host.Key(Keys.F2);
                Editor<TextBox>(host).Text = "pears";
                Press(Editor<TextBox>(host), Keys.Enter);
                Assert.Equal("pears", item.Text);
            }
        }

        [Fact]
        public void DataBindAddStartsEditingTheNewRowAndHotTrackedCellsGetEditorsByStore()
        {
            using (CoreHost host = new CoreHost(typeof(DataBindSampleControl)))
            {
                // The second entry of the data-source combo is chosen; the list's DataSource is
                // then read back as the List<Person> it is bound to.
                CoreHost.Descendants(host.Sample.OptionsControl).OfType<ComboBox>().Single(combo => combo.Name == "comboBoxDataSource").SelectedIndex = 1;
                List<Person> people = (List<Person>)host.List.DataSource;

                // Add focuses the new last row and opens its name editor; Enter writes the name back.
                CoreHost.Descendants(host.Sample.ContentControl).OfType<Button>().Single(button => button.Name == "buttonAddListView").PerformClick();
                TextBox name = Editor<TextBox>(host);
                name.Text = "Frank Hill";
                Press(name, Keys.Enter);
                // The added row is the sixth entry of the bound list, index 5, and its Name is
                // written through the binding.
                Assert.Equal("Frank Hill", people[5].Name);

                // A click on any cell edits it: Age is a drop-down of 20..80 no wider than 64 pixels.
                host.Click(CellCenter(host, host.List.Items[0], 1));
                ComboBox age = Editor<ComboBox>(host);
                // The range is inclusive: 80 - 20 + 1 gives 61 entries.
                Assert.Equal(61, age.Items.Count);
                Assert.True(age.Width <= 64);
                // SelectedItem is matched by value, so the boxed int 77 selects the item equal to
                // it.
                age.SelectedItem = 77;
                Press(age, Keys.Enter);
                Assert.Equal(77, people[0].Age);
                Assert.Equal("77", host.List.Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void VetoedOrCancelledEditsKeepTheOldValueAndFocusLeavingAccepts()
        {
            using (CoreHost host = new CoreHost(typeof(ReadOnlyModeSampleControl)))
            {
                BetterListViewItem item = host.List.Items[1];
                List<string> events = new List<string>();
                bool veto = true;
                // This handler runs before the commit. Setting CancelEdit from the veto flag
                // decides whether the new label is kept.
                host.List.AfterLabelEditCancel += (sender, e) =>
                {
                    events.Add("validate " + e.Label);
                    e.CancelEdit = veto;
                };
                // Each record shows the label passed in, the cancel flag, and the cell's text at
                // that moment.
                host.List.AfterLabelEdit += (sender, e) => events.Add("after " + e.Label + " " + e.CancelEdit + " " + e.SubItem.Text);

                // A veto keeps the old text; Esc asks nobody and commits nothing.
                host.Click(item);
                // With the veto on, Enter gives a validate record and an after record holding the
                // old text. Esc then gives only an after record with the cancel flag set; no
                // validate record is made.
                Edit(host, "rye bread", Keys.Enter);
                Edit(host, "rye bread", Keys.Escape);
                Assert.Equal("brown bread", item.Text);

                // Focus moving out of the editor accepts it.
                veto = false;
                // Keys.None leaves the editor open, so the focus move below is what ends the edit.
                Edit(host, "rye bread", Keys.None);
                host.Find<CheckBox>("Read-only mode").Focus();
                Application.DoEvents();
                Assert.Equal("rye bread", item.Text);
                // Three edits yield five records: Enter gives 2 and Esc gives 1, both cancelled,
                // and the focus leaving gives 2 with the cancel flag False.
                Assert.Equal(new[]
                {
                    "validate rye bread", "after brown bread True brown bread",
                    "after brown bread True brown bread",
                    "validate rye bread", "after rye bread False rye bread"
                }, events);
            }
        }

        /// <summary>
        /// Opens the row's text editor with F2 and sets its text. For Keys.None the editor is left
        /// open for the caller to end.
        /// </summary>
        private static void Edit(CoreHost host, string text, Keys end)
        {
            host.Key(Keys.F2);
            TextBox editor = Editor<TextBox>(host);
            // The editor must own the focus, or the focus-leaving path the last test relies on
            // could not fire.
            Assert.True(editor.Focused);
            editor.Text = text;
            if (end != Keys.None)
            {
                Press(editor, end);
            }
        }

        /// <summary>
        /// Clicks the grade column of the sub-item's own row; the row must already be selected for
        /// that click to open the editor.
        /// </summary>
        private static TeaGradeControl OpenTeaGrade(CoreHost host, BetterListViewSubItem grade)
        {
            host.Click(CellCenter(host, grade.Item, 2));
            return Editor<TeaGradeControl>(host);
        }

        /// <summary>
        /// Sorting by Top gives index 0 to the topmost box, whatever the order of the child
        /// controls.
        /// </summary>
        private static List<CheckBox> Boxes(Control editor)
        {
            return CoreHost.Descendants(editor).OfType<CheckBox>().OrderBy(box => box.Top).ToList();
        }

        /// <summary>
        /// GetItemBounds is dereferenced at once, so the item must be in the current layout; the
        /// tests show that hidden items have no bounds.
        /// </summary>
        private static Point CellCenter(CoreHost host, BetterListViewItem item, int index)
        {
            return host.Center(host.List.GetItemBounds(item).SubItemBounds[index].BoundsInner);
        }

        private static Control FindEditor(CoreHost host)
        {
            // SingleOrDefault returns null when no editor is open and throws if two are found.
            return host.List.Controls.OfType<IBetterListViewEmbeddedControl>().Cast<Control>().SingleOrDefault();
        }

        private static T Editor<T>(CoreHost host) where T : Control
        {
            // Fails the test when no editor is open or when it is of another type, and otherwise
            // returns it typed.
            return Assert.IsAssignableFrom<T>(FindEditor(host));
        }

        private static void Click(Control editor, string buttonText)
        {
            // Single fails the test unless exactly one button carries that text.
            CoreHost.Descendants(editor).OfType<Button>().Single(button => button.Text == buttonText).PerformClick();
        }

        private static void Press(Control editor, Keys key)
        {
            // Calls the editor's protected OnKeyDown by reflection, so its key handling runs
            // without a window message being sent.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyEventArgs(key) });
        }
    }
}
