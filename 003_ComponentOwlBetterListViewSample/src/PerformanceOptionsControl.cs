/*
 * Fills the list with a chosen number of generated rows and times the refill. The constructor sets
 * the count box to 1000 and fills once. After that only the Fill button refills, since the count
 * box has no change handler. UpdateView clears the items, builds them into an array, adds them
 * with one AddRange inside Begin/EndUpdate and writes the elapsed milliseconds to a label.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Options panel for the performance sample: the item count and a button that refills the list
    /// and reports the time taken.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class PerformanceOptionsControl : UserControl
    {
        private const int DefaultItemCount = 1000;

        private readonly BetterListView.BetterListView listView;

        private IContainer components;
        private Label label1;
        private NumericUpDown numericUpDownItemCount;
        private Button buttonFill;
        private Label labelElapsed;

        public PerformanceOptionsControl()
        {
            InitializeComponent();
        }

        public PerformanceOptionsControl(BetterListView.BetterListView listView)
        {
            this.listView = listView;

            InitializeComponent();

            CurrentItemCount = DefaultItemCount;

            UpdateView();
        }

        private int CurrentItemCount
        {
            get
            {
                // The box allows 1 to 100000 in steps of 1000, so the cast to int never overflows
                // and count is never zero.
                return (int)numericUpDownItemCount.Value;
            }
            set
            {
                numericUpDownItemCount.Value = value;
            }
        }

        private void ButtonFillOnClick(object sender,
                                       EventArgs eventArgs)
        {
            UpdateView();
        }

        /// <summary>
        /// Replaces the items in one update: the time includes creating the items, adding them and
        /// the layout done by EndUpdate.
        /// </summary>
        private void UpdateView()
        {
            int count = CurrentItemCount;
            // The stopwatch starts before Clear, so the time for removing the old items is
            // included in the reported time.
            Stopwatch stopwatch = Stopwatch.StartNew();

            listView.BeginUpdate();

            listView.Items.Clear();

            var items = new BetterListViewItem[count];
            for (int i = 0; i < count; i++)
            {
                int number = i + 1;
                // Each row has four cells; for example, i = 254 gives number 255 and the cells
                // "Item 255", "255", "0xFF" and "odd". The hex cell uses the invariant culture,
                // the others the current culture.
                items[i] = new BetterListViewItem(new[] { "Item " + number.ToString(CultureInfo.CurrentCulture), number.ToString(CultureInfo.CurrentCulture), "0x" + number.ToString("X", CultureInfo.InvariantCulture), (number % 2 == 0) ? "even" : "odd" });
            }

            listView.Items.AddRange(items);

            listView.EndUpdate();

            stopwatch.Stop();

            // N0 groups thousands without decimals, giving for example "1,000 items filled in 12
            // ms." under an English culture.
            labelElapsed.Text = string.Format(CultureInfo.CurrentCulture, "{0:N0} items filled in {1:N0} ms.", count, stopwatch.ElapsedMilliseconds);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            numericUpDownItemCount = new NumericUpDown();
            buttonFill = new Button();
            labelElapsed = new Label();
            ((ISupportInitialize)numericUpDownItemCount).BeginInit();
            SuspendLayout();

            // label1
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(184, 23);
            label1.TabIndex = 0;
            label1.Text = "Item count:";

            // numericUpDownItemCount
            numericUpDownItemCount.Increment = 1000;
            numericUpDownItemCount.Location = new Point(0, 24);
            numericUpDownItemCount.Maximum = 100000;
            numericUpDownItemCount.Minimum = 1;
            numericUpDownItemCount.Name = "numericUpDownItemCount";
            numericUpDownItemCount.Size = new Size(96, 20);
            numericUpDownItemCount.TabIndex = 1;
            numericUpDownItemCount.ThousandsSeparator = true;

            // buttonFill
            buttonFill.FlatStyle = FlatStyle.System;
            buttonFill.Location = new Point(104, 22);
            buttonFill.Name = "buttonFill";
            buttonFill.Size = new Size(80, 24);
            buttonFill.TabIndex = 2;
            buttonFill.Text = "Fill";
            buttonFill.UseVisualStyleBackColor = true;
            buttonFill.Click += ButtonFillOnClick;

            // labelElapsed
            labelElapsed.FlatStyle = FlatStyle.System;
            labelElapsed.Location = new Point(0, 56);
            labelElapsed.Name = "labelElapsed";
            labelElapsed.Size = new Size(184, 40);
            labelElapsed.TabIndex = 3;

            // PerformanceOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(labelElapsed);
            Controls.Add(buttonFill);
            Controls.Add(numericUpDownItemCount);
            Controls.Add(label1);
            Name = "PerformanceOptionsControl";
            Size = new Size(184, 96);
            ((ISupportInitialize)numericUpDownItemCount).EndInit();
            ResumeLayout(false);
        }
    }
}
