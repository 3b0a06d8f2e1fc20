/*
 * Provides a panel that edits a BetterListView's item reorder flags through five checkboxes and
 * its auto-expand delay through a numeric field limited to 0 to 5000. CurrentItemReorderOptions
 * converts between the checkbox states and a flags value, and UpdateView writes that value and the
 * delay into the list. The change handlers call UpdateView, except while the constructor applies
 * defaults under isUpdating, so the list gets a single update once initialization ends.
 */
namespace ComponentOwl.BetterListViewSamplesExplorer
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using ComponentOwl.BetterListView;

    [ToolboxItem(false)]
    internal sealed class ItemReorderOptionsControl : UserControl
    {
        private const BetterListViewItemReorderOptions DefaultItemReorderOptions = BetterListViewItemReorderOptions.None;
        private const int DefaultAutoExpandDelay = 1000;

        private readonly ComponentOwl.BetterListView.BetterListView listView;
        /// <summary>
        /// This is true only inside the list-taking constructor. Because it is readonly it cannot
        /// change after construction, so it only mutes the handlers during the initial setup.
        /// </summary>
        private readonly bool isUpdating;

        private IContainer components;
        private CheckBox checkBoxAllowCreateChild;
        private CheckBox checkBoxKeepGroups;
        private CheckBox checkBoxSameParentOnly;
        private CheckBox checkBoxKeepItemHierarchy;
        private CheckBox checkBoxAutoCollapse;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private NumericUpDown numericUpDownAutoExpandDelay;
        private Label label1;

        private BetterListViewItemReorderOptions CurrentItemReorderOptions
        {
            // Each checked box ORs in one flag. For example, AllowCreateChild and AutoCollapse
            // checked yields AllowCreateChild | AutoCollapse, and no box checked yields None.
            get
            {
                BetterListViewItemReorderOptions options = BetterListViewItemReorderOptions.None;

                if (checkBoxAllowCreateChild.Checked)
                {
                    options |= BetterListViewItemReorderOptions.AllowCreateChild;
                }

                if (checkBoxKeepGroups.Checked)
                {
                    options |= BetterListViewItemReorderOptions.KeepGroups;
                }

                if (checkBoxKeepItemHierarchy.Checked)
                {
                    options |= BetterListViewItemReorderOptions.KeepItemHierarchy;
                }

                if (checkBoxSameParentOnly.Checked)
                {
                    options |= BetterListViewItemReorderOptions.SameParentOnly;
                }

                if (checkBoxAutoCollapse.Checked)
                {
                    options |= BetterListViewItemReorderOptions.AutoCollapse;
                }

                return options;
            }
            set
            {
                // Each box is checked when its flag bit is set in value. Flags other than these
                // five are ignored, and None unchecks every box.
                checkBoxAllowCreateChild.Checked = ((value & BetterListViewItemReorderOptions.AllowCreateChild) == BetterListViewItemReorderOptions.AllowCreateChild);
                checkBoxKeepGroups.Checked = ((value & BetterListViewItemReorderOptions.KeepGroups) == BetterListViewItemReorderOptions.KeepGroups);
                checkBoxKeepItemHierarchy.Checked = ((value & BetterListViewItemReorderOptions.KeepItemHierarchy) == BetterListViewItemReorderOptions.KeepItemHierarchy);
                checkBoxSameParentOnly.Checked = ((value & BetterListViewItemReorderOptions.SameParentOnly) == BetterListViewItemReorderOptions.SameParentOnly);
                checkBoxAutoCollapse.Checked = ((value & BetterListViewItemReorderOptions.AutoCollapse) == BetterListViewItemReorderOptions.AutoCollapse);
            }
        }

        private int CurrentAutoExpandDelay
        {
            // The decimal Value is cast to int, which drops any fractional part.
            get { return (int) numericUpDownAutoExpandDelay.Value; }
            // The value must lie within 0 to 5000 as configured in InitializeComponent, or the
            // NumericUpDown setter throws.
            set { numericUpDownAutoExpandDelay.Value = value; }
        }

        public ItemReorderOptionsControl()
        {
            InitializeComponent();
        }

        public ItemReorderOptionsControl(ComponentOwl.BetterListView.BetterListView listView)
        {
            this.listView = listView;

            InitializeComponent();

            // Setting the defaults raises CheckedChanged and ValueChanged, and this flag makes
            // those handlers return early so UpdateView runs once, at the end.
            isUpdating = true;

            CurrentItemReorderOptions = DefaultItemReorderOptions;
            CurrentAutoExpandDelay = DefaultAutoExpandDelay;

            isUpdating = false;

            UpdateView();
        }

        private void CheckBoxOnCheckedChanged(object sender, EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        private void NumericUpDownAutoExpandDelayOnValueChanged(object sender, EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        private void UpdateView()
        {
            // Both settings are rewritten on every call, whichever control changed.
            listView.ItemReorderOptions = CurrentItemReorderOptions;
            listView.AutoExpandDelay = CurrentAutoExpandDelay;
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
        /// Places the five checkboxes in one group box and the delay field with its label in a
        /// second. The tab indexes follow vertical position rather than creation order, and every
        /// checkbox shares CheckBoxOnCheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            checkBoxAllowCreateChild = new CheckBox();
            checkBoxKeepGroups = new CheckBox();
            checkBoxSameParentOnly = new CheckBox();
            checkBoxKeepItemHierarchy = new CheckBox();
            checkBoxAutoCollapse = new CheckBox();
            groupBox1 = new GroupBox();
            groupBox2 = new GroupBox();
            numericUpDownAutoExpandDelay = new NumericUpDown();
            label1 = new Label();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize) numericUpDownAutoExpandDelay).BeginInit();
            SuspendLayout();

            checkBoxAllowCreateChild.FlatStyle = FlatStyle.System;
            checkBoxAllowCreateChild.Location = new Point(16, 24);
            checkBoxAllowCreateChild.Name = "checkBoxAllowCreateChild";
            checkBoxAllowCreateChild.Size = new Size(176, 24);
            checkBoxAllowCreateChild.TabIndex = 0;
            checkBoxAllowCreateChild.Text = "Allow create child items";
            checkBoxAllowCreateChild.UseVisualStyleBackColor = true;
            checkBoxAllowCreateChild.CheckedChanged += CheckBoxOnCheckedChanged;

            checkBoxKeepGroups.FlatStyle = FlatStyle.System;
            checkBoxKeepGroups.Location = new Point(16, 48);
            checkBoxKeepGroups.Name = "checkBoxKeepGroups";
            checkBoxKeepGroups.Size = new Size(176, 24);
            checkBoxKeepGroups.TabIndex = 1;
            checkBoxKeepGroups.Text = "Keep item groups";
            checkBoxKeepGroups.UseVisualStyleBackColor = true;
            checkBoxKeepGroups.CheckedChanged += CheckBoxOnCheckedChanged;

            checkBoxSameParentOnly.FlatStyle = FlatStyle.System;
            checkBoxSameParentOnly.Location = new Point(16, 96);
            checkBoxSameParentOnly.Name = "checkBoxSameParentOnly";
            checkBoxSameParentOnly.Size = new Size(176, 24);
            checkBoxSameParentOnly.TabIndex = 3;
            checkBoxSameParentOnly.Text = "Same parent only";
            checkBoxSameParentOnly.UseVisualStyleBackColor = true;
            checkBoxSameParentOnly.CheckedChanged += CheckBoxOnCheckedChanged;

            checkBoxKeepItemHierarchy.FlatStyle = FlatStyle.System;
            checkBoxKeepItemHierarchy.Location = new Point(16, 72);
            checkBoxKeepItemHierarchy.Name = "checkBoxKeepItemHierarchy";
            checkBoxKeepItemHierarchy.Size = new Size(176, 24);
            checkBoxKeepItemHierarchy.TabIndex = 2;
            checkBoxKeepItemHierarchy.Text = "Keep item hierarchy";
            checkBoxKeepItemHierarchy.UseVisualStyleBackColor = true;
            checkBoxKeepItemHierarchy.CheckedChanged += CheckBoxOnCheckedChanged;

            checkBoxAutoCollapse.FlatStyle = FlatStyle.System;
            checkBoxAutoCollapse.Location = new Point(16, 120);
            checkBoxAutoCollapse.Name = "checkBoxAutoCollapse";
            checkBoxAutoCollapse.Size = new Size(176, 24);
            checkBoxAutoCollapse.TabIndex = 4;
            checkBoxAutoCollapse.Text = "Auto collapse";
            checkBoxAutoCollapse.UseVisualStyleBackColor = true;
            checkBoxAutoCollapse.CheckedChanged += CheckBoxOnCheckedChanged;

            groupBox1.Controls.Add(checkBoxAllowCreateChild);
            groupBox1.Controls.Add(checkBoxAutoCollapse);
            groupBox1.Controls.Add(checkBoxKeepGroups);
            groupBox1.Controls.Add(checkBoxSameParentOnly);
            groupBox1.Controls.Add(checkBoxKeepItemHierarchy);
            groupBox1.FlatStyle = FlatStyle.System;
            groupBox1.Location = new Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(200, 152);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Item reorder options";

            groupBox2.Controls.Add(numericUpDownAutoExpandDelay);
            groupBox2.Controls.Add(label1);
            groupBox2.FlatStyle = FlatStyle.System;
            groupBox2.Location = new Point(0, 168);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(200, 96);
            groupBox2.TabIndex = 1;
            groupBox2.TabStop = false;
            groupBox2.Text = "Auto expand options";

            numericUpDownAutoExpandDelay.Location = new Point(16, 56);
            numericUpDownAutoExpandDelay.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            numericUpDownAutoExpandDelay.Name = "numericUpDownAutoExpandDelay";
            numericUpDownAutoExpandDelay.Size = new Size(80, 20);
            numericUpDownAutoExpandDelay.TabIndex = 1;
            numericUpDownAutoExpandDelay.ValueChanged += NumericUpDownAutoExpandDelayOnValueChanged;

            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(16, 32);
            label1.Name = "label1";
            label1.Size = new Size(176, 23);
            label1.TabIndex = 0;
            label1.Text = "Auto expand delay (ms):";

            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            Name = "ItemReorderOptionsControl";
            Size = new Size(200, 264);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            ((ISupportInitialize) numericUpDownAutoExpandDelay).EndInit();
            ResumeLayout(false);
        }
    }
}
