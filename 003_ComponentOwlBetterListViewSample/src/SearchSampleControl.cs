/*
 * Builds the search sample from a content control holding the book list and an options panel bound
 * to that same list view. Both are then handed to SetControls.
 */
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class SearchSampleControl : BetterListViewSampleControl
    {
        public SearchSampleControl()
        {
            var contentControl = new SearchSampleContentControl();
            var optionsControl = new SearchOptionsControl(contentControl.ListView);
            SetControls(contentControl.ListView, contentControl, optionsControl);
        }
    }
}
