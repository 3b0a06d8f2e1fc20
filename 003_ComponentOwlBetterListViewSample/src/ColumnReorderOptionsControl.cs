/*
 * Builds the options panel that drives column behaviour on a list view it is handed. The
 * constructor fills the reorder-mode list, sets every control to its default while change events
 * are muted, then calls UpdateView once. After that, every change to the combo box or a check box
 * runs UpdateView. UpdateView reads the current control states and writes them onto the list view
 * and each of its columns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class ColumnReorderOptionsControl : UserControl
    {
        #region Constants
        /// <summary>
        /// Starting values for the panel; the constructor copies them into the controls before the
        /// first UpdateView.
        /// </summary>
        private const BetterListViewColumnReorderMode DefaultColumnReorderMode
            = BetterListViewColumnReorderMode.DragAndDropGroup;

        private const bool DefaultMakeColumnsClickable = true;
        private const bool DefaultAllowColumnResize = true;
        private const bool DefaultSetMinimumWidth = false;
        private const bool DefaultSetMaximumWidth = false;
        #endregion


        #region Services
        /// <summary>
        /// The list view this panel edits, fixed at construction; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private readonly BetterListView.BetterListView listView;
        #endregion


        #region Variables
        private IContainer components;
        private Label label1;
        private ComboBox comboBoxReorderMode;
        private CheckBox checkBoxMinimumWidth;
        private CheckBox checkBoxMaximumWidth;
        private CheckBox checkBoxAllowResize;
        private CheckBox checkBoxMakeClickable;
        /// <summary>
        /// True while the constructor loads defaults, so the change handlers skip UpdateView until
        /// all five values are set.
        /// </summary>
        private readonly bool isUpdating;
        #endregion


        #region Properties
        private BetterListViewColumnReorderMode CurrentColumnReorderMode
        {
            // The cast treats the list position as the enum value. The list is filled from
            // Enum.GetNames, so this holds while the enum's values run 0, 1, 2 in declaration
            // order.
            get { return (BetterListViewColumnReorderMode)this.comboBoxReorderMode.SelectedIndex; }
            set { this.comboBoxReorderMode.SelectedIndex = (int)value; }
        }

        private bool CurrentMakeColumnsClickable
        {
            get { return this.checkBoxMakeClickable.Checked; }
            set { this.checkBoxMakeClickable.Checked = value; }
        }

        private bool CurrentAllowColumnResize
        {
            get { return this.checkBoxAllowResize.Checked; }
            set { this.checkBoxAllowResize.Checked = value; }
        }

        private bool CurrentSetMinimumWidth
        {
            get { return this.checkBoxMinimumWidth.Checked; }
            set { this.checkBoxMinimumWidth.Checked = value; }
        }

        private bool CurrentSetMaximumWidth
        {
            get { return this.checkBoxMaximumWidth.Checked; }
            set { this.checkBoxMaximumWidth.Checked = value; }
        }
        #endregion


        #region Constructor, creator
        public ColumnReorderOptionsControl()
        {
            InitializeComponent();
        }

        public ColumnReorderOptionsControl(BetterListView.BetterListView listView)
            : this()
        {
            this.listView = listView;


            // Setting the defaults below raises SelectedIndexChanged and CheckedChanged. This flag
            // stops each of those from pushing a half-set state to the list view.
            this.isUpdating = true;

            // BeginUpdate and EndUpdate batch the item additions into one repaint of the combo
            // box.
            this.comboBoxReorderMode.BeginUpdate();
            foreach (string value in Enum.GetNames(typeof(BetterListViewColumnReorderMode)))
            {
                this.comboBoxReorderMode.Items.Add(value);
            }

            this.comboBoxReorderMode.EndUpdate();


            this.CurrentColumnReorderMode = DefaultColumnReorderMode;
            this.CurrentMakeColumnsClickable = DefaultMakeColumnsClickable;
            this.CurrentAllowColumnResize = DefaultAllowColumnResize;
            this.CurrentSetMinimumWidth = DefaultSetMinimumWidth;
            this.CurrentSetMaximumWidth = DefaultSetMaximumWidth;

            this.isUpdating = false;
            // One pass applies all the defaults together, now that the flag is cleared.
            UpdateView();
        }
        #endregion


        #region Events
        private void ComboBoxReorderModeOnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (isUpdating) { return; }

            UpdateView();
        }

        private void CheckBoxOnCheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating) { return; }

            UpdateView();
        }
        #endregion


        #region Methods
        private void UpdateView()
        {
            // All reorder-mode and column changes sit between BeginUpdate and EndUpdate, so the
            // list view applies them as one batch.
            this.listView.BeginUpdate();

            // reorder mode
            this.listView.ColumnReorderMode = this.CurrentColumnReorderMode;


            // columns
            bool makeColumnsClickable = this.CurrentMakeColumnsClickable;
            bool allowColumnResize = this.CurrentAllowColumnResize;
            bool setMinimumWidth = this.CurrentSetMinimumWidth;
            bool setMaximumWidth = this.CurrentSetMaximumWidth;

            // Every column gets the same settings. For example, with resizing on, minimum checked
            // and maximum unchecked, each column gets MinimumWidth 64 and MaximumWidth
            // int.MaxValue.
            foreach (BetterListViewColumnHeader column in this.listView.Columns)
            {
                column.AllowResize = allowColumnResize;
                column.Style = makeColumnsClickable ? BetterListViewColumnHeaderStyle.Clickable : BetterListViewColumnHeaderStyle.NonClickable;

                // Zero and int.MaxValue stand for no limit when the box is unchecked.
                column.MinimumWidth = setMinimumWidth ? 64 : 0;
                column.MaximumWidth = setMaximumWidth ? 256 : int.MaxValue;
            }


            this.listView.EndUpdate();

            // The width boxes are only enabled while resizing is allowed. A disabled box keeps its
            // checked state, and the loop above still applies that state to the limits.
            this.checkBoxMinimumWidth.Enabled = allowColumnResize;
            this.checkBoxMaximumWidth.Enabled = allowColumnResize;
        }
        #endregion


        #region Standard Members
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region InitializeComponent
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxReorderMode = new System.Windows.Forms.ComboBox();
            this.checkBoxMinimumWidth = new System.Windows.Forms.CheckBox();
            this.checkBoxMaximumWidth = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowResize = new System.Windows.Forms.CheckBox();
            this.checkBoxMakeClickable = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(192, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Column reorder mode:";
            // 
            // comboBoxReorderMode
            // 
            this.comboBoxReorderMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReorderMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxReorderMode.FormattingEnabled = true;
            this.comboBoxReorderMode.Location = new System.Drawing.Point(0, 24);
            this.comboBoxReorderMode.Name = "comboBoxReorderMode";
            this.comboBoxReorderMode.Size = new System.Drawing.Size(192, 21);
            this.comboBoxReorderMode.TabIndex = 1;
            this.comboBoxReorderMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxReorderModeOnSelectedIndexChanged);
            // 
            // checkBoxMinimumWidth
            // 
            this.checkBoxMinimumWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMinimumWidth.Location = new System.Drawing.Point(24, 128);
            this.checkBoxMinimumWidth.Name = "checkBoxMinimumWidth";
            this.checkBoxMinimumWidth.Size = new System.Drawing.Size(168, 24);
            this.checkBoxMinimumWidth.TabIndex = 2;
            this.checkBoxMinimumWidth.Text = "Set minimum width";
            this.checkBoxMinimumWidth.UseVisualStyleBackColor = true;
            this.checkBoxMinimumWidth.CheckedChanged += new System.EventHandler(this.CheckBoxOnCheckedChanged);
            // 
            // checkBoxMaximumWidth
            // 
            this.checkBoxMaximumWidth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMaximumWidth.Location = new System.Drawing.Point(24, 152);
            this.checkBoxMaximumWidth.Name = "checkBoxMaximumWidth";
            this.checkBoxMaximumWidth.Size = new System.Drawing.Size(168, 24);
            this.checkBoxMaximumWidth.TabIndex = 3;
            this.checkBoxMaximumWidth.Text = "Set maximum width";
            this.checkBoxMaximumWidth.UseVisualStyleBackColor = true;
            this.checkBoxMaximumWidth.CheckedChanged += new System.EventHandler(this.CheckBoxOnCheckedChanged);
            // 
            // checkBoxAllowResize
            // 
            this.checkBoxAllowResize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxAllowResize.Location = new System.Drawing.Point(0, 104);
            this.checkBoxAllowResize.Name = "checkBoxAllowResize";
            this.checkBoxAllowResize.Size = new System.Drawing.Size(192, 24);
            this.checkBoxAllowResize.TabIndex = 4;
            this.checkBoxAllowResize.Text = "Allow resizing columns";
            this.checkBoxAllowResize.UseVisualStyleBackColor = true;
            this.checkBoxAllowResize.CheckedChanged += new System.EventHandler(this.CheckBoxOnCheckedChanged);
            // 
            // checkBoxMakeClickable
            // 
            this.checkBoxMakeClickable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxMakeClickable.Location = new System.Drawing.Point(0, 72);
            this.checkBoxMakeClickable.Name = "checkBoxMakeClickable";
            this.checkBoxMakeClickable.Size = new System.Drawing.Size(192, 24);
            this.checkBoxMakeClickable.TabIndex = 5;
            this.checkBoxMakeClickable.Text = "Make the columns clickable";
            this.checkBoxMakeClickable.UseVisualStyleBackColor = true;
            this.checkBoxMakeClickable.CheckedChanged += new System.EventHandler(this.CheckBoxOnCheckedChanged);
            // 
            // ColumnReorderOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.checkBoxMakeClickable);
            this.Controls.Add(this.checkBoxAllowResize);
            this.Controls.Add(this.checkBoxMaximumWidth);
            this.Controls.Add(this.checkBoxMinimumWidth);
            this.Controls.Add(this.comboBoxReorderMode);
            this.Controls.Add(this.label1);
            this.Name = "ColumnReorderOptionsControl";
            this.Size = new System.Drawing.Size(192, 184);
            this.ResumeLayout(false);
        } 
        #endregion
    }
}
