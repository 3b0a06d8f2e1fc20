/*
 * Drives the samples explorer through ExplorerRun, with each test handing it a static script that
 * inspects and clicks the form's private controls by field name. The scripts check sample loading
 * and grouping, the exclusive side panels and the widths they leave, the caching of sample
 * controls, key handling in a sample list, email submission and the links. Select and
 * ExtraControlButtons are shared by the scripts. The submit and link tests pair the run with an
 * outside fake, the subscription service or FakeOpener, whose records are checked after the
 * explorer closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

using ComponentOwl.BetterListView;
using Xunit;

namespace ComponentOwl.Samples.Tests
{
    public class ExplorerTests
    {
        private const string Title = "Better ListView 1.0 Samples Explorer";

        [Fact]
        public void DesignerConstructorRefusesToRunOutsideTheDesigner()
        {
            // The parameterless constructor throws ArgumentException when it is used outside the
            // designer.
            Assert.Throws<ArgumentException>(() => new SamplesExplorerForm());
        }

        [Fact]
        public void StartUpBuildsEverySampleAndListsItsGroups()
        {
            ExplorerRun.Run(StartUpScript);
        }

        private static void StartUpScript(SamplesExplorerForm form)
        {
            System.Collections.IDictionary sampleControls = ExplorerRun.Field<System.Collections.IDictionary>(form, "sampleControls");
            Assert.Equal(30, sampleControls.Count);
            // Every cached value is a SampleControl, so the casts in later scripts hold.
            Assert.All(sampleControls.Values.Cast<object>(), sampleControl => Assert.IsAssignableFrom<SampleControl>(sampleControl));

            BetterListView.BetterListView listView = ExplorerRun.Field<BetterListView.BetterListView>(form, "listViewSamples");
            Assert.Equal(Title, form.Text);
            Assert.Equal("Overview", listView.Items[0].Text);
            Assert.Null(listView.Items[0].Group);
            // The groups hold 23 + 5 + 1 = 29 items, and with the ungrouped Overview that makes
            // 30, the dictionary count checked above.
            Assert.Equal(new[] { "Main features 23", "Other features 5", "Use cases 1" }, Enumerable.Range(0, listView.Groups.Count).Select(i => listView.Groups[i].Header + " " + listView.Groups[i].Items.Count));
            // No sample is selected at start-up, so none of the four side-panel buttons is
            // enabled.
            Assert.All(ExtraControlButtons(form), button => Assert.False(button.Enabled));
        }

        [Fact]
        public void SidePanelsFollowTheSelectedSampleAndItsOwnWidth()
        {
            ExplorerRun.Run(SidePanelsScript);
        }

        private static void SidePanelsScript(SamplesExplorerForm form)
        {
            Panel panelMain = ExplorerRun.Field<Panel>(form, "panelMain");
            CheckBox[] buttons = ExtraControlButtons(form);
            // The array order comes from the field names in ExtraControlButtons.
            CheckBox info = buttons[0], sourceCode = buttons[1], options = buttons[2], propertyGrid = buttons[3];

            Control checkBoxes = Select(form, "Check Boxes");
            Assert.Equal("Check Boxes - " + Title, form.Text);
            Assert.All(buttons, button => Assert.True(button.Enabled));

            // Each side panel keeps its own width; the sample takes the rest but the 8-pixel gap.
            ExplorerRun.Click(options);
            Control optionsControl = ((SampleControl)checkBoxes).OptionsControl;
            // The Options panel adds 16 pixels to its control's width; with panelMain at 1000 and
            // options at 300, the sample gets 1000 - 316 - 8 = 676.
            Assert.Equal(panelMain.Width - (optionsControl.Width + 16) - 8, checkBoxes.Width);
            // The options control sits inside a container in panelMain, not directly in the panel.
            Assert.Same(panelMain, optionsControl.Parent.Parent);

            ExplorerRun.Click(info);
            // Opening Info unchecks Options, so only one side panel is shown at a time.
            Assert.False(options.Checked);
            // The Info panel has a fixed 420-pixel width: 1000 - 420 - 8 = 572.
            Assert.Equal(panelMain.Width - 420 - 8, checkBoxes.Width);
            Assert.Contains(LauncherTests.Descendants(panelMain).OfType<RichTextBox>(), box => box.Text.Length > 0);

            ExplorerRun.Click(sourceCode);
            TabControl tabs = LauncherTests.Descendants(panelMain).OfType<TabControl>().Single();
            Assert.Equal(new[] { "C#", "Visual Basic" }, tabs.TabPages.Cast<TabPage>().Select(page => page.Text));
            // The first control of the C# tab holds the sample's source text.
            Assert.Contains("class CheckBoxesSampleControl", tabs.TabPages[0].Controls[0].Text);

            ExplorerRun.Click(propertyGrid);
            Assert.Equal(panelMain.Width - 256 - 8, checkBoxes.Width);
            // The property grid edits the sample's Component, the same object the sample exposes.
            Assert.Same(((SampleControl)checkBoxes).Component, LauncherTests.Descendants(panelMain).OfType<PropertyGrid>().Single().SelectedObject);

            // Clicking the checked button again leaves no side panel.
            ExplorerRun.Click(propertyGrid);
            // With no panel checked, the sample fills panelMain with no gap.
            Assert.Equal(panelMain.Width, checkBoxes.Width);

            // A sample without options turns the Options panel off.
            ExplorerRun.Click(options);
            Control overview = Select(form, "Overview");
            Assert.False(options.Checked);
            // Overview has no options control, so selecting it unchecks and disables the Options
            // button.
            Assert.False(options.Enabled);
            Assert.Equal(panelMain.Width, overview.Width);
        }

        [Fact]
        public void SampleControlsAreCachedAndNoSelectionShowsTheProlog()
        {
            ExplorerRun.Run(CacheAndPrologScript);
        }

        private static void CacheAndPrologScript(SamplesExplorerForm form)
        {
            Panel panelMain = ExplorerRun.Field<Panel>(form, "panelMain");

            Control groups = Select(form, "Groups");
            Select(form, "Sorting");
            // Selecting Groups again returns the same instance, so sample controls are built once
            // and reused.
            Assert.Same(groups, Select(form, "Groups"));
            // With no side panel open, the sample is a direct child of panelMain.
            Assert.Same(panelMain, groups.Parent);

            // Info is open when the selection is cleared.
            ExplorerRun.Click(ExtraControlButtons(form)[0]);
            ExplorerRun.Field<BetterListView.BetterListView>(form, "listViewSamples").SelectedItems.Clear();
            Assert.Equal(Title, form.Text);
            // With no selection, panelMain holds only the prolog RichTextBox, even though Info was
            // open.
            Assert.Same(ExplorerRun.Field<RichTextBox>(form, "richTextBoxProlog"), panelMain.Controls.Cast<Control>().Single());
            // Clearing the selection also unchecks Info along with the other buttons.
            Assert.All(ExtraControlButtons(form), button => Assert.False(button.Enabled || button.Checked));

            // Selected again, the sample shows alone, as its unchecked buttons say.
            Assert.Same(groups, Select(form, "Groups"));
        }

        [Fact]
        public void LettersTypedInASampleListSearchItRatherThanReachingTheEmailLabelsMnemonic()
        {
            ExplorerRun.Run(TypingScript);
        }

        private static void TypingScript(SamplesExplorerForm form)
        {
            // The Check Boxes sample's Component is the list that receives the typed letters.
            BetterListView.BetterListView list = (BetterListView.BetterListView)((SampleControl)Select(form, "Check Boxes")).Component;
            CoreHost host = new CoreHost(list);
            foreach (char letter in "set")
            {
                // As the message loop hands a character on: first offered as a mnemonic, then to the list.
                Message message = Message.Create(list.Handle, 0x0102, (IntPtr)letter, IntPtr.Zero);
                // False means the character was not taken as a mnemonic, so focus does not move to
                // the email box.
                Assert.False(list.PreProcessMessage(ref message));
                // The same character then reaches the list through CoreHost.
                host.Message(message.Msg, letter);
            }

            // The three letters add up to a search that selects the item starting with "set".
            Assert.Equal("set up RSS feed to get news", list.SelectedItems.Single().Text);
            // The email box stays empty, which shows that no letter went to it.
            Assert.Empty(ExplorerRun.Field<TextBox>(form, "textBoxEmail").Text);
        }

        [Fact]
        public void SubmitPostsAValidAddressAndRefusesAnInvalidOne()
        {
            using (SubscriptionServiceProcess service = new SubscriptionServiceProcess())
            {
                // The proxy URL is the script's argument, read in the explorer's domain through
                // ExplorerRun.Argument.
                ExplorerRun.Run(SubmitScript, service.ProxyUrl);

                string[] records = service.ReadRecords();
                Assert.Single(records);
                // The explorer sends an empty first name and a fixed location and product,
                // whatever the form holds.
                Assert.EndsWith("email=ann@b.example\tfirst_name=\tlocation=launcher\tproduct=better-listview", records[0]);
            }
        }

        private static void SubmitScript(SamplesExplorerForm form)
        {
            // The first try goes without a proxy and cannot reach the vendor's host from here; the
            // retry takes the default proxy, which points at the subscription service.
            WebRequest.DefaultWebProxy = new WebProxy(ExplorerRun.Argument);
            TextBox textBoxEmail = ExplorerRun.Field<TextBox>(form, "textBoxEmail");
            Button buttonSubmit = ExplorerRun.Field<Button>(form, "buttonSubmit");

            // ModalWindows gathers the texts of the windows shown modally inside this block.
            using (ModalWindows modalWindows = new ModalWindows())
            {
                textBoxEmail.Text = "ann@b.example";
                buttonSubmit.PerformClick();
                Assert.Contains("You will receive a message from us shortly. Thanks!", modalWindows.Texts.Single());

                // Nothing is sent for an empty text or one that is not an address.
                foreach (string invalid in new[] { "", "abc", "ann@b", "ann b@c.example", "ann@@c.example" })
                {
                    textBoxEmail.Text = invalid;
                    buttonSubmit.PerformClick();
                    // Each invalid text adds one more window, and its message is read from the
                    // last one.
                    Assert.Contains("Please enter a valid email address.", modalWindows.Texts.Last());
                }

                // One thank-you window plus five refusals makes six.
                Assert.Equal(6, modalWindows.Texts.Count);
            }
        }

        [Fact]
        public void LogoAndEmailLinkHandTheirAddressesToTheDesktop()
        {
            using (FakeOpener opener = new FakeOpener())
            {
                ExplorerRun.Run(LinksScript);
                // Opened(2) returns the two addresses in the order the script triggered them, the
                // logo first and then the email link.
                Assert.Equal(new[] { "http://www.componentowl.com", "mailto:support@welvifen.com?Subject=Better%20ListView%20Express%20Samples%20Explorer%20Contact" }, opener.Opened(2));
            }
        }

        private static void LinksScript(SamplesExplorerForm form)
        {
            ExplorerRun.Click(ExplorerRun.Field<PictureBox>(form, "pictureBoxLogo"));
            System.Threading.Thread.Sleep(500);
            TestPaths.ClickLink(ExplorerRun.Field<LinkLabel>(form, "linkLabelEmail"));
        }

        private static CheckBox[] ExtraControlButtons(SamplesExplorerForm form)
        {
            // This order, Info, Source Code, Options and Property Grid, is the one the scripts
            // index into.
            return new[] { "checkBoxExtraControlInfo", "checkBoxExtraControlSourceCode", "checkBoxExtraControlOptions", "checkBoxExtraControlPropertyGrid" }
                .Select(name => ExplorerRun.Field<CheckBox>(form, name)).ToArray();
        }

        /// <summary>
        /// Selects the sample's item in the list and returns the sample control the panel shows.
        /// </summary>
        private static Control Select(SamplesExplorerForm form, string sampleName)
        {
            BetterListView.BetterListView listView = ExplorerRun.Field<BetterListView.BetterListView>(form, "listViewSamples");
            // Single throws unless exactly one item has this text.
            listView.Cast<BetterListViewItem>().Single(item => item.Text == sampleName).Selected = true;
            // Single needs panelMain to hold one control, so callers use it only when no side
            // panel is open.
            return ExplorerRun.Field<Panel>(form, "panelMain").Controls.Cast<Control>().Single();
        }
    }
}
