/*
 * Two check boxes switch multi-line text on or off separately for column headers and for items by
 * setting the list's MaximumTextLines. The constructor checks both boxes with isUpdating set, so
 * the CheckedChanged handler skips them. It then applies the result once with its own UpdateView
 * call.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {

 [ToolboxItem(false)]
 internal sealed class MultiLineItemsOptionsControl : UserControl {

  private const bool DefaultMultiLineColumns = true;

  private const bool DefaultMultiLineItems = true;

  /// <summary>
  /// Line limit while multi-line text is on; it matches the cap the sample gives its sub-items.
  /// </summary>
  private const int MaximumTextLines = 20;

  private readonly BetterListView.BetterListView listView;

  /// <summary>
  /// It can be readonly because it is assigned only in the constructor, which is the only place the
  /// check boxes are changed by code.
  /// </summary>
  private readonly bool isUpdating;

  private System.ComponentModel.IContainer components = null;
  private CheckBox checkBoxMultiLineColumns;
  private CheckBox checkBoxMultiLineItems;

  private bool CurrentMultiLineColumns {
   get {
    return checkBoxMultiLineColumns.Checked;
   }
   set {
    checkBoxMultiLineColumns.Checked = value;
   }
  }

  private bool CurrentMultiLineItems {
   get {
    return checkBoxMultiLineItems.Checked;
   }
   set {
    checkBoxMultiLineItems.Checked = value;
   }
  }

  public MultiLineItemsOptionsControl() {
   InitializeComponent();
  }

  public MultiLineItemsOptionsControl(BetterListView.BetterListView listView) {
   this.listView = listView;
   InitializeComponent();
   isUpdating = true;
   CurrentMultiLineColumns = DefaultMultiLineColumns;
   CurrentMultiLineItems = DefaultMultiLineItems;
   isUpdating = false;
   UpdateView();
  }

  /// <summary>
  /// Both boxes share this handler, and UpdateView rereads both, so it need not know which one
  /// changed.
  /// </summary>
  private void CheckBoxOnCheckedChanged(object sender, EventArgs eventArgs) {
   if (isUpdating) {
    return;
   }
   UpdateView();
  }

  /// <summary>
  /// A limit of 1 keeps column header and item text on a single line. Both changes are made inside
  /// one Begin/EndUpdate pair, so the layout is redone only once.
  /// </summary>
  private void UpdateView() {
   listView.BeginUpdate();
   listView.LayoutColumns.MaximumTextLines = (CurrentMultiLineColumns ? MaximumTextLines : 1);
   listView.LayoutItemsCurrent.MaximumTextLines = (CurrentMultiLineItems ? MaximumTextLines : 1);
   listView.EndUpdate();
  }

  protected override void Dispose(bool disposing) {
   if ((disposing) && (components != null)) {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  /// <summary>
  /// Both boxes raise CheckBoxOnCheckedChanged, and the constructor replaces their initial
  /// unchecked state with the defaults.
  /// </summary>
  private void InitializeComponent() {
   checkBoxMultiLineColumns = new CheckBox();
   checkBoxMultiLineItems = new CheckBox();
   this.SuspendLayout();
   checkBoxMultiLineColumns.FlatStyle = System.Windows.Forms.FlatStyle.System;
   checkBoxMultiLineColumns.Location = new System.Drawing.Point(0, 0);
   checkBoxMultiLineColumns.Name = "checkBoxMultiLineColumns";
   checkBoxMultiLineColumns.Size = new System.Drawing.Size(256, 24);
   checkBoxMultiLineColumns.TabIndex = 0;
   checkBoxMultiLineColumns.Text = "Multi-line column header text";
   checkBoxMultiLineColumns.UseVisualStyleBackColor = true;
   checkBoxMultiLineColumns.CheckedChanged += new EventHandler(CheckBoxOnCheckedChanged);
   checkBoxMultiLineItems.FlatStyle = System.Windows.Forms.FlatStyle.System;
   checkBoxMultiLineItems.Location = new System.Drawing.Point(0, 24);
   checkBoxMultiLineItems.Name = "checkBoxMultiLineItems";
   checkBoxMultiLineItems.Size = new System.Drawing.Size(256, 24);
   checkBoxMultiLineItems.TabIndex = 1;
   checkBoxMultiLineItems.Text = "Multi-line item text";
   checkBoxMultiLineItems.UseVisualStyleBackColor = true;
   checkBoxMultiLineItems.CheckedChanged += new EventHandler(CheckBoxOnCheckedChanged);
   this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
   this.AutoScaleMode = AutoScaleMode.Dpi;
   this.Controls.Add(checkBoxMultiLineItems);
   this.Controls.Add(checkBoxMultiLineColumns);
   this.Name = "MultiLineItemsOptionsControl";
   this.Size = new System.Drawing.Size(256, 48);
   this.ResumeLayout(false);
  }
 }
}
