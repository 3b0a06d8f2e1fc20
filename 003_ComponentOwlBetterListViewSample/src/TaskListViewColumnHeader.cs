/*
 * Column header that carries a TaskListViewColumnType, which TaskListView reads to decide how
 * cells in that column are drawn; the constructor also sets the Nominal header style.
 */
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	sealed class TaskListViewColumnHeader : BetterListViewColumnHeader
	{
		#region Properties

		public TaskListViewColumnType ColumnType
		{
			get
			{
				return columnType;
			}
			set
			{
				columnType = value;
			}
		}

		#endregion

		#region Constructors

		public TaskListViewColumnHeader(TaskListViewColumnType columnType, string text, int width) : base(text, width)
		{
			this.columnType = columnType;
			Style = BetterListViewColumnHeaderStyle.Nominal;
		}

		#endregion

		#region Private data members

		private TaskListViewColumnType columnType;

		#endregion
	}
}
