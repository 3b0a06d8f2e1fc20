/*
 * Builds a small options panel that drives the background image settings of one BetterListView
 * given at construction. Three inputs are read through three private properties: a grid of nine
 * alignment radio buttons, a layout drop-down filled from the ImageLayout names, and a 0–255
 * opacity slider. UpdateView copies all three onto the list at once. The constructor first pushes
 * the defaults into the inputs and calls UpdateView itself. Only then does it attach the Click,
 * SelectedIndexChanged and ValueChanged handlers, so each later user change re-applies the full
 * set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class BackgroundImageOptionsControl : UserControl
    {
        /// <summary>
        /// The list that UpdateView writes to. It stays null when the parameterless constructor is
        /// used, and in that case no handlers are attached.
        /// </summary>
        private readonly BetterListView.BetterListView listView;

        /// <summary>
        /// Starting values the constructor writes into the inputs; opacity 64 puts the slider at
        /// about a quarter of its 0–255 range.
        /// </summary>
        private readonly ContentAlignment DefaultBackgroundImageAlignment = ContentAlignment.BottomRight;
        private readonly ImageLayout DefaultBackgroundImageLayout = ImageLayout.None;
        private readonly byte DefaultBackgroundImageOpacity = 64;

        private IContainer components;
        private GroupBox groupBox1;
        private RadioButton radioButtonAlignmentBottomRight;
        private RadioButton radioButtonAlignmentBottomCenter;
        private RadioButton radioButtonAlignmentBottomLeft;
        private RadioButton radioButtonAlignmentMiddleRight;
        private RadioButton radioButtonAlignmentMiddleCenter;
        private RadioButton radioButtonAlignmentMiddleLeft;
        private RadioButton radioButtonAlignmentTopRight;
        private RadioButton radioButtonAlignmentTopCenter;
        private RadioButton radioButtonAlignmentTopLeft;
        private Label label3;
        private TrackBar trackBarOpacity;
        private Label label2;
        private ComboBox comboBoxLayout;
        private Label label1;

        public BackgroundImageOptionsControl()
        {
            InitializeComponent();
        }

        public BackgroundImageOptionsControl(BetterListView.BetterListView listView)
        {
            InitializeComponent();

            this.listView = listView;

            // Items are added in Enum.GetNames order, which follows the enum values, so a combo
            // index equals the ImageLayout value: None is item 0 and Zoom is item 4.
            comboBoxLayout.BeginUpdate();
            foreach (string name in Enum.GetNames(typeof(ImageLayout)))
            {
                comboBoxLayout.Items.Add(name);
            }
            comboBoxLayout.EndUpdate();

            // No handler is attached yet, so these assignments trigger no updates; the explicit
            // UpdateView call below then applies them once.
            CurrentBackgroundImageAlignment = DefaultBackgroundImageAlignment;
            CurrentBackgroundImageLayout = DefaultBackgroundImageLayout;
            CurrentBackgroundImageOpacity = DefaultBackgroundImageOpacity;

            UpdateView();

            // Click fires only on the button the user picks, so each choice gives one update
            // rather than one per button whose checked state flips.
            radioButtonAlignmentTopLeft.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentTopCenter.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentTopRight.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentMiddleLeft.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentMiddleCenter.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentMiddleRight.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentBottomLeft.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentBottomCenter.Click += RadioButtonAlignmentOnClick;
            radioButtonAlignmentBottomRight.Click += RadioButtonAlignmentOnClick;

            comboBoxLayout.SelectedIndexChanged += ComboBoxLayoutOnSelectedIndexChanged;

            trackBarOpacity.ValueChanged += TrackBarOpacityOnValueChanged;
        }

        /// <summary>
        /// The getter tests eight buttons and returns TopLeft when none of them is checked, so
        /// TopLeft needs no test of its own. The setter checks the matching button, and because all
        /// nine share groupBox1, WinForms unchecks the rest. A value that is none of the nine
        /// alignments matches no case and leaves the grid unchanged.
        /// </summary>
        private ContentAlignment CurrentBackgroundImageAlignment
        {
            get
            {
                if (radioButtonAlignmentTopCenter.Checked)
                {
                    return ContentAlignment.TopCenter;
                }
                if (radioButtonAlignmentTopRight.Checked)
                {
                    return ContentAlignment.TopRight;
                }

                if (radioButtonAlignmentMiddleLeft.Checked)
                {
                    return ContentAlignment.MiddleLeft;
                }
                if (radioButtonAlignmentMiddleCenter.Checked)
                {
                    return ContentAlignment.MiddleCenter;
                }
                if (radioButtonAlignmentMiddleRight.Checked)
                {
                    return ContentAlignment.MiddleRight;
                }

                if (radioButtonAlignmentBottomLeft.Checked)
                {
                    return ContentAlignment.BottomLeft;
                }
                if (radioButtonAlignmentBottomCenter.Checked)
                {
                    return ContentAlignment.BottomCenter;
                }
                if (radioButtonAlignmentBottomRight.Checked)
                {
                    return ContentAlignment.BottomRight;
                }

                return ContentAlignment.TopLeft;
            }
            set
            {
                switch (value)
                {
                    case ContentAlignment.TopLeft:
                        radioButtonAlignmentTopLeft.Checked = true;
                        break;
                    case ContentAlignment.TopCenter:
                        radioButtonAlignmentTopCenter.Checked = true;
                        break;
                    case ContentAlignment.TopRight:
                        radioButtonAlignmentTopRight.Checked = true;
                        break;
                    case ContentAlignment.MiddleLeft:
                        radioButtonAlignmentMiddleLeft.Checked = true;
                        break;
                    case ContentAlignment.MiddleCenter:
                        radioButtonAlignmentMiddleCenter.Checked = true;
                        break;
                    case ContentAlignment.MiddleRight:
                        radioButtonAlignmentMiddleRight.Checked = true;
                        break;
                    case ContentAlignment.BottomLeft:
                        radioButtonAlignmentBottomLeft.Checked = true;
                        break;
                    case ContentAlignment.BottomCenter:
                        radioButtonAlignmentBottomCenter.Checked = true;
                        break;
                    case ContentAlignment.BottomRight:
                        radioButtonAlignmentBottomRight.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The cast between combo index and enum value holds only because items were added in value
        /// order; for example Stretch (3) selects the fourth item.
        /// </summary>
        private ImageLayout CurrentBackgroundImageLayout
        {
            get
            {
                return (ImageLayout)comboBoxLayout.SelectedIndex;
            }
            set
            {
                comboBoxLayout.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// The slider's Maximum is 255 and its Minimum stays at 0, so the cast to byte never
        /// truncates.
        /// </summary>
        private byte CurrentBackgroundImageOpacity
        {
            get
            {
                return (byte)trackBarOpacity.Value;
            }
            set
            {
                trackBarOpacity.Value = value;
            }
        }

        /// <summary>
        /// Each of the three handlers re-reads every input and pushes the whole set, not just the
        /// value that changed.
        /// </summary>
        private void RadioButtonAlignmentOnClick(object sender,
                                                 EventArgs eventArgs)
        {
            UpdateView();
        }

        private void ComboBoxLayoutOnSelectedIndexChanged(object sender,
                                                          EventArgs eventArgs)
        {
            UpdateView();
        }

        private void TrackBarOpacityOnValueChanged(object sender,
                                                   EventArgs eventArgs)
        {
            UpdateView();
        }

        /// <summary>
        /// Writes alignment, layout and opacity inside one BeginUpdate/EndUpdate batch; listView
        /// must be non-null here.
        /// </summary>
        private void UpdateView()
        {
            listView.BeginUpdate();

            listView.BackgroundImageAlignment = CurrentBackgroundImageAlignment;
            listView.BackgroundImageLayout = CurrentBackgroundImageLayout;
            listView.BackgroundImageOpacity = CurrentBackgroundImageOpacity;

            listView.EndUpdate();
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
        /// Lays out the child controls at fixed pixel positions: alignment label and radio grid at
        /// the top, layout below them, opacity at the bottom. The drop-down is DropDownList, so
        /// only the listed enum names can be chosen. No handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            radioButtonAlignmentBottomRight = new RadioButton();
            radioButtonAlignmentBottomCenter = new RadioButton();
            radioButtonAlignmentBottomLeft = new RadioButton();
            radioButtonAlignmentMiddleRight = new RadioButton();
            radioButtonAlignmentMiddleCenter = new RadioButton();
            radioButtonAlignmentMiddleLeft = new RadioButton();
            radioButtonAlignmentTopRight = new RadioButton();
            radioButtonAlignmentTopCenter = new RadioButton();
            radioButtonAlignmentTopLeft = new RadioButton();
            label3 = new Label();
            trackBarOpacity = new TrackBar();
            label2 = new Label();
            comboBoxLayout = new ComboBox();
            label1 = new Label();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)trackBarOpacity).BeginInit();
            SuspendLayout();

            // groupBox1
            groupBox1.Controls.Add(radioButtonAlignmentBottomRight);
            groupBox1.Controls.Add(radioButtonAlignmentBottomCenter);
            groupBox1.Controls.Add(radioButtonAlignmentBottomLeft);
            groupBox1.Controls.Add(radioButtonAlignmentMiddleRight);
            groupBox1.Controls.Add(radioButtonAlignmentMiddleCenter);
            groupBox1.Controls.Add(radioButtonAlignmentMiddleLeft);
            groupBox1.Controls.Add(radioButtonAlignmentTopRight);
            groupBox1.Controls.Add(radioButtonAlignmentTopCenter);
            groupBox1.Controls.Add(radioButtonAlignmentTopLeft);
            groupBox1.Location = new Point(0, 24);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(120, 104);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;

            // radioButtonAlignmentBottomRight
            radioButtonAlignmentBottomRight.AutoSize = true;
            radioButtonAlignmentBottomRight.Location = new Point(77, 72);
            radioButtonAlignmentBottomRight.Name = "radioButtonAlignmentBottomRight";
            radioButtonAlignmentBottomRight.Size = new Size(14, 13);
            radioButtonAlignmentBottomRight.TabIndex = 8;
            radioButtonAlignmentBottomRight.TabStop = true;
            radioButtonAlignmentBottomRight.UseVisualStyleBackColor = true;

            // radioButtonAlignmentBottomCenter
            radioButtonAlignmentBottomCenter.AutoSize = true;
            radioButtonAlignmentBottomCenter.Location = new Point(53, 72);
            radioButtonAlignmentBottomCenter.Name = "radioButtonAlignmentBottomCenter";
            radioButtonAlignmentBottomCenter.Size = new Size(14, 13);
            radioButtonAlignmentBottomCenter.TabIndex = 7;
            radioButtonAlignmentBottomCenter.TabStop = true;
            radioButtonAlignmentBottomCenter.UseVisualStyleBackColor = true;

            // radioButtonAlignmentBottomLeft
            radioButtonAlignmentBottomLeft.AutoSize = true;
            radioButtonAlignmentBottomLeft.Location = new Point(29, 72);
            radioButtonAlignmentBottomLeft.Name = "radioButtonAlignmentBottomLeft";
            radioButtonAlignmentBottomLeft.Size = new Size(14, 13);
            radioButtonAlignmentBottomLeft.TabIndex = 6;
            radioButtonAlignmentBottomLeft.TabStop = true;
            radioButtonAlignmentBottomLeft.UseVisualStyleBackColor = true;

            // radioButtonAlignmentMiddleRight
            radioButtonAlignmentMiddleRight.AutoSize = true;
            radioButtonAlignmentMiddleRight.Location = new Point(77, 48);
            radioButtonAlignmentMiddleRight.Name = "radioButtonAlignmentMiddleRight";
            radioButtonAlignmentMiddleRight.Size = new Size(14, 13);
            radioButtonAlignmentMiddleRight.TabIndex = 5;
            radioButtonAlignmentMiddleRight.TabStop = true;
            radioButtonAlignmentMiddleRight.UseVisualStyleBackColor = true;

            // radioButtonAlignmentMiddleCenter
            radioButtonAlignmentMiddleCenter.AutoSize = true;
            radioButtonAlignmentMiddleCenter.Location = new Point(53, 48);
            radioButtonAlignmentMiddleCenter.Name = "radioButtonAlignmentMiddleCenter";
            radioButtonAlignmentMiddleCenter.Size = new Size(14, 13);
            radioButtonAlignmentMiddleCenter.TabIndex = 4;
            radioButtonAlignmentMiddleCenter.TabStop = true;
            radioButtonAlignmentMiddleCenter.UseVisualStyleBackColor = true;

            // radioButtonAlignmentMiddleLeft
            radioButtonAlignmentMiddleLeft.AutoSize = true;
            radioButtonAlignmentMiddleLeft.Location = new Point(29, 48);
            radioButtonAlignmentMiddleLeft.Name = "radioButtonAlignmentMiddleLeft";
            radioButtonAlignmentMiddleLeft.Size = new Size(14, 13);
            radioButtonAlignmentMiddleLeft.TabIndex = 3;
            radioButtonAlignmentMiddleLeft.TabStop = true;
            radioButtonAlignmentMiddleLeft.UseVisualStyleBackColor = true;

            // radioButtonAlignmentTopRight
            radioButtonAlignmentTopRight.AutoSize = true;
            radioButtonAlignmentTopRight.Location = new Point(77, 24);
            radioButtonAlignmentTopRight.Name = "radioButtonAlignmentTopRight";
            radioButtonAlignmentTopRight.Size = new Size(14, 13);
            radioButtonAlignmentTopRight.TabIndex = 2;
            radioButtonAlignmentTopRight.TabStop = true;
            radioButtonAlignmentTopRight.UseVisualStyleBackColor = true;

            // radioButtonAlignmentTopCenter
            radioButtonAlignmentTopCenter.AutoSize = true;
            radioButtonAlignmentTopCenter.Location = new Point(53, 24);
            radioButtonAlignmentTopCenter.Name = "radioButtonAlignmentTopCenter";
            radioButtonAlignmentTopCenter.Size = new Size(14, 13);
            radioButtonAlignmentTopCenter.TabIndex = 1;
            radioButtonAlignmentTopCenter.TabStop = true;
            radioButtonAlignmentTopCenter.UseVisualStyleBackColor = true;

            // radioButtonAlignmentTopLeft
            radioButtonAlignmentTopLeft.AutoSize = true;
            radioButtonAlignmentTopLeft.Location = new Point(29, 24);
            radioButtonAlignmentTopLeft.Name = "radioButtonAlignmentTopLeft";
            radioButtonAlignmentTopLeft.Size = new Size(14, 13);
            radioButtonAlignmentTopLeft.TabIndex = 0;
            radioButtonAlignmentTopLeft.TabStop = true;
            radioButtonAlignmentTopLeft.UseVisualStyleBackColor = true;

            // label3
            label3.FlatStyle = FlatStyle.System;
            label3.Location = new Point(0, 0);
            label3.Name = "label3";
            label3.Size = new Size(120, 23);
            label3.TabIndex = 0;
            label3.Text = "&Alignment:";

            // trackBarOpacity
            trackBarOpacity.LargeChange = 30;
            trackBarOpacity.Location = new Point(0, 240);
            trackBarOpacity.Maximum = 255;
            trackBarOpacity.Name = "trackBarOpacity";
            trackBarOpacity.Size = new Size(120, 45);
            trackBarOpacity.SmallChange = 5;
            trackBarOpacity.TabIndex = 5;
            trackBarOpacity.TickFrequency = 16;

            // label2
            label2.FlatStyle = FlatStyle.System;
            label2.Location = new Point(0, 208);
            label2.Name = "label2";
            label2.Size = new Size(120, 23);
            label2.TabIndex = 4;
            label2.Text = "&Opacity:";

            // comboBoxLayout
            comboBoxLayout.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxLayout.FlatStyle = FlatStyle.System;
            comboBoxLayout.FormattingEnabled = true;
            comboBoxLayout.Location = new Point(0, 168);
            comboBoxLayout.Name = "comboBoxLayout";
            comboBoxLayout.Size = new Size(121, 21);
            comboBoxLayout.TabIndex = 3;

            // label1
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(0, 136);
            label1.Name = "label1";
            label1.Size = new Size(120, 23);
            label1.TabIndex = 2;
            label1.Text = "&Layout:";

            // BackgroundImageOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(groupBox1);
            Controls.Add(label3);
            Controls.Add(trackBarOpacity);
            Controls.Add(label2);
            Controls.Add(comboBoxLayout);
            Controls.Add(label1);
            Name = "BackgroundImageOptionsControl";
            Size = new Size(121, 288);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)trackBarOpacity).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
