/*
 * Edits a tea-grade flag value in place inside a list cell, with six check boxes that map
 * one-to-one to TeaGrade flags. GetData loads the flags from a sub-item's Tag into the boxes.
 * SetData writes the combined flags back to Tag and their letter code to Text. Enter, the Submit
 * button, or focus leaving the control raise RequestAccept; Escape or the Cancel button raise
 * RequestCancel.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;

    using ComponentOwl.BetterListView;


    [ToolboxItem(false)]
    internal sealed partial class TeaGradeControl : UserControl, IBetterListViewEmbeddedControl
    {
        #region Events

        public event EventHandler RequestAccept;
        public event EventHandler RequestCancel;

        #endregion


        #region Properties

        /// <summary>
        /// Starts from Unknown and ORs in the flag of each checked box. For example, with Tippy and
        /// Pekoe checked the result includes Tippy and Pekoe.
        /// </summary>
        private TeaGrade CurrentTeaGrade
        {
            get
            {
                TeaGrade grade = TeaGrade.Unknown;
                if (this.checkBoxFinest.Checked) grade |= TeaGrade.Finest;
                if (this.checkBoxTippy.Checked)  grade |= TeaGrade.Tippy;
                if (this.checkBoxGolden.Checked) grade |= TeaGrade.Golden;
                if (this.checkBoxFlowery.Checked) grade |= TeaGrade.Flowery;
                if (this.checkBoxOrange.Checked) grade |= TeaGrade.Orange;
                if (this.checkBoxPekoe.Checked)  grade |= TeaGrade.Pekoe;
                return grade;
            }
        }

        /// <summary>
        /// Reflects the current check boxes, not the sub-item being edited.
        /// </summary>
        public string LabelText
        {
            get { return TeaGradeToString(this.CurrentTeaGrade); }
        }

        #endregion

        #region Construction

        public TeaGradeControl()
        {
            this.InitializeComponent();

            // Runs only at runtime. With CausesValidation off, moving focus into the editor does
            // not validate the control that had it. Only children present after
            // InitializeComponent get the focus handler.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                this.CausesValidation = false;
                foreach (Control control in this.Controls)
                    control.LostFocus += this.ControlOnLostFocus;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Writes one letter per set flag in a fixed order, so Tippy, Golden and Pekoe give "TGP".
        /// Finest and Flowery both write 'F', so the text cannot tell them apart; Tag keeps the
        /// exact flags.
        /// </summary>
        public static string TeaGradeToString(TeaGrade teaGrade)
        {
            // Holds when the value has no bits outside those of Unknown, such as Unknown itself.
            if (teaGrade == (teaGrade & TeaGrade.Unknown))
                return "unknown";

            StringBuilder stringBuilder = new StringBuilder();
            if ((teaGrade & TeaGrade.Finest) == TeaGrade.Finest)
                stringBuilder.Append('F');
            if ((teaGrade & TeaGrade.Tippy) == TeaGrade.Tippy)
                stringBuilder.Append('T');
            if ((teaGrade & TeaGrade.Golden) == TeaGrade.Golden)
                stringBuilder.Append('G');
            if ((teaGrade & TeaGrade.Flowery) == TeaGrade.Flowery)
                stringBuilder.Append('F');
            if ((teaGrade & TeaGrade.Orange) == TeaGrade.Orange)
                stringBuilder.Append('O');
            if ((teaGrade & TeaGrade.Pekoe) == TeaGrade.Pekoe)
                stringBuilder.Append('P');

            return stringBuilder.ToString();
        }

        #endregion

        #region IBetterListViewEmbeddedControl Implementation

        public void GetData(BetterListViewSubItem subItem)
        {
            // A Tag that is missing or of another type is read as Unknown.
            TeaGrade teaGrade = subItem.Tag != null && subItem.Tag is TeaGrade ? (TeaGrade)subItem.Tag : TeaGrade.Unknown;
            this.checkBoxFinest.Checked  = (teaGrade & TeaGrade.Finest) == TeaGrade.Finest;
            this.checkBoxTippy.Checked   = (teaGrade & TeaGrade.Tippy)  == TeaGrade.Tippy;
            this.checkBoxGolden.Checked  = (teaGrade & TeaGrade.Golden) == TeaGrade.Golden;
            this.checkBoxFlowery.Checked = (teaGrade & TeaGrade.Flowery) == TeaGrade.Flowery;
            this.checkBoxOrange.Checked  = (teaGrade & TeaGrade.Orange) == TeaGrade.Orange;
            this.checkBoxPekoe.Checked   = (teaGrade & TeaGrade.Pekoe) == TeaGrade.Pekoe;
        }

        public void SetData(BetterListViewSubItem subItem)
        {
            // Text and Tag are written from the same value, so a later GetData restores exactly
            // these boxes.
            TeaGrade teaGrade = this.CurrentTeaGrade;
            subItem.Text = TeaGradeToString(teaGrade);
            subItem.Tag  = teaGrade;
        }

        public void SetSize(BetterListViewSubItem subItem, BetterListViewEmbeddedControlPlacement placement)
        {
            
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Handles keys that reach the control itself; keys on a check box go through
        /// CheckBoxOnKeyDown.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs eventArgs)
        {
            if (eventArgs.KeyCode == Keys.Return)
                this.PerformRequestAccept();

            if (eventArgs.KeyCode == Keys.Escape)
                this.PerformRequestCancel();

            base.OnKeyDown(eventArgs);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs when any child loses focus. Moving between checkboxes keeps focus inside the editor
        /// and does nothing. Only focus leaving the control and all its children commits the edit,
        /// as an accept rather than a cancel. The check waits until the focus has moved, as under
        /// Mono the child taking it is not focused yet while the other one loses it.
        /// </summary>
        private void ControlOnLostFocus(object sender, EventArgs eventArgs)
        {
            // BeginInvoke needs a window handle, so a focus loss before the handle exists is
            // ignored.
            if (this.IsHandleCreated)
                this.BeginInvoke(new MethodInvoker(this.AcceptUnlessFocused));
        }

        private void AcceptUnlessFocused()
        {
            // Checks the control and its direct children only, which holds every box and button
            // here.
            bool hasFocus = this.Focused;
            if (!hasFocus)
            {
                foreach (Control control in this.Controls)
                {
                    if (control.Focused)
                    {
                        hasFocus = true;
                        break;
                    }
                }
            }

            // Clicking Cancel moves focus to the Cancel button, which is still inside, so no
            // accept is raised before the cancel.
            if (!hasFocus)
                this.PerformRequestAccept();
        }

        private void ButtonSubmitOnClick(object sender, EventArgs eventArgs)
        {
            this.PerformRequestAccept();
        }

        private void ButtonCancelOnClick(object sender, EventArgs eventArgs)
        {
            this.PerformRequestCancel();
        }

        /// <summary>
        /// Gives Enter and Escape on a focused check box the same meaning as on the control itself.
        /// </summary>
        private void CheckBoxOnKeyDown(object obj, KeyEventArgs eventArgs)
        {
            if (eventArgs.KeyCode == Keys.Return)
                this.PerformRequestAccept();

            if (eventArgs.KeyCode == Keys.Escape)
                this.PerformRequestCancel();
        }

        #endregion

        #region Methods

        /// <summary>
        /// With no subscriber, the request is dropped.
        /// </summary>
        private void PerformRequestAccept()
        {
            if (this.RequestAccept != null)
                this.RequestAccept(this, EventArgs.Empty);
        }

        private void PerformRequestCancel()
        {
            if (this.RequestCancel != null)
                this.RequestCancel(this, EventArgs.Empty);
        }

        #endregion
    }
}
