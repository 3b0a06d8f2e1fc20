/*
 * Tests sorting and searching. Each test builds a sample, or a bare list, inside Host, which shows
 * it on a form and pumps messages once. Host then imitates header clicks, shift-clicks, key
 * presses and pixel reads by calling the list's non-public handlers through reflection. Assertions
 * read the list back through Column, Pairs and Found, which join cell texts or keys into strings.
 * Within a test, order matters: each click changes the list's SortList, and later assertions
 * depend on the state left behind.
 */
using System;
using System.Collections.Generic;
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
    /// Sorting and searching jobs, driven through the samples' own lists and option panels.
    /// </summary>
    public class SortingSearchingTests
    {
        [Fact]
        public void SortSampleHeaderClicksSortByKeysAndFlip()
        {
            using (Host host = new Host(typeof(SortSampleControl)))
            {
                // The first click sorts ascending by the cells' keys. A second click on the same
                // column flips it to descending.
                host.ClickHeader(1);
                Assert.Equal("Anderson Attenborough Avnet Emmerich Harron Iñárritu Kubrick Kubrick Lehmann Payne Schroeder Spielberg Spielberg Spielberg Tarkovskij", Column(host.List, 1, s => s.Key));
                host.ClickHeader(1);
                Assert.StartsWith("Tarkovskij Spielberg", Column(host.List, 1, s => s.Key));

                host.ClickHeader(3);
                // "98 100 108" shows the keys compare as numbers; a text compare would put "100"
                // before "90".
                Assert.Equal("90 98 100 108 119 125 126 127 128 141 151 163 164 188 188", Column(host.List, 3, s => s.Key));
                host.ClickHeader(4);
                Assert.StartsWith("53 60 61 65", Column(host.List, 4, s => s.Key));
            }
        }

        [Fact]
        public void SortSampleShiftClickAddsColumnsToTheSort()
        {
            using (Host host = new Host(typeof(SortSampleControl)))
            {
                host.ClickHeader(1);
                host.ShiftClickHeader(2);
                // SortList holds one entry per sorted column, in the order added. "1:True 2:True"
                // means column 1 is primary and column 2 breaks ties, both ascending.
                Assert.Equal("1:True 2:True", string.Join(" ", host.List.SortList.Select(i => i.ColumnIndex + ":" + i.OrderAscending)));
                // Rows with equal column 1 keys are ordered by the column 2 text, ascending.
                Assert.Contains("Kubrick:1968 Kubrick:1980", Pairs(host.List));
                Assert.Contains("Spielberg:1993 Spielberg:2004 Spielberg:2005", Pairs(host.List));

                // Shift-clicking a column already in the sort flips only that column's direction,
                // and the primary column stays.
                host.ShiftClickHeader(2);
                Assert.Contains("Spielberg:2005 Spielberg:2004 Spielberg:1993", Pairs(host.List));
                // A plain click replaces the whole multi-column sort with a single column.
                host.ClickHeader(2);
                Assert.Equal("2:True", string.Join(" ", host.List.SortList.Select(i => i.ColumnIndex + ":" + i.OrderAscending)));
            }
        }

        [Fact]
        public void SortSampleUnsortRestoresInsertionOrder()
        {
            using (Host host = new Host(typeof(SortSampleControl)))
            {
                // The insertion order is captured before any sort so Unsort can be checked against
                // it.
                string added = Column(host.List, 0);
                host.ClickHeader(2);
                Assert.NotEqual(added, Column(host.List, 0));

                host.Find<Button>("Unsort").PerformClick();
                Assert.Equal(added, Column(host.List, 0));
                Assert.Empty(host.List.SortList);
            }
        }

        [Fact]
        public void SortSampleNaturalAndDefaultComparers()
        {
            using (Host host = new Host(typeof(SortSampleControl)))
            {
                // Natural comparison takes the digits inside texts by value: 21 < 40 < 88 < 2001 <
                // 2012.
                ExplorerRun.Click(host.Find<RadioButton>("Natural (Alphanumeric)"));
                host.ClickHeader(0);
                Assert.StartsWith("21 Grams|40 Days and 40 Nights|88 Minutes|2001: A Space Odyssey|2012|American Psycho", Column(host.List, 0, null, "|"));

                // The comparer applies from the next sort: the first click flips, the second re-sorts ascending.
                ExplorerRun.Click(host.Find<RadioButton>("Default"));
                host.ClickHeader(0);
                host.ClickHeader(0);
                // The default comparison goes character by character, so "2001" and "2012" come
                // before "21".
                Assert.StartsWith("2001: A Space Odyssey|2012|21 Grams|40 Days and 40 Nights|88 Minutes", Column(host.List, 0, null, "|"));
            }
        }

        [Fact]
        public void SortSampleCustomComparerResortsOnEveryCheck()
        {
            using (Host host = new Host(typeof(SortSampleControl)))
            {
                ExplorerRun.Click(host.Find<RadioButton>("Custom (check box comparison)"));
                host.ClickHeader(0);
                // This index is 6 after the ascending sort and before anything is checked.
                BetterListViewItem barfly = host.List.Items.First(i => i.Text == "Barfly");
                Assert.Equal(6, barfly.Index);

                barfly.Checked = true;
                // Checking the item re-sorts the list at once, with no header click. It moves to
                // index 14, the last of the sample's fifteen rows.
                Assert.Equal(14, barfly.Index);
                host.List.Items.First(i => i.Text == "Stalker").Checked = true;
                // Once Stalker is checked too, Barfly sits at 13 with Stalker after it, so checked
                // items keep their text order at the end.
                Assert.Equal(13, barfly.Index);

                barfly.Checked = false;
                Assert.Equal(6, barfly.Index);
            }
        }

        [Fact]
        public void SortSampleTintsTheColumnsOfAMultiColumnSortOnlyInTheCustomColour()
        {
            using (Host host = new Host(typeof(SortSampleControl)))
            {
                // ShowMultiColumnOnly: one sorted column is not tinted, a second one tints both.
                host.ClickHeader(1);
                // With a single sorted column, a point inside that column's area stays white.
                Assert.Equal(Color.White.ToArgb(), host.Pixel(112 + 148, 40).ToArgb());
                host.ShiftClickHeader(3);
                Color plain = host.Pixel(112 + 148, 40);
                // The default tint is expected to have equal red and blue and to be darker than
                // near-white.
                Assert.True(plain.R == plain.B && plain.R < 250, "default tint: " + plain);
                // A second point inside the other sorted column shows the same tint. A point
                // outside both stays white.
                Assert.Equal(plain.ToArgb(), host.Pixel(408 - 4, 40).ToArgb());
                Assert.Equal(Color.White.ToArgb(), host.Pixel(112 + 152 + 32, 40).ToArgb());

                host.Find<CheckBox>("Custom sorted column color").Checked = true;
                Color custom = host.Pixel(112 + 148, 40);
                // Turning on the custom colour changes the tint to one whose blue exceeds its red
                // by more than 40.
                Assert.True(custom.B - custom.R > 40, "custom tint: " + custom);
            }
        }

        [Fact]
        public void ColumnReorderSortsByKeysUnlessHeadersAreNotClickable()
        {
            using (Host host = new Host(typeof(ColumnReorderSampleControl)))
            {
                host.ClickHeader(3);
                // Values are ordered by keys: "10:37" comes after "7:12", where a text compare
                // would put it first.
                Assert.Equal("2:27 3:42 5:54 5:55 7:12 10:37", Column(host.List, 3));
                host.ClickHeader(1);
                Assert.Equal("03 04 05 06 09 11", Column(host.List, 1));

                // With the headers no longer clickable, the next two clicks leave column 1 in its
                // previous order.
                host.Find<CheckBox>("Make the columns clickable").Checked = false;
                host.ClickHeader(1);
                host.ClickHeader(3);
                Assert.Equal("03 04 05 06 09 11", Column(host.List, 1));
            }
        }

        [Fact]
        public void FileListKeepsFoldersFirstWhateverColumnSorts()
        {
            // The last constructor argument marks a folder. File() builds files with extension and
            // size cells.
            FileListView list = new FileListView { View = BetterListViewView.Details };
            using (Host host = new Host(list))
            {
                list.Items.Add(File("b.txt", 900));
                list.Items.Add(new FileListViewItem(null, "Zeta", "/Zeta", true));
                list.Items.Add(File("a.txt", 2048));
                list.Items.Add(new FileListViewItem(null, "Alpha", "/Alpha", true));

                host.ClickHeader(0);
                // Ascending and descending both keep the folders (Alpha, Zeta) ahead of the files,
                // with each block reversed on its own.
                Assert.Equal("Alpha Zeta a.txt b.txt", Column(list, 0));
                host.ClickHeader(0);
                Assert.Equal("Zeta Alpha b.txt a.txt", Column(list, 0));
                host.ClickHeader(2);
                // Sorting by size keys puts b.txt (900) before a.txt (2048), still after the
                // folders.
                Assert.Equal("Alpha Zeta b.txt a.txt", Column(list, 0));
            }
        }

        [Fact]
        public void SearchBoxSelectsMatchesAndClearsSelectionWhenNothingMatches()
        {
            using (Host host = new Host(typeof(SearchSampleControl)))
            {
                // A null text makes Find take the first TextBox found in tree order.
                host.Find<TextBox>(null).Text = "Kane";
                host.Find<Button>("Search").PerformClick();
                Assert.Equal(new[] { "Kane and Abel" }, host.List.SelectedItems.Select(i => i.Text));

                host.Find<TextBox>(null).Text = "zzz";
                host.Find<Button>("Search").PerformClick();
                // A search with no match clears the earlier selection instead of keeping it.
                Assert.Empty(host.List.SelectedItems);
            }
        }

        [Fact]
        public void SearchOptionsPanelSetsModeOptionsAndColumns()
        {
            using (Host host = new Host(typeof(SearchSampleControl)))
            {
                // Defaults: a text prefix beats a word prefix ("and") and a substring ("Kane").
                Assert.Equal("Angels and Demons", Found(host, "an"));
                host.Find<CheckBox>("Prefer prefixes").Checked = false;
                // With prefixes no longer preferred, every title containing "an" anywhere is
                // returned.
                Assert.Equal("Jonathan Livingston Seagull|Angels and Demons|You Can Heal Your Life|Kane and Abel", Found(host, "an"));
                host.Find<CheckBox>("Search first word only").Checked = true;
                // Limited to first words, "You Can Heal Your Life" drops out, because its "an" is
                // in the second word.
                Assert.Equal("Jonathan Livingston Seagull|Angels and Demons|Kane and Abel", Found(host, "an"));
                host.Find<CheckBox>("Search first word only").Checked = false;

                ComboBox mode = host.Find<ComboBox>(null);
                // Mode indexes are the combo's entries in order. The expected lists pin how each
                // mode and the whole-words option narrow or widen the matches for "an".
                mode.SelectedIndex = 0;
                Assert.Equal("Angels and Demons|Kane and Abel", Found(host, "an"));
                host.Find<CheckBox>("Search whole words").Checked = false;
                Assert.Equal("Angels and Demons", Found(host, "an"));
                mode.SelectedIndex = 1;
                Assert.Equal("Jonathan Livingston Seagull|Angels and Demons|You Can Heal Your Life|Kane and Abel", Found(host, "an"));
                mode.SelectedIndex = 3;
                Assert.Equal("", Found(host, "an"));
                mode.SelectedIndex = 2;

                host.Find<CheckBox>("Case-sensitive").Checked = true;
                // With case-sensitive matching on, "kane" no longer finds "Kane and Abel".
                Assert.Equal("", Found(host, "kane"));
                Assert.Equal("Kane and Abel", Found(host, "Kane"));

                // The author text lies in column 1, which is not searched until its entry is
                // checked. Unchecking column 0 then stops matches on titles.
                Assert.Equal("", Found(host, "Dan Brown"));
                CheckedListBox columns = host.Find<CheckedListBox>(null);
                columns.SetItemChecked(1, true);
                Assert.Equal("Angels and Demons", Found(host, "Dan Brown"));
                columns.SetItemChecked(0, false);
                Assert.Equal("", Found(host, "Kane"));
            }
        }

        [Fact]
        public void TypingInTheListFocusesAndSelectsTheMatch()
        {
            using (Host host = new Host(typeof(SearchSampleControl)))
            {
                host.Type("To");
                Assert.Equal(new[] { "To Kill a Mockingbird" }, host.List.SelectedItems.Select(i => i.Text));

                host.Type("zzz");
                // Typing text that matches nothing leaves the previous selection in place, unlike
                // the Search button.
                Assert.Equal(new[] { "To Kill a Mockingbird" }, host.List.SelectedItems.Select(i => i.Text));
            }
        }

        [Fact]
        public void ComparerUsesKeysOfOneTypeElseTextsAndNaturalNumbers()
        {
            ListView list = new ListView();
            list.Columns.Add("Name", 100).Style = BetterListViewColumnHeaderStyle.Clickable;
            list.Columns.Add("Value", 100).Style = BetterListViewColumnHeaderStyle.Sortable;
            Item(list, "Item 9", "b", 9);
            Item(list, "Item 10", "a", 10);
            // Column 1 gets integer keys 9 and 10 and a string key "x", so the keys are of mixed
            // types.
            Item(list, "Item 1", "c", "x");

            using (Host host = new Host(list))
            {
                // 9 < 10 by key; against the string key the texts b and a < c decide.
                host.ClickHeader(1);
                Assert.Equal("Item 9|Item 10|Item 1", Column(list, 0, null, "|"));
                host.ClickHeader(0);
                // Column 0 has no keys, so the texts decide: "Item 1" < "Item 10" < "Item 9" as
                // text.
                Assert.Equal("Item 1|Item 10|Item 9", Column(list, 0, null, "|"));
                list.ItemComparer = new BetterListViewNaturalItemComparer();
                list.Sort();
                // The natural comparer orders the numbers by value: 1, 9, 10.
                Assert.Equal("Item 1|Item 9|Item 10", Column(list, 0, null, "|"));
                // A null item is expected to sort before a real item.
                Assert.True(new CheckBoxItemComparer().Compare(null, list.Items[0]) < 0);
            }
        }

        [Fact]
        public void SortKeepsChildrenUnderParentsAndItemsInGroupsWhileVirtualSortLeavesItems()
        {
            ListView list = new ListView();
            list.Columns.Add("Name", 100).Style = BetterListViewColumnHeaderStyle.Clickable;
            BetterListViewGroup group = new BetterListViewGroup("G");
            list.Groups.Add(group);
            BetterListViewItem parent = list.Items.Add("b");
            parent.ChildItems.Add("z");
            parent.ChildItems.Add("y");
            list.Items.Add("c");
            list.Items.Add("a");
            group.Items.Add(list.Items[0]);
            group.Items.Add(list.Items[2]);

            using (Host host = new Host(list))
            {
                host.ClickHeader(0);
                // Top-level items sort among themselves. Children are sorted under their parent,
                // and the group keeps its own items in sorted order.
                Assert.Equal("a b c", Column(list, 0));
                Assert.Equal("y z", string.Join(" ", parent.ChildItems.Select(i => i.Text)));
                Assert.Equal("a b", string.Join(" ", group.Items.Select(i => i.Text)));

                int sorts = 0;
                list.AfterItemSort += (sender, e) => sorts++;
                // With virtual sort, the click raises AfterItemSort once and flips SortList to
                // descending, yet the items keep the order "a b c".
                list.SortVirtual = true;
                host.ClickHeader(0);
                Assert.Equal(1, sorts);
                Assert.False(list.SortList.Single().OrderAscending);
                Assert.Equal("a b c", Column(list, 0));
            }
        }

        private static string Pairs(ListView list)
        {
            // Pairs each row's column 1 key with its column 2 text, so tie-break order can be
            // checked.
            return string.Join(" ", list.Items.Select(i => i.SubItems[1].Key + ":" + i.SubItems[2].Text));
        }

        private static string Found(Host host, string text)
        {
            return string.Join("|", host.List.FindItemsWithText(text).Select(i => i.Text));
        }

        private static string Column(ListView list, int index, Func<BetterListViewSubItem, object> value = null, string separator = " ")
        {
            // With no selector, the cell text is used; otherwise the selector picks, for example,
            // the key.
            return string.Join(separator, list.Items.Select(i => value != null ? value(i.SubItems[index]) : i.SubItems[index].Text));
        }

        private static BetterListViewItem Item(ListView list, string text, string cell, IComparable key)
        {
            BetterListViewItem item = list.Items.Add(new[] { text, cell });
            item.SubItems[1].Key = key;
            return item;
        }

        private static FileListViewItem File(string name, long length)
        {
            FileListViewItem item = new FileListViewItem(null, name, "/" + name, false);
            item.SubItems.Add(new BetterListViewSubItem { Text = ".txt" });
            // Only the size cell gets a key, so the size column sorts by number.
            item.SubItems.Add(new BetterListViewSubItem { Text = length.ToString(), Key = length });
            return item;
        }

        /// <summary>
        /// A sample (built as the explorer builds it) or a bare list, shown on a form.
        /// </summary>
        private sealed class Host : IDisposable
        {
            /// <summary>
            /// A fixed client size keeps the header positions and pixel coordinates stable between
            /// runs.
            /// </summary>
            private readonly Form form = new Form { ClientSize = new Size(960, 640) };

            public Host(Type sampleType)
                : this((Control)Activator.CreateInstance(sampleType))
            {
            }

            public Host(Control control)
            {
                SampleControl sample = control as SampleControl;
                // A sample's Component must be the list. Otherwise the control itself is cast to
                // the list type, and that cast throws for any other control.
                this.List = sample != null ? (ListView)sample.Component : (ListView)control;
                control.Dock = DockStyle.Fill;
                this.form.Controls.Add(control);
                // The options panel goes on the same form so Find can reach its check boxes, combo
                // box and buttons.
                if (sample != null && sample.OptionsControl != null)
                {
                    this.form.Controls.Add(sample.OptionsControl);
                }

                this.form.Show();
                // DoEvents lets the shown form handle its pending messages before the test starts
                // clicking.
                Application.DoEvents();
            }

            public ListView List { get; private set; }

            public T Find<T>(string text) where T : Control
            {
                // All yields controls depth-first, so First returns the earliest match in that
                // order. A null text accepts any control of the type.
                return All(this.form).OfType<T>().First(c => text == null || c.Text == text);
            }

            /// <summary>
            /// A left click in the middle of a column header, through the list's own mouse handling.
            /// </summary>
            public void ClickHeader(int columnIndex)
            {
                // x is the sum of the earlier columns' widths plus half this one's: with widths
                // 100 and 100, column 1 gives 100 + 50 = 150. A y of 8 lies near the top of the
                // list.
                int x = this.List.Columns.Take(columnIndex).Sum(c => c.Width) + this.List.Columns[columnIndex].Width / 2;
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, 8, 0);
                // Down then up at the same point, as one click. The handlers are found on Control,
                // and reflection dispatches them to the list's overrides.
                Invoke(this.List, "OnMouseDown", e);
                Invoke(this.List, "OnMouseUp", e);
            }

            /// <summary>
            /// Shift+click: Shift cannot be held from a test, so the list's header-click hook is
            /// called with the flag the mouse handling passes while Shift is down.
            /// </summary>
            public void ShiftClickHeader(int columnIndex)
            {
                // The column object is passed, not its index.
                typeof(ListView).GetMethod("SortOnColumnHeaderClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.List, new object[] { this.List.Columns[columnIndex], true });
            }

            public Color Pixel(int x, int y)
            {
                // The whole list is redrawn on every call, so a read reflects the current state.
                // The point must lie inside the list or GetPixel throws.
                using (Bitmap bitmap = new Bitmap(this.List.Width, this.List.Height))
                {
                    this.List.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    return bitmap.GetPixel(x, y);
                }
            }

            public void Type(string text)
            {
                this.List.Focus();
                foreach (char c in text)
                {
                    // Each character goes in as its own key press, so the match is built up
                    // incrementally.
                    Invoke(this.List, "OnKeyPress", new KeyPressEventArgs(c));
                }
            }

            private static void Invoke(Control control, string method, EventArgs e)
            {
                typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
            }

            public void Dispose()
            {
                // Disposing the form also disposes the controls added to it, including the list.
                this.form.Dispose();
            }

            private static IEnumerable<Control> All(Control parent)
            {
                // Each control is followed by all of its descendants, recursively.
                return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
            }
        }
    }
}
