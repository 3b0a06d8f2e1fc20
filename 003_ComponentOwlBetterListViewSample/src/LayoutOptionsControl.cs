/*
 * Copies the list's current item and group layout values into six number boxes, clamped to each
 * box's range, and writes them back whenever one box changes. Each ValueChanged handler maps its
 * box to a LastModifiedValue and goes through OnValueChanged, which records that value and calls
 * UpdateView. The isUpdating flag silences this path while the constructor fills the boxes. Item
 * width and height share one handler, so both report ItemSize. Paddings are read from the Left
 * side only and written back as equal padding on all four sides.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Options panel for the layout sample: item size, item outer and inner padding, group size and
    /// group text padding of the current view. It remembers which value changed last, so the sample highlights that area.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class LayoutOptionsControl : UserControl
    {
        private readonly BetterListView.BetterListView listView;

        /// <summary>
        /// Set while the list's current values are copied into the controls, so the handlers do
        /// not treat them as changes.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Starts as None, the enum's first value, and changes only through OnValueChanged.
        /// </summary>
        private LastModifiedValue lastModifiedValue;

        private IContainer components;
        private Label label1;
        private NumericUpDown numericUpDownItemWidth;
        private Label label2;
        private NumericUpDown numericUpDownItemHeight;
        private Label label3;
        private NumericUpDown numericUpDownItemInnerPadding;
        private Label label4;
        private NumericUpDown numericUpDownGroupTextPadding;
        private Label label5;
        private NumericUpDown numericUpDownItemOuterPadding;
        private Label label6;
        private NumericUpDown numericUpDownGroupSize;

        public LayoutOptionsControl()
        {
            InitializeComponent();
        }

        public LayoutOptionsControl(BetterListView.BetterListView listView)
        {
            this.listView = listView;

            InitializeComponent();

            // The controls start from the list's own values, so the first UpdateView keeps the
            // layout as it is.
            isUpdating = true;

            // Clamp is needed because setting a NumericUpDown Value outside Minimum..Maximum
            // throws; for example, an item width of 600 becomes 512, the box's maximum.
            numericUpDownItemWidth.Value = Clamp(numericUpDownItemWidth, listView.LayoutItemsCurrent.ItemWidth);
            numericUpDownItemHeight.Value = Clamp(numericUpDownItemHeight, listView.LayoutItemsCurrent.ItemHeight);
            // Only the Left side of each padding is shown, and UpdateView later writes that one
            // number to all four sides.
            numericUpDownItemOuterPadding.Value = Clamp(numericUpDownItemOuterPadding, listView.LayoutItemsCurrent.ElementOuterPadding.Left);
            numericUpDownItemInnerPadding.Value = Clamp(numericUpDownItemInnerPadding, listView.LayoutItemsCurrent.ElementInnerPadding.Left);
            numericUpDownGroupSize.Value = Clamp(numericUpDownGroupSize, listView.LayoutGroupsCurrent.MinimumHeight);
            numericUpDownGroupTextPadding.Value = Clamp(numericUpDownGroupTextPadding, listView.LayoutGroupsCurrent.TextPadding.Left);

            isUpdating = false;
        }

        /// <summary>
        /// The value changed last; None until the user changes one.
        /// </summary>
        public LastModifiedValue LastModifiedValue
        {
            get
            {
                return lastModifiedValue;
            }
        }

        /// <summary>
        /// Applies all values to the list. The list is repainted as a whole, because the sample's
        /// highlight follows the value changed last even when the layout itself stays the same.
        /// </summary>
        public void UpdateView()
        {
            // Begin/EndUpdate batch the six assignments, so the list lays itself out once rather
            // than after each property.
            listView.BeginUpdate();

            listView.LayoutItemsCurrent.ItemWidth = (int)numericUpDownItemWidth.Value;
            listView.LayoutItemsCurrent.ItemHeight = (int)numericUpDownItemHeight.Value;
            listView.LayoutItemsCurrent.ElementOuterPadding = new Padding((int)numericUpDownItemOuterPadding.Value);
            listView.LayoutItemsCurrent.ElementInnerPadding = new Padding((int)numericUpDownItemInnerPadding.Value);
            listView.LayoutGroupsCurrent.MinimumHeight = (int)numericUpDownGroupSize.Value;
            listView.LayoutGroupsCurrent.TextPadding = new Padding((int)numericUpDownGroupTextPadding.Value);

            listView.EndUpdate();

            listView.Invalidate();
        }

        /// <summary>
        /// Limits value to the box's range, and Minimum stays at the NumericUpDown default of 0
        /// here. For example, -4 becomes 0, and 300 in the height box becomes 256.
        /// </summary>
        private static decimal Clamp(NumericUpDown numericUpDown, int value)
        {
            return Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, value));
        }

        /// <summary>
        /// The width and height boxes share this handler, so either one marks ItemSize.
        /// </summary>
        private void NumericUpDownItemSizeOnValueChanged(object sender,
                                                         EventArgs eventArgs)
        {
            OnValueChanged(LastModifiedValue.ItemSize);
        }

        private void NumericUpDownItemOuterPaddingOnValueChanged(object sender,
                                                                 EventArgs eventArgs)
        {
            OnValueChanged(LastModifiedValue.ItemOuterPadding);
        }

        private void NumericUpDownItemInnerPaddingOnValueChanged(object sender,
                                                                 EventArgs eventArgs)
        {
            OnValueChanged(LastModifiedValue.ItemInnerPadding);
        }

        private void NumericUpDownGroupSizeOnValueChanged(object sender,
                                                          EventArgs eventArgs)
        {
            OnValueChanged(LastModifiedValue.GroupSize);
        }

        private void NumericUpDownGroupTextPaddingOnValueChanged(object sender,
                                                                 EventArgs eventArgs)
        {
            OnValueChanged(LastModifiedValue.GroupTextPadding);
        }

        /// <summary>
        /// Records which value changed before UpdateView runs, so the repaint at the end of
        /// UpdateView already sees the new LastModifiedValue.
        /// </summary>
        private void OnValueChanged(LastModifiedValue value)
        {
            if (isUpdating)
            {
                return;
            }

            lastModifiedValue = value;

            UpdateView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Label and box pairs are stacked 32 pixels apart. Every box keeps Minimum 0 and gets a
        /// Maximum of 512, 256 or 32, which bounds what Clamp and UpdateView can apply.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            numericUpDownItemWidth = new NumericUpDown();
            label2 = new Label();
            numericUpDownItemHeight = new NumericUpDown();
            label3 = new Label();
            numericUpDownItemInnerPadding = new NumericUpDown();
            label4 = new Label();
            numericUpDownGroupTextPadding = new NumericUpDown();
            label5 = new Label();
            numericUpDownItemOuterPadding = new NumericUpDown();
            label6 = new Label();
            numericUpDownGroupSize = new NumericUpDown();
            ((ISupportInitialize)numericUpDownItemWidth).BeginInit();
            ((ISupportInitialize)numericUpDownItemHeight).BeginInit();
            ((ISupportInitialize)numericUpDownItemInnerPadding).BeginInit();
            ((ISupportInitialize)numericUpDownGroupTextPadding).BeginInit();
            ((ISupportInitialize)numericUpDownItemOuterPadding).BeginInit();
            ((ISupportInitialize)numericUpDownGroupSize).BeginInit();
            SuspendLayout();

            // label1
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(0, 2);
            label1.Name = "label1";
            label1.Size = new Size(144, 23);
            label1.TabIndex = 0;
            label1.Text = "Item width:";

            // numericUpDownItemWidth
            numericUpDownItemWidth.Location = new Point(152, 0);
            numericUpDownItemWidth.Maximum = 512;
            numericUpDownItemWidth.Name = "numericUpDownItemWidth";
            numericUpDownItemWidth.Size = new Size(56, 20);
            numericUpDownItemWidth.TabIndex = 1;
            numericUpDownItemWidth.ValueChanged += NumericUpDownItemSizeOnValueChanged;

            // label2
            label2.FlatStyle = FlatStyle.System;
            label2.Location = new Point(0, 34);
            label2.Name = "label2";
            label2.Size = new Size(144, 23);
            label2.TabIndex = 2;
            label2.Text = "Item height:";

            // numericUpDownItemHeight
            numericUpDownItemHeight.Location = new Point(152, 32);
            numericUpDownItemHeight.Maximum = 256;
            numericUpDownItemHeight.Name = "numericUpDownItemHeight";
            numericUpDownItemHeight.Size = new Size(56, 20);
            numericUpDownItemHeight.TabIndex = 3;
            numericUpDownItemHeight.ValueChanged += NumericUpDownItemSizeOnValueChanged;

            // label5
            label5.FlatStyle = FlatStyle.System;
            label5.Location = new Point(0, 66);
            label5.Name = "label5";
            label5.Size = new Size(144, 23);
            label5.TabIndex = 4;
            label5.Text = "Item outer padding:";

            // numericUpDownItemOuterPadding
            numericUpDownItemOuterPadding.Location = new Point(152, 64);
            numericUpDownItemOuterPadding.Maximum = 32;
            numericUpDownItemOuterPadding.Name = "numericUpDownItemOuterPadding";
            numericUpDownItemOuterPadding.Size = new Size(56, 20);
            numericUpDownItemOuterPadding.TabIndex = 5;
            numericUpDownItemOuterPadding.ValueChanged += NumericUpDownItemOuterPaddingOnValueChanged;

            // label3
            label3.FlatStyle = FlatStyle.System;
            label3.Location = new Point(0, 98);
            label3.Name = "label3";
            label3.Size = new Size(144, 23);
            label3.TabIndex = 6;
            label3.Text = "Item inner padding:";

            // numericUpDownItemInnerPadding
            numericUpDownItemInnerPadding.Location = new Point(152, 96);
            numericUpDownItemInnerPadding.Maximum = 32;
            numericUpDownItemInnerPadding.Name = "numericUpDownItemInnerPadding";
            numericUpDownItemInnerPadding.Size = new Size(56, 20);
            numericUpDownItemInnerPadding.TabIndex = 7;
            numericUpDownItemInnerPadding.ValueChanged += NumericUpDownItemInnerPaddingOnValueChanged;

            // label6
            label6.FlatStyle = FlatStyle.System;
            label6.Location = new Point(0, 130);
            label6.Name = "label6";
            label6.Size = new Size(144, 23);
            label6.TabIndex = 8;
            label6.Text = "Group size:";

            // numericUpDownGroupSize
            numericUpDownGroupSize.Location = new Point(152, 128);
            numericUpDownGroupSize.Maximum = 256;
            numericUpDownGroupSize.Name = "numericUpDownGroupSize";
            numericUpDownGroupSize.Size = new Size(56, 20);
            numericUpDownGroupSize.TabIndex = 9;
            numericUpDownGroupSize.ValueChanged += NumericUpDownGroupSizeOnValueChanged;

            // label4
            label4.FlatStyle = FlatStyle.System;
            label4.Location = new Point(0, 162);
            label4.Name = "label4";
            label4.Size = new Size(144, 23);
            label4.TabIndex = 10;
            label4.Text = "Group text padding:";

            // numericUpDownGroupTextPadding
            numericUpDownGroupTextPadding.Location = new Point(152, 160);
            numericUpDownGroupTextPadding.Maximum = 32;
            numericUpDownGroupTextPadding.Name = "numericUpDownGroupTextPadding";
            numericUpDownGroupTextPadding.Size = new Size(56, 20);
            numericUpDownGroupTextPadding.TabIndex = 11;
            numericUpDownGroupTextPadding.ValueChanged += NumericUpDownGroupTextPaddingOnValueChanged;

            // LayoutOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(numericUpDownGroupTextPadding);
            Controls.Add(label4);
            Controls.Add(numericUpDownGroupSize);
            Controls.Add(label6);
            Controls.Add(numericUpDownItemInnerPadding);
            Controls.Add(label3);
            Controls.Add(numericUpDownItemOuterPadding);
            Controls.Add(label5);
            Controls.Add(numericUpDownItemHeight);
            Controls.Add(label2);
            Controls.Add(numericUpDownItemWidth);
            Controls.Add(label1);
            Name = "LayoutOptionsControl";
            Size = new Size(208, 184);
            ((ISupportInitialize)numericUpDownItemWidth).EndInit();
            ((ISupportInitialize)numericUpDownItemHeight).EndInit();
            ((ISupportInitialize)numericUpDownItemInnerPadding).EndInit();
            ((ISupportInitialize)numericUpDownGroupTextPadding).EndInit();
            ((ISupportInitialize)numericUpDownItemOuterPadding).EndInit();
            ((ISupportInitialize)numericUpDownGroupSize).EndInit();
            ResumeLayout(false);
        }
    }
}
