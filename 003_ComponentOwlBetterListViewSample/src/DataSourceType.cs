namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Data stores of the Data Binding sample: a string array, a list of persons, a DataTable and a
    /// DataView.
    /// </summary>
    internal enum DataSourceType
    {
        CustomList,
        ListPerson,
        DataTable,
        DataView
    }
}
