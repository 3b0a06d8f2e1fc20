/*
 * Binds one of four in-memory data stores to both the list and the grid of the shared content
 * control, and switches how the list's columns are bound. The constructor builds every store up
 * front and selects the defaults while isUpdating is set, so no binding happens there. The first
 * binding comes from the sample's explicit UpdateView call, and later ones from the combo box and
 * radio button handlers. Each UpdateView reads the current selections through
 * CurrentDataSourceType and CurrentAutomaticColumns, picks the store with GetDataSource, and
 * rebuilds the list's columns before rebinding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Options panel for the data binding sample: the data store bound to both controls and the
    /// column binding method. Each store is created once, so edits survive switching stores.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class DataBindOptionsControl : UserControl
    {
        /// <summary>
        /// Casts to combo index 1, "List of persons", so the panel opens on the Person list.
        /// </summary>
        private const DataSourceType DefaultDataSourceType = DataSourceType.ListPerson;
        private const bool DefaultAutomaticColumns = true;

        private readonly DataBindContentControl contentControl;

        /// <summary>
        /// The four stores are built once and only swapped in and out, so they keep their state
        /// between selections.
        /// </summary>
        private readonly string[] customList;
        private readonly List<Person> listPerson;
        private readonly DataTable dataTable;
        private readonly DataView dataView;

        /// <summary>
        /// Set while the defaults are being applied, so the handlers skip UpdateView; the sample
        /// calls UpdateView once it has answered GetDataSourceType.
        /// </summary>
        private bool isUpdating;

        private IContainer components;
        private Label label1;
        private ComboBox comboBoxDataSource;
        private GroupBox groupBox1;
        private RadioButton radioButtonColumnsAutomatic;
        private RadioButton radioButtonColumnsCustom;

        /// <summary>
        /// Builds only the child controls; contentControl and the stores stay null, so only the
        /// other constructor prepares the panel for UpdateView.
        /// </summary>
        public DataBindOptionsControl()
        {
            InitializeComponent();
        }

        public DataBindOptionsControl(DataBindContentControl contentControl)
        {
            this.contentControl = contentControl;

            // InitializeComponent already wires the event handlers, so the default selections made
            // below raise events that must be ignored through isUpdating.
            InitializeComponent();

            // Holds the same five names as the Person list and the tables, so every store shows
            // the same people.
            customList = new[] { "Alice Parker", "Bob Hudson", "Carol Jennings", "David Moore", "Eve Sanders" };

            listPerson = new List<Person>
            {
                new Person { Name = "Alice Parker", Age = 34, Gender = PersonGender.Female },
                new Person { Name = "Bob Hudson", Age = 45, Gender = PersonGender.Male },
                new Person { Name = "Carol Jennings", Age = 28, Gender = PersonGender.Female },
                new Person { Name = "David Moore", Age = 52, Gender = PersonGender.Male },
                new Person { Name = "Eve Sanders", Age = 61, Gender = PersonGender.Female }
            };

            // The DataView gets a table of its own, so the DataTable and DataView stores are
            // independent of each other.
            dataTable = CreateDataTable();
            dataView = new DataView(CreateDataTable());

            isUpdating = true;

            comboBoxDataSource.BeginUpdate();
            // Item indices match DataSourceType values in declaration order.
            comboBoxDataSource.Items.AddRange(new object[] { "Array of strings", "List of persons", "DataTable", "DataView" });
            comboBoxDataSource.EndUpdate();

            // Setting SelectedIndex raises SelectedIndexChanged, which returns at once because
            // isUpdating is still true.
            CurrentDataSourceType = DefaultDataSourceType;
            CurrentAutomaticColumns = DefaultAutomaticColumns;

            isUpdating = false;
        }

        public DataSourceType CurrentDataSourceType
        {
            get
            {
                // A SelectedIndex of -1, when nothing is selected, becomes a value outside the
                // enum, which GetDataSource maps to the DataView.
                return (DataSourceType)comboBoxDataSource.SelectedIndex;
            }
            private set
            {
                comboBoxDataSource.SelectedIndex = (int)value;
            }
        }

        private bool CurrentAutomaticColumns
        {
            get
            {
                return radioButtonColumnsAutomatic.Checked;
            }
            set
            {
                // Both buttons are set explicitly, because setting one of them to false does not
                // check the other.
                radioButtonColumnsAutomatic.Checked = value;
                radioButtonColumnsCustom.Checked = !value;
            }
        }

        /// <summary>
        /// Binds the chosen store to the list and the grid. With custom column binding the list gets
        /// its own columns, bound by member name.
        /// </summary>
        public void UpdateView()
        {
            object dataSource = GetDataSource(CurrentDataSourceType);
            BetterListView.BetterListView listView = contentControl.ControlListView;

            listView.BeginUpdate();

            // The list is unbound and emptied first, so the old columns go before the new data
            // comes in.
            listView.DataSource = null;
            listView.Clear();
            // Set before DataSource is assigned. With automatic binding no columns are added here,
            // so the list gets no columns from this method.
            listView.DataBindColumns = CurrentAutomaticColumns;

            if (!CurrentAutomaticColumns)
            {
                if (CurrentDataSourceType == DataSourceType.CustomList)
                {
                    // An array of strings has no members; each string is the item text. Custom
                    // columns are sortable like the generated ones.
                    listView.Columns.Add("Name", 160).Style = BetterListViewColumnHeaderStyle.Sortable;
                }
                else
                {
                    // Each DisplayMember matches both a Person property and a DataTable column
                    // name, so one set of headers serves the list, the table and the view.
                    listView.Columns.AddRange(new[]
                    {
                        new BetterListViewColumnHeader("Name", 160) { DisplayMember = "Name", Style = BetterListViewColumnHeaderStyle.Sortable },
                        new BetterListViewColumnHeader("Age", 64) { DisplayMember = "Age", Style = BetterListViewColumnHeaderStyle.Sortable },
                        new BetterListViewColumnHeader("Gender", 96) { DisplayMember = "Gender", Style = BetterListViewColumnHeaderStyle.Sortable }
                    });
                }
            }

            // Both controls receive the same store object, not a copy, so they show the same data.
            listView.DataSource = dataSource;

            listView.EndUpdate();

            contentControl.ControlDataGridView.DataSource = dataSource;
        }

        /// <summary>
        /// Each call builds a new table, so the DataTable store and the table behind the DataView
        /// never share rows. Gender is stored as text here, unlike the enum on Person.
        /// </summary>
        private static DataTable CreateDataTable()
        {
            var table = new DataTable("Persons");

            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Age", typeof(int));
            table.Columns.Add("Gender", typeof(string));

            table.Rows.Add("Alice Parker", 34, "Female");
            table.Rows.Add("Bob Hudson", 45, "Male");
            table.Rows.Add("Carol Jennings", 28, "Female");
            table.Rows.Add("David Moore", 52, "Male");
            table.Rows.Add("Eve Sanders", 61, "Female");

            return table;
        }

        private object GetDataSource(DataSourceType dataSourceType)
        {
            switch (dataSourceType)
            {
                case DataSourceType.CustomList:
                    return customList;

                case DataSourceType.ListPerson:
                    return listPerson;

                case DataSourceType.DataTable:
                    return dataTable;

                // Any other value, including an undefined one cast from index -1, yields the
                // DataView.
                default:
                    return dataView;
            }
        }

        private void ComboBoxDataSourceOnSelectedIndexChanged(object sender,
                                                              EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

            UpdateView();
        }

        /// <summary>
        /// Clicking the button that is already checked also reaches UpdateView and rebinds with
        /// unchanged settings.
        /// </summary>
        private void RadioButtonColumnsOnClick(object sender,
                                               EventArgs eventArgs)
        {
            if (isUpdating)
            {
                return;
            }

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
        /// Designer-style layout: a label, a drop-down-only combo box, and a group box holding the
        /// two radio buttons, with layout suspended until every child has been added.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            comboBoxDataSource = new ComboBox();
            groupBox1 = new GroupBox();
            radioButtonColumnsAutomatic = new RadioButton();
            radioButtonColumnsCustom = new RadioButton();
            groupBox1.SuspendLayout();
            SuspendLayout();

            // label1
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Size = new Size(184, 23);
            label1.TabIndex = 0;
            label1.Text = "Data source:";

            // comboBoxDataSource
            comboBoxDataSource.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxDataSource.FlatStyle = FlatStyle.System;
            comboBoxDataSource.FormattingEnabled = true;
            comboBoxDataSource.Location = new Point(0, 24);
            comboBoxDataSource.Name = "comboBoxDataSource";
            comboBoxDataSource.Size = new Size(184, 21);
            comboBoxDataSource.TabIndex = 1;
            comboBoxDataSource.SelectedIndexChanged += ComboBoxDataSourceOnSelectedIndexChanged;

            // groupBox1
            groupBox1.Controls.Add(radioButtonColumnsCustom);
            groupBox1.Controls.Add(radioButtonColumnsAutomatic);
            groupBox1.FlatStyle = FlatStyle.System;
            groupBox1.Location = new Point(0, 56);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(184, 80);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Column binding method";

            // radioButtonColumnsAutomatic
            radioButtonColumnsAutomatic.FlatStyle = FlatStyle.System;
            radioButtonColumnsAutomatic.Location = new Point(16, 20);
            radioButtonColumnsAutomatic.Name = "radioButtonColumnsAutomatic";
            radioButtonColumnsAutomatic.Size = new Size(160, 24);
            radioButtonColumnsAutomatic.TabIndex = 0;
            radioButtonColumnsAutomatic.Text = "Automatic";
            radioButtonColumnsAutomatic.UseVisualStyleBackColor = true;
            radioButtonColumnsAutomatic.Click += RadioButtonColumnsOnClick;

            // radioButtonColumnsCustom
            radioButtonColumnsCustom.FlatStyle = FlatStyle.System;
            radioButtonColumnsCustom.Location = new Point(16, 48);
            radioButtonColumnsCustom.Name = "radioButtonColumnsCustom";
            radioButtonColumnsCustom.Size = new Size(160, 24);
            radioButtonColumnsCustom.TabIndex = 1;
            radioButtonColumnsCustom.Text = "Custom";
            radioButtonColumnsCustom.UseVisualStyleBackColor = true;
            radioButtonColumnsCustom.Click += RadioButtonColumnsOnClick;

            // DataBindOptionsControl
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(groupBox1);
            Controls.Add(comboBoxDataSource);
            Controls.Add(label1);
            Name = "DataBindOptionsControl";
            Size = new Size(184, 136);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
