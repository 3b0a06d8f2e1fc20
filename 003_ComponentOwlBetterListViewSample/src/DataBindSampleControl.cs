using System.ComponentModel;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// A list and a DataGridView bound to the same data store; the options panel picks the store
    /// and how the list's columns are bound.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class DataBindSampleControl : BetterListViewSampleControl
    {
        public DataBindSampleControl()
        {
            var contentControl = new DataBindContentControl();
            var optionsControl = new DataBindOptionsControl(contentControl);

            // The content control's handlers call GetDataSourceType without a null check, so it is
            // answered before the first binding can raise any list event.
            contentControl.GetDataSourceType += () => optionsControl.CurrentDataSourceType;

            SetControls(contentControl.ControlListView, contentControl, optionsControl);

            // Binds the default data store to both controls.
            optionsControl.UpdateView();
        }
    }
}
