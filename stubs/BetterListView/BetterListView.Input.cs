// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, input part: mouse and keyboard handling (selection, focus, check boxes,
// expand/collapse, group headers), item activation, and the hooks of the feature parts.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        // Group header behaviour as the flags combine (see BetterListViewGroupHeaderBehavior).
        private const BetterListViewGroupHeaderBehavior HeaderMouseFocus =
            BetterListViewGroupHeaderBehavior.MouseFocusable | HeaderMouseSelect;

        private const BetterListViewGroupHeaderBehavior HeaderMouseSelect =
            BetterListViewGroupHeaderBehavior.MouseSelectable | BetterListViewGroupHeaderBehavior.CanChangeSelection | BetterListViewGroupHeaderBehavior.Selectable;

        private const BetterListViewGroupHeaderBehavior HeaderKeyFocus =
            BetterListViewGroupHeaderBehavior.CanGetFocus | HeaderKeySelect;

        private const BetterListViewGroupHeaderBehavior HeaderKeySelect =
            BetterListViewGroupHeaderBehavior.CanSelect | BetterListViewGroupHeaderBehavior.Selectable;

        private BetterListViewGroup focusedGroup;
        private BetterListViewGroup hotGroup;
        private bool hotGroupExpandButton;
        private BetterListViewColumnHeader pressedColumn;
        private BetterListViewItem selectionAnchor;
        private BetterListViewItem mouseDownItem;
        private bool mouseDownDeferred;

        public event BetterListViewItemActivateEventHandler ItemActivate;

        // Hooks for the feature parts (implemented in their own partial files).
        partial void SortOnColumnHeaderClick(BetterListViewColumnHeader column, bool addToSortList);

        partial void SearchOnKeyPress(KeyPressEventArgs e, ref bool handled);

        partial void LabelEditOnMouseDown(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled);

        partial void LabelEditOnMouseUp(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled);

        partial void LabelEditOnKeyDown(KeyEventArgs e, ref bool handled);

        partial void DragDropOnMouseDown(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled);

        partial void DragDropOnMouseMove(MouseEventArgs e, ref bool handled);

        partial void DragDropOnMouseUp(MouseEventArgs e, ref bool handled);

        partial void ToolTipsOnMouseMove(MouseEventArgs e);

        partial void ToolTipsOnMouseLeave();

        partial void ContextMenuOnMouseUp(MouseEventArgs e, BetterListViewHitTestInfo hitTest, ref bool handled);

        partial void DataBindingOnSelectionChanged();

        internal void RaiseItemActivate(BetterListViewItemActivateEventArgs eventArgs)
        {
            BetterListViewItemActivateEventHandler handler = this.ItemActivate;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        #region Mouse

        /// <summary>
        /// Selection, check boxes and expand buttons react on mouse down (so an override can act
        /// before base), after the label-edit and drag-drop parts had their say.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (this.CanFocus && !this.Focused)
            {
                this.Focus();
            }

            BetterListViewHitTestInfo hitTest = this.HitTest(e.Location);
            bool handled = false;
            this.LabelEditOnMouseDown(e, hitTest, ref handled);
            if (!handled)
            {
                this.DragDropOnMouseDown(e, hitTest, ref handled);
            }

            if (!handled)
            {
                this.MouseDownCore(e, hitTest);
            }

            base.OnMouseDown(e);
        }

        private void MouseDownCore(MouseEventArgs e, BetterListViewHitTestInfo hitTest)
        {
            this.mouseDownItem = null;
            this.mouseDownDeferred = false;
            bool left = e.Button == MouseButtons.Left;
            if (!left && e.Button != MouseButtons.Right)
            {
                return;
            }

            Keys modifiers = Control.ModifierKeys;
            bool plain = (modifiers & (Keys.Control | Keys.Shift)) == 0;
            bool expandButton = left && (hitTest.Locations & BetterListViewHitTestLocations.ExpandButton) != 0;
            if (hitTest.ColumnHeader != null)
            {
                if (left)
                {
                    this.pressedColumn = hitTest.ColumnHeader;
                    this.Invalidate();
                }

                return;
            }

            if (hitTest.Group != null)
            {
                if (expandButton)
                {
                    hitTest.Group.IsExpanded = !hitTest.Group.IsExpanded;
                }
                else if (this.HasGroupBehavior(HeaderMouseFocus))
                {
                    this.FocusGroupHeader(hitTest.Group, this.HasGroupBehavior(HeaderMouseSelect), (modifiers & Keys.Control) != 0, left ? BetterListViewSelectionChangeMode.LeftMouseClick : BetterListViewSelectionChangeMode.RightMouseClick);
                }

                return;
            }

            BetterListViewItem target = hitTest.ItemSelection;
            if (expandButton)
            {
                hitTest.Item.IsExpanded = !hitTest.Item.IsExpanded;
                return;
            }

            if (left && (hitTest.Locations & BetterListViewHitTestLocations.CheckBox) != 0)
            {
                this.ToggleCheckState(hitTest.Item, BetterListViewSelectionChangeMode.CheckBoxClick);
                return;
            }

            // Empty space and non-selectable items clear the selection on a plain left click.
            if (!this.CanSelectItem(target))
            {
                if (left && plain)
                {
                    this.SetSelectedItems(null, BetterListViewSelectionChangeMode.LeftMouseClick);
                }

                return;
            }

            this.mouseDownItem = target;
            if (!left)
            {
                if (!target.SelectedInternal)
                {
                    this.SetSelectedItems(new BetterListViewItem[] { target }, BetterListViewSelectionChangeMode.RightMouseClick);
                }
            }
            else if ((modifiers & Keys.Shift) != 0 && this.multiSelect)
            {
                List<BetterListViewItem> range = this.GetRange(this.selectionAnchor, target);
                if ((modifiers & Keys.Control) != 0)
                {
                    range.AddRange(this.selection);
                }

                this.SetSelectedItems(range, BetterListViewSelectionChangeMode.LeftMouseClick);
            }
            else if ((modifiers & Keys.Control) != 0 && this.multiSelect)
            {
                this.SetItemSelected(target, !target.SelectedInternal, BetterListViewSelectionChangeMode.LeftMouseClick);
                this.selectionAnchor = target;
            }
            else if (target.SelectedInternal && this.selection.Count > 1)
            {
                // Clicking one of several selected items keeps them for a drag; mouse up selects it alone.
                this.mouseDownDeferred = true;
                this.selectionAnchor = target;
            }
            else
            {
                this.SetSelectedItems(new BetterListViewItem[] { target }, BetterListViewSelectionChangeMode.LeftMouseClick);
                this.selectionAnchor = target;
            }

            this.SetFocusedItem(target);
        }

        /// <summary>
        /// A left click ends here: header click (sorting), deferred selection, one-click activation.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            BetterListViewHitTestInfo hitTest = this.HitTest(e.Location);
            bool handled = false;
            this.DragDropOnMouseUp(e, ref handled);
            if (!handled)
            {
                this.LabelEditOnMouseUp(e, hitTest, ref handled);
            }

            if (!handled)
            {
                this.ContextMenuOnMouseUp(e, hitTest, ref handled);
            }

            if (!handled && e.Button == MouseButtons.Left)
            {
                if (this.pressedColumn != null && hitTest.ColumnHeader == this.pressedColumn)
                {
                    this.SortOnColumnHeaderClick(this.pressedColumn, (Control.ModifierKeys & Keys.Shift) != 0);
                }

                BetterListViewItem item = this.mouseDownItem;
                if (item != null && hitTest.ItemSelection == item && item.ListView == this)
                {
                    if (this.mouseDownDeferred)
                    {
                        this.SetSelectedItems(new BetterListViewItem[] { item }, BetterListViewSelectionChangeMode.LeftMouseClick);
                    }

                    if (this.activation == ItemActivation.OneClick)
                    {
                        this.RaiseItemActivate(new BetterListViewItemActivateEventArgs(item));
                    }
                }
            }

            if (this.pressedColumn != null)
            {
                this.pressedColumn = null;
                this.Invalidate();
            }

            this.mouseDownItem = null;
            this.mouseDownDeferred = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Raises DoubleClick; with standard activation a double-click on an item activates it.
        /// Nothing is expanded or collapsed here (applications do that in DoubleClick).
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            BetterListViewItem item = this.HitTest().ItemSelection;
            if (this.activation != ItemActivation.OneClick && this.CanSelectItem(item))
            {
                this.RaiseItemActivate(new BetterListViewItemActivateEventArgs(item));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            bool handled = false;
            this.DragDropOnMouseMove(e, ref handled);
            this.ToolTipsOnMouseMove(e);

            BetterListViewHitTestInfo hitTest = this.HitTest(e.Location);
            this.SetHotGroup(hitTest.Group, (hitTest.Locations & BetterListViewHitTestLocations.ExpandButton) != 0);
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.ToolTipsOnMouseLeave();
            this.SetHotGroup(null, false);
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Tracks the group header under the mouse (and whether over its expand button) and
        /// repaints the headers whose hover look changes.
        /// </summary>
        private void SetHotGroup(BetterListViewGroup group, bool expandButton)
        {
            if (group == this.hotGroup && expandButton == this.hotGroupExpandButton)
            {
                return;
            }

            this.InvalidateGroup(this.hotGroup);
            this.hotGroup = group;
            this.hotGroupExpandButton = expandButton;
            this.InvalidateGroup(group);
        }

        private void InvalidateGroup(BetterListViewGroup group)
        {
            LayoutElement element;
            if (group != null && !this.LayoutDirty && this.groupElements.TryGetValue(group, out element))
            {
                this.Invalidate(this.ToClient(element.Slot));
            }
        }

        #endregion

        #region Keyboard

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Space:
                case Keys.Enter:
                case Keys.Add:
                case Keys.Subtract:
                    return true;
            }

            return base.IsInputKey(keyData);
        }

        // Typed characters stay with the list (type-to-search) instead of going to the form's mnemonics.
        protected override bool IsInputChar(char charCode)
        {
            return !char.IsControl(charCode) || base.IsInputChar(charCode);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }

            // A space typed while a search runs extends the search (OnKeyPress) instead.
            bool handled = false;
            this.LabelEditOnKeyDown(e, ref handled);
            if (handled || (!(e.KeyCode == Keys.Space && this.SearchRunning) && this.KeyDownCore(e)))
            {
                // A key handled here starts no type-to-search.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            bool handled = false;
            if (!char.IsControl(e.KeyChar))
            {
                this.SearchOnKeyPress(e, ref handled);
            }

            e.Handled |= handled;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Arrows, Home/End, PageUp/PageDown move the focus (selecting, Shift: a range, Ctrl: focus
        /// only; mode Keyboard); Right/Left and +/- expand and collapse; Space toggles check
        /// boxes (else selects the focused item); Enter selects and activates it.
        /// </summary>
        private bool KeyDownCore(KeyEventArgs e)
        {
            List<LayoutElement> navigable = this.GetNavigableElements();
            LayoutElement focused = null;
            int current = -1;
            for (int i = 0; i < navigable.Count && current < 0; i++)
            {
                if ((navigable[i].Item != null && navigable[i].Item == this.focusedItem) ||
                    (navigable[i].Item == null && navigable[i].Group == this.focusedGroup))
                {
                    current = i;
                    focused = navigable[i];
                }
            }

            bool details = this.view == BetterListViewView.Details;
            int next = -1;
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                    next = current < 0 ? 0 : (details || this.view == BetterListViewView.List ? current + (e.KeyCode == Keys.Down ? 1 : -1) : FindVertical(navigable, current, e.KeyCode == Keys.Down));
                    break;

                case Keys.Left:
                case Keys.Right:
                    if (!details || focused == null)
                    {
                        next = current < 0 ? 0 : current + (e.KeyCode == Keys.Right ? 1 : -1);
                    }
                    else if (!this.SetExpanded(focused, e.KeyCode == Keys.Right))
                    {
                        // Already in that state: Right steps into the children, Left up to the parent.
                        BetterListViewItem item = focused.Item;
                        if (item != null && e.KeyCode == Keys.Right && item.HasChildItems)
                        {
                            next = current + 1;
                        }
                        else if (item != null && e.KeyCode == Keys.Left && item.ParentItem != null)
                        {
                            next = navigable.FindIndex(element => element.Item == item.ParentItem.SelectionTarget);
                        }
                    }

                    break;

                case Keys.Add:
                case Keys.Subtract:
                    if (focused != null)
                    {
                        this.SetExpanded(focused, e.KeyCode == Keys.Add);
                    }

                    break;

                case Keys.Home:
                    next = 0;
                    break;

                case Keys.End:
                    next = navigable.Count - 1;
                    break;

                case Keys.PageUp:
                case Keys.PageDown:
                    int page = Math.Max(1, this.ContentRectangle.Height / Math.Max(1, navigable.Count != 0 ? navigable[0].Slot.Height : 1) - 1);
                    next = current + (e.KeyCode == Keys.PageDown ? page : -page);
                    break;

                case Keys.Space:
                case Keys.Enter:
                    this.ConfirmFocusedItem(e);
                    return true;

                default:
                    return false;
            }

            if (next >= 0 || e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp)
            {
                next = Math.Max(0, Math.Min(next, navigable.Count - 1));
                if (next >= 0 && next != current)
                {
                    this.MoveFocus(navigable[next], e.Shift, e.Control);
                }
            }

            return true;
        }

        private void ConfirmFocusedItem(KeyEventArgs e)
        {
            BetterListViewItem item = this.focusedItem;
            if (item == null || !this.CanSelectItem(item))
            {
                return;
            }

            if (e.KeyCode == Keys.Space && this.CanUserCheck(item))
            {
                this.ToggleCheckState(item, BetterListViewSelectionChangeMode.SpaceKey);
            }
            else if (e.KeyCode == Keys.Space && e.Control && this.multiSelect)
            {
                this.SetItemSelected(item, !item.SelectedInternal, BetterListViewSelectionChangeMode.SpaceKey);
            }
            else
            {
                this.ConfirmSelectedItems(
                    new BetterListViewItem[] { item },
                    e.KeyCode == Keys.Space ? BetterListViewSelectionChangeMode.SpaceKey : BetterListViewSelectionChangeMode.EnterKey);
                if (e.KeyCode == Keys.Enter)
                {
                    this.RaiseItemActivate(new BetterListViewItemActivateEventArgs(item));
                }
            }
        }

        /// <summary>
        /// Moves the focus by keyboard: items are selected (Shift: the range from the anchor,
        /// Ctrl: focus only), group headers as their behaviour allows.
        /// </summary>
        private void MoveFocus(LayoutElement target, bool shift, bool control)
        {
            if (target.Item != null)
            {
                BetterListViewItem item = target.Item;
                if (shift && this.multiSelect)
                {
                    this.SetSelectedItems(this.GetRange(this.selectionAnchor, item), BetterListViewSelectionChangeMode.Keyboard);
                }
                else if (!control)
                {
                    this.SetSelectedItems(new BetterListViewItem[] { item }, BetterListViewSelectionChangeMode.Keyboard);
                    this.selectionAnchor = item;
                }

                this.SetFocusedItem(item);
            }
            else
            {
                this.FocusGroupHeader(target.Group, !control && this.HasGroupBehavior(HeaderKeySelect), false, BetterListViewSelectionChangeMode.Keyboard);
            }

            this.EnsureVisible(target);
        }

        /// <summary>
        /// Expands or collapses the focused item or group header (a header only with
        /// CanChangeExpandState); false when nothing changed.
        /// </summary>
        private bool SetExpanded(LayoutElement element, bool expanded)
        {
            if (element.Item != null)
            {
                if (!element.Item.HasChildItems || element.Item.IsExpanded == expanded)
                {
                    return false;
                }

                element.Item.IsExpanded = expanded;
                return true;
            }

            if (!this.HasGroupBehavior(BetterListViewGroupHeaderBehavior.CanChangeExpandState) || element.Group.IsExpanded == expanded)
            {
                return false;
            }

            element.Group.IsExpanded = expanded;
            return true;
        }

        /// <summary>
        /// In flow views: the nearest element in the next row up or down, closest horizontally.
        /// </summary>
        private static int FindVertical(List<LayoutElement> navigable, int current, bool down)
        {
            System.Drawing.Rectangle from = navigable[current].Slot;
            int best = current;
            long bestScore = long.MaxValue;
            for (int i = 0; i < navigable.Count; i++)
            {
                System.Drawing.Rectangle slot = navigable[i].Slot;
                int rows = down ? slot.Top - from.Top : from.Top - slot.Top;
                if (rows <= 0 || (down ? slot.Top < from.Bottom : slot.Bottom > from.Top))
                {
                    continue;
                }

                long score = (long)rows * 100000 + Math.Abs((slot.Left + slot.Right) / 2 - (from.Left + from.Right) / 2);
                if (score < bestScore)
                {
                    bestScore = score;
                    best = i;
                }
            }

            return best;
        }

        #endregion

        #region Selection, focus and check helpers

        internal bool HasGroupBehavior(BetterListViewGroupHeaderBehavior flags)
        {
            return (this.groupHeaderBehavior & flags) != 0;
        }

        /// <summary>
        /// Elements the keyboard can focus: selectable items (not the children of combined
        /// items) and, when the behaviour allows, group headers.
        /// </summary>
        private List<LayoutElement> GetNavigableElements()
        {
            List<LayoutElement> navigable = new List<LayoutElement>();
            bool headers = this.HasGroupBehavior(HeaderKeyFocus);
            foreach (LayoutElement element in this.LayoutElements)
            {
                if (element.Item == null ? headers : element.Item == element.Item.SelectionTarget && this.CanSelectItem(element.Item))
                {
                    navigable.Add(element);
                }
            }

            return navigable;
        }

        /// <summary>
        /// Selectable targets displayed from the anchor to the item (both included); just the
        /// item when the anchor is not displayed.
        /// </summary>
        private List<BetterListViewItem> GetRange(BetterListViewItem anchor, BetterListViewItem item)
        {
            List<BetterListViewItem> range = new List<BetterListViewItem>();
            LayoutElement from;
            LayoutElement to;
            if (anchor == null || !this.LayoutElementOf(anchor, out from) || !this.LayoutElementOf(item, out to))
            {
                range.Add(item);
                return range;
            }

            int start = this.elements.IndexOf(from);
            int end = this.elements.IndexOf(to);
            for (int i = Math.Min(start, end); i <= Math.Max(start, end); i++)
            {
                BetterListViewItem member = this.elements[i].Item;
                if (member != null && this.CanSelectItem(member.SelectionTarget) && !range.Contains(member.SelectionTarget))
                {
                    range.Add(member.SelectionTarget);
                }
            }

            return range;
        }

        private bool LayoutElementOf(BetterListViewItem item, out LayoutElement element)
        {
            this.EnsureLayout();
            return this.itemElements.TryGetValue(item, out element);
        }

        /// <summary>
        /// Focuses a group header; 'select' with MultiSelect selects the group's displayed items
        /// (Ctrl: added to the selection). Without MultiSelect the selection stays.
        /// </summary>
        private void FocusGroupHeader(BetterListViewGroup group, bool select, bool add, BetterListViewSelectionChangeMode mode)
        {
            if (select && this.multiSelect)
            {
                List<BetterListViewItem> members = new List<BetterListViewItem>();
                foreach (BetterListViewItem item in this.items)
                {
                    bool member = group == this.defaultGroup ? item.Group == null || item.Group.ListView != this : item.Group == group;
                    if (member && item.Visible)
                    {
                        members.Add(item);
                    }
                }

                if (add)
                {
                    members.AddRange(this.selection);
                }

                this.SetSelectedItems(members, mode);
            }

            this.SetFocusedItem(null);
            this.focusedGroup = group;
            this.RequestRepaint();
        }

        /// <summary>
        /// True when the user can change the item's check box (shown, and not CheckBoxes.Visible).
        /// </summary>
        private bool CanUserCheck(BetterListViewItem item)
        {
            return this.checkBoxes != BetterListViewCheckBoxes.None && this.checkBoxes != BetterListViewCheckBoxes.Visible && item.AllowShowCheckBox;
        }

        /// <summary>
        /// A user toggle of the item's check box: ThreeState cycles Unchecked, Checked,
        /// Indeterminate; the others switch to Checked unless already checked (or, with TwoState,
        /// indeterminate). A selected item takes the other selected items (that show a box) along.
        /// </summary>
        private void ToggleCheckState(BetterListViewItem item, BetterListViewSelectionChangeMode mode)
        {
            if (!this.CanUserCheck(item))
            {
                return;
            }

            // Two-state boxes draw an indeterminate item checked, so a click unchecks it.
            CheckState next = item.CheckState == CheckState.Checked || (item.CheckState == CheckState.Indeterminate && this.checkBoxes == BetterListViewCheckBoxes.TwoState) ? CheckState.Unchecked : CheckState.Checked;
            if (this.checkBoxes == BetterListViewCheckBoxes.ThreeState)
            {
                next = item.CheckState == CheckState.Unchecked ? CheckState.Checked : (item.CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked);
            }

            List<BetterListViewItem> targets = new List<BetterListViewItem>();
            targets.Add(item);
            if (item.SelectedInternal)
            {
                targets.AddRange(this.selection.FindAll(other => other != item && this.CanUserCheck(other)));
            }

            this.SetItemsCheckState(targets, next, mode);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        #endregion
    }
}
