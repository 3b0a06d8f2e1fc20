// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, data-binding part. Binding itself is still a placeholder.
using System.ComponentModel;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private object dataSource;
        private bool dataBindColumns = true;
        private bool dataBindPosition = true;

        /// <summary>
        /// Bound data: a string[], an IList of objects, a DataTable or a DataView (null = none).
        /// </summary>
        [DefaultValue(null)]
        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return this.dataSource; }
            set { this.dataSource = value; }
        }

        /// <summary>
        /// True: columns are generated from the data source.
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
    }
}
