/*
 * Builds an options panel for one BetterListView. It switches the view, chooses two- or
 * three-state check boxes, and shows or hides the check boxes on two items. InitializeComponent
 * attaches the handlers, so the constructor sets isUpdating while it fills the view drop-down and
 * sets defaults, which makes each handler return early. It then clears the flag and calls
 * UpdateView once. After that, any input change re-applies all three settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class CheckBoxesOptionsControl : UserControl
    {
        private const BetterListViewView DefaultView = BetterListViewView.Details;
        private const bool DefaultThreeState = true;
        private const bool DefaultHide = true;

        private readonly BetterListView.BetterListView listView;

        /// <summary>
        /// True only during construction; while it is set, the three handlers skip UpdateView, so
        /// the default assignments do not each trigger an update.
        /// </summary>
        private bool isUpdating;

        private IContainer components;
        private CheckBox checkBoxThreeState;
        private CheckBox checkBoxHide;
        private Label label1;
        private ComboBox comboBoxView;

        /// <summary>
        /// Creates the child controls only; no list is attached.
        /// </summary>
        public CheckBoxesOptionsControl()
        {
            InitializeComponent();
        }

        public CheckBoxesOptionsControl(BetterListView.BetterListView listView)
        {
            this.listView = listView;

            InitializeComponent();

            isUpdating = true;

            // Names are added in Enum.GetNames order and CurrentView casts the selected index
            // straight back. This assumes the enum values run 0, 1, 2… in that order.
            comboBoxView.BeginUpdate();
            foreach (string name in Enum.GetNames(typeof(BetterListViewView)))
            {
                comboBoxView.Items.Add(name);
            }
            comboBoxView.EndUpdate();

            CurrentView = DefaultView;
            CurrentThreeState = DefaultThreeState;
            CurrentHide = DefaultHide;

            isUpdating = false;

            UpdateView();
        }

        private void ComboBoxViewOnSelectedIndexChanged(object sender,
                                                        EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        private void CheckBoxThreeStateOnCheckedChanged(object sender,
                                                        EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        private void CheckBoxHideOnCheckedChanged(object sender,
                                                  EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        /// <summary>
        /// Applies all settings in one BeginUpdate/EndUpdate batch. Items 3 and 4 are fixed
        /// indices, so the list must hold at least five items. With Hide checked both items get
        /// AllowShowCheckBox false; with it cleared both get true.
        /// </summary>
        private void UpdateView()
        {
            listView.BeginUpdate();

            listView.View = CurrentView;
            listView.CheckBoxes = CurrentThreeState
                                      ? BetterListViewCheckBoxes.ThreeState
                                      : BetterListViewCheckBoxes.TwoState;
            listView.Items[3].AllowShowCheckBox = listView.Items[4].AllowShowCheckBox = !CurrentHide;

            listView.EndUpdate();
        }

        private BetterListViewView CurrentView
        {
            get
            {
                return (BetterListViewView)comboBoxView.SelectedIndex;
            }
            set
            {
                comboBoxView.SelectedIndex = (int)value;
            }
        }

        private bool CurrentThreeState
        {
            get
            {
                return checkBoxThreeState.Checked;
            }
            set
            {
                checkBoxThreeState.Checked = value;
            }
        }

        private bool CurrentHide
        {
            get
            {
                return checkBoxHide.Checked;
            }
            set
            {
                checkBoxHide.Checked = value;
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
            checkBoxThreeState = new CheckBox();
            checkBoxHide = new CheckBox();
            label1 = new Label();
            comboBoxView = new ComboBox();
            SuspendLayout();

            // checkBoxThreeState
            checkBoxThreeState.FlatStyle = FlatStyle.System;
            checkBoxThreeState.Location = new Point(0, 64);
            checkBoxThreeState.Name = "checkBoxThreeState";
            checkBoxThreeState.Size = new Size(184, 24);
            checkBoxThreeState.TabIndex = 2;
            checkBoxThreeState.Text = "Three state check boxes";
            checkBoxThreeState.UseVisualStyleBackColor = true;
            checkBoxThreeState.CheckedChanged += CheckBoxThreeStateOnCheckedChanged;

            // checkBoxHide
            checkBoxHide.FlatStyle = FlatStyle.System;
            checkBoxHide.Location = new Point(0, 88);
            checkBoxHide.Name = "checkBoxHide";
            checkBoxHide.Size = new Size(184, 24);
            checkBoxHide.TabIndex = 3;
            checkBoxHide.Text = "Hide some check boxes";
            checkBoxHide.UseVisualStyleBackColor = true;
            checkBoxHide.CheckedChanged += CheckBoxHideOnCheckedChanged;

            // label1
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(184, 23);
            label1.TabIndex = 0;
            label1.Text = "View:";

            // comboBoxView
            comboBoxView.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxView.FlatStyle = FlatStyle.System;
            comboBoxView.FormattingEnabled = true;
            comboBoxView.Location = new Point(0, 24);
            comboBoxView.Name = "comboBoxView";
            comboBoxView.Size = new Size(184, 21);
            comboBoxView.TabIndex = 1;
            comboBoxView.SelectedIndexChanged += ComboBoxViewOnSelectedIndexChanged;

            // CheckBoxesOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(comboBoxView);
            Controls.Add(label1);
            Controls.Add(checkBoxHide);
            Controls.Add(checkBoxThreeState);
            Name = "CheckBoxesOptionsControl";
            Size = new Size(184, 112);
            ResumeLayout(false);
        }
    }
}
