/*
 * Binds a BetterListView and a DataGridView to one data source and keeps the bound collection in
 * step with what the user does in the list. On each action the GetDataSourceType event reports
 * what the source is: a string array, a List of Person, a DataTable or DataView, or another IList.
 * Every handler branches on that answer and casts listView.DataSource to match. Sorting, drag
 * reordering, adding and removing rewrite the underlying collection, and then the CurrencyManager
 * taken from the list's BindingContext is refreshed so that both views re-read it. Label edits are
 * validated or mirrored into the grid, and the editor for each column is supplied through
 * RequestEmbeddedControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.BetterListView.Collections;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /*
     * This shows binding of Better ListView into 3 different data stores:
     * 
     * - One-dimensional array of elements.
     * - List of objects derived from IList.
     * - DataTable or DataView.
     *  
     * Sub items can be edited on any column, not only the first one.
     * For this purpose custom embedded controls are provided for label editing.
     *  
     * Items can be reordered by drag and drop; the items are then moved inside the bound collection as well.
     *
     * After sorting, the bound collection is sorted the same way and
     * the '.Refresh()' method of the CurrencyManager is called to update the binding.
     *
     * There are two separate publicly accessible controls. 
     * The first is the BetterListView, second is the standard .NET DataGridView.
     * Both are bound to the same data-store and should remain synchronized.
     *
     * In this sample embedded controls are provided as callbacks. 
     */

    #region Data Bind Content Control

    [ToolboxItem(false)]
    internal sealed class DataBindContentControl : UserControl
    {
        /// <summary>
        /// The handlers read listView.DataSource on every event, so a host using this property must
        /// give the list its data source before the user can interact with it.
        /// </summary>
        public BetterListView.BetterListView ControlListView
        {
            get { return listView; }
        }

        public DataGridView ControlDataGridView
        {
            get { return dataGridView; }
        }

        /// <summary>
        /// The handlers raise this event without a null check, so a subscriber must be attached
        /// before any list or button event fires. The value it returns decides how DataSource is
        /// cast.
        /// </summary>
        public event GetDataSourceTypeDelegate GetDataSourceType;

        public DataBindContentControl()
        {
            InitializeComponent();

            // In the designer the constructor returns here, before any handlers are wired, so the
            // design surface never raises GetDataSourceType.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            listView.FullRowSelect = true;
            listView.HideSelection = false;
            listView.ItemReorderMode = BetterListViewItemReorderMode.CheckTargetBetweenItems;
            listView.LabelEditActivation = BetterListViewLabelEditActivation.ActiveHotTrackSubItem;
            // With both modes set to the callback, item edits and sub-item edits both use the
            // editor returned by BetterListViewOnRequestEmbeddedControl.
            listView.LabelEditModeItems = BetterListViewLabelEditMode.CustomEmbeddedControlsCallback;
            listView.LabelEditModeSubItems = BetterListViewLabelEditMode.CustomEmbeddedControlsCallback;
            listView.SortVirtual = true;
            listView.View = BetterListViewView.Details;

            listView.AfterItemSort += BetterListViewOnAfterItemSort;
            listView.AfterLabelEdit += BetterListViewOnAfterLabelEdit;
            listView.AfterLabelEditCancel += BetterListViewOnAfterLabelEditCancel;
            listView.ColumnReordered += BetterListViewOnColumnReordered;
            listView.ItemReorder += BetterListViewOnItemReorder;
            listView.SelectedItemsChanged += BetterListViewOnSelectedItemsChanged;
            listView.RequestEmbeddedControl += BetterListViewOnRequestEmbeddedControl;
        }

        #region Event Handling

        /// <summary>
        /// Copies the list's current sort order into the data source itself, using one of three
        /// strategies. The Refresh at the end makes the binding re-read the reordered source.
        /// </summary>
        private void BetterListViewOnAfterItemSort(object sender, BetterListViewAfterItemSortEventArgs eventArgs)
        {
            DataSourceType dataSourceType = GetDataSourceType();
            if (dataSourceType == DataSourceType.CustomList)
            {
                // Sort collection of items by using IComparer.
                var items = (string[]) listView.DataSource;
                // The array is sorted through a copy and then written back into the same array, so
                // the DataSource reference and its length stay unchanged.
                var itemsCopy = new string[items.Length];
                items.CopyTo(itemsCopy, 0);
                var listViewItems = new BetterListViewItem[itemsCopy.Length];
                listView.Items.CopyTo(listViewItems, 0);

                var itemComparer = listView.ItemComparer;
                // The comparer is loaded with the current sort columns before it is used for
                // comparisons.
                itemComparer.SetSortList(listView.SortList, listView.Columns, true);

                // Array.Sort uses the list items as keys and applies the same permutation to
                // itemsCopy. For example, with items ["b","a"] and an ascending sort on the first
                // column, the keys swap and itemsCopy becomes ["a","b"].
                Array.Sort(listViewItems, itemsCopy, itemComparer);
                // Call 'CopyTo' because we should not break array size.
                itemsCopy.CopyTo(items, 0);
            }
            else if (dataSourceType == DataSourceType.DataTable || dataSourceType == DataSourceType.DataView)
            {
                // Sort collection of items by using DataView.
                DataView dataView = dataSourceType == DataSourceType.DataView
                    ? (DataView) listView.DataSource
                    : ((DataTable) listView.DataSource).DefaultView;

                // Builds a DataView sort expression such as "Name ASC, Age DESC". Each column
                // contributes its ValueMember, or its DisplayMember when ValueMember is empty, and
                // a comma is added only before the second and later terms. An empty sort list
                // yields an empty string.
                var sortString = new System.Text.StringBuilder();
                foreach (var sortInfo in listView.SortList)
                {
                    var column = listView.Columns[sortInfo.ColumnIndex];
                    sortString.AppendFormat("{0}{1} {2}", sortString.Length == 0 ? string.Empty : ", ",
                        !string.IsNullOrEmpty(column.ValueMember) ? column.ValueMember : column.DisplayMember,
                        sortInfo.OrderAscending ? "ASC" : "DESC");
                }
                // Only the view is sorted here. For a DataTable source its DefaultView is sorted,
                // and the table's rows keep their stored order.
                dataView.Sort = sortString.ToString();
            }
            else
            {
                // Sort collection of items by using IComparer.
                var items = (IList) listView.DataSource;
                var listViewItems = new BetterListViewItem[items.Count];
                var itemsCopy = new object[items.Count];
                listView.Items.CopyTo(listViewItems, 0);
                items.CopyTo(itemsCopy, 0);

                var itemComparer = listView.ItemComparer;
                itemComparer.SetSortList(listView.SortList, listView.Columns, true);

                Array.Sort(listViewItems, itemsCopy, itemComparer);
                // The list is cleared and refilled in sorted order so that the same IList instance
                // stays bound.
                items.Clear();
                foreach (object itemCopy in itemsCopy)
                {
                    items.Add(itemCopy);
                }
            }

            // It's necessary to refresh binding.
            ((CurrencyManager) listView.BindingContext[listView.DataSource]).Refresh();
        }

        /// <summary>
        /// Mirrors a committed edit into the grid. Every cell of the edited row is repainted, up to
        /// the smaller of the sub-item count and the grid's column count, so neither index runs
        /// past its range. The item's index is used directly as the grid row index.
        /// </summary>
        private void BetterListViewOnAfterLabelEdit(object sender, BetterListViewLabelEditEventArgs eventArgs)
        {
            // A cancelled edit changed nothing, so there is nothing to mirror.
            if (eventArgs.CancelEdit) return;

            // After value is updated, update cells of the DataGridView.
            int localItemIndex = eventArgs.SubItem.Item.Index;
            for (int i = 0; i < Math.Min(eventArgs.SubItem.Item.SubItems.Count, dataGridView.ColumnCount); i++)
            {
                dataGridView.UpdateCellValue(i, localItemIndex);
            }
        }

        /// <summary>
        /// Applies only to DataView sources. It converts the edited text to the DataType of the
        /// table column at the sub-item's index and cancels the edit if the conversion throws. For
        /// example, typing "abc" into an Int32 column makes the converter throw, so the warning is
        /// shown. The table's column order must therefore match the list's column order.
        /// </summary>
        private void BetterListViewOnAfterLabelEditCancel(object sender, BetterListViewLabelEditEventArgs eventArgs)
        {
            if (GetDataSourceType() != DataSourceType.DataView) return;

            // Validate string value before committing.
            Type subItemType = ((DataView) listView.DataSource).Table.Columns[eventArgs.SubItem.Index].DataType;

            TypeConverter typeConverter = TypeDescriptor.GetConverter(subItemType);
            try
            {
                // The converted value is discarded, because the call serves only as a check.
                typeConverter.ConvertFromString(eventArgs.Label);
            }
            catch
            {
                MessageBox.Show("Provided value is not valid.", "Label Edit", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                eventArgs.CancelEdit = true;
            }
        }

        private void BetterListViewOnColumnReordered(object sender,
            BetterListViewColumnReorderedEventArgs eventArgs)
        {
            // This only warns the user; the reorder itself is not undone here.
            if (listView.DataBindColumns)
            {
                MessageBox.Show(
                    string.Format("Cannot reorder bound columns."+Environment.NewLine+"Set 'Column binding mehtod' to 'Custom' for sorting."), "Column Reorder", 
                MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Rebuilds the bound collection in the order produced by the drag. Binding is suspended
        /// and the list's updates are batched while the collection is half rebuilt, and the binding
        /// is resumed and refreshed at the end.
        /// </summary>
        private void BetterListViewOnItemReorder(object sender, BetterListViewItemReorderEventArgs eventArgs)
        {
            var currencyManager = (CurrencyManager) listView.BindingContext[listView.DataSource];
            currencyManager.SuspendBinding();
            listView.BeginUpdate();

            // Collecting the dragged indices into a set makes each index count once. The moved
            // items are inserted in the order in which this set enumerates them.
            var sourceItemIndices = new Set<int>();
            foreach (BetterListViewItem sourceItem in eventArgs.SourceItems)
                sourceItemIndices.Add(sourceItem.Index);

            DataSourceType dataSourceType = GetDataSourceType();
            if (dataSourceType == DataSourceType.CustomList)
            {
                var items = (string[]) listView.DataSource;
                var itemsCopy = new string[items.Length];
                items.CopyTo(itemsCopy, 0);

                int insertIndices = 0;
                // The loop runs up to and including the length, so a drop after the last item (a
                // target equal to the length) still gets its insertion. For example, with
                // [A,B,C,D] and A dragged to target 3: A is skipped, B and C move up, A is written
                // at 2 and D at 3, giving [B,C,A,D]. Each element is written once, so the array's
                // size is kept.
                for (int localInsertIndices = 0; localInsertIndices <= items.Length; localInsertIndices++)
                {
                    // Copy source items to target position.
                    if (localInsertIndices == eventArgs.TargetAddress.Index)
                    {
                        foreach (int sourceItemIndex in sourceItemIndices)
                        {
                            // Values are read from itemsCopy, so overwriting positions in items
                            // does not lose entries that have not been read yet.
                            items[insertIndices] = itemsCopy[sourceItemIndex];
                            insertIndices++;
                        }
                    }

                    // Copy all items except for removed.
                    if (localInsertIndices < items.Length && !sourceItemIndices.Contains(localInsertIndices))
                    {
                        items[insertIndices] = itemsCopy[localInsertIndices];
                        insertIndices++;
                    }
                }
            }
            else if (dataSourceType == DataSourceType.DataTable || dataSourceType == DataSourceType.DataView)
            {
                DataTable dataTable = dataSourceType == DataSourceType.DataView
                    ? ((DataView) listView.DataSource).Table
                    : (DataTable) listView.DataSource;

                // Copy source items
                var itemsCopyList = new List<DataRow>(dataTable.Rows.Count);
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // Detached copies are made with NewRow and a copied ItemArray because the
                    // table is cleared next. The original DataRow objects are not re-added.
                    DataRow itemCopy = dataTable.NewRow();
                    itemCopy.ItemArray = dataTable.Rows[i].ItemArray;
                    itemsCopyList.Add(itemCopy);
                }
                // Perform move
                dataTable.Rows.Clear();
                // The merge here follows the same scheme as the array branch, but it appends rows
                // to the emptied table instead of writing by index.
                for (int localInsertIndices = 0; localInsertIndices <= itemsCopyList.Count; localInsertIndices++)
                {
                    // Copy source items to target position.
                    if (localInsertIndices == eventArgs.TargetAddress.Index)
                    {
                        foreach (int sourceItemIndex in sourceItemIndices)
                        {
                            dataTable.Rows.Add(itemsCopyList[sourceItemIndex]);
                        }
                    }

                    // Copy all items except for removed.
                    if (localInsertIndices < itemsCopyList.Count &&
                        !sourceItemIndices.Contains(localInsertIndices))
                    {
                        dataTable.Rows.Add(itemsCopyList[localInsertIndices]);
                    }
                }
            }
            else
            {
                // Any other IList is snapshotted and cleared, then refilled by appending in the
                // merged order.
                var items = (IList) listView.DataSource;
                var itemsCopy = new object[items.Count];
                // Get copy of items.
                items.CopyTo(itemsCopy, 0);
                // Remove all items.
                items.Clear();
                // Perform move
                for (int localInsertIndices = 0; localInsertIndices <= itemsCopy.Length; localInsertIndices++)
                {
                    // Copy source items to target position.
                    if (localInsertIndices == eventArgs.TargetAddress.Index)
                    {
                        foreach (int sourceItemIndex in sourceItemIndices)
                        {
                            items.Add(itemsCopy[sourceItemIndex]);
                        }
                    }

                    // Copy all items except for removed.
                    if (localInsertIndices < itemsCopy.Length && !sourceItemIndices.Contains(localInsertIndices))
                    {
                        items.Add(itemsCopy[localInsertIndices]);
                    }
                }
            }

            // The binding is resumed before Refresh so that the refresh reaches the bound controls
            // and they reload the new order.
            currencyManager.ResumeBinding();
            currencyManager.Refresh();

            listView.EndUpdate();
        }

        private void BetterListViewOnSelectedItemsChanged(object sender,
            BetterListViewSelectedItemsChangedEventArgs eventArgs)
        {
            // The remove button is enabled only while at least one item is selected.
            buttonRemoveListView.Enabled = eventArgs.SelectedItemsNew.Count != 0;
        }

        /// <summary>
        /// Chooses the editor for each sub-item. For the string array only the first column gets a
        /// text box, and every other column receives null. For the Person list the choice is made
        /// by the column's DisplayMember: Name gets a text box, Age a fixed drop-down, and Gender a
        /// drop-down of the enum names. Every other source and column gets a text box.
        /// </summary>
        private IBetterListViewEmbeddedControl BetterListViewOnRequestEmbeddedControl(object sender,
            BetterListViewRequestEmbeddedControlEventArgs eventArgs)
        {
            DataSourceType dataSourceType = GetDataSourceType();
            if (dataSourceType == DataSourceType.CustomList)
            {
                if (eventArgs.SubItem.Index == 0) return new BetterListViewTextBoxEmbeddedControl();
                return null;
            }
            if (dataSourceType == DataSourceType.ListPerson)
            {
                // If there is a list - check for a property.
                string memberName = listView.Columns[eventArgs.SubItem.Index].DisplayMember;
                if (memberName.Equals("Name", StringComparison.Ordinal))
                {
                    return new BetterListViewTextBoxEmbeddedControl();
                }
                if (memberName.Equals("Age", StringComparison.Ordinal))
                {
                    var comboBox = new BetterListViewComboBoxEmbeddedControl {DropDownStyle = ComboBoxStyle.DropDownList};
                    // Resize combo to smaller width.
                    comboBox.MaximumSize = new Size(64, comboBox.Height);
                    comboBox.BeginUpdate();
                    // The bound is inclusive, so the list holds the 61 ages from 20 to 80.
                    for (int i = 20; i <= 80; i++)
                    {
                        comboBox.Items.Add(i);
                    }
                    comboBox.EndUpdate();
                    return comboBox;
                }
                if (memberName.Equals("Gender", StringComparison.Ordinal))
                {
                    var comboBox = new BetterListViewComboBoxEmbeddedControl {DropDownStyle = ComboBoxStyle.DropDownList};
                    comboBox.BeginUpdate();
                    foreach (string genderName in Enum.GetNames(typeof(PersonGender)))
                    {
                        comboBox.Items.Add(genderName);
                    }
                    comboBox.EndUpdate();
                    return comboBox;
                }
                return new BetterListViewTextBoxEmbeddedControl();
            }
            return new BetterListViewTextBoxEmbeddedControl();
        }

        private void DataGridViewOnCellEndEdit(object sender, DataGridViewCellEventArgs eventArgs)
        {
            // It's necessary to refresh binding: after the grid ends its own key handling, as
            // Mono's grid fails when its rows are reset while Enter moves to the next row.
            BeginInvoke(new MethodInvoker(((CurrencyManager) listView.BindingContext[listView.DataSource]).Refresh));
        }

        /// <summary>
        /// Appends a blank record and opens it for editing. A string array cannot grow, so it is
        /// refused. A Person goes into the List of Person, and a DataView source receives its new
        /// row through the underlying table. Sources of any other type reach the exception.
        /// </summary>
        private void ButtonAddListViewOnClick(object sender, EventArgs e)
        {
            DataSourceType dataSourceType = GetDataSourceType();
            if (dataSourceType == DataSourceType.CustomList)
            {
                MessageBox.Show("Cannot add new items in a fixed-size array.", "Add Row", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }
            object newRow;
            if (dataSourceType == DataSourceType.ListPerson)
            {
                newRow = new Person();
                ((List<Person>) listView.DataSource).Add((Person) newRow);
            }
            else if (dataSourceType == DataSourceType.DataTable || dataSourceType == DataSourceType.DataView)
            {
                DataTable dataTable = dataSourceType == DataSourceType.DataTable
                    ? (DataTable) listView.DataSource
                    : ((DataView) listView.DataSource).Table;
                newRow = dataTable.NewRow();
                dataTable.Rows.Add((DataRow) newRow);
            }
            else
            {
                throw new ApplicationException(string.Format("Unknown data source: '{0}'.", dataSourceType));
            }

            // It's necessary to refresh binding.
            var currencyManager = (CurrencyManager) listView.BindingContext[listView.DataSource];
            currencyManager.Refresh();
            // Moves to the new row, wherever a sorted view placed it, so that BeginEdit opens it.
            for (int index = 0; index < currencyManager.Count; index++)
            {
                object row = currencyManager.List[index];
                // Table-backed sources expose DataRowView wrappers through the CurrencyManager, so
                // the new row is matched by reference either directly or through the wrapper's
                // Row.
                if (row == newRow || (row is DataRowView && ((DataRowView) row).Row == newRow))
                {
                    currencyManager.Position = index;
                }
            }

            // The list is focused first so that the edit starts in the list and not in the button
            // that was clicked.
            listView.Focus();
            listView.BeginEdit();
        }

        /// <summary>
        /// Removes the selected records through the CurrencyManager and then reselects a nearby
        /// row.
        /// </summary>
        private void ButtonRemoveListViewOnClick(object sender, EventArgs eventArgs)
        {
            if (GetDataSourceType() == DataSourceType.CustomList)
            {
                MessageBox.Show("Cannot remove items from a fixed-size array.", "Remove Row", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            var currencyManager = (CurrencyManager) listView.BindingContext[listView.DataSource];
            BetterListViewSelectedIndexCollection selectedIndices = listView.SelectedIndices;
            int targetSelectedIndex;
            // Records the index to select afterwards: the binding position when position binding
            // is on, otherwise the first selected index, or 0 when nothing is selected.
            if (listView.DataBindPosition)
                targetSelectedIndex = currencyManager.Position;
            else
            {
                targetSelectedIndex = selectedIndices.Count != 0 ? selectedIndices[0] : 0;
            }

            currencyManager.SuspendBinding();
            listView.BeginUpdate();
            // Removal runs from the last selected index to the first. With indices in ascending
            // order, such as {1,3}, row 3 is removed before row 1, so index 1 still refers to the
            // same row.
            for (int i = selectedIndices.Count - 1; i >= 0; i--)
            {
                currencyManager.RemoveAt(selectedIndices[i]);
            }
            listView.EndUpdate();
            currencyManager.ResumeBinding();

            currencyManager.Refresh();

            // Clamps the selection to the shrunk list. An emptied list yields -1, which selects
            // nothing.
            targetSelectedIndex = Math.Min(targetSelectedIndex, currencyManager.Count - 1);
            if (listView.DataBindPosition)
            {
                currencyManager.Position = targetSelectedIndex;
            }
            else
            {
                // An empty array clears the selection when the list has become empty.
                listView.SelectedIndices.Set(targetSelectedIndex >= 0 ? new[] {targetSelectedIndex} : new int[0]);
            }
        }

        #endregion

        #region Component Designer generated code.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBindContentControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.buttonAddListView = new System.Windows.Forms.Button();
            this.buttonRemoveListView = new System.Windows.Forms.Button();
            this.listView = new ComponentOwl.BetterListView.BetterListView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(448, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bound Better ListView";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(0, 296);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(512, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Bound DataGridView";
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(0, 328);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(512, 240);
            this.dataGridView.TabIndex = 3;
            this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewOnCellEndEdit);
            // 
            // buttonAddListView
            // 
            this.buttonAddListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddListView.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddListView.Image")));
            this.buttonAddListView.Location = new System.Drawing.Point(456, 0);
            this.buttonAddListView.Name = "buttonAddListView";
            this.buttonAddListView.Size = new System.Drawing.Size(24, 24);
            this.buttonAddListView.TabIndex = 4;
            this.buttonAddListView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAddListView.UseVisualStyleBackColor = true;
            this.buttonAddListView.Click += new System.EventHandler(this.ButtonAddListViewOnClick);
            // 
            // buttonRemoveListView
            // 
            this.buttonRemoveListView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveListView.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemoveListView.Image")));
            this.buttonRemoveListView.Location = new System.Drawing.Point(488, 0);
            this.buttonRemoveListView.Name = "buttonRemoveListView";
            this.buttonRemoveListView.Size = new System.Drawing.Size(24, 24);
            this.buttonRemoveListView.TabIndex = 6;
            this.buttonRemoveListView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRemoveListView.UseVisualStyleBackColor = true;
            this.buttonRemoveListView.Click += new System.EventHandler(this.ButtonRemoveListViewOnClick);
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Location = new System.Drawing.Point(0, 32);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(512, 248);
            this.listView.TabIndex = 1;
            // 
            // DataBindContentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonRemoveListView);
            this.Controls.Add(this.buttonAddListView);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Name = "DataBindContentControl";
            this.Size = new System.Drawing.Size(512, 568);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Instance private fields

        private IContainer components;
        private ComponentOwl.BetterListView.BetterListView listView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button buttonAddListView;
        private System.Windows.Forms.Button buttonRemoveListView;

        #endregion
    }

    #endregion
}
