/*
 * Provides a small panel that edits two hierarchy display settings of a given BetterListView:
 * whether item expand buttons show, and whether the indent comes from a 0 to 64 slider. Every
 * change handler calls UpdateView, which copies all current control values into the list so the
 * list and the panel stay in step.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;

    [ToolboxItem(false)]
    internal sealed class ItemHierarchyOptionsControl : UserControl
    {
        private const bool DefaultShowExpandButtons = true;
        private const bool DefaultCustomIndent = false;
        private const int DefaultIndent = 16;

        private readonly ComponentOwl.BetterListView.BetterListView listView;

        private IContainer components;
        private CheckBox checkBoxExpandButtons;
        private CheckBox checkBoxCustomIndent;
        private TrackBar trackBarIndent;

        private bool CurrentShowExpandButtons
        {
            get { return checkBoxExpandButtons.Checked; }
            set { checkBoxExpandButtons.Checked = value; }
        }

        private bool CurrentCustomIndent
        {
            get { return checkBoxCustomIndent.Checked; }
            set { checkBoxCustomIndent.Checked = value; }
        }

        private int CurrentIndent
        {
            get { return trackBarIndent.Value; }
            set { trackBarIndent.Value = value; }
        }

        public ItemHierarchyOptionsControl()
        {
            InitializeComponent();
        }

        public ItemHierarchyOptionsControl(ComponentOwl.BetterListView.BetterListView listView)
        {
            // Stored before anything else because setting the defaults below raises CheckedChanged
            // and ValueChanged, whose handlers call UpdateView on this list.
            this.listView = listView;

            InitializeComponent();

            CurrentShowExpandButtons = DefaultShowExpandButtons;
            CurrentCustomIndent = DefaultCustomIndent;
            // 16 lies within the slider's 0 to 64 range, and a value outside it would make the
            // TrackBar setter throw.
            CurrentIndent = DefaultIndent;

            // Called explicitly because a default equal to the control's current value, such as
            // the unchecked custom indent, raises no change event.
            UpdateView();
        }

        private void CheckBoxExpandButtonsOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            UpdateView();
        }

        private void CheckBoxCustomOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            UpdateView();
        }

        private void TrackBarIndentOnValueChanged(object sender, EventArgs eventArgs)
        {
            UpdateView();
        }

        private void UpdateView()
        {
            listView.ShowItemExpandButtons = CurrentShowExpandButtons;
            // With custom indent off, -1 is passed instead of the slider value. For example,
            // custom on with the slider at 24 gives Indent 24, and custom off gives -1 whatever
            // the slider shows.
            listView.Indent = CurrentCustomIndent ? CurrentIndent : -1;
            trackBarIndent.Enabled = CurrentCustomIndent;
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
            checkBoxExpandButtons = new CheckBox();
            checkBoxCustomIndent = new CheckBox();
            trackBarIndent = new TrackBar();
            ((ISupportInitialize) trackBarIndent).BeginInit();
            SuspendLayout();

            checkBoxExpandButtons.FlatStyle = FlatStyle.System;
            checkBoxExpandButtons.Location = new Point(0, 0);
            checkBoxExpandButtons.Name = "checkBoxExpandButtons";
            checkBoxExpandButtons.Size = new Size(160, 24);
            checkBoxExpandButtons.TabIndex = 0;
            checkBoxExpandButtons.Text = "Show expand buttons";
            checkBoxExpandButtons.UseVisualStyleBackColor = true;
            checkBoxExpandButtons.CheckedChanged += CheckBoxExpandButtonsOnCheckedChanged;

            checkBoxCustomIndent.FlatStyle = FlatStyle.System;
            checkBoxCustomIndent.Location = new Point(0, 32);
            checkBoxCustomIndent.Name = "checkBoxCustomIndent";
            checkBoxCustomIndent.Size = new Size(160, 24);
            checkBoxCustomIndent.TabIndex = 1;
            checkBoxCustomIndent.Text = "Custom indent:";
            checkBoxCustomIndent.UseVisualStyleBackColor = true;
            checkBoxCustomIndent.CheckedChanged += CheckBoxCustomOnCheckedChanged;

            trackBarIndent.Location = new Point(24, 64);
            trackBarIndent.Maximum = 64;
            trackBarIndent.Name = "trackBarIndent";
            trackBarIndent.Size = new Size(136, 45);
            trackBarIndent.TabIndex = 2;
            trackBarIndent.TickFrequency = 4;
            trackBarIndent.TickStyle = TickStyle.Both;
            trackBarIndent.ValueChanged += TrackBarIndentOnValueChanged;

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(trackBarIndent);
            Controls.Add(checkBoxCustomIndent);
            Controls.Add(checkBoxExpandButtons);
            Name = "ItemHierarchyOptionsControl";
            Size = new Size(160, 112);
            ((ISupportInitialize) trackBarIndent).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
