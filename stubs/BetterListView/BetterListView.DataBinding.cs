// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, data-binding part: items (and, with DataBindColumns, columns) made
// from the rows of the data source's CurrencyManager, kept in step with the source, its
// position and accepted label edits.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private object dataSource;
        private bool dataBindColumns = true;
        private bool dataBindPosition = true;
        private CurrencyManager currencyManager;

        // Set while the list itself moves the selection or the position, so neither echoes back.
        private bool dataBindingSyncing;

        /// <summary>
        /// Bound data: a string[], an IList of objects, a DataTable or a DataView (null = none).
        /// Binding waits until the control has a BindingContext (e.g. once it is parented).
        /// </summary>
        [DefaultValue(null)]
        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return this.dataSource; }
            set
            {
                if (this.dataSource != value)
                {
                    this.dataSource = value;
                    this.DataBind();
                }
            }
        }

        /// <summary>
        /// True: columns are generated from the data source; false: the existing columns show
        /// their DisplayMember (and keep ValueMember as the cells' Key).
        /// </summary>
        [DefaultValue(true)]
        public bool DataBindColumns
        {
            get { return this.dataBindColumns; }
            set { this.dataBindColumns = value; }
        }

        /// <summary>
        /// True: the selection follows the CurrencyManager position and the other way round.
        /// </summary>
        [DefaultValue(true)]
        public bool DataBindPosition
        {
            get { return this.dataBindPosition; }
            set { this.dataBindPosition = value; }
        }

        partial void InitializeDataBinding()
        {
            this.AfterLabelEdit += this.DataBindingOnAfterLabelEdit;
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            this.DataBind();
        }

        // Mono raises no BindingContextChanged when a parent brings the context.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.DataBind();
        }

        /// <summary>
        /// Writes an accepted cell text back into the bound row (converted to the member's type)
        /// and shows the row's value again. False when the cell is not bound or the text does
        /// not convert.
        /// </summary>
        internal bool DataBindingWriteBack(BetterListViewSubItem subItem, string text)
        {
            BetterListViewItem item = subItem.Item;
            if (this.currencyManager == null || item == null || item.ListView != this || item.ParentItem != null ||
                item.Index >= this.currencyManager.List.Count)
            {
                return false;
            }

            IList list = this.currencyManager.List;
            PropertyDescriptorCollection properties = this.DataBindingProperties();
            bool written = false;
            if (properties == null)
            {
                list[item.Index] = text;
                written = true;
            }
            else
            {
                string member = subItem.Index < this.Columns.Count ? this.Columns[subItem.Index].DisplayMember : null;
                PropertyDescriptor property = string.IsNullOrEmpty(member) ? null : properties.Find(member, true);
                object value = null;
                try
                {
                    if (property != null && !property.IsReadOnly)
                    {
                        value = property.Converter.ConvertFromString(text);
                        written = true;
                    }
                }
                catch (Exception)
                {
                    // Text the member's type does not accept (e.g. letters for a number).
                }

                if (written)
                {
                    // Rows such as DataRowView commit the new value on EndEdit.
                    IEditableObject editable = list[item.Index] as IEditableObject;
                    if (editable != null)
                    {
                        editable.BeginEdit();
                    }

                    property.SetValue(list[item.Index], value);
                    if (editable != null)
                    {
                        editable.EndEdit();
                    }
                }
            }

            this.DataBindingFill(item, list[item.Index], properties);
            return written;
        }

        /// <summary>
        /// Binds to the data source's CurrencyManager, or unbinds when there is none (yet).
        /// </summary>
        private void DataBind()
        {
            CurrencyManager manager = this.dataSource != null && this.BindingContext != null
                ? this.BindingContext[this.dataSource] as CurrencyManager
                : null;
            if (manager == this.currencyManager)
            {
                return;
            }

            if (this.currencyManager != null)
            {
                this.currencyManager.ListChanged -= this.DataBindingOnListChanged;
                this.currencyManager.PositionChanged -= this.DataBindingOnPositionChanged;
            }

            this.currencyManager = manager;
            if (manager == null)
            {
                return;
            }

            manager.ListChanged += this.DataBindingOnListChanged;
            manager.PositionChanged += this.DataBindingOnPositionChanged;

            this.BeginUpdateInternal();
            try
            {
                if (this.dataBindColumns)
                {
                    this.Columns.Clear();
                    this.SortList.Clear();
                    // Generated columns sort on a header click.
                    PropertyDescriptorCollection properties = this.DataBindingProperties();
                    if (properties == null)
                    {
                        this.Columns.Add(new BetterListViewColumnHeader { Text = "Value", Style = BetterListViewColumnHeaderStyle.Sortable });
                    }
                    else
                    {
                        foreach (PropertyDescriptor property in properties)
                        {
                            this.Columns.Add(new BetterListViewColumnHeader { Text = property.DisplayName, DisplayMember = property.Name, Style = BetterListViewColumnHeaderStyle.Sortable });
                        }
                    }
                }

                this.DataBindingRebuild();
            }
            finally
            {
                this.EndUpdateInternal();
            }
        }

        /// <summary>
        /// The members of a row, or null when each row is a plain value (e.g. a string[]).
        /// </summary>
        private PropertyDescriptorCollection DataBindingProperties()
        {
            Type itemType = ListBindingHelper.GetListItemType(this.currencyManager.List);
            if (itemType == typeof(string) || itemType.IsPrimitive)
            {
                return null;
            }

            return this.currencyManager.GetItemProperties();
        }

        /// <summary>
        /// Makes one item per row of the source, then selects the current row.
        /// </summary>
        private void DataBindingRebuild()
        {
            IList list = this.currencyManager.List;
            PropertyDescriptorCollection properties = this.DataBindingProperties();
            BetterListViewItem[] rowItems = new BetterListViewItem[list.Count];
            for (int i = 0; i < rowItems.Length; i++)
            {
                rowItems[i] = new BetterListViewItem();
                this.DataBindingFill(rowItems[i], list[i], properties);
            }

            bool syncing = this.dataBindingSyncing;
            this.dataBindingSyncing = true;
            this.BeginUpdateInternal();
            try
            {
                this.Items.Clear();
                this.Items.AddRange(rowItems);
                if (this.dataBindPosition)
                {
                    this.DataBindingSelectPosition();
                }
            }
            finally
            {
                this.EndUpdateInternal();
                this.dataBindingSyncing = syncing;
            }
        }

        /// <summary>
        /// Sets one cell per column: the DisplayMember value as text, the ValueMember value (or
        /// else the shown value) as Key. Without a member the row itself is the value.
        /// </summary>
        private void DataBindingFill(BetterListViewItem item, object row, PropertyDescriptorCollection properties)
        {
            int count = Math.Max(1, this.Columns.Count);
            for (int i = 0; i < count; i++)
            {
                BetterListViewColumnHeader column = i < this.Columns.Count ? this.Columns[i] : null;
                object value = DataBindingValue(row, properties, column != null ? column.DisplayMember : null);
                object key = column != null && !string.IsNullOrEmpty(column.ValueMember)
                    ? DataBindingValue(row, properties, column.ValueMember)
                    : value;

                if (i == item.SubItems.Count)
                {
                    item.SubItems.Add(new BetterListViewSubItem());
                }

                item.SubItems[i].Text = Convert.ToString(value, CultureInfo.CurrentCulture);
                item.SubItems[i].Key = key as IComparable;
            }
        }

        private static object DataBindingValue(object row, PropertyDescriptorCollection properties, string member)
        {
            if (properties == null || string.IsNullOrEmpty(member))
            {
                return row;
            }

            PropertyDescriptor property = properties.Find(member, true);
            return property != null ? property.GetValue(row) : null;
        }

        private void DataBindingSelectPosition()
        {
            int position = this.currencyManager.Position;
            if (position < 0 || position >= this.Items.Count)
            {
                return;
            }

            bool syncing = this.dataBindingSyncing;
            this.dataBindingSyncing = true;
            try
            {
                BetterListViewItem item = this.Items[position];
                this.SetSelectedItems(new[] { item }, BetterListViewSelectionChangeMode.UserCode);
                this.SetFocusedItem(item);
            }
            finally
            {
                this.dataBindingSyncing = syncing;
            }
        }

        private void DataBindingOnListChanged(object sender, ListChangedEventArgs e)
        {
            // A caller that suspends binding rearranges the data and refreshes afterwards. (Mono
            // also reports an empty list as suspended.)
            if (this.currencyManager.IsBindingSuspended && this.currencyManager.Count != 0)
            {
                return;
            }

            bool moved = e.ListChangedType == ListChangedType.ItemMoved && e.OldIndex >= 0 && e.OldIndex < this.Items.Count;
            if ((e.ListChangedType == ListChangedType.ItemChanged || moved) && e.NewIndex >= 0 && e.NewIndex < this.Items.Count &&
                this.Items.Count == this.currencyManager.List.Count)
            {
                // A moved row (e.g. an edited one in a sorted view) takes its item along.
                if (moved)
                {
                    this.Items.Insert(e.NewIndex > e.OldIndex ? e.NewIndex + 1 : e.NewIndex, this.Items[e.OldIndex]);
                }

                this.DataBindingFill(this.Items[e.NewIndex], this.currencyManager.List[e.NewIndex], this.DataBindingProperties());
            }
            else
            {
                this.DataBindingRebuild();
            }
        }

        private void DataBindingOnPositionChanged(object sender, EventArgs e)
        {
            if (this.dataBindPosition && !this.dataBindingSyncing)
            {
                this.DataBindingSelectPosition();
            }
        }

        /// <summary>
        /// Called after SelectedItemsChanged: the position follows the first selected row.
        /// </summary>
        partial void DataBindingOnSelectionChanged()
        {
            if (!this.dataBindPosition || this.dataBindingSyncing || this.currencyManager == null ||
                this.SelectedIndices.Count == 0)
            {
                return;
            }

            this.dataBindingSyncing = true;
            try
            {
                this.currencyManager.Position = this.SelectedIndices[0];
            }
            finally
            {
                this.dataBindingSyncing = false;
            }
        }

        private void DataBindingOnAfterLabelEdit(object sender, BetterListViewLabelEditEventArgs eventArgs)
        {
            // Subscribed first (in the constructor), so the store holds the value before the
            // samples' handlers read it.
            if (!eventArgs.CancelEdit && eventArgs.SubItem != null)
            {
                this.DataBindingWriteBack(eventArgs.SubItem, eventArgs.Label ?? eventArgs.SubItem.Text);
            }
        }
    }
}
