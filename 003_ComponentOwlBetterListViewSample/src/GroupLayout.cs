namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Group arrangement of the Groups sample: Vertical is Details view, Horizontal is List view,
    /// Custom is the view chosen in the combo box.
    /// </summary>
    internal enum GroupLayout
    {
        Vertical,
        Horizontal,
        Custom
    }
}
