/*
 * Builds the list view for the sorting sample: five clickable, auto-sorted columns and fifteen
 * film rows. Each sub-item has display text plus a Key holding the raw value behind that text. The
 * ListView property exposes the list so an options panel can change its comparer. Checking a row
 * re-sorts the list only while a CheckBoxItemComparer is set, and the Unsort button calls Unsort.
 */
using System.Windows.Forms;
using System.ComponentModel;

using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {

 [ToolboxItem(false)]
 internal sealed class SortSampleContentControl : UserControl {

  private System.ComponentModel.IContainer components = null;
  private BetterListView.BetterListView listView;
  private Button buttonUnsort;
  private Label label1;

  /// <summary>
  /// SortSampleControl passes this same instance to SortOptionsControl, so option changes act on
  /// the list shown here.
  /// </summary>
  public BetterListView.BetterListView ListView => listView;

  public SortSampleContentControl() {
   InitializeComponent();
   // In the designer the constructor stops after layout, so no columns, rows or event handlers are
   // added there.
   if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) {
    return;
   }
   listView.BeginUpdate();
   // Widths are in pixels. The column order must match CreateItem: the item text is the title,
   // followed by director, year, duration and rating sub-items.
   listView.Columns.Add("Title", 112);
   listView.Columns.Add("Director", 152);
   listView.Columns.Add("Year", 64);
   listView.Columns.Add("Duration", 80);
   listView.Columns.Add("Rating", 64);
   // Every column is made clickable with automatic sorting; the label beneath the list tells the
   // user to Shift+Click to sort by several columns.
   foreach (BetterListViewColumnHeader columnHeader in listView.Columns) {
    columnHeader.SortMethod = BetterListViewSortMethod.Auto;
    columnHeader.Style = BetterListViewColumnHeaderStyle.Clickable;
   }
   listView.Items.Add(CreateItem("Shining, The", "Stanley", "Kubrick", 1980, 119, 90));
   listView.Items.Add(CreateItem("Magnolia", "Paul Thomas", "Anderson", 1999, 188, 89));
   listView.Items.Add(CreateItem("Munich", "Steven", "Spielberg", 2005, 164, 80));
   listView.Items.Add(CreateItem("21 Grams", "Alejandro González", "Iñárritu", 2003, 125, 82));
   listView.Items.Add(CreateItem("American Psycho", "Mary", "Harron", 2000, 98, 65));
   listView.Items.Add(CreateItem("Terminal, The", "Steven", "Spielberg", 2004, 128, 76));
   listView.Items.Add(CreateItem("Barfly", "Barbet", "Schroeder", 1987, 100, 84));
   listView.Items.Add(CreateItem("2001: A Space Odyssey", "Stanley", "Kubrick", 1968, 141, 82));
   listView.Items.Add(CreateItem("Sideways", "Alexander", "Payne", 2004, 126, 76));
   listView.Items.Add(CreateItem("Gandhi", "Richard", "Attenborough", 1982, 188, 86));
   listView.Items.Add(CreateItem("Jurassic Park", "Steven", "Spielberg", 1993, 127, 84));
   listView.Items.Add(CreateItem("Stalker", "Andrej", "Tarkovskij", 1979, 163, 87));
   listView.Items.Add(CreateItem("40 Days and 40 Nights", "Michael", "Lehmann", 2002, 90, 53));
   listView.Items.Add(CreateItem("88 Minutes", "Jon", "Avnet", 2007, 108, 60));
   listView.Items.Add(CreateItem("2012", "Roland", "Emmerich", 2009, 151, 61));
   listView.CheckBoxes = BetterListViewCheckBoxes.TwoState;
   listView.FullRowSelect = true;
   listView.SortedColumnsRowsHighlight = BetterListViewSortedColumnsRowsHighlight.ShowMultiColumnOnly;
   listView.View = BetterListViewView.Details;
   listView.EndUpdate();
   // The handler is attached only after the rows are added and EndUpdate has run.
   listView.ItemChecked += BetterListViewOnItemChecked;
  }

  /// <summary>
  /// Example: ("Shining, The", "Stanley", "Kubrick", 1980, 119, 90) produces the title "Shining,
  /// The" with sub-items "Stanley Kubrick" keyed "Kubrick", "1980" keyed 1980, "119 min" keyed 119,
  /// and "90 %" keyed 90. The parameter types bound year and duration to 0–65535 and rating to
  /// 0–255.
  /// </summary>
  private static BetterListViewItem CreateItem(string title, string directorName, string directorSurname, ushort year, ushort duration, byte rating) {
   BetterListViewSubItem subItem1 = new BetterListViewSubItem(string.Format("{0} {1}", directorName, directorSurname));
   subItem1.Key = directorSurname;
   BetterListViewSubItem subItem2 = new BetterListViewSubItem(year.ToString());
   subItem2.Key = year;
   BetterListViewSubItem subItem3 = new BetterListViewSubItem(string.Format("{0} min", duration));
   subItem3.Key = duration;
   BetterListViewSubItem subItem4 = new BetterListViewSubItem(string.Format("{0} %", rating));
   subItem4.Key = rating;
   BetterListViewItem listViewItem = new BetterListViewItem(title);
   listViewItem.SubItems.AddRange(new BetterListViewSubItem[] { subItem1, subItem2, subItem3, subItem4 });
   return listViewItem;
  }

  /// <summary>
  /// Under any other comparer, checking or unchecking a row leaves the current order unchanged.
  /// </summary>
  private void BetterListViewOnItemChecked(object obj, BetterListViewItemCheckedEventArgs eventArgs) {
   if (!(listView.ItemComparer is CheckBoxItemComparer)) {
    return;
   }
   listView.Sort();
  }

  private void ButtonUnsortOnClick(object sender, System.EventArgs eventArgs) {
   listView.Unsort();
  }

  protected override void Dispose(bool disposing) {
   if ((disposing) && (components != null)) {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  /// <summary>
  /// The list is anchored to all four sides so it resizes with the control, while the button and
  /// label are anchored to the bottom edge.
  /// </summary>
  private void InitializeComponent() {
   listView = new BetterListView.BetterListView();
   buttonUnsort = new Button();
   label1 = new Label();
   ((ISupportInitialize)(listView)).BeginInit();
   this.SuspendLayout();
   listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
   listView.Location = new System.Drawing.Point(0, 0);
   listView.Name = "listView";
   listView.Size = new System.Drawing.Size(520, 256);
   listView.TabIndex = 0;
   buttonUnsort.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
   buttonUnsort.FlatStyle = System.Windows.Forms.FlatStyle.System;
   buttonUnsort.Location = new System.Drawing.Point(0, 264);
   buttonUnsort.Name = "buttonUnsort";
   buttonUnsort.Size = new System.Drawing.Size(128, 40);
   buttonUnsort.TabIndex = 1;
   buttonUnsort.Text = "Unsort";
   buttonUnsort.UseVisualStyleBackColor = true;
   buttonUnsort.Click += new System.EventHandler(ButtonUnsortOnClick);
   label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
   label1.Location = new System.Drawing.Point(136, 264);
   label1.Name = "label1";
   label1.Size = new System.Drawing.Size(384, 40);
   label1.TabIndex = 2;
   label1.Text = "Shift+Click to any column to enable multi-column sorting";
   label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
   this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
   this.AutoScaleMode = AutoScaleMode.Dpi;
   this.Controls.Add(label1);
   this.Controls.Add(buttonUnsort);
   this.Controls.Add(listView);
   this.Name = "SortSampleContentControl";
   this.Size = new System.Drawing.Size(520, 304);
   ((ISupportInitialize)(listView)).EndInit();
   this.ResumeLayout(false);
  }
 }
}
