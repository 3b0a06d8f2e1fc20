/*
 * Wraps the save/load content control as a sample page, handing its list view and the content
 * itself to SetControls, with null as the third control.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class SaveLoadSampleControl : BetterListViewSampleControl
    {
        public SaveLoadSampleControl()
        {
            SaveLoadSampleContentControl contentControl = new SaveLoadSampleContentControl();
            SetControls(contentControl.ListView, contentControl, null);
        }
    }
}
