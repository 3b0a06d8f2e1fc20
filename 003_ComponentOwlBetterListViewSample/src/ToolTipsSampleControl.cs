/*
 * Builds a details-view BetterListView that demonstrates tooltips tied to specific parts of column
 * headers, a group, items, a child item and sub-items. It also shows one tooltip at a fixed
 * rectangle, one owner-drawn tooltip and a list-wide default. All content is created in the
 * constructor between BeginUpdate and EndUpdate, and the drawing and tooltip event handlers are
 * attached afterwards. The DrawItem handler outlines the 16-pixel square that the custom-location
 * tooltip covers. The DrawToolTip handler paints the tooltip marked for owner drawing. Only the
 * list is passed to SetControls, with no content or options control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
  [ToolboxItem(false)]
  sealed class ToolTipsSampleControl : BetterListViewSampleControl
  {
    /// <summary>
    /// Manifest resource names of the four icons. Each is loaded once in the constructor and shared
    /// by every element of its kind.
    /// </summary>
    const string PathImageColumnHeader = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ToolTipsSampleControl.Resources.icon-columnheader.png";
    const string PathImageGroup = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ToolTipsSampleControl.Resources.icon-group.png";
    const string PathImageItem = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ToolTipsSampleControl.Resources.icon-item.png";
    const string PathImageSubItem = "ComponentOwl.BetterListViewSamplesExplorer.Controls.ToolTipsSampleControl.Resources.icon-subitem.png";

    public ToolTipsSampleControl ()
    {
      var listView = new BetterListView.BetterListView();
      listView.BeginUpdate();

      // Get icons from embedded resources.
      var assembly = Assembly.GetExecutingAssembly();
      var iconColumnHeader = Image.FromStream(assembly.GetManifestResourceStream(PathImageColumnHeader));
      var iconGroup = Image.FromStream(assembly.GetManifestResourceStream(PathImageGroup));
      var iconItem = Image.FromStream(assembly.GetManifestResourceStream(PathImageItem));
      var iconSubItem = Image.FromStream(assembly.GetManifestResourceStream(PathImageSubItem));

      // Create content for this sample.
      var columnHeader1 = new BetterListViewColumnHeader("This column header has ToolTips on both border and sort glyph.", 360)
        {Image = iconColumnHeader, Style = BetterListViewColumnHeaderStyle.Sortable, TextTrimming = TextTrimming.EllipsisNone};
      // Both headers use the Sortable style, which gives the first header the sort glyph its
      // ColumnHeaderSortGlyph tooltip is attached to. The widths are 360 and 192 pixels.
      var columnHeader2 = new BetterListViewColumnHeader("Second Column Header", 192)
        {Image = iconColumnHeader, Style = BetterListViewColumnHeaderStyle.Sortable, TextTrimming = TextTrimming.EllipsisNone};
      listView.Columns.Add(columnHeader1);
      listView.Columns.Add(columnHeader2);
      var group = new BetterListViewGroup("This group has ToolTips on expand button, image and text")
        {Image = iconGroup};
      listView.Groups.Add(group);
      // AllowShowCheckBox is false on both top-level items, so although check boxes are visible
      // list-wide, only the child item shows one. That check box carries the ChildItemCheckBox
      // tooltip.
      var item1 = new BetterListViewItem("This item has ToolTips on expand button, image, and sub-items")
        {Image = iconItem, TextTrimming = TextTrimming.EllipsisNone, AllowShowCheckBox = false};
      var item1ChildItem1 = new BetterListViewItem("This child item has ToolTips on check box and text")
        {Image = iconItem, TextTrimming = TextTrimming.EllipsisNone};
      // Giving item1 a child item provides the expand button that the ItemExpandButton tooltip
      // targets.
      item1.ChildItems.Add(item1ChildItem1);
      var item1SubItem1 = new BetterListViewSubItem("Sub-item with ToolTips") {Image = iconSubItem};
      item1.SubItems.Add(item1SubItem1);
      var item2 = new BetterListViewItem("This item has a custom ToolTip in user-defined location (16 pixel square at the top left corner of this item")
        {Image = iconItem, TextTrimming = TextTrimming.EllipsisNone, AllowShowCheckBox = false};
      var item2SubItem1 = new BetterListViewSubItem("Owner-drawn ToolTip is here.") {Image = iconSubItem};
      item2.SubItems.Add(item2SubItem1);
      listView.Items.Add(item1);
      listView.Items.Add(item2);
      // The items are added to the list first and then to the group. item2 is second in Items, so
      // its Index is 1, which is the value the DrawItem handler checks.
      listView.Groups[0].Items.AddRange(new[] {item1, item2});
      // Each tooltip is bound to one part of its element through the location value. The text
      // names that part, so hovering shows which part was hit.
      columnHeader1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ColumnHeaderImage, "column header image"));
      columnHeader1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ColumnHeaderText, "column header text"));
      columnHeader1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ColumnHeaderBorder, "column header border"));
      columnHeader1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ColumnHeaderSortGlyph, "column header sort glyph"));
      group.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.GroupExpandButton, "group expand button"));
      group.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.GroupImage, "group image"));
      group.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.GroupText, "group text"));
      item1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ItemExpandButton, "item expand button"));
      item1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ItemImage, "item image"));
      item1ChildItem1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ChildItemCheckBox, "child item check box"));
      item1ChildItem1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ChildItemText, "child item text"));
      item1SubItem1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.SubItemImage, "sub-item image"));
      item1SubItem1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.SubItemText, "sub-item text"));
      // ToolTipOwnerDraw makes this sub-item's tooltip the one painted by
      // BetterListViewOnDrawToolTip instead of the default appearance.
      item2SubItem1.ToolTips.Add(new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ClientArea, "Owner-drawn ToolTip text.") {ToolTipOwnerDraw = true});
      // The rectangle (0, 0, 16, 16) is the top-left square of item2. BetterListViewOnDrawItem
      // outlines that same area so it can be found on screen.
      item2.ToolTips.Add(new BetterListViewToolTipInfo(
        new Rectangle(0, 0, 16, 16), "ToolTip on custom location"));

      // Setup ToolTips on BetterListView in general. This are default ToolTips if no specific ToolTip is defined for element.
      listView.ToolTipInfo = "Simple tooltip";
      // The text contains Environment.NewLine, so the default tooltip shows two lines under the
      // title "Title" with the Info icon.
      listView.ToolTipInfo = new BetterListViewToolTipInfo(
        BetterListViewToolTipLocation.ClientArea,
        "Customized ToolTip on client area." + Environment.NewLine + "Such customized ToolTips can be used anywhere else.",
        false, Color.DarkGreen, Color.LightCoral, true, false, false, ToolTipIcon.Info, "Title");

      // Setup properties of BetterListView.
      listView.CheckBoxes = BetterListViewCheckBoxes.Visible;
      // Allows column header text to wrap to up to 4 lines and item text in the details columns to
      // up to 2, so the long descriptive strings above can be shown.
      listView.LayoutColumns.MaximumTextLines = 4;
      listView.LayoutItemsDetailsColumns.MaximumTextLines = 2;
      listView.ShowGroups = true;
      // Tooltips are enabled separately for the list as a whole, for columns, for groups and for
      // sub-items. The per-element tooltips above appear only where the matching flag is on.
      listView.ShowToolTips = true;
      listView.ShowToolTipsColumns = true;
      listView.ShowToolTipsGroups = true;
      listView.ShowToolTipsSubItems = true;
      listView.View = BetterListViewView.Details;

      listView.EndUpdate();

      // Setup sample-specific event handlers.
      listView.DrawItem += BetterListViewOnDrawItem;
      // The handlers are attached after EndUpdate, once all content exists.
      listView.DrawToolTip += BetterListViewOnDrawToolTip;
      listView.PopupToolTip += BetterListViewOnPopupToolTip;

      SetControls(listView, null, null);
    }

    /// <summary>
    /// Acts only on the item at index 1 (item2). It draws a 16x16 gray outline with alpha 64 at the
    /// inner bounds origin, marking the custom tooltip's area. The pen is created and disposed on
    /// every draw.
    /// </summary>
    private void BetterListViewOnDrawItem (object obj, BetterListViewDrawItemEventArgs eventArgs)
    {
      if (eventArgs.Item.Index != 1) return;
      var colorBorder = Color.FromArgb(64, Color.Gray);
      var pen = new Pen(colorBorder, 1);
      eventArgs.Graphics.DrawRectangle(pen, new Rectangle(eventArgs.ItemBounds.BoundsInner.Location, new Size(16, 16)));
      pen.Dispose();
    }

    private void BetterListViewOnDrawToolTip (object obj, DrawToolTipEventArgs drawToolTipEventArgs)
    {
      // Clears the whole tooltip to olive before drawing the text. DrawBorder is called last, so
      // the border is painted over that background.
      drawToolTipEventArgs.Graphics.Clear(Color.OliveDrab);

      // An italic copy of the tooltip font is created on each paint and disposed after DrawString.
      var font = new Font(drawToolTipEventArgs.Font, FontStyle.Italic);
      // Size.Ceiling rounds the measured text size up to whole pixels. The text is then centred:
      // for bounds 200 wide and text 120 wide, x is Left + (200 - 120) * 0.5 = Left + 40.
      var size = Size.Ceiling(drawToolTipEventArgs.Graphics.MeasureString(drawToolTipEventArgs.ToolTipText, font));
      drawToolTipEventArgs.Graphics.DrawString(
        drawToolTipEventArgs.ToolTipText, font, Brushes.GhostWhite,
        drawToolTipEventArgs.Bounds.Left + (drawToolTipEventArgs.Bounds.Width - size.Width) * 0.5f,
        drawToolTipEventArgs.Bounds.Top + (drawToolTipEventArgs.Bounds.Height - size.Height) * 0.5f);
      font.Dispose();
      
      drawToolTipEventArgs.DrawBorder();
    }

    private void BetterListViewOnPopupToolTip (object sender, PopupEventArgs popupEventArgs)
    {
    }
  }
}
