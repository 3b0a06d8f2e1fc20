namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Insertion mark positions; the values are the combo box indices, in the same order.
    /// </summary>
    internal enum InsertionMarkPlacement
    {
        InsideGroup = 0,
        AfterFirstItem = 1,
        InsideFirstItem = 2,
        BeforeFirstChild = 3,
        AfterLastChildLevel1 = 4,
        AfterLastChildLevel0 = 5
    }
}
