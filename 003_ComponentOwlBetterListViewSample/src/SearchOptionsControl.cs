/*
 * Keeps a list view's search settings in step with a panel holding a mode drop-down, five option
 * check boxes and a checked list of column names. Each user change rebuilds a
 * BetterListViewSearchSettings from the current mode, options and column set and assigns it to the
 * list view. While code sets control states, the isUpdating flag is raised so the change handlers
 * ignore those events. The list-view constructor fills the columns, applies defaults under that
 * flag and then pushes the settings once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.BetterListView.Collections;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class SearchOptionsControl : UserControl
    {
        /// <summary>
        /// These defaults are applied by the list-view constructor, and only these three option
        /// boxes start checked.
        /// </summary>
        private const BetterListViewSearchMode DefaultSearchMode =
            BetterListViewSearchMode.PrefixOrSubstring;
        private const BetterListViewSearchOptions DefaultSearchOptions =
            BetterListViewSearchOptions.PlaySoundWhenItemNotFound |
            BetterListViewSearchOptions.PrefixPreference |
            BetterListViewSearchOptions.WordSearch;

        /// <summary>
        /// Only the first column is searched by default, and this instance also seeds the backing
        /// field below.
        /// </summary>
        private static readonly ReadOnlySet<int> DefaultSubItemIndices =
            new ReadOnlySet<int>(new int[] { 0 });

        private readonly BetterListView.BetterListView listView;
        /// <summary>
        /// True while code sets control states, so the CheckedChanged, SelectedIndexChanged and
        /// ItemCheck handlers return without touching the list view.
        /// </summary>
        private bool isUpdating;

        private IContainer components;
        private Label label3;
        private CheckedListBox checkedListBoxSubItemIndices;
        private CheckBox checkBoxWordSearch;
        private CheckBox checkBoxPrefixPreference;
        private CheckBox checkBoxPlaySound;
        private CheckBox checkBoxFirstWordOnly;
        private CheckBox checkBoxCaseSensitive;
        private ComboBox comboBoxSearchMode;
        private Label label1;

        /// <summary>
        /// Combo index and enum value are cast to each other, so the combo items must stay in the
        /// enum's numeric order. With nothing selected, the getter yields -1 cast to the enum.
        /// </summary>
        private BetterListViewSearchMode CurrentSearchMode
        {
            get { return (BetterListViewSearchMode)comboBoxSearchMode.SelectedIndex; }
            set { comboBoxSearchMode.SelectedIndex = (int)value; }
        }

        private BetterListViewSearchOptions CurrentSearchOptions
        {
            // Builds the flags from scratch, with each checked box ORing in one flag, so with
            // every box cleared the result is None.
            get
            {
                var searchOptions = BetterListViewSearchOptions.None;
                if (checkBoxCaseSensitive.Checked)
                    searchOptions |= BetterListViewSearchOptions.CaseSensitive;
                if (checkBoxFirstWordOnly.Checked)
                    searchOptions |= BetterListViewSearchOptions.FirstWordOnly;
                if (checkBoxPlaySound.Checked)
                    searchOptions |= BetterListViewSearchOptions.PlaySoundWhenItemNotFound;
                if (checkBoxPrefixPreference.Checked)
                    searchOptions |= BetterListViewSearchOptions.PrefixPreference;
                if (checkBoxWordSearch.Checked)
                    searchOptions |= BetterListViewSearchOptions.WordSearch;
                return searchOptions;
            }
            set
            {
                // Each box mirrors one flag bit, and any flags in value with no matching box are
                // dropped.
                checkBoxCaseSensitive.Checked = (value &
                    BetterListViewSearchOptions.CaseSensitive) ==
                    BetterListViewSearchOptions.CaseSensitive;
                checkBoxFirstWordOnly.Checked = (value &
                    BetterListViewSearchOptions.FirstWordOnly) ==
                    BetterListViewSearchOptions.FirstWordOnly;
                checkBoxPlaySound.Checked = (value &
                    BetterListViewSearchOptions.PlaySoundWhenItemNotFound) ==
                    BetterListViewSearchOptions.PlaySoundWhenItemNotFound;
                checkBoxPrefixPreference.Checked = (value &
                    BetterListViewSearchOptions.PrefixPreference) ==
                    BetterListViewSearchOptions.PrefixPreference;
                checkBoxWordSearch.Checked = (value &
                    BetterListViewSearchOptions.WordSearch) ==
                    BetterListViewSearchOptions.WordSearch;
            }
        }

        private ReadOnlySet<int> currentSelectedSubItemIndices = DefaultSubItemIndices;
        private ReadOnlySet<int> CurrentSubItemIndices
        {
            get { return this.currentSelectedSubItemIndices; }
            // Raises isUpdating itself so that SetItemChecked does not reach the ItemCheck
            // handler, then lowers it on exit, which leaves it false even if the caller had it
            // set.
            set
            {
                this.isUpdating = true;
                this.checkedListBoxSubItemIndices.BeginUpdate();
                for (var i = 0; i < this.checkedListBoxSubItemIndices.Items.Count; ++i)
                    this.checkedListBoxSubItemIndices.SetItemChecked(i,
                        value.Contains(i));
                this.checkedListBoxSubItemIndices.EndUpdate();
                this.isUpdating = false;

                this.currentSelectedSubItemIndices = value;
            }
        }

        public SearchOptionsControl()
        {
            InitializeComponent();
        }

        public SearchOptionsControl(BetterListView.BetterListView listView)
        {
            this.listView = listView;
            InitializeComponent();

            // Columns are listed in order, so list-box index i stands for column i, matching the
            // sub-item indices the set holds.
            isUpdating = true;
            this.checkedListBoxSubItemIndices.BeginUpdate();
            foreach (var columnHeader in this.listView.Columns)
                this.checkedListBoxSubItemIndices.Items.Add(columnHeader.Text);
            this.checkedListBoxSubItemIndices.EndUpdate();

            this.CurrentSearchMode = DefaultSearchMode;
            this.CurrentSearchOptions = DefaultSearchOptions;

            // Runs last among the guarded steps because this setter clears isUpdating on its way
            // out.
            this.CurrentSubItemIndices = DefaultSubItemIndices;
            isUpdating = false;

            // This is one explicit push, since the handlers were silenced while the defaults went
            // in.
            this.UpdateView();
        }

        private void CheckBoxOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            if (this.isUpdating)
                return;

            this.UpdateView();
        }

        private void ComboBoxSearchModeOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            if (this.isUpdating)
                return;

            this.UpdateView();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so CheckedIndices still holds the old
        /// set and the pending change is applied by hand. For example, with {0} checked, checking
        /// item 2 gives CheckedIndices {0} and NewValue Checked, so the result is {0, 2}.
        /// </summary>
        private void CheckedListBoxSubItemIndicesOnItemCheck(object obj, ItemCheckEventArgs eventArgs)
        {
            if (this.isUpdating)
                return;

            var newCurrentSelectedSubItemIndices = new Set<int>();
            foreach (var sI in this.checkedListBoxSubItemIndices.CheckedIndices)
                newCurrentSelectedSubItemIndices.Add((int)sI);

            // Changed the check status of a checkbox.
            if (!newCurrentSelectedSubItemIndices.Contains(eventArgs.Index) &&
                eventArgs.NewValue == CheckState.Checked)
                newCurrentSelectedSubItemIndices.Add(eventArgs.Index);
            if (newCurrentSelectedSubItemIndices.Contains(eventArgs.Index) &&
                eventArgs.NewValue == CheckState.Unchecked)
                newCurrentSelectedSubItemIndices.Remove(eventArgs.Index);

            // Writes the field directly, bypassing the property setter, which would re-check the
            // boxes during the event.
            this.currentSelectedSubItemIndices = newCurrentSelectedSubItemIndices
                .AsReadOnly();
            this.UpdateView();
        }

        private void UpdateView()
        {
            this.listView.SearchSettings = new BetterListViewSearchSettings(
                this.CurrentSearchMode,
                this.CurrentSearchOptions,
                this.CurrentSubItemIndices);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label3 = new Label();
            this.checkedListBoxSubItemIndices = new CheckedListBox();
            this.checkBoxWordSearch = new CheckBox();
            this.checkBoxPrefixPreference = new CheckBox();
            this.checkBoxPlaySound = new CheckBox();
            this.checkBoxFirstWordOnly = new CheckBox();
            this.checkBoxCaseSensitive = new CheckBox();
            this.comboBoxSearchMode = new ComboBox();
            this.label1 = new Label();
            this.SuspendLayout();
            //
            // label3
            //
            this.label3.FlatStyle = FlatStyle.System;
            this.label3.Location = new Point(0, 200);
            this.label3.Name = "label3";
            this.label3.Size = new Size(288, 23);
            this.label3.TabIndex = 7;
            this.label3.Text = "Restrict search to these columns:";
            //
            // checkedListBoxSubItemIndices
            //
            this.checkedListBoxSubItemIndices.FormattingEnabled = true;
            this.checkedListBoxSubItemIndices.IntegralHeight = false;
            this.checkedListBoxSubItemIndices.Location = new Point(0, 224);
            this.checkedListBoxSubItemIndices.Name = "checkedListBoxSubItemIndices";
            this.checkedListBoxSubItemIndices.Size = new Size(288, 128);
            this.checkedListBoxSubItemIndices.TabIndex = 8;
            this.checkedListBoxSubItemIndices.ItemCheck += this.CheckedListBoxSubItemIndicesOnItemCheck;
            //
            // checkBoxWordSearch
            //
            this.checkBoxWordSearch.FlatStyle = FlatStyle.System;
            this.checkBoxWordSearch.Location = new Point(0, 160);
            this.checkBoxWordSearch.Name = "checkBoxWordSearch";
            this.checkBoxWordSearch.Size = new Size(288, 24);
            this.checkBoxWordSearch.TabIndex = 6;
            this.checkBoxWordSearch.Text = "Search whole words";
            this.checkBoxWordSearch.UseVisualStyleBackColor = true;
            this.checkBoxWordSearch.CheckedChanged += this.CheckBoxOnCheckedChanged;
            //
            // checkBoxPrefixPreference
            //
            this.checkBoxPrefixPreference.FlatStyle = FlatStyle.System;
            this.checkBoxPrefixPreference.Location = new Point(0, 136);
            this.checkBoxPrefixPreference.Name = "checkBoxPrefixPreference";
            this.checkBoxPrefixPreference.Size = new Size(288, 24);
            this.checkBoxPrefixPreference.TabIndex = 5;
            this.checkBoxPrefixPreference.Text = "Prefer prefixes";
            this.checkBoxPrefixPreference.UseVisualStyleBackColor = true;
            this.checkBoxPrefixPreference.CheckedChanged += this.CheckBoxOnCheckedChanged;
            //
            // checkBoxPlaySound
            //
            this.checkBoxPlaySound.FlatStyle = FlatStyle.System;
            this.checkBoxPlaySound.Location = new Point(0, 112);
            this.checkBoxPlaySound.Name = "checkBoxPlaySound";
            this.checkBoxPlaySound.Size = new Size(288, 24);
            this.checkBoxPlaySound.TabIndex = 4;
            this.checkBoxPlaySound.Text = "Play sound when item not found";
            this.checkBoxPlaySound.UseVisualStyleBackColor = true;
            this.checkBoxPlaySound.CheckedChanged += this.CheckBoxOnCheckedChanged;
            //
            // checkBoxFirstWordOnly
            //
            this.checkBoxFirstWordOnly.FlatStyle = FlatStyle.System;
            this.checkBoxFirstWordOnly.Location = new Point(0, 88);
            this.checkBoxFirstWordOnly.Name = "checkBoxFirstWordOnly";
            this.checkBoxFirstWordOnly.Size = new Size(288, 24);
            this.checkBoxFirstWordOnly.TabIndex = 3;
            this.checkBoxFirstWordOnly.Text = "Search first word only";
            this.checkBoxFirstWordOnly.UseVisualStyleBackColor = true;
            this.checkBoxFirstWordOnly.CheckedChanged += this.CheckBoxOnCheckedChanged;
            //
            // checkBoxCaseSensitive
            //
            this.checkBoxCaseSensitive.FlatStyle = FlatStyle.System;
            this.checkBoxCaseSensitive.Location = new Point(0, 64);
            this.checkBoxCaseSensitive.Name = "checkBoxCaseSensitive";
            this.checkBoxCaseSensitive.Size = new Size(288, 24);
            this.checkBoxCaseSensitive.TabIndex = 2;
            this.checkBoxCaseSensitive.Text = "Case-sensitive";
            this.checkBoxCaseSensitive.UseVisualStyleBackColor = true;
            this.checkBoxCaseSensitive.CheckedChanged += this.CheckBoxOnCheckedChanged;
            //
            // comboBoxSearchMode
            //
            this.comboBoxSearchMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSearchMode.FlatStyle = FlatStyle.System;
            this.comboBoxSearchMode.FormattingEnabled = true;
            this.comboBoxSearchMode.Items.AddRange(new object[]
            {
                "Prefix",
                "Substring",
                "Prefix / Substring",
                "Disabled"
            });
            this.comboBoxSearchMode.Location = new Point(0, 24);
            this.comboBoxSearchMode.Name = "comboBoxSearchMode";
            this.comboBoxSearchMode.Size = new Size(288, 21);
            this.comboBoxSearchMode.TabIndex = 1;
            this.comboBoxSearchMode.SelectedIndexChanged += this.ComboBoxSearchModeOnSelectedIndexChanged;
            //
            // label1
            //
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(288, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Search mode:";
            //
            // SearchOptionsControl
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkedListBoxSubItemIndices);
            this.Controls.Add(this.checkBoxWordSearch);
            this.Controls.Add(this.checkBoxPrefixPreference);
            this.Controls.Add(this.checkBoxPlaySound);
            this.Controls.Add(this.checkBoxFirstWordOnly);
            this.Controls.Add(this.checkBoxCaseSensitive);
            this.Controls.Add(this.comboBoxSearchMode);
            this.Controls.Add(this.label1);
            this.Name = "SearchOptionsControl";
            this.Size = new Size(288, 352);
            this.ResumeLayout(false);
        }
    }
}
