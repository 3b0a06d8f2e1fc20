/*
 * Starts the Windows Forms samples explorer. It turns on visual styles and reads two things from
 * the running assembly: the executable's file version and an embedded RTF prolog text. It then
 * builds an ordered list of Sample entries, each pairing a display name with a control type and,
 * for all but the first, a group label. Finally it hands the title, version, samples and prolog to
 * SamplesExplorerForm and runs the message loop on it. The settings calls must come before any
 * form is created, so the order of the steps matters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListViewSamplesExplorer.Properties;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{

  public static class Program
  {
    const string FileProlog = "ComponentOwl.BetterListViewSamplesExplorer.Resources.BetterListView-prolog";
    const string ExtensionProlog = ".rtf";

    /// <summary>
    /// Group labels passed as the second Sample argument. All entries meant to share a group use
    /// the same constant rather than a retyped string.
    /// </summary>
    const string GroupMainFeatures = "Main features";
    const string GroupOtherFeatures = "Other features";
    const string GroupUseCases = "Use cases";

    /// <summary>
    /// Windows Forms needs the UI thread in a single-threaded COM apartment, for example for
    /// clipboard, drag and drop and common dialogs.
    /// </summary>
    [STAThread]
    public static void Main ()
    {
      // SetCompatibleTextRenderingDefault throws InvalidOperationException once any window has
      // been created, so both calls must stay ahead of every form or control construction.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // Load version and prolog text.
      FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
      string pathProlog = FileProlog + ExtensionProlog;
      // GetManifestResourceStream returns null when no resource has this name, and the
      // StreamReader constructor then throws ArgumentNullException, so a renamed resource fails at
      // startup.
      StreamReader readerProlog = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(pathProlog));
      // The whole RTF document is read into one string and the reader closed before the form is
      // built. Only the text is passed on.
      string textProlog = readerProlog.ReadToEnd();
      readerProlog.Close();

      // Set-up samples explorer.
      string title = "Better ListView";
      Version version = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart);
      // The list order is the order the explorer receives. The first entry uses the constructor
      // without a group, and some entries add SampleOptions.ResizeNotNeeded.
      var samples = new List<Sample>
      {
        new Sample("Overview", typeof (OverviewSampleControl), SampleOptions.ResizeNotNeeded),

        new Sample("Check Boxes", GroupMainFeatures, typeof (CheckBoxesSampleControl)),
        new Sample("Column Reordering", GroupMainFeatures, typeof (ColumnReorderSampleControl)),
        new Sample("Combined Items", GroupMainFeatures, typeof (CombinedItemsSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Context Menus", GroupMainFeatures, typeof (ContextMenuSampleControl)),
        new Sample("Data Binding", GroupMainFeatures, typeof (DataBindSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Drag and Drop", GroupMainFeatures, typeof (DragDropSampleControl)),
        new Sample("Embedded Controls", GroupMainFeatures, typeof (EmbeddedControlSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Groups", GroupMainFeatures, typeof (GroupsSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Invisible Items", GroupMainFeatures, typeof (InvisibleItemsSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Item Hierarchy", GroupMainFeatures, typeof (ItemHierarchySampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Item Reordering", GroupMainFeatures, typeof (ItemReorderSampleControl)),
        new Sample("Label Edit", GroupMainFeatures, typeof (LabelEditSampleControl)),
        new Sample("Layout Properties", GroupMainFeatures, typeof (LayoutSampleControl)),
        new Sample("Multi-Line Items", GroupMainFeatures, typeof (MultiLineItemsSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Non-selectable Items", GroupMainFeatures, typeof (NonselectableItemsSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Performance", GroupMainFeatures, typeof (PerformanceSampleControl)),
        new Sample("Read-only Mode", GroupMainFeatures, typeof (ReadOnlyModeSampleControl)),
        new Sample("Save/Load Content", GroupMainFeatures, typeof (SaveLoadSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Searching", GroupMainFeatures, typeof (SearchSampleControl)),
        new Sample("Sorting", GroupMainFeatures, typeof (SortSampleControl)),
        new Sample("Text Formatting", GroupMainFeatures, typeof (TextSampleControl)),
        new Sample("Thumbnails", GroupMainFeatures, typeof (ThumbnailsSampleControl), SampleOptions.ResizeNotNeeded),
        new Sample("Tooltips", GroupMainFeatures, typeof (ToolTipsSampleControl)),

        new Sample("Background Image", GroupOtherFeatures, typeof (BackgroundImageSampleControl)),
        new Sample("Grid Lines", GroupOtherFeatures, typeof (GridLinesSampleControl)),
        new Sample("Empty Text", GroupOtherFeatures, typeof (EmptyTextSampleControl)),
        new Sample("Insertion Mark", GroupOtherFeatures, typeof (InsertionMarkSampleControl)),
        new Sample("Owner Drawing", GroupOtherFeatures, typeof (OwnerDrawSampleControl)),

        new Sample("File Explorer", GroupUseCases, typeof (FileExplorerSampleControl)),
      };
      
      // Show samples explorer.
      var explorerForm = new SamplesExplorerForm(title, version, samples, textProlog);
      // Application.Run shows the form and blocks, pumping messages until that form closes. Main
      // returns only after that.
      Application.Run(explorerForm);
    }
  }
}
