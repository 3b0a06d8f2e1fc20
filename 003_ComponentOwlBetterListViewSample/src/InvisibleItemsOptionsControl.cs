namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Sample control demostarting using invisible items.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class InvisibleItemsOptionsControl : UserControl
    {
        #region Constants and Fields

        /// <summary>
        /// BetterListView that will reshow items..
        /// </summary>
        private readonly InvisibleItemListView listView;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private Button buttonReshow;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InvisibleItemsOptionsControl"/> class.
        /// </summary>
        public InvisibleItemsOptionsControl()
        {
            // The parameterless constructor leaves listView null, so clicking the button on such
            // an instance would throw.
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvisibleItemsOptionsControl"/> class.
        /// </summary>
        /// <param name="listView">The list view.</param>
        public InvisibleItemsOptionsControl(InvisibleItemListView listView)
            : this()
        {
            this.listView = listView;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Reshow button has been clicked.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event information.</param>
        private void ButtonReshowClick(object sender, EventArgs e)
        {
            // Both hiding methods are undone in one pass inside an update block, so the list is
            // laid out and redrawn once.
            this.listView.BeginUpdate();

            foreach (var item in this.listView.Items)
            {
                // Visible undoes hiding in the first group, and clearing Tag undoes owner-drawn
                // hiding in the second group. Both are reset for every item whatever group it is
                // in.
                item.Visible = true;
                item.Tag = null;
            }

            this.listView.EndUpdate();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonReshow = new Button();
            this.SuspendLayout();
            //
            // buttonReshow
            //
            this.buttonReshow.Location = new Point(8, 8);
            this.buttonReshow.Name = "buttonReshow";
            this.buttonReshow.Size = new Size(128, 48);
            this.buttonReshow.TabIndex = 0;
            this.buttonReshow.Text = "Reshow all items";
            this.buttonReshow.UseVisualStyleBackColor = true;
            this.buttonReshow.Click += new EventHandler(this.ButtonReshowClick);
            //
            // InvisibleItemsOptionsControl
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonReshow);
            this.Name = "InvisibleItemsOptionsControl";
            this.Size = new Size(144, 64);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
