/*
 * Drives the Save/Load Content sample through the context menus of its Save and Load buttons and
 * checks the text box that holds the saved content. It also calls the list's file save and load
 * methods directly on temporary files. Describe flattens columns, groups and item trees into one
 * string, so the test can compare a list before and after a round trip by plain string equality.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using ComponentOwl.BetterListView;
using ComponentOwl.BetterListViewSamplesExplorer;
using Xunit;

namespace ComponentOwl.Samples.Tests
{
    /// <summary>
    /// The Save/Load Content sample (J73-J77): its content saved and loaded back by the list.
    /// </summary>
    public class SaveLoadTests
    {
        /// <summary>
        /// The theory runs once per format. The XML pattern allows an optional byte order mark
        /// before the declaration, and it requires a content root and a cell text from the sample.
        /// The binary case expects the buffer to hold lowercase hex digits only.
        /// </summary>
        [Theory]
        [InlineData("Save to XML", "^\uFEFF?<\\?xml[^>]*\\?>\\s*<content>[\\s\\S]*Gew\u00fcrztraminer[\\s\\S]*</content>$")]
        [InlineData("Save to binary", "^[0-9a-f]+$")]
        public void SaveEmptiesTheListAndLoadFromControlGivesItBack(string saveMenu, string contentPattern)
        {
            SampleControl sample = (SampleControl)Activator.CreateInstance(typeof(SaveLoadSampleControl));
            BetterListView.BetterListView listView = (BetterListView.BetterListView)sample.Component;
            // Single() throws if the sample has no text box or more than one, so this line also
            // pins that layout.
            TextBox textBox = LauncherTests.Descendants(sample.ContentControl).OfType<TextBox>().Single();
            string before = Describe(listView);

            ClickMenu(sample, "Save", saveMenu);
            Assert.Matches(contentPattern, textBox.Text);
            // Counts are never negative, so a zero sum means all three collections are empty after
            // the save.
            Assert.Equal(0, listView.Columns.Count + listView.Groups.Count + listView.Items.Count);

            ClickMenu(sample, "Load", "Load from control");
            Assert.Equal(before, Describe(listView));
            // Loading consumes the buffer: the text box is expected to be empty once its content
            // is back in the list.
            Assert.Equal("", textBox.Text);
        }

        [Fact]
        public void EmptyListAndEmptyBufferAreReported()
        {
            SampleControl sample = (SampleControl)Activator.CreateInstance(typeof(SaveLoadSampleControl));
            using (ModalWindows windows = new ModalWindows())
            {
                // Trace: the load finds an empty buffer and reports it. The first save succeeds
                // and empties the list, as the theory shows. The second save then finds an empty
                // list. That gives exactly two reported texts, in that order.
                ClickMenu(sample, "Load", "Load from control");
                ClickMenu(sample, "Save", "Save to XML");
                ClickMenu(sample, "Save", "Save to XML");

                Assert.Equal(2, windows.Texts.Count);
                Assert.StartsWith("Load Content", windows.Texts[0]);
                Assert.Contains("There is no content to load.", windows.Texts[0]);
                Assert.StartsWith("Save Content", windows.Texts[1]);
                Assert.Contains("The list has no content in it.", windows.Texts[1]);
            }
        }

        [Fact]
        public void FilesRoundTripInBothFormatsAndOtherFilesFailWithoutTouchingTheList()
        {
            BetterListView.BetterListView listView = (BetterListView.BetterListView)((SampleControl)Activator.CreateInstance(typeof(SaveLoadSampleControl))).Component;
            string before = Describe(listView);
            // One random base name with two extensions keeps both formats' files side by side
            // without clashing with other runs.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), pathXml = path + ".xml", pathBinary = path + ".dat";
            try
            {
                listView.SaveContentXml(pathXml);
                listView.SaveContentBinary(pathBinary);
                // Clearing before each load makes a passing comparison prove that the load rebuilt
                // everything, rather than that the old content survived.
                listView.Clear();
                listView.LoadContentXml(pathXml);
                Assert.Equal(before, Describe(listView));
                listView.Clear();
                listView.LoadContentBinary(pathBinary);
                Assert.Equal(before, Describe(listView));

                // A text file under either extension, or XML of another kind, is not content.
                File.WriteAllText(pathXml, "plain text");
                File.WriteAllText(pathBinary, "plain text");
                // The same plain text fails differently per format: the XML loader surfaces the
                // parser's XmlException, while the binary loader raises InvalidDataException.
                Assert.Throws<XmlException>(() => listView.LoadContentXml(pathXml));
                Assert.Throws<InvalidDataException>(() => listView.LoadContentBinary(pathBinary));
                File.WriteAllText(pathXml, "<other/>");
                // Well-formed XML under another root element is rejected as InvalidDataException,
                // not as a parse error.
                Assert.Throws<InvalidDataException>(() => listView.LoadContentXml(pathXml));
                // After three failed loads the list still matches the original description, so a
                // failed load must neither clear the list nor partly fill it.
                Assert.Equal(before, Describe(listView));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so cleanup also works when the
                // test failed before writing.
                File.Delete(pathXml);
                File.Delete(pathBinary);
            }
        }

        private static void ClickMenu(SampleControl sample, string button, string menuItem)
        {
            Button splitButton = LauncherTests.Descendants(sample.ContentControl).OfType<Button>().Single(b => b.Text == button);
            // PerformClick raises the item's Click as a user selection would, so the sample's own
            // handler runs.
            splitButton.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(item => item.Text == menuItem).PerformClick();
        }

        /// <summary>
        /// The columns, groups and items (with child items) and the properties the sample sets.
        /// </summary>
        internal static string Describe(BetterListView.BetterListView listView)
        {
            // Fonts and colours are written through their ToString, so two descriptions match only
            // when those values match too.
            StringBuilder text = new StringBuilder();
            foreach (BetterListViewColumnHeader column in listView.Columns)
                text.AppendFormat("column {0} {1} {2}\n", column.Text, column.Width, column.Font);
            foreach (BetterListViewGroup group in listView.Groups)
                text.AppendFormat("group {0}\n", group.Header);
            foreach (BetterListViewItem item in listView.Items)
                DescribeItem(text, item, "");
            return text.ToString();
        }

        private static void DescribeItem(StringBuilder text, BetterListViewItem item, string indent)
        {
            // Group -1 stands for no group. Child items get two more spaces of indent per level,
            // so nesting is part of the comparison.
            text.AppendFormat("{0}item group={1} {2} {3} style={4} selectable={5} expandButton={6}\n", indent, item.Group == null ? -1 : item.Group.Index,
                item.Font, item.ForeColor, item.UseItemStyleForSubItems, item.Selectable, item.AllowShowExpandButton);
            foreach (BetterListViewSubItem subItem in item.SubItems)
                text.AppendFormat("{0} cell {1} {2} {3} {4}\n", indent, subItem.Text, subItem.Font, subItem.ForeColor, subItem.AlignHorizontal);
            foreach (BetterListViewItem child in item.ChildItems)
                DescribeItem(text, child, indent + "  ");
        }
    }
}
