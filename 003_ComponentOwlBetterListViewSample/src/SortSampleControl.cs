/*
 * Pairs the sorting sample with its options panel, which share a single list view that is passed
 * to SetControls with both controls.
 */
using System.ComponentModel;

namespace ComponentOwl.BetterListViewSamplesExplorer {

 [ToolboxItem(false)]
 internal sealed class SortSampleControl : BetterListViewSampleControl {

  public SortSampleControl() {
   SortSampleContentControl sampleContentControl = new SortSampleContentControl();
   SortOptionsControl optionsControl = new SortOptionsControl(sampleContentControl.ListView);
   SetControls(sampleContentControl.ListView, sampleContentControl, optionsControl);
  }
 }
}
