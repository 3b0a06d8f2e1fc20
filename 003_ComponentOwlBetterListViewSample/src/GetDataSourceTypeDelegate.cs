namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Asks the Data Binding sample which data store is bound.
    /// </summary>
    internal delegate DataSourceType GetDataSourceTypeDelegate();
}
