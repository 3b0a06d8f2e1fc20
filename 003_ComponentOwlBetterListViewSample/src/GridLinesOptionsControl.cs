/*
 * Keeps the grid line style of the given list in step with a combo box that lists every
 * BetterListViewGridLines name. The constructor fills the combo box, selects the default while
 * isUpdating suppresses the change handler, and then applies the style once through UpdateView.
 * After that, each selection change writes the new style to the list straight away.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Options panel for the grid lines sample: the grid line style of the list.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class GridLinesOptionsControl : UserControl
    {
        /// <summary>
        /// Applied to the list by the constructor, so the sample opens with this style.
        /// </summary>
        private const BetterListViewGridLines DefaultGridLines = BetterListViewGridLines.Light;

        private readonly BetterListView.BetterListView listView;

        /// <summary>
        /// Set while the default is being applied, so the handler skips UpdateView until the end of
        /// the constructor.
        /// </summary>
        private bool isUpdating;

        private IContainer components;
        private Label label1;
        private ComboBox comboBoxGridLines;

        /// <summary>
        /// Builds only the child controls; listView stays null and no item is added to the combo
        /// box.
        /// </summary>
        public GridLinesOptionsControl()
        {
            InitializeComponent();
        }

        public GridLinesOptionsControl(BetterListView.BetterListView listView)
        {
            this.listView = listView;

            InitializeComponent();

            isUpdating = true;

            comboBoxGridLines.BeginUpdate();
            // Item indices match BetterListViewGridLines values in declaration order, and
            // CurrentGridLines casts between them on that basis.
            foreach (string name in Enum.GetNames(typeof(BetterListViewGridLines)))
            {
                comboBoxGridLines.Items.Add(name);
            }
            comboBoxGridLines.EndUpdate();

            // Setting the index raises SelectedIndexChanged, which the handler ignores while
            // isUpdating is set.
            CurrentGridLines = DefaultGridLines;

            isUpdating = false;

            // Applies the default explicitly, since the suppressed handler did not.
            UpdateView();
        }

        private void ComboBoxGridLinesOnSelectedIndexChanged(object sender,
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
            // Reads the style back from the combo box, so the list always matches the visible
            // selection.
            listView.GridLines = CurrentGridLines;
        }

        private BetterListViewGridLines CurrentGridLines
        {
            get
            {
                return (BetterListViewGridLines)comboBoxGridLines.SelectedIndex;
            }
            set
            {
                comboBoxGridLines.SelectedIndex = (int)value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            comboBoxGridLines = new ComboBox();
            SuspendLayout();

            // label1
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(184, 23);
            label1.TabIndex = 0;
            label1.Text = "Grid lines:";

            // comboBoxGridLines
            comboBoxGridLines.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxGridLines.FlatStyle = FlatStyle.System;
            comboBoxGridLines.FormattingEnabled = true;
            comboBoxGridLines.Location = new Point(0, 24);
            comboBoxGridLines.Name = "comboBoxGridLines";
            comboBoxGridLines.Size = new Size(184, 21);
            comboBoxGridLines.TabIndex = 1;
            comboBoxGridLines.SelectedIndexChanged += ComboBoxGridLinesOnSelectedIndexChanged;

            // GridLinesOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(comboBoxGridLines);
            Controls.Add(label1);
            Name = "GridLinesOptionsControl";
            Size = new Size(184, 48);
            ResumeLayout(false);
        }
    }
}
