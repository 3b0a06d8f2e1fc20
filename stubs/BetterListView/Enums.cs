// Part of the stand-in for the outside list-view library, written from how the samples call it.
// All enumerations of the library live here.
using System;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// Views of the list. Values run 0, 1, 2 ... without gaps, because option panels fill combo
    /// boxes from Enum.GetNames and cast the selected index back.
    /// </summary>
    public enum BetterListViewView
    {
        Details = 0,
        LargeIcon = 1,
        List = 2,
        SmallIcon = 3,
        Thumbnails = 4,
        Tiles = 5
    }

    /// <summary>
    /// Check-box mode of the list.
    /// </summary>
    public enum BetterListViewCheckBoxes
    {
        // No check boxes.
        None = 0,

        // Check boxes shown; a click toggles Checked/Unchecked, an Indeterminate state set by
        // code is shown as such (a click on it gives Checked).
        Normal = 1,

        // Two-state boxes: a click toggles Checked/Unchecked; an Indeterminate state set by code
        // is drawn as Checked.
        TwoState = 2,

        // Three-state boxes: a click cycles Unchecked -> Checked -> Indeterminate -> Unchecked.
        ThreeState = 3,

        // Boxes are shown with the states set by code, but the user cannot change them.
        Visible = 4
    }

    /// <summary>
    /// When column headers are shown.
    /// </summary>
    public enum BetterListViewColumnHeaderDisplayMode
    {
        // Headers are shown in Details view only.
        Preferred = 0,

        // Headers are shown in every view.
        ExplicitVisible = 1
    }

    /// <summary>
    /// Look and click behaviour of a column header.
    /// </summary>
    public enum BetterListViewColumnHeaderStyle
    {
        // Default: the header shows hot/pressed states, but a click does not sort.
        Nominal = 0,

        // A click sorts by the column (Shift+click adds it to a multi-column sort).
        Clickable = 1,

        // A plain label: no hot state, no click, no sort.
        NonClickable = 2,

        // Like Clickable; the header always keeps room for the sort glyph.
        Sortable = 3,

        // Like Clickable; in addition the cells of this column can be label-edited by the
        // built-in editor (sub-item label editing).
        AllowsSubItemLabelEdit = 4
    }

    /// <summary>
    /// How column headers can be reordered by the user. Values run 0, 1, 2 ... without gaps
    /// (a combo box casts its index back).
    /// </summary>
    public enum BetterListViewColumnReorderMode
    {
        // Columns cannot be reordered.
        Disabled = 0,

        // A dragged header drops into the gap between two headers; the others shift.
        DragAndDropGroup = 1,

        // A dragged header dropped onto another header swaps the two columns.
        AnyToAny = 2
    }

    /// <summary>
    /// Feedback shown for items dragged in from outside.
    /// </summary>
    public enum BetterListViewDragDropDisplay
    {
        // No feedback; drops below the last item are left to the DragDrop event.
        Off = 0,

        // An insertion mark shows where the drop goes.
        InsertionMark = 1
    }

    /// <summary>
    /// Part of an item that a drop or an insertion mark refers to.
    /// </summary>
    public enum BetterListViewDropPart
    {
        // Before the item (or group).
        Before = 0,

        // Into the item (as a child) or into the group.
        Inside = 1,

        // After the item (or group).
        After = 2
    }

    /// <summary>
    /// Grid lines drawn in Details view.
    /// </summary>
    public enum BetterListViewGridLines
    {
        None = 0,
        Light = 1
    }

    /// <summary>
    /// What group headers do. Each value is a distinct bit. Selecting a header focuses it and,
    /// with MultiSelect on, selects the displayed items of its group (Ctrl+click adds them);
    /// with MultiSelect off only the focus moves. A header that can be selected can be focused.
    /// </summary>
    [Flags]
    public enum BetterListViewGroupHeaderBehavior
    {
        None = 0,

        // The keyboard (arrows, Home/End) can move the focus onto a group header.
        CanGetFocus = 0x0001,

        // Selecting a header with the keyboard selects the items of its group.
        CanSelect = 0x0002,

        // A mouse click can move the focus onto a group header.
        MouseFocusable = 0x0004,

        // A mouse click on a header selects the items of its group.
        MouseSelectable = 0x0008,

        // The header is highlighted while the mouse is over it.
        DisplayHighlight = 0x0010,

        // The keyboard (+/-, Left/Right on a focused header) can expand/collapse the group;
        // the expand button always works while it is shown.
        CanChangeExpandState = 0x0020,

        // A click on the header changes the item selection (same meaning as MouseSelectable).
        CanChangeSelection = 0x0040,

        // Same meaning as DisplayHighlight.
        HighlightOnMouseOver = 0x0080,

        // The header can be selected both by keyboard and mouse (CanSelect | MouseSelectable).
        Selectable = 0x0100
    }

    /// <summary>
    /// How the selection is shown while the list is not focused and HideSelection is on (with
    /// HideSelection off it is always shown, in the inactive style while unfocused).
    /// </summary>
    public enum BetterListViewHideSelectionMode
    {
        // Drawn in the inactive style; hidden only while the parent form is deactivated.
        HideWhenDeactivated = 0,

        // Hidden while the list has no focus.
        WhenOutOfFocus = 1,

        // The selection is always drawn as if the list had the focus.
        Focused = 2
    }

    /// <summary>
    /// Parts of the list a hit test can find.
    /// </summary>
    [Flags]
    public enum BetterListViewHitTestLocations
    {
        // Empty space.
        None = 0,
        ColumnHeader = 0x0001,
        Group = 0x0002,
        Item = 0x0004,
        SubItem = 0x0008,

        // Combined with Group or Item.
        ExpandButton = 0x0010,

        // Combined with Item.
        CheckBox = 0x0020
    }

    /// <summary>
    /// How item reordering by dragging works.
    /// </summary>
    public enum BetterListViewItemReorderMode
    {
        // Items cannot be reordered.
        Disabled = 0,

        // Dragged items drop before, after or (with AllowCreateChild) into the target.
        Enabled = 1,

        // A dragged item trades places with the item it is dropped on.
        SwapNeighbors = 2,

        // Like Enabled, but only a position between items is a valid target.
        CheckTargetBetweenItems = 3,

        // Reordering runs through the list's drag and drop (AllowDrag), so the items can also
        // leave the list.
        Drag = 4
    }

    /// <summary>
    /// Options of item reordering.
    /// </summary>
    [Flags]
    public enum BetterListViewItemReorderOptions
    {
        None = 0,

        // Items can be dropped into another item as its children.
        AllowCreateChild = 0x0001,

        // Items stay in their groups.
        KeepGroups = 0x0002,

        // Items stay on their hierarchy level.
        KeepItemHierarchy = 0x0004,

        // Items move only among the children of the same parent.
        SameParentOnly = 0x0008,

        // Expanded items are collapsed while being dragged.
        AutoCollapse = 0x0010,

        // SwapNeighbors may swap across group boundaries.
        SwapItemsWithGroups = 0x0020,

        // SwapNeighbors may swap across child levels.
        SwapItemsWithChildItems = 0x0040
    }

    /// <summary>
    /// Visual states of an item while it is drawn.
    /// </summary>
    [Flags]
    public enum BetterListViewItemStates
    {
        None = 0,
        Selected = 0x0001,
        Focused = 0x0002,
        Hot = 0x0004
    }

    /// <summary>
    /// What starts label editing.
    /// </summary>
    [Flags]
    public enum BetterListViewLabelEditActivation
    {
        None = 0,

        // F2 on the focused item.
        Keyboard = 0x0001,

        // A single click on an already selected item.
        SingleClick = 0x0002,

        // Two separate clicks on an item (select, then click again).
        TwoClicks = 0x0004,

        // A click on the hot-tracked sub-item.
        ActiveHotTrackSubItem = 0x0008
    }

    /// <summary>
    /// Which labels can be edited and how.
    /// </summary>
    public enum BetterListViewLabelEditMode
    {
        // Built-in editor; only when exactly one item is selected and it is focused.
        SingleSelectedFocused = 0,

        // Built-in editor; any cell of the list (arrow keys move between cells).
        WholeListView = 1,

        // Built-in editor; every navigation key (arrows, Tab, Enter) ends the edit and commits.
        AutoEndAllKeys = 2,

        // Editors come from the RequestEmbeddedControl event.
        CustomEmbeddedControlsCallback = 3
    }

    /// <summary>
    /// Type-to-search mode. The order is fixed: a combo box casts its index back.
    /// </summary>
    public enum BetterListViewSearchMode
    {
        Prefix = 0,
        Substring = 1,
        PrefixOrSubstring = 2,
        Disabled = 3
    }

    /// <summary>
    /// Options of type-to-search.
    /// </summary>
    [Flags]
    public enum BetterListViewSearchOptions
    {
        None = 0,
        CaseSensitive = 0x0001,

        // Only the first word of a text is searched.
        FirstWordOnly = 0x0002,

        // Type-to-search beeps when nothing matches (FindItemsWithText never beeps).
        PlaySoundWhenItemNotFound = 0x0004,

        // With PrefixOrSubstring, prefix matches come first.
        PrefixPreference = 0x0008,

        // The text is matched against the start of every word.
        WordSearch = 0x0010
    }

    /// <summary>
    /// Why the selection changed.
    /// </summary>
    public enum BetterListViewSelectionChangeMode
    {
        // Changed by code.
        UserCode = 0,
        LeftMouseClick = 1,
        RightMouseClick = 2,

        // Rubber-band selection with the mouse.
        MouseDrag = 3,

        // Arrow keys, Home/End, PageUp/PageDown.
        Keyboard = 4,
        SpaceKey = 5,
        EnterKey = 6,
        CheckBoxClick = 7,

        // Type-to-search.
        Search = 8
    }

    /// <summary>
    /// When rows of the sorted column(s) are highlighted.
    /// </summary>
    public enum BetterListViewSortedColumnsRowsHighlight
    {
        // Only when the list is sorted by more than one column.
        ShowMultiColumnOnly = 0
    }

    /// <summary>
    /// How a column's cells are compared when sorting.
    /// </summary>
    public enum BetterListViewSortMethod
    {
        // Keys when both cells have one, otherwise texts.
        Auto = 0,

        // Keys only (cells without a key come first); the first click sorts ascending.
        KeyAscending = 1
    }

    /// <summary>
    /// Text wrapping of an element.
    /// </summary>
    public enum BetterListViewTextWrapping
    {
        // Each line is trimmed separately, never wrapped.
        None = 0,

        // Lines wrap to create new lines; explicit new lines are kept.
        Layout = 1,

        // Lines wrap only as far as the available space allows.
        Space = 2,

        // Lines wrap at word boundaries only.
        WordWrap = 3
    }

    /// <summary>
    /// Where a tooltip applies.
    /// </summary>
    public enum BetterListViewToolTipLocation
    {
        // The whole element (for the list: its empty client area).
        ClientArea = 0,

        // Anywhere on the element, including parts outside its text.
        Screen = 1,

        // A rectangle given relative to the element's top-left corner.
        Custom = 2,
        ColumnHeaderImage = 3,
        ColumnHeaderText = 4,
        ColumnHeaderBorder = 5,
        ColumnHeaderSortGlyph = 6,
        GroupExpandButton = 7,
        GroupImage = 8,
        GroupText = 9,
        ItemExpandButton = 10,
        ItemImage = 11,
        ChildItemCheckBox = 12,
        ChildItemText = 13,
        SubItemImage = 14,
        SubItemText = 15
    }

    /// <summary>
    /// Border drawn around item images. Inherit is last, the others run from 0 (a combo box
    /// lists all values but Inherit and casts its index back).
    /// </summary>
    public enum ImageBorderType
    {
        None = 0,

        // A plain line of ImageBorderThickness pixels.
        Normal = 1,

        // A line with rounded corners and a drop shadow.
        RoundedShadow = 2,

        // Use the border of the list's layout.
        Inherit = 3
    }

    public enum TextAlignmentHorizontal
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    public enum TextAlignmentVertical
    {
        Top = 0,
        Middle = 1
    }

    /// <summary>
    /// Text trimming of an element.
    /// </summary>
    public enum TextTrimming
    {
        // Not trimmed, only clipped by the bounds.
        None = 0,

        // Trimmed to whole characters.
        TrimCharacter = 1,

        // Trimmed to whole words.
        TrimWord = 2,

        // Whole characters with an ellipsis at the end.
        EllipsisCharacter = 3,

        // Whole words with an ellipsis at the end.
        EllipsisWord = 4,

        // Ellipsis in the middle; the file name and the start of the path stay.
        EllipsisPath = 5,

        // No ellipsis; trimmed to whole characters (as TrimCharacter).
        EllipsisNone = 6
    }
}
