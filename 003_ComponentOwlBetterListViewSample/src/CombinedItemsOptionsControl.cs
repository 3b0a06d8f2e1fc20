/*
 * Builds a two-checkbox panel that switches whether the items of a given list view are combined
 * with their children and whether grid lines show. The constructor stores the list view, sets both
 * defaults with change events muted, then applies them in one UpdateView call. After that, any
 * check box change runs UpdateView again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class CombinedItemsOptionsControl : UserControl
    {
        #region Constants
        private const bool DefaultCombineItems = true;
        private const bool DefaultShowGridLines = false;
        #endregion


        #region Services
        private readonly BetterListView.BetterListView listView;
        #endregion


        #region Constructor, creator
        public CombinedItemsOptionsControl()
        {
            InitializeComponent();
        }

        public CombinedItemsOptionsControl(BetterListView.BetterListView listView)
        {
            // The list view is stored before InitializeComponent, so it is set by the time the
            // check box handlers are wired.
            this.listView = listView;

            InitializeComponent();


            // Setting Checked raises CheckedChanged; the flag keeps the handler from running
            // UpdateView until both defaults are in place.
            this.isUpdating = true;

            this.CurrentCombineItems = DefaultCombineItems;
            this.CurrentShowGridLines = DefaultShowGridLines;

            this.isUpdating = false;
            UpdateView();
        }
        #endregion


        #region Variables
        private IContainer components;
        private CheckBox checkBoxCombineItems;
        private CheckBox checkBoxShowGridLines;
        private readonly bool isUpdating;
        #endregion


        #region Properties
        private bool CurrentCombineItems
        {
            get { return this.checkBoxCombineItems.Checked; }
            set { this.checkBoxCombineItems.Checked = value; }
        }

        private bool CurrentShowGridLines
        {
            get { return this.checkBoxShowGridLines.Checked; }
            set { this.checkBoxShowGridLines.Checked = value; }
        }
        #endregion


        #region Events
        private void CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating) { return; }

            UpdateView();
        }
        #endregion


        #region Methods
        /// <summary>
        /// Reads both check boxes and writes them to the list view inside one BeginUpdate/EndUpdate
        /// batch.
        /// </summary>
        private void UpdateView()
        {
            this.listView.BeginUpdate();


            // combine items
            bool itemsCombined = this.CurrentCombineItems;

            foreach (BetterListViewItem item in this.listView.Items)
            {
                // The setting is inverted: combining items means the children cannot be selected
                // on their own. With the default (combine on), every item gets
                // AllowSelectChildItems false.
                item.AllowSelectChildItems = !itemsCombined;
            }


            // show gridlines
            this.listView.GridLines = this.CurrentShowGridLines ? BetterListViewGridLines.Light : BetterListViewGridLines.None;


            this.listView.EndUpdate();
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
            this.checkBoxCombineItems = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGridLines = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxCombineItems
            // 
            this.checkBoxCombineItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxCombineItems.Location = new System.Drawing.Point(0, 0);
            this.checkBoxCombineItems.Name = "checkBoxCombineItems";
            this.checkBoxCombineItems.Size = new System.Drawing.Size(120, 24);
            this.checkBoxCombineItems.TabIndex = 0;
            this.checkBoxCombineItems.Text = "Combine items";
            this.checkBoxCombineItems.UseVisualStyleBackColor = true;
            this.checkBoxCombineItems.CheckedChanged += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // checkBoxShowGridLines
            // 
            this.checkBoxShowGridLines.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxShowGridLines.Location = new System.Drawing.Point(0, 24);
            this.checkBoxShowGridLines.Name = "checkBoxShowGridLines";
            this.checkBoxShowGridLines.Size = new System.Drawing.Size(120, 24);
            this.checkBoxShowGridLines.TabIndex = 1;
            this.checkBoxShowGridLines.Text = "Show grid lines";
            this.checkBoxShowGridLines.UseVisualStyleBackColor = true;
            this.checkBoxShowGridLines.CheckedChanged += new System.EventHandler(this.CheckBoxCheckedChanged);
            // 
            // CombinedItemsOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.checkBoxShowGridLines);
            this.Controls.Add(this.checkBoxCombineItems);
            this.Name = "CombinedItemsOptionsControl";
            this.Size = new System.Drawing.Size(120, 48);
            this.ResumeLayout(false);
        } 
        #endregion
    }
}
