/*
 * Fills a hierarchical list with items marked non-selectable, and uses them in three ways: as an
 * italic caption, as gray notes with or without an icon, and as separators. An item is a separator
 * when its Tag is non-null. The DrawItem handler checks that Tag and paints a thin horizontal
 * gradient bar, centered vertically, across such items. Child items are attached by index into the
 * top-level list, so the order of the first AddRange matters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
  [ToolboxItem(false)]
  internal sealed class NonselectableItemsSampleControl : BetterListViewSampleControl
  {
    #region Constants

    private const string PathIconInformation = "ComponentOwl.BetterListViewSamplesExplorer.Controls.NonselectableItemsSampleControl.Resources.icon-information.png";

    #endregion

    public NonselectableItemsSampleControl()
    {
      var assembly = Assembly.GetExecutingAssembly();
      // One image instance shared by both "Marketed as" child items.
      Image iconInformation = Image.FromStream(assembly.GetManifestResourceStream(PathIconInformation));

      var listView = new BetterListView.BetterListView();
      listView.BeginUpdate();
      // Items 1 and 4 carry Tag = true only as a separator marker, because the draw handler tests
      // Tag for null and not for its value. Items 2 and 3 are the route items that the later
      // index-based code expects.
      listView.Items.AddRange(new[]
      {
        new BetterListViewItem(
          "Here the non-selectable items are" + Environment.NewLine + Environment.NewLine +
          "- displayed in gray" + Environment.NewLine + "- displayed as separators")
        {
          Font = WinFormsUtils.CreateFont(FontStyle.Italic),
          Selectable = false
        },
        new BetterListViewItem() { Selectable = false, Tag = true },
        new BetterListViewItem("From Denver (DEN) to San Jose (SJC)"),
        new BetterListViewItem("From Brussels (BRU) to  London (LON)"),
        new BetterListViewItem("") { Selectable = false, Tag = true },
        new BetterListViewItem("Non-selectable item can have normal appearance.")
        { 
          Selectable = false
        }
      });
      // Children of the first route: a gray canceled flight and a flight that has its own child.
      listView.Items[2].ChildItems.AddRange(new BetterListViewItem[]
      {
        new BetterListViewItem("Czech Airlines #760 (Canceled)")
        { 
          ForeColor = SystemColors.GrayText,
          Selectable = false
        },
        new BetterListViewItem("Air France #1983")
        {
          IsExpanded = false
        }
      });
      // Added under the Air France item, which is set to IsExpanded = false, so this note stays
      // hidden until that item is expanded.
      listView.Items[2].ChildItems[1].ChildItems.Add(new BetterListViewItem("Marketed as Czech Airlines #4766")
      {
        ForeColor = SystemColors.GrayText,
        Image = iconInformation,
        Selectable = false
      });
      listView.Items[3].ChildItems.AddRange(new BetterListViewItem[]
      {
        new BetterListViewItem("CityJet (Canceled)")
        { 
          ForeColor = SystemColors.GrayText,
          Selectable = false
        },
        new BetterListViewItem("Scandinavian Airlines #505")
      });
      listView.Items[3].ChildItems[0].ChildItems.Add(new BetterListViewItem("Marketed as Air France #5236")
      {
        ForeColor = SystemColors.GrayText,
        Image = iconInformation,
        Selectable = false
      });

      // Turns off wrapping on each item the list enumerator yields, so long texts are trimmed
      // rather than wrapped.
      foreach (BetterListViewItem item in listView)
      {
        item.TextWrapping = BetterListViewTextWrapping.None;
      }

      // With auto-sized rows and a 10-line cap, the caption item can show all four of its lines,
      // including the blank second line.
      listView.AutoSizeItemsInDetailsView = true;
      listView.Font = WinFormsUtils.CreateFont();
      listView.LayoutItemsDetails.MaximumTextLines = 10;
      listView.DrawItem += this.BetterListViewDrawItem;
      listView.EndUpdate();

      this.SetControls(listView, null, null);
    }

    private void BetterListViewDrawItem(object sender, BetterListViewDrawItemEventArgs eventArgs)
    {
      // Narrow bounds are skipped because the bar is inset 16 pixels on each side; the rectangle
      // width would otherwise be zero or negative.
      if ((eventArgs.Item.Tag == null) || (eventArgs.ItemBounds.BoundsOuter.Width <= 32))
        return;
      // Worked example: outer bounds with Left 0, Top 100, Width 200 and Height 20 give x = 16, y
      // = 100 + (18 >> 1) = 109, width 168 and height 2. The shift halves the leftover height so
      // the bar sits centered.
      var separatorRectangle = new Rectangle(
        eventArgs.ItemBounds.BoundsOuter.Left + 16,
        eventArgs.ItemBounds.BoundsOuter.Top + ((eventArgs.ItemBounds.BoundsOuter.Height - 2) >> 1),
        eventArgs.ItemBounds.BoundsOuter.Width - 32,
        2);
      // Fades from the highlight color at the left edge to the window color at the right; the
      // brush is disposed after the single fill.
      Brush separatorBrush = new LinearGradientBrush(separatorRectangle,
        SystemColors.Highlight, SystemColors.Window, LinearGradientMode.Horizontal);
      eventArgs.Graphics.FillRectangle(separatorBrush, separatorRectangle);
      separatorBrush.Dispose();
    }
  }
}
