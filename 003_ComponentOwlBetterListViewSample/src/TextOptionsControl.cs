/*
 * Two check boxes set how many text lines the list view allows: up to 4 for column headers or 1,
 * and up to 2 for items or 1. The constructor sets the defaults while isUpdating suppresses the
 * CheckedChanged handler, then applies both settings with a single UpdateView call. After that,
 * each user toggle calls UpdateView again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {

 [ToolboxItem(false)]
 internal sealed class TextOptionsControl : UserControl {

  private const bool DefaultMultiLineColumns = true;

  private const bool DefaultMultiLineItems = false;

  private readonly BetterListView.BetterListView listView;

  /// <summary>
  /// Because the field is readonly, only constructors can set it, so it can suppress updates only
  /// while the defaults are applied.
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

  public TextOptionsControl() {
   InitializeComponent();
  }

  public TextOptionsControl(BetterListView.BetterListView listView) {
   this.listView = listView;
   InitializeComponent();
   // Without this guard, each default assignment that changes a box would call UpdateView
   // separately before the final call.
   isUpdating = true;
   CurrentMultiLineColumns = DefaultMultiLineColumns;
   CurrentMultiLineItems = DefaultMultiLineItems;
   isUpdating = false;
   UpdateView();
  }

  private void CheckBoxOnCheckedChanged(object sender, EventArgs eventArgs) {
   if (isUpdating) {
    return;
   }
   UpdateView();
  }

  /// <summary>
  /// Example: headers checked and items unchecked give header and item line limits of 4 and 1. Both
  /// changes sit inside one BeginUpdate/EndUpdate pair.
  /// </summary>
  private void UpdateView() {
   listView.BeginUpdate();
   listView.LayoutColumns.MaximumTextLines = (CurrentMultiLineColumns ? 4 : 1);
   listView.LayoutItemsCurrent.MaximumTextLines = (CurrentMultiLineItems ? 2 : 1);
   listView.EndUpdate();
  }

  protected override void Dispose(bool disposing) {
   if ((disposing) && (components != null)) {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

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
   this.Name = "TextOptionsControl";
   this.Size = new System.Drawing.Size(256, 48);
   this.ResumeLayout(false);
  }
 }
}
