/*
 * Provides the option panel for the insertion mark sample: two combo boxes pick the list view mode
 * and a mark placement, and two check boxes toggle a custom color and whether the mark is enabled.
 * Every change leads to UpdateView, which reads all four controls and rebuilds the view and a new
 * insertion mark in one update batch. The isUpdating flag lets the constructor set all defaults
 * without each setter's change event starting its own rebuild, and one explicit UpdateView
 * follows. Placements are tied to the item tree built by the insertion mark sample, so the bound
 * list must have that shape.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BetterListView;

    /// <summary>
    /// Sample demostrating the insertion mark.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class InsertionMarkOptionsControl : UserControl
    {
        #region Constants and Fields

        /// <summary>
        /// Default view.
        /// </summary>
        private const BetterListViewView DefaultView = BetterListViewView.SmallIcon;

        /// <summary>
        /// Default insertion point placement.
        /// </summary>
        private const InsertionMarkPlacement DefaultInsertionMarkPlacement = InsertionMarkPlacement.AfterFirstItem;

        /// <summary>
        /// Default custom color state.
        /// </summary>
        private const bool DefaultCustomColor = false;

        /// <summary>
        /// Default enabled state.
        /// </summary>
        private const bool DefaultEnabled = true;

        /// <summary>
        /// The <see cref="ComponentOwl.BetterListView.BetterListView"/> instance.
        /// </summary>
        private readonly ComponentOwl.BetterListView.BetterListView listView;

        /// <summary>
        /// The fag indicating wheter updating controls is in progress.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private Label label1;

        private ComboBox comboBoxView;

        /// <summary>
        /// Its six fixed entries, added in InitializeComponent, must stay in the same order as the
        /// InsertionMarkPlacement values, because the selected index is cast straight to that enum.
        /// </summary>
        private ComboBox comboBoxInsertionMarkPlacement;

        private Label label2;

        private CheckBox checkBoxCustomColor;

        private CheckBox checkBoxEnabled;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertionMarkOptionsControl"/> class.
        /// </summary>
        public InsertionMarkOptionsControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InsertionMarkOptionsControl"/> class.
        /// </summary>
        /// <param name="listView">The <see cref="ComponentOwl.BetterListView.BetterListView"/> instance.</param>
        public InsertionMarkOptionsControl(ComponentOwl.BetterListView.BetterListView listView)
        {
            this.listView = listView;

            this.InitializeComponent();

            // Set before filling and selecting, so the SelectedIndexChanged and CheckedChanged
            // events raised by the default assignments below return early.
            this.isUpdating = true;

            this.comboBoxView.BeginUpdate();

            // Enum.GetNames lists names in order of their underlying values, so entry i names the
            // value that the CurrentView cast produces from index i, provided the values run 0, 1,
            // 2 without gaps.
            foreach (string view in Enum.GetNames(typeof(BetterListViewView)))
            {
                this.comboBoxView.Items.Add(view);
            }

            this.comboBoxView.EndUpdate();

            this.CurrentView = DefaultView;
            this.CurrentInsertionMarkPlacement = DefaultInsertionMarkPlacement;
            this.CurrentCustomColor = DefaultCustomColor;
            this.CurrentEnabled = DefaultEnabled;

            this.isUpdating = false;

            // Applies all four defaults to the list in a single rebuild.
            this.UpdateView();
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets or sets the current view.
        /// </summary>
        /// <value>The current view.</value>
        private BetterListViewView CurrentView
        {
            get
            {
                return (BetterListViewView)this.comboBoxView.SelectedIndex;
            }

            set
            {
                // The enum value is used directly as the list index, so SmallIcon selects the
                // entry at its numeric value; a value past the end of the list makes the
                // SelectedIndex setter throw.
                this.comboBoxView.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets the current insertion mark placement.
        /// </summary>
        /// <value>The  current insertion mark placement.</value>
        private InsertionMarkPlacement CurrentInsertionMarkPlacement
        {
            get
            {
                // The index is cast with no range check, so a SelectedIndex of -1 (no selection)
                // is passed on to the enum as it is.
                return (InsertionMarkPlacement)this.comboBoxInsertionMarkPlacement.SelectedIndex;
            }

            set
            {
                this.comboBoxInsertionMarkPlacement.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether insertion mark should defin custom color.
        /// </summary>
        /// <value>A value indicating whether insertion mark should defin custom color.</value>
        private bool CurrentCustomColor
        {
            get
            {
                return this.checkBoxCustomColor.Checked;
            }

            set
            {
                this.checkBoxCustomColor.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether insertion mark should be enabled
        /// </summary>
        /// <value>A value indicating whether insertion mark should be enabled.</value>
        private bool CurrentEnabled
        {
            get
            {
                return this.checkBoxEnabled.Checked;
            }

            set
            {
                this.checkBoxEnabled.Checked = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called through Dispose() rather than from a
            // finalizer, and is skipped when the designer created none.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Combo box view property has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="eventArgs">The event information.</param>
        private void ComboBoxViewOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            // Returns early while the constructor is assigning defaults; the same guard opens each
            // of the four change handlers.
            if (this.isUpdating)
            {
                return;
            }

            this.UpdateView();
        }

        /// <summary>
        /// Combo box placement property has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="eventArgs">The event information.</param>
        private void ComboBoxPlacementOnSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            if (this.isUpdating)
            {
                return;
            }

            this.UpdateView();
        }

        /// <summary>
        /// Checkbox custom color property has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="eventArgs">The event information.</param>
        private void CheckBoxCustomColorOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            if (this.isUpdating)
            {
                return;
            }

            this.UpdateView();
        }

        /// <summary>
        /// Checkbox enabled property has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="eventArgs">The event information.</param>
        private void CheckBoxEnabledOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            if (this.isUpdating)
            {
                return;
            }

            this.UpdateView();
        }

        /// <summary>
        /// Updates view.
        /// </summary>
        private void UpdateView()
        {
            // Batches the view switch and the mark replacement, so the list redraws once at
            // EndUpdate.
            this.listView.BeginUpdate();

            this.listView.View = this.CurrentView;

            BetterListViewInsertionLocation location;

            // Each placement addresses a fixed element of the sample tree: Groups[0], the first
            // top-level item, or descendants of the second item (Items[1] has two children, and
            // its second child has one child). On a list with any other shape these indexers
            // throw.
            switch (this.CurrentInsertionMarkPlacement)
            {
                case InsertionMarkPlacement.InsideGroup:
                    location = new BetterListViewInsertionLocation(this.listView.Groups[0].Address, BetterListViewDropPart.Inside);
                    break;

                case InsertionMarkPlacement.AfterFirstItem:
                    location = new BetterListViewInsertionLocation(this.listView.Items[0].Address, BetterListViewDropPart.After);
                    break;

                case InsertionMarkPlacement.InsideFirstItem:
                    location = new BetterListViewInsertionLocation(this.listView.Items[0].Address, BetterListViewDropPart.Inside);
                    break;

                case InsertionMarkPlacement.BeforeFirstChild:
                    location = new BetterListViewInsertionLocation(this.listView.Items[1].ChildItems[0].Address, BetterListViewDropPart.Before);
                    break;

                case InsertionMarkPlacement.AfterLastChildLevel1:
                    // The two after-last-child cases share one address, the only grandchild, and
                    // differ only in the last argument, 1 here and 0 below, which matches the
                    // level named in their combo entries.
                    location = new BetterListViewInsertionLocation(this.listView.Items[1].ChildItems[1].ChildItems[0].Address, BetterListViewDropPart.After, 1);
                    break;

                case InsertionMarkPlacement.AfterLastChildLevel0:
                    location = new BetterListViewInsertionLocation(this.listView.Items[1].ChildItems[1].ChildItems[0].Address, BetterListViewDropPart.After, 0);
                    break;

                default:
                    // Reached when the cast index matches none of the six placements, for example
                    // if the combo list and the enum order drift apart.
                    throw new ApplicationException(string.Format("Unknown insertion mark placement: '{0}'.", this.CurrentInsertionMarkPlacement));
            }

            // An alpha of 128 out of 255 makes the custom blue half transparent; Color.Empty is
            // passed when the box is unchecked.
            Color color = this.CurrentCustomColor ? Color.FromArgb(128, Color.Blue) : Color.Empty;

            // A new mark object replaces the previous one on each update; its location, color and
            // enabled flag are all taken from the current control state.
            this.listView.InsertionMark = new BetterListViewInsertionMark(location, color, this.CurrentEnabled);

            this.listView.EndUpdate();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBoxView = new ComboBox();
            this.comboBoxInsertionMarkPlacement = new ComboBox();
            this.label2 = new Label();
            this.checkBoxCustomColor = new CheckBox();
            this.checkBoxEnabled = new CheckBox();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(208, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "View:";
            //
            // comboBoxView
            //
            this.comboBoxView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxView.FlatStyle = FlatStyle.System;
            this.comboBoxView.FormattingEnabled = true;
            this.comboBoxView.Location = new Point(0, 24);
            this.comboBoxView.Name = "comboBoxView";
            this.comboBoxView.Size = new Size(208, 21);
            this.comboBoxView.TabIndex = 1;
            this.comboBoxView.SelectedIndexChanged += new EventHandler(this.ComboBoxViewOnSelectedIndexChanged);
            //
            // comboBoxInsertionMarkPlacement
            //
            this.comboBoxInsertionMarkPlacement.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInsertionMarkPlacement.FlatStyle = FlatStyle.System;
            this.comboBoxInsertionMarkPlacement.FormattingEnabled = true;
            this.comboBoxInsertionMarkPlacement.Items.AddRange(new object[]
                                                                   {
                                                                       "inside group",
                                                                       "after first item",
                                                                       "inside first item",
                                                                       "before first child",
                                                                       "after last child (level 1)",
                                                                       "after last child (level 0)"
                                                                   });
            this.comboBoxInsertionMarkPlacement.Location = new Point(0, 88);
            this.comboBoxInsertionMarkPlacement.Name = "comboBoxInsertionMarkPlacement";
            this.comboBoxInsertionMarkPlacement.Size = new Size(208, 21);
            this.comboBoxInsertionMarkPlacement.TabIndex = 3;
            this.comboBoxInsertionMarkPlacement.SelectedIndexChanged += new EventHandler(this.ComboBoxPlacementOnSelectedIndexChanged);
            //
            // label2
            //
            this.label2.FlatStyle = FlatStyle.System;
            this.label2.Location = new Point(0, 64);
            this.label2.Name = "label2";
            this.label2.Size = new Size(208, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Insertion mark placement:";
            //
            // checkBoxCustomColor
            //
            this.checkBoxCustomColor.FlatStyle = FlatStyle.System;
            this.checkBoxCustomColor.Location = new Point(0, 128);
            this.checkBoxCustomColor.Name = "checkBoxCustomColor";
            this.checkBoxCustomColor.Size = new Size(208, 24);
            this.checkBoxCustomColor.TabIndex = 4;
            this.checkBoxCustomColor.Text = "Custom color";
            this.checkBoxCustomColor.UseVisualStyleBackColor = true;
            this.checkBoxCustomColor.CheckedChanged += new EventHandler(this.CheckBoxCustomColorOnCheckedChanged);
            //
            // checkBoxEnabled
            //
            this.checkBoxEnabled.FlatStyle = FlatStyle.System;
            this.checkBoxEnabled.Location = new Point(0, 160);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new Size(208, 24);
            this.checkBoxEnabled.TabIndex = 5;
            this.checkBoxEnabled.Text = "Enabled";
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.CheckedChanged += new EventHandler(this.CheckBoxEnabledOnCheckedChanged);
            //
            // InsertionMarkOptionsControl
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.checkBoxEnabled);
            this.Controls.Add(this.checkBoxCustomColor);
            this.Controls.Add(this.comboBoxInsertionMarkPlacement);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxView);
            this.Controls.Add(this.label1);
            this.Name = "InsertionMarkOptionsControl";
            this.Size = new Size(208, 184);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
