using System.ComponentModel;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Drag and drop between two lists, from a "create item" source and onto a recycle bin. The
    /// list with customizable settings is the component, so its drag and drop settings are
    /// customized in the Property Grid.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class DragDropSampleControl : BetterListViewSampleControl
    {
        public DragDropSampleControl()
        {
            var contentControl = new DragDropContentControl();

            SetControls(contentControl.ListView, contentControl, null);
        }
    }
}
