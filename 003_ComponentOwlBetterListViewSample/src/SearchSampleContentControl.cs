/*
 * Hosts a three-column book list with a search box below it. The constructor fills the list inside
 * BeginUpdate/EndUpdate. Pressing Enter in the box or clicking Search runs FindItemsWithText under
 * the list view's current search settings. When those settings ask for it, a failed search beeps.
 * Every match is then selected and focus moves to the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class SearchSampleContentControl : UserControl
    {
        private IContainer components;
        private BetterListView.BetterListView listView;
        private Label label1;
        private GroupBox groupBox1;
        private TextBox textBoxSearch;
        private Button buttonSearch;

        public BetterListView.BetterListView ListView
        {
            get { return this.listView; }
        }

        public SearchSampleContentControl()
        {
            InitializeComponent();

            // Setup content of the list.
            this.listView.BeginUpdate();

            // HideSelection off keeps the selection drawn when the list loses focus, such as while
            // typing in the search box.
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.View = BetterListViewView.Details;

            this.listView.Columns.Add("Book", 160);
            this.listView.Columns.Add("Author", 128);
            this.listView.Columns.Add("Published", 64);

            // Each string array gives one item: the first entry is the item text, and the rest
            // fill the Author and Published sub-items in column order.
            this.listView.Items.Add(new[] { "The Hite Report", "Shere Hite", "1976" });
            this.listView.Items.Add(new[] { "The Tale of Peter Rabbit", "Beatrix Potter", "1902" });
            this.listView.Items.Add(new[] { "Jonathan Livingston Seagull", "Richard Bach", "1970" });
            this.listView.Items.Add(new[] { "A Message to Garcia", "Elbert Hubbard", "1899" });
            this.listView.Items.Add(new[] { "Angels and Demons", "Dan Brown", "2000" });
            this.listView.Items.Add(new[] { "You Can Heal Your Life", "Louise Hay", "1984" });
            this.listView.Items.Add(new[] { "Kane and Abel", "Jeffrey Archer", "1979" });
            this.listView.Items.Add(new[] { "To Kill a Mockingbird", "Harper Lee", "1960" });
            this.listView.Items.Add(new[] { "Valley of the Dolls", "Jacqueline Susann", "1966" });

            this.listView.EndUpdate();
        }

        private void TextBoxSearchOnKeyDown(object obj, KeyEventArgs eventArgs)
        {
            // Key press: Enter.
            if (eventArgs.KeyCode == Keys.Return)
            {
                // Reuses the click handler, which ignores both arguments.
                ButtonSearchOnClick(null, null);
                // Keeps the Enter key press from reaching the text box.
                eventArgs.SuppressKeyPress = true;
            }
        }

        // Search for items.
        private void ButtonSearchOnClick(object sender, EventArgs e)
        {
            // Look for items matching typed text and select them.
            BetterListViewItemCollection items = this.listView.FindItemsWithText(
                this.textBoxSearch.Text);
            // The beep plays only when the current settings include that flag. With no matches,
            // the selection is still set to the empty result.
            if (items.Count == 0 && (this.listView.SearchSettings.Options &
                BetterListViewSearchOptions.PlaySoundWhenItemNotFound) ==
                BetterListViewSearchOptions.PlaySoundWhenItemNotFound)
                SystemSounds.Beep.Play();
            this.listView.SelectedItems.Set(items);

            this.listView.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listView = new BetterListView.BetterListView();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.textBoxSearch = new TextBox();
            this.buttonSearch = new Button();
            ((ISupportInitialize)this.listView).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // listView
            //
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.Location = new Point(0, 24);
            this.listView.Name = "listView";
            this.listView.Size = new Size(368, 256);
            this.listView.TabIndex = 1;
            //
            // label1
            //
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(368, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "1. Search by typing:";
            //
            // groupBox1
            //
            this.groupBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.textBoxSearch);
            this.groupBox1.Controls.Add(this.buttonSearch);
            this.groupBox1.FlatStyle = FlatStyle.System;
            this.groupBox1.Location = new Point(0, 288);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(368, 64);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "2. Or, use search box:";
            //
            // textBoxSearch
            //
            this.textBoxSearch.Location = new Point(16, 24);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new Size(244, 20);
            this.textBoxSearch.TabIndex = 0;
            this.textBoxSearch.KeyDown += this.TextBoxSearchOnKeyDown;
            //
            // buttonSearch
            //
            this.buttonSearch.FlatStyle = FlatStyle.System;
            this.buttonSearch.Location = new Point(266, 22);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new Size(91, 28);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += this.ButtonSearchOnClick;
            //
            // SearchSampleContentControl
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Name = "SearchSampleContentControl";
            this.Size = new Size(368, 352);
            ((ISupportInitialize)this.listView).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
