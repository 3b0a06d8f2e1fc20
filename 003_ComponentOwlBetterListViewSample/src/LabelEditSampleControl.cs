/*
 * Assembles the label-edit sample: the content control's list view is shared with a new options
 * control, and SetControls receives all three.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer {
    [global::System.ComponentModel.ToolboxItem(false)]
    internal sealed class LabelEditSampleControl : BetterListViewSampleControl {
        public LabelEditSampleControl() {
            var contentControl = new LabelEditContentControl();
            var optionsControl = new LabelEditOptionsControl(contentControl.ListView);

            SetControls(contentControl.ListView, contentControl, optionsControl);
        }
    }
}
