/*
 * Switches a list between its configured interaction settings and a locked state with one check
 * box. UpdateView compares the box with isReadOnly and does nothing when they match. On entering
 * read-only it copies the four settings into the saved fields before overwriting them, and on
 * leaving it writes those saved values back. The constructor applies the default without the
 * handler and then calls UpdateView, which returns early since both start false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Options panel for the read-only mode sample. Read-only mode turns off label editing, check
    /// boxes, item reordering and column reordering; leaving it restores the settings the list had.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class ReadOnlyModeOptionsControl : UserControl
    {
        private const bool DefaultReadOnly = false;

        private readonly BetterListView.BetterListView listView;

        /// <summary>
        /// Set while the default is being applied, so the handler skips UpdateView until the end of
        /// the constructor.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Whether the list is in read-only mode now; the settings are saved only when entering it.
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// These hold meaningful values only after the first switch into read-only mode. They are
        /// read only when leaving it, which can only follow an entry.
        /// </summary>
        private BetterListViewLabelEditActivation savedLabelEditActivation;
        private BetterListViewCheckBoxes savedCheckBoxes;
        private BetterListViewItemReorderMode savedItemReorderMode;
        private BetterListViewColumnReorderMode savedColumnReorderMode;

        private IContainer components;
        private CheckBox checkBoxReadOnly;

        public ReadOnlyModeOptionsControl()
        {
            InitializeComponent();
        }

        public ReadOnlyModeOptionsControl(BetterListView.BetterListView listView)
        {
            this.listView = listView;

            InitializeComponent();

            isUpdating = true;
            CurrentReadOnly = DefaultReadOnly;
            isUpdating = false;

            UpdateView();
        }

        private bool CurrentReadOnly
        {
            get
            {
                return checkBoxReadOnly.Checked;
            }
            set
            {
                checkBoxReadOnly.Checked = value;
            }
        }

        private void CheckBoxReadOnlyOnCheckedChanged(object sender,
                                                      EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        private void UpdateView()
        {
            // This guard stops a second call in the same state from saving the already disabled
            // settings over the real ones.
            if (CurrentReadOnly == isReadOnly)
            {
                return;
            }

            isReadOnly = CurrentReadOnly;

            listView.BeginUpdate();

            if (isReadOnly)
            {
                // The settings are saved before the overwrite below; reversing the order would
                // save the disabled values, and leaving read-only would then restore nothing.
                savedLabelEditActivation = listView.LabelEditActivation;
                savedCheckBoxes = listView.CheckBoxes;
                savedItemReorderMode = listView.ItemReorderMode;
                savedColumnReorderMode = listView.ColumnReorderMode;

                listView.LabelEditActivation = BetterListViewLabelEditActivation.None;
                listView.CheckBoxes = BetterListViewCheckBoxes.None;
                listView.ItemReorderMode = BetterListViewItemReorderMode.Disabled;
                listView.ColumnReorderMode = BetterListViewColumnReorderMode.Disabled;
            }
            else
            {
                // Restores whatever the list had at the last entry, so changes made to these
                // settings elsewhere while read-only are discarded.
                listView.LabelEditActivation = savedLabelEditActivation;
                listView.CheckBoxes = savedCheckBoxes;
                listView.ItemReorderMode = savedItemReorderMode;
                listView.ColumnReorderMode = savedColumnReorderMode;
            }

            listView.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// There is only one check box, wired to CheckBoxReadOnlyOnCheckedChanged. It starts
        /// unchecked, matching DefaultReadOnly.
        /// </summary>
        private void InitializeComponent()
        {
            checkBoxReadOnly = new CheckBox();
            SuspendLayout();

            // checkBoxReadOnly
            checkBoxReadOnly.FlatStyle = FlatStyle.System;
            checkBoxReadOnly.Location = new Point(0, 0);
            checkBoxReadOnly.Name = "checkBoxReadOnly";
            checkBoxReadOnly.Size = new Size(184, 24);
            checkBoxReadOnly.TabIndex = 0;
            checkBoxReadOnly.Text = "Read-only mode";
            checkBoxReadOnly.UseVisualStyleBackColor = true;
            checkBoxReadOnly.CheckedChanged += CheckBoxReadOnlyOnCheckedChanged;

            // ReadOnlyModeOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(checkBoxReadOnly);
            Name = "ReadOnlyModeOptionsControl";
            Size = new Size(184, 24);
            ResumeLayout(false);
        }
    }
}
