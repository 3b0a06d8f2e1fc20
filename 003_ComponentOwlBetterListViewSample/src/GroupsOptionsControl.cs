/*
 * A WinForms options panel that controls the grouping settings of the BetterListView passed to its
 * full constructor. That constructor fills the view combo box with the enum names, writes the
 * default values into the controls through the Current* properties while isUpdating is set, and
 * then calls UpdateView once. Each of the thirteen control handlers returns early while isUpdating
 * is true and otherwise calls UpdateView. UpdateView reads every Current* property back from the
 * controls and writes them to the list view. The controls are the only place these settings are
 * held; no separate fields mirror them.
 */
using System;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {
    [System.ComponentModel.ToolboxItem(false)]
    internal sealed partial class GroupsOptionsControl : UserControl {
        /// <summary>
        /// Starting values, applied once by the full constructor and nowhere else.
        /// </summary>
        private const bool DefaultShowGroups = true;
        private const bool DefaultShowEmptyGroups = false;
        private const bool DefaultShowExpandButtons = true;
        private const bool DefaultShowDefaultGroupHeader = true;
        private const GroupLayout DefaultGroupLayout = GroupLayout.Vertical;
        /// <summary>
        /// Vertical layout maps to Details in UpdateView, so this default view only takes effect
        /// once the user picks the custom layout.
        /// </summary>
        private const BetterListViewView DefaultView = BetterListViewView.LargeIcon;
        /// <summary>
        /// Both CanGetFocus and CanSelect are set, so the property setter checks the "selectable
        /// and focusable" radio button and all three mouse and highlight check boxes.
        /// </summary>
        private const BetterListViewGroupHeaderBehavior DefaultGroupHeaderBehavior = BetterListViewGroupHeaderBehavior.CanGetFocus | BetterListViewGroupHeaderBehavior.CanSelect | BetterListViewGroupHeaderBehavior.DisplayHighlight | BetterListViewGroupHeaderBehavior.MouseSelectable | BetterListViewGroupHeaderBehavior.MouseFocusable;
        /// <summary>
        /// Assigned only by the full constructor, and UpdateView dereferences it, so the handlers
        /// need an instance built that way.
        /// </summary>
        private readonly BetterListView.BetterListView listView;
        /// <summary>
        /// True while the constructor sets controls in code. Setting Checked raises CheckedChanged
        /// and setting SelectedIndex raises SelectedIndexChanged, so without this flag each default
        /// would trigger its own UpdateView call.
        /// </summary>
        private bool isUpdating = false;

        private bool CurrentShowGroups {
            get { return this.checkBoxShowGroups.Checked; }
            set { this.checkBoxShowGroups.Checked = value; }
        }

        private bool CurrentShowEmptyGroups {
            get { return this.checkBoxShowEmptyGroups.Checked; }
            set { this.checkBoxShowEmptyGroups.Checked = value; }
        }

        private bool CurrentShowExpandButtons {
            get { return this.checkBoxShowExpandButtons.Checked; }
            set { this.checkBoxShowExpandButtons.Checked = value; }
        }

        private bool CurrentShowDefaultGroupHeader {
            get { return this.checkBoxShowDefaultGroupHeader.Checked; }
            set { this.checkBoxShowDefaultGroupHeader.Checked = value; }
        }

        /// <summary>
        /// The getter falls through to Custom whenever neither the vertical nor the horizontal
        /// button is checked, including when none is checked. The setter likewise maps any value
        /// other than Vertical or Horizontal to the Custom button.
        /// </summary>
        private GroupLayout CurrentGroupLayout {
            get {
                if (this.radioButtonGroupLayoutVertical.Checked) {
                    return GroupLayout.Vertical;
                }
                else if (this.radioButtonGroupLayoutHorizontal.Checked) {
                    return GroupLayout.Horizontal;
                }
                else {
                    return GroupLayout.Custom;
                }
            }
            set {
                if (value == GroupLayout.Vertical) {
                    this.radioButtonGroupLayoutVertical.Checked = true;
                }
                else if (value == GroupLayout.Horizontal) {
                    this.radioButtonGroupLayoutHorizontal.Checked = true;
                }
                else {
                    this.radioButtonGroupLayoutCustom.Checked = true;
                }
            }
        }

        /// <summary>
        /// The combo box index is cast directly to the enum. This assumes each member's value
        /// equals its position in the name list the constructor adds, so index 0 stands for the
        /// first name. Setting a value outside the item range makes SelectedIndex throw.
        /// </summary>
        private BetterListViewView CurrentView {
            get { return (BetterListViewView)this.comboBoxView.SelectedIndex; }
            set { this.comboBoxView.SelectedIndex = (int)value; }
        }

        /// <summary>
        /// Builds the flags from the controls. The inactive radio button adds nothing, the
        /// focusable button adds CanGetFocus, and the selectable button adds CanGetFocus and
        /// CanSelect. For example, selectable plus display highlight gives CanGetFocus | CanSelect
        /// | DisplayHighlight.
        /// </summary>
        private BetterListViewGroupHeaderBehavior CurrentGroupHeaderBehavior {
            get {
                BetterListViewGroupHeaderBehavior behavior = BetterListViewGroupHeaderBehavior.None;
                if (this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Checked) {
                    behavior = behavior | BetterListViewGroupHeaderBehavior.CanGetFocus;
                }
                if (this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Checked) {
                    behavior = behavior | BetterListViewGroupHeaderBehavior.CanGetFocus | BetterListViewGroupHeaderBehavior.CanSelect;
                }
                if (this.checkBoxGroupHeaderBehaviorMouseFocusable.Checked) {
                    behavior = behavior | BetterListViewGroupHeaderBehavior.MouseFocusable;
                }
                if (this.checkBoxGroupHeaderBehaviorMouseSelectable.Checked) {
                    behavior = behavior | BetterListViewGroupHeaderBehavior.MouseSelectable;
                }
                if (this.checkBoxGroupHeaderBehaviorDisplayHighlight.Checked) {
                    behavior = behavior | BetterListViewGroupHeaderBehavior.DisplayHighlight;
                }
                return behavior;
            }
            set {
                // The combined pair is tested first, because a value holding both flags would also
                // pass the CanGetFocus-only test. A value with CanSelect but no CanGetFocus lands
                // on the inactive button, so the getter then returns it without CanSelect.
                if ((value & (BetterListViewGroupHeaderBehavior.CanGetFocus | BetterListViewGroupHeaderBehavior.CanSelect)) == (BetterListViewGroupHeaderBehavior.CanGetFocus | BetterListViewGroupHeaderBehavior.CanSelect)) {
                    this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Checked = true;
                }
                else if ((value & BetterListViewGroupHeaderBehavior.CanGetFocus) == BetterListViewGroupHeaderBehavior.CanGetFocus) {
                    this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Checked = true;
                }
                else {
                    this.radioButtonGroupHeaderBehaviorKeyboardInactive.Checked = true;
                }
                // The mouse and highlight flags map one-to-one onto their check boxes.
                this.checkBoxGroupHeaderBehaviorMouseFocusable.Checked = ((value & BetterListViewGroupHeaderBehavior.MouseFocusable) == BetterListViewGroupHeaderBehavior.MouseFocusable);
                this.checkBoxGroupHeaderBehaviorMouseSelectable.Checked = ((value & BetterListViewGroupHeaderBehavior.MouseSelectable) == BetterListViewGroupHeaderBehavior.MouseSelectable);
                this.checkBoxGroupHeaderBehaviorDisplayHighlight.Checked = ((value & BetterListViewGroupHeaderBehavior.DisplayHighlight) == BetterListViewGroupHeaderBehavior.DisplayHighlight);
            }
        }

        /// <summary>
        /// Raw constructor. Should not be used.
        /// </summary>
        public GroupsOptionsControl() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Full constructor.
        /// </summary>
        public GroupsOptionsControl(BetterListView.BetterListView listView) {
            this.listView = listView;
            this.InitializeComponent();
            this.isUpdating = true;
            // The items must be added before CurrentView is set below, because SelectedIndex has
            // to fall within the item count. BeginUpdate and EndUpdate batch the additions.
            this.comboBoxView.BeginUpdate();
            foreach (string item in Enum.GetNames(typeof(BetterListViewView))) {
                this.comboBoxView.Items.Add(item);
            }
            this.comboBoxView.EndUpdate();
            // Because isUpdating is true, the change events raised by these assignments return
            // without touching the list view.
            this.CurrentShowGroups = DefaultShowGroups;
            this.CurrentShowEmptyGroups = DefaultShowEmptyGroups;
            this.CurrentShowExpandButtons = DefaultShowExpandButtons;
            this.CurrentShowDefaultGroupHeader = DefaultShowDefaultGroupHeader;
            this.CurrentGroupLayout = DefaultGroupLayout;
            this.CurrentView = DefaultView;
            this.CurrentGroupHeaderBehavior = DefaultGroupHeaderBehavior;
            this.isUpdating = false;
            // A single call applies all the defaults to the list view at once.
            this.UpdateView();
        }

        /// <summary>
        /// Each handler follows the same pattern. It ignores changes made in code during
        /// construction and otherwise reapplies the full state through UpdateView.
        /// </summary>
        private void CheckBoxShowGroupsOnCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void CheckBoxShowEmptyGroupsOnCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void CheckBoxShowExpandButtonsOnCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void CheckBoxShowDefaultGroupHeaderCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        /// <summary>
        /// The radio buttons are wired to Click, which fires once for the clicked button.
        /// CheckedChanged would instead fire for both the button being unchecked and the one being
        /// checked.
        /// </summary>
        private void RadioButtonGroupLayoutVerticalOnClick(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void RadioButtonGroupLayoutHorizontalOnClick(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void RadioButtonGroupLayoutCustomOnClick(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        /// <summary>
        /// This event is also raised when the constructor sets CurrentView; the isUpdating check
        /// absorbs it.
        /// </summary>
        private void ComboBoxViewOnSelectedIndexChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void RadioButtonGroupHeaderBehaviorKeyboardInactiveClick(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void RadioButtonGroupHeaderBehaviorKeyboardFocusableClick(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void RadioButtonGroupHeaderBehaviorKeyboardSelectableFocusableClick(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void CheckBoxGroupHeaderBehaviorMouseFocusableCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void CheckBoxGroupHeaderBehaviorMouseSelectableCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        private void CheckBoxGroupHeaderBehaviorDisplayHighlightCheckedChanged(object sender, EventArgs eventArgs) {
            if (this.isUpdating) {
                return;
            }
            this.UpdateView();
        }

        /// <summary>
        /// Pushes every setting on each call, whatever control changed, so the list view always
        /// matches the whole panel. The property writes sit between BeginUpdate and EndUpdate on
        /// the list view.
        /// </summary>
        private void UpdateView() {
            this.listView.BeginUpdate();
            this.listView.ShowGroups = this.CurrentShowGroups;
            this.listView.ShowEmptyGroups = this.CurrentShowEmptyGroups;
            this.listView.ShowGroupExpandButtons = this.CurrentShowExpandButtons;
            this.listView.ShowDefaultGroupHeader = this.CurrentShowDefaultGroupHeader;
            BetterListViewView view;
            // The layout picks the view. Vertical gives Details and Horizontal gives List,
            // whatever the combo box shows. Only Custom uses the combo box selection.
            switch (this.CurrentGroupLayout) {
                case GroupLayout.Vertical:
                    view = BetterListViewView.Details;
                    break;
                case GroupLayout.Horizontal:
                    view = BetterListViewView.List;
                    break;
                case GroupLayout.Custom:
                    view = this.CurrentView;
                    break;
                default:
                    // The getter returns only the three handled values, so this branch is reached
                    // only if that getter changes.
                    throw new ApplicationException(string.Format("Unknown group layout: '{0}'.", this.CurrentGroupLayout));
            }
            this.listView.View = view;
            this.listView.GroupHeaderBehavior = this.CurrentGroupHeaderBehavior;
            this.listView.EndUpdate();
            // The dependent controls are enabled after the list view is updated. The empty-group
            // and expand-button options are greyed out while groups are hidden, and the view combo
            // box is enabled only for Custom. At construction, for example, the layout is
            // Vertical, so the combo box shows LargeIcon but stays disabled.
            this.checkBoxShowEmptyGroups.Enabled = this.CurrentShowGroups;
            this.checkBoxShowExpandButtons.Enabled = this.CurrentShowGroups;
            this.comboBoxView.Enabled = this.CurrentGroupLayout == GroupLayout.Custom;
        }
    }
}
