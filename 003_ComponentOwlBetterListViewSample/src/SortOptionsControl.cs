/*
 * Lets the user choose how a BetterListView orders its items and whether its sorted column gets a
 * tint. The radio buttons and the check box are read through the two Current properties, and
 * UpdateView turns their state into a comparer and a column color on the list view passed to the
 * constructor. The radio buttons report through Click and the check box through CheckedChanged,
 * and both handlers call UpdateView.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {

 [ToolboxItem(false)]
 internal sealed class SortOptionsControl : UserControl {

  private const ItemComparerType DefaultItemComparerType = ItemComparerType.Default;

  private const bool DefaultCustomSortedColumnColor = false;

  private readonly BetterListView.BetterListView listView;

  private System.ComponentModel.IContainer components = null;
  private GroupBox groupBox1;
  private RadioButton radioButtonComparerCustom;
  private RadioButton radioButtonComparerNatural;
  private RadioButton radioButtonComparerDefault;
  private GroupBox groupBox2;
  private CheckBox checkBoxCustomSortedColumnColor;

  /// <summary>
  /// Getter falls back to Custom when neither Default nor Natural is checked. Setter checks one
  /// radio button, and WinForms unchecks the others in the same group box.
  /// </summary>
  private ItemComparerType CurrentItemComparerType {
   get {
    if (radioButtonComparerDefault.Checked) {
     return ItemComparerType.Default;
    }
    if (radioButtonComparerNatural.Checked) {
     return ItemComparerType.Natural;
    }
    return ItemComparerType.Custom;
   }
   set {
    switch (value) {
     case ItemComparerType.Default:
      radioButtonComparerDefault.Checked = true;
      break;
     case ItemComparerType.Natural:
      radioButtonComparerNatural.Checked = true;
      break;
     case ItemComparerType.Custom:
      radioButtonComparerCustom.Checked = true;
      break;
     default:
      throw new ApplicationException(string.Format("Unknown item comparer type: '{0}'.", value));
    }
   }
  }

  private bool CurrentCustomSortedColumnColor {
   get {
    return checkBoxCustomSortedColumnColor.Checked;
   }
   set {
    checkBoxCustomSortedColumnColor.Checked = value;
   }
  }

  public SortOptionsControl() {
   InitializeComponent();
  }

  public SortOptionsControl(BetterListView.BetterListView listView) {
   this.listView = listView;
   InitializeComponent();
   // Checking a radio button in code raises no Click, so this line does not change the list view's
   // comparer.
   CurrentItemComparerType = DefaultItemComparerType;
  }

  /// <summary>
  /// With Click there is one update per user choice, whereas CheckedChanged fires for both the
  /// button turned off and the one turned on.
  /// </summary>
  private void RadioButtonComparerOnClick(object sender, EventArgs eventArgs) {
   UpdateView();
  }

  private void CheckBoxCustomSortedColumnColorOnCheckedChanged(object sender, EventArgs eventArgs) {
   UpdateView();
  }

  /// <summary>
  /// Builds a new comparer on every call, so switching back to an option never reuses an earlier
  /// comparer instance.
  /// </summary>
  private void UpdateView() {
   BetterListViewItemComparer listViewItemComparer;
   switch (CurrentItemComparerType) {
    case ItemComparerType.Default:
     listViewItemComparer = null;
     break;
    case ItemComparerType.Natural:
     listViewItemComparer = new BetterListViewNaturalItemComparer();
     break;
    case ItemComparerType.Custom:
     listViewItemComparer = new CheckBoxItemComparer();
     break;
    default:
     throw new ApplicationException(string.Format("Unknown item comparer type: '{0}'.", CurrentItemComparerType));
   }
   listView.ItemComparer = listViewItemComparer;
   // An alpha of 48 out of 255 gives a blue that is about 19% opaque; when the box is unchecked,
   // Color.Empty is passed.
   listView.ColorSortedColumn = CurrentCustomSortedColumnColor ? Color.FromArgb(48, Color.Blue) : Color.Empty;
  }

  /// <summary>
  /// components stays null here because InitializeComponent never assigns it, so only the base
  /// disposal runs.
  /// </summary>
  protected override void Dispose(bool disposing) {
   if ((disposing) && (components != null)) {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

  private void InitializeComponent() {
   groupBox1 = new GroupBox();
   radioButtonComparerCustom = new RadioButton();
   radioButtonComparerNatural = new RadioButton();
   radioButtonComparerDefault = new RadioButton();
   groupBox2 = new GroupBox();
   checkBoxCustomSortedColumnColor = new CheckBox();
   groupBox1.SuspendLayout();
   groupBox2.SuspendLayout();
   this.SuspendLayout();
   groupBox1.Controls.Add(radioButtonComparerCustom);
   groupBox1.Controls.Add(radioButtonComparerNatural);
   groupBox1.Controls.Add(radioButtonComparerDefault);
   groupBox1.Location = new System.Drawing.Point(0, 0);
   groupBox1.Name = "groupBox1";
   groupBox1.Size = new System.Drawing.Size(256, 120);
   groupBox1.TabIndex = 0;
   groupBox1.TabStop = false;
   groupBox1.Text = "Item comparer";
   radioButtonComparerCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
   radioButtonComparerCustom.Location = new System.Drawing.Point(16, 80);
   radioButtonComparerCustom.Name = "radioButtonComparerCustom";
   radioButtonComparerCustom.Size = new System.Drawing.Size(224, 24);
   radioButtonComparerCustom.TabIndex = 2;
   radioButtonComparerCustom.TabStop = true;
   radioButtonComparerCustom.Text = "Custom (check box comparison)";
   radioButtonComparerCustom.UseVisualStyleBackColor = true;
   radioButtonComparerCustom.Click += new EventHandler(RadioButtonComparerOnClick);
   radioButtonComparerNatural.FlatStyle = System.Windows.Forms.FlatStyle.System;
   radioButtonComparerNatural.Location = new System.Drawing.Point(16, 56);
   radioButtonComparerNatural.Name = "radioButtonComparerNatural";
   radioButtonComparerNatural.Size = new System.Drawing.Size(224, 24);
   radioButtonComparerNatural.TabIndex = 1;
   radioButtonComparerNatural.TabStop = true;
   radioButtonComparerNatural.Text = "Natural (Alphanumeric)";
   radioButtonComparerNatural.UseVisualStyleBackColor = true;
   radioButtonComparerNatural.Click += new EventHandler(RadioButtonComparerOnClick);
   radioButtonComparerDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
   radioButtonComparerDefault.Location = new System.Drawing.Point(16, 32);
   radioButtonComparerDefault.Name = "radioButtonComparerDefault";
   radioButtonComparerDefault.Size = new System.Drawing.Size(224, 24);
   radioButtonComparerDefault.TabIndex = 0;
   radioButtonComparerDefault.TabStop = true;
   radioButtonComparerDefault.Text = "Default";
   radioButtonComparerDefault.UseVisualStyleBackColor = true;
   radioButtonComparerDefault.Click += new EventHandler(RadioButtonComparerOnClick);
   groupBox2.Controls.Add(checkBoxCustomSortedColumnColor);
   groupBox2.Location = new System.Drawing.Point(0, 136);
   groupBox2.Name = "groupBox2";
   groupBox2.Size = new System.Drawing.Size(256, 72);
   groupBox2.TabIndex = 1;
   groupBox2.TabStop = false;
   groupBox2.Text = "Display";
   checkBoxCustomSortedColumnColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
   checkBoxCustomSortedColumnColor.Location = new System.Drawing.Point(16, 32);
   checkBoxCustomSortedColumnColor.Name = "checkBoxCustomSortedColumnColor";
   checkBoxCustomSortedColumnColor.Size = new System.Drawing.Size(232, 24);
   checkBoxCustomSortedColumnColor.TabIndex = 0;
   checkBoxCustomSortedColumnColor.Text = "Custom sorted column color";
   checkBoxCustomSortedColumnColor.UseVisualStyleBackColor = true;
   checkBoxCustomSortedColumnColor.CheckedChanged += new EventHandler(CheckBoxCustomSortedColumnColorOnCheckedChanged);
   this.AutoScaleDimensions = new SizeF(96F, 96F);
   this.AutoScaleMode = AutoScaleMode.Dpi;
   this.Controls.Add(groupBox2);
   this.Controls.Add(groupBox1);
   this.Name = "SortOptionsControl";
   this.Size = new System.Drawing.Size(256, 208);
   groupBox1.ResumeLayout(false);
   groupBox2.ResumeLayout(false);
   this.ResumeLayout(false);
  }
 }
}
