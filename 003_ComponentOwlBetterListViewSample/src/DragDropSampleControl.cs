using System.ComponentModel;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Drag and drop between two lists, from a "create item" source and onto a recycle bin. The
    /// list with customizable settings is the component: it starts accepting and starting drags,
    /// and its drag and drop settings are customized further in the Property Grid.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class DragDropSampleControl : BetterListViewSampleControl
    {
        public DragDropSampleControl()
        {
            var contentControl = new DragDropContentControl();
            contentControl.ListView.AllowDrag = true;
            contentControl.ListView.AllowDrop = true;

            SetControls(contentControl.ListView, contentControl, null);
        }
    }
}
