/*
 * Lets the user choose how label editing starts: a keyboard check box and a single-click check box
 * are combined into a BetterListViewLabelEditActivation flag value, which is written to the list
 * view. The constructor sets both boxes to the default while isUpdating silences their change
 * events, then writes the value once. After that, every box change writes it again.
 */
using System;

using ComponentOwl.BetterListView;
using global::System.ComponentModel;

namespace ComponentOwl.BetterListViewSamplesExplorer {
    /// <summary>
    ///     Control with options for label editing.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed partial class LabelEditOptionsControl : global::System.Windows.Forms.UserControl {
        private const BetterListViewLabelEditActivation DefaultLabelEditActivation = BetterListViewLabelEditActivation.Keyboard;

        /// <summary>
        /// Set only by the constructor that takes a list view; UpdateView writes to it.
        /// </summary>
        private readonly BetterListView.BetterListView listView;

        // To indicate programmatically changes.
        private readonly bool isUpdating;

        /// <summary>
        /// Example: both boxes checked gives Keyboard | SingleClick, and neither gives None. The
        /// setter checks a box when its whole flag is present in the value.
        /// </summary>
        private BetterListViewLabelEditActivation CurrentLabelEditActivation {
            get {
                var result = BetterListViewLabelEditActivation.None;
                if (checkBoxActivationKeyboard.Checked) {
                    result |= BetterListViewLabelEditActivation.Keyboard;
                }
                if (checkBoxActivationSingleClick.Checked) {
                    result |= BetterListViewLabelEditActivation.SingleClick;
                }

                return result;
            }
            set {
                checkBoxActivationKeyboard.Checked = (value & BetterListViewLabelEditActivation.Keyboard) == BetterListViewLabelEditActivation.Keyboard;
                checkBoxActivationSingleClick.Checked = (value & BetterListViewLabelEditActivation.SingleClick) == BetterListViewLabelEditActivation.SingleClick;
            }
        }

        public LabelEditOptionsControl() {
            // Let designer at design-time create control with default constructor.
            InitializeComponent();
        }

        public LabelEditOptionsControl(BetterListView.BetterListView listView) {
            this.listView = listView;

            InitializeComponent();

            // Setting Checked raises CheckedChanged, which returns early while this flag is true,
            // so UpdateView runs once below with both boxes settled.
            isUpdating = true;
            {
                CurrentLabelEditActivation = DefaultLabelEditActivation;
            }
            isUpdating = false;

            UpdateView();
        }

        private void CheckBoxActivationOnCheckedChanged(object sender, System.EventArgs eventArgs) {
            if (isUpdating) {
                return;
            }

            UpdateView();
        }

        private void UpdateView() {
            listView.LabelEditActivation = CurrentLabelEditActivation;
        }
    }
}
