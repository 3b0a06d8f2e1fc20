// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, label-edit part: activation, modes, editors and edit events.
//
// Activation: Keyboard = F2 edits the focused item's own cell; SingleClick and TwoClicks = a
// click on a cell of the item that was already the selected, focused item; ActiveHotTrackSubItem
// = a click on any cell (the cell under the mouse) edits it at once. Clicks start editing on
// mouse up (so a drag never opens an editor) and not on the second click of a double-click.
//
// Modes: LabelEditModeItems rules the item's own cell (index 0), LabelEditModeSubItems the
// others. SingleSelectedFocused needs the item to be the only selected item and the focused
// one; the other modes edit any item.
//
// Editors (the samples' comments disagree on what a null answer means; this rule is kept):
// the item's own cell asks RequestEmbeddedControl only in AutoEndAllKeys and
// CustomEmbeddedControlsCallback mode, in the other modes it gets the stock text box without
// asking; a sub-item cell always asks. A null answer means "no custom editor": a cell editable
// by itself (the item's own cell, or a sub-item whose column has Style AllowsSubItemLabelEdit)
// then gets the stock text box, any other cell is not edited.
//
// Ending: RequestAccept (stock editors: Enter; also the editor losing the focus, or a click in
// the list) raises AfterLabelEditCancel (CancelEdit = true vetoes), writes the value with SetData
// unless vetoed, then raises AfterLabelEdit with CancelEdit = vetoed. RequestCancel (stock
// editors: Esc) writes nothing and raises only AfterLabelEdit with CancelEdit = true ("a
// cancelled edit changed nothing"). Whenever CancelEdit is true, Label is the cell's unchanged
// text, so a handler reading Label without checking CancelEdit keeps the old value.
// Left/Right in the editor (a text editor only when its caret touches that edge) move the edit
// to the neighbouring editable cell of the item, accepting the current one.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private BetterListViewLabelEditActivation labelEditActivation = BetterListViewLabelEditActivation.None;
        private BetterListViewLabelEditMode labelEditModeItems = BetterListViewLabelEditMode.SingleSelectedFocused;
        private BetterListViewLabelEditMode labelEditModeSubItems = BetterListViewLabelEditMode.SingleSelectedFocused;

        // The open editor and the cell it edits (null while not editing).
        private IBetterListViewEmbeddedControl labelEditor;
        private BetterListViewSubItem labelEditSubItem;

        // The item pressed and whether it was the selected, focused item before the press.
        private BetterListViewItem labelEditPressedItem;
        private bool labelEditPressedSelected;

        /// <summary>
        /// Raised after an edit ended (CancelEdit tells whether it was cancelled).
        /// </summary>
        public event BetterListViewLabelEditEventHandler AfterLabelEdit;

        /// <summary>
        /// Raised before an edited value is committed; CancelEdit = true rejects it.
        /// </summary>
        public event BetterListViewLabelEditEventHandler AfterLabelEditCancel;

        /// <summary>
        /// Asks for the editor of a cell; a handler returns it, or null for none.
        /// </summary>
        public event BetterListViewRequestEmbeddedControlEventHandler RequestEmbeddedControl;

        /// <summary>
        /// What starts label editing (None = editing is off).
        /// </summary>
        [DefaultValue(BetterListViewLabelEditActivation.None)]
        public BetterListViewLabelEditActivation LabelEditActivation
        {
            get { return this.labelEditActivation; }
            set { this.labelEditActivation = value; }
        }

        [DefaultValue(BetterListViewLabelEditMode.SingleSelectedFocused)]
        public BetterListViewLabelEditMode LabelEditModeItems
        {
            get { return this.labelEditModeItems; }
            set { this.labelEditModeItems = value; }
        }

        [DefaultValue(BetterListViewLabelEditMode.SingleSelectedFocused)]
        public BetterListViewLabelEditMode LabelEditModeSubItems
        {
            get { return this.labelEditModeSubItems; }
            set { this.labelEditModeSubItems = value; }
        }

        /// <summary>
        /// Starts editing the focused item's own cell (whatever the activation).
        /// </summary>
        public void BeginEdit()
        {
            if (this.FocusedItem != null)
            {
                this.StartLabelEdit(this.FocusedItem.SubItems.GetOrNull(0));
            }
        }

        internal void RaiseAfterLabelEdit(BetterListViewLabelEditEventArgs eventArgs)
        {
            BetterListViewLabelEditEventHandler handler = this.AfterLabelEdit;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        internal void RaiseAfterLabelEditCancel(BetterListViewLabelEditEventArgs eventArgs)
        {
            BetterListViewLabelEditEventHandler handler = this.AfterLabelEditCancel;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        /// <summary>
        /// Asks the handlers for an editor; the last non-null answer wins, null = none.
        /// </summary>
        internal IBetterListViewEmbeddedControl RaiseRequestEmbeddedControl(BetterListViewRequestEmbeddedControlEventArgs eventArgs)
        {
            BetterListViewRequestEmbeddedControlEventHandler handler = this.RequestEmbeddedControl;
            if (handler == null)
            {
                return null;
            }

            IBetterListViewEmbeddedControl result = null;
            foreach (BetterListViewRequestEmbeddedControlEventHandler single in handler.GetInvocationList())
            {
                IBetterListViewEmbeddedControl control = single(this, eventArgs);
                if (control != null)
                {
                    result = control;
                }
            }

            return result;
        }

        #region Input hooks

        partial void LabelEditOnMouseDown(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled)
        {
            // A click anywhere in the list ends an open edit as an accept.
            this.EndLabelEdit(true);
            BetterListViewItem item = hitTest.ItemSelection;
            this.labelEditPressedItem = hitTest.Item;
            this.labelEditPressedSelected = item != null && item.SelectedInternal && this.FocusedItem == item;
        }

        partial void LabelEditOnMouseUp(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled)
        {
            BetterListViewItem pressed = this.labelEditPressedItem;
            this.labelEditPressedItem = null;
            const BetterListViewHitTestLocations parts = BetterListViewHitTestLocations.CheckBox | BetterListViewHitTestLocations.ExpandButton;
            if (e.Button != MouseButtons.Left || e.Clicks > 1 || (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != 0 ||
                hitTest.SubItem == null || hitTest.Item != pressed || (hitTest.Locations & parts) != 0)
            {
                return;
            }

            BetterListViewLabelEditActivation activation = this.labelEditActivation;
            bool onSelected = (activation & (BetterListViewLabelEditActivation.SingleClick | BetterListViewLabelEditActivation.TwoClicks)) != 0 && this.labelEditPressedSelected;
            if ((onSelected || (activation & BetterListViewLabelEditActivation.ActiveHotTrackSubItem) != 0) && this.StartLabelEdit(hitTest.SubItem))
            {
                handled = true;
            }
        }

        partial void LabelEditOnKeyDown(KeyEventArgs e, ref bool handled)
        {
            if (e.KeyData == Keys.F2 && (this.labelEditActivation & BetterListViewLabelEditActivation.Keyboard) != 0 && this.FocusedItem != null)
            {
                handled = this.StartLabelEdit(this.FocusedItem.SubItems.GetOrNull(0));
            }
        }

        #endregion

        #region Editing

        /// <summary>
        /// Opens the editor over a displayed cell; false when the cell is not edited.
        /// </summary>
        private bool StartLabelEdit(BetterListViewSubItem subItem)
        {
            this.EndLabelEdit(true);
            if (subItem == null || subItem.Item == null || subItem.Item.ListView != this)
            {
                return false;
            }

            BetterListViewItem item = subItem.Item;
            int index = subItem.Index;
            BetterListViewLabelEditMode mode = index == 0 ? this.labelEditModeItems : this.labelEditModeSubItems;
            BetterListViewItem target = item.SelectionTarget;
            if (mode == BetterListViewLabelEditMode.SingleSelectedFocused &&
                (this.selection.Count != 1 || !target.SelectedInternal || this.FocusedItem != target))
            {
                return false;
            }

            this.EnsureVisible(item);
            BetterListViewItemBounds bounds = this.GetItemBounds(item);
            if (bounds == null || index >= bounds.SubItemBounds.Count)
            {
                return false;
            }

            BetterListViewSubItemBounds cell = bounds.SubItemBounds[index];
            BetterListViewRequestEmbeddedControlEventArgs request = new BetterListViewRequestEmbeddedControlEventArgs(
                subItem, new BetterListViewEmbeddedControlPlacement(cell.BoundsText, cell.BoundsOuter, false, ContentAlignment.MiddleLeft));
            IBetterListViewEmbeddedControl editor = null;
            if (index != 0 || mode == BetterListViewLabelEditMode.AutoEndAllKeys || mode == BetterListViewLabelEditMode.CustomEmbeddedControlsCallback)
            {
                editor = this.RaiseRequestEmbeddedControl(request);
            }

            if (editor == null && (index == 0 || (index < this.columns.Count && this.columns[index].Style == BetterListViewColumnHeaderStyle.AllowsSubItemLabelEdit)))
            {
                editor = new BetterListViewTextBoxEmbeddedControl();
            }

            Control control = editor as Control;
            if (control == null)
            {
                return false;
            }

            editor.GetData(subItem);
            this.PlaceEditor(control, request.ControlPlacement);
            this.Controls.Add(control);
            control.BringToFront();
            editor.SetSize(subItem, request.ControlPlacement);

            this.labelEditor = editor;
            this.labelEditSubItem = subItem;
            editor.RequestAccept += this.LabelEditOnRequestAccept;
            editor.RequestCancel += this.LabelEditOnRequestCancel;
            control.Leave += this.LabelEditOnRequestAccept;
            control.KeyDown += this.LabelEditOnEditorKeyDown;
            control.Focus();
            TextBox textBox = control as TextBox;
            if (textBox != null)
            {
                textBox.SelectAll();
            }

            return true;
        }

        /// <summary>
        /// Sizes the editor to the cell's width (capped by its MaximumSize) and keeps its own
        /// height; an editor taller than the cell keeps its whole size and may reach below it.
        /// It sits in the text area (vertically centred), or in the whole cell by the alignment.
        /// </summary>
        private void PlaceEditor(Control control, BetterListViewEmbeddedControlPlacement placement)
        {
            Rectangle area = placement.UseCellBounds ? placement.BoundsCell : placement.BoundsText;
            ContentAlignment alignment = placement.UseCellBounds ? placement.Alignment : ContentAlignment.MiddleLeft;
            Size size = control.Size;
            if (size.Height <= placement.BoundsCell.Height)
            {
                size.Width = control.MaximumSize.Width > 0 ? Math.Min(area.Width, control.MaximumSize.Width) : area.Width;
            }

            int x = area.X;
            int y = size.Height > area.Height ? placement.BoundsCell.Y : area.Y;
            if ((alignment & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                x += (area.Width - size.Width) / 2;
            }
            else if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                x += area.Width - size.Width;
            }

            if (size.Height <= area.Height && (alignment & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                y += (area.Height - size.Height) / 2;
            }
            else if (size.Height <= area.Height && (alignment & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                y += area.Height - size.Height;
            }

            // Kept inside the list where it fits.
            x = Math.Max(0, Math.Min(x, this.ClientSize.Width - size.Width));
            y = Math.Max(0, Math.Min(y, this.ClientSize.Height - size.Height));
            control.Bounds = new Rectangle(new Point(x, y), size);
        }

        /// <summary>
        /// Closes the open editor, committing its value (accept) or not (cancel); see the rules
        /// at the top of this file.
        /// </summary>
        private void EndLabelEdit(bool accept)
        {
            IBetterListViewEmbeddedControl editor = this.labelEditor;
            BetterListViewSubItem subItem = this.labelEditSubItem;
            if (editor == null)
            {
                return;
            }

            this.labelEditor = null;
            this.labelEditSubItem = null;
            Control control = (Control)editor;
            editor.RequestAccept -= this.LabelEditOnRequestAccept;
            editor.RequestCancel -= this.LabelEditOnRequestCancel;
            control.Leave -= this.LabelEditOnRequestAccept;
            control.KeyDown -= this.LabelEditOnEditorKeyDown;
            if (control.ContainsFocus)
            {
                this.Focus();
            }

            control.Visible = false;
            bool cancelled = !accept;
            if (accept)
            {
                BetterListViewLabelEditEventArgs validation = new BetterListViewLabelEditEventArgs(subItem, editor.LabelText, false);
                this.RaiseAfterLabelEditCancel(validation);
                cancelled = validation.CancelEdit;
                if (!cancelled)
                {
                    editor.SetData(subItem);
                }
            }

            this.RaiseAfterLabelEdit(new BetterListViewLabelEditEventArgs(subItem, cancelled ? subItem.Text : editor.LabelText, cancelled));

            // Disposed later: the editor may still be inside its own event handler.
            this.Controls.Remove(control);
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(control.Dispose));
            }
            else
            {
                control.Dispose();
            }

            this.RequestRepaint();
        }

        private void LabelEditOnRequestAccept(object sender, EventArgs e)
        {
            if (sender == this.labelEditor)
            {
                this.EndLabelEdit(true);
            }
        }

        private void LabelEditOnRequestCancel(object sender, EventArgs e)
        {
            if (sender == this.labelEditor)
            {
                this.EndLabelEdit(false);
            }
        }

        /// <summary>
        /// Left/Right move the edit to the neighbouring cell that can be edited.
        /// </summary>
        private void LabelEditOnEditorKeyDown(object sender, KeyEventArgs e)
        {
            bool right = e.KeyData == Keys.Right;
            if (sender != this.labelEditor || (!right && e.KeyData != Keys.Left) || !AtTextEdge((Control)sender, right))
            {
                return;
            }

            BetterListViewItem item = this.labelEditSubItem.Item;
            BetterListViewItemBounds bounds = this.GetItemBounds(item);
            int count = bounds != null ? Math.Min(bounds.SubItemBounds.Count, item.SubItems.Count) : 0;
            int step = right ? 1 : -1;
            int next = this.labelEditSubItem.Index + step;
            if (next < 0 || next >= count)
            {
                return;
            }

            e.Handled = true;
            e.SuppressKeyPress = true;
            this.EndLabelEdit(true);
            while (next >= 0 && next < count && !this.StartLabelEdit(item.SubItems[next]))
            {
                next += step;
            }
        }

        /// <summary>
        /// A text editor gives Left/Right to its caret unless the caret (or selection) touches
        /// that edge; other editors always let them move the edit.
        /// </summary>
        private static bool AtTextEdge(Control control, bool right)
        {
            TextBoxBase textBox = control as TextBoxBase;
            ComboBox comboBox = control as ComboBox;
            if (textBox != null)
            {
                return right ? textBox.SelectionStart + textBox.SelectionLength == textBox.TextLength : textBox.SelectionStart == 0;
            }

            if (comboBox != null && comboBox.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                return right ? comboBox.SelectionStart + comboBox.SelectionLength == comboBox.Text.Length : comboBox.SelectionStart == 0;
            }

            return true;
        }

        #endregion
    }
}
