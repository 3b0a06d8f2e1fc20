/*
 * Drop-down-list combo box editor for task priority: it lists every TaskPriority value in order of
 * underlying value, loads a sub-item's Key into the selection and writes the selection back.
 */
using System;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	sealed class TaskPriorityEmbeddedControl : BetterListViewComboBoxEmbeddedControl
	{
		#region Constructors

		public TaskPriorityEmbeddedControl()
		{
			BeginUpdate();

			DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

			foreach (TaskPriority value in Enum.GetValues(typeof(TaskPriority)))
			{
				Items.Add(value);
			}

			EndUpdate();
		}

		#endregion

		#region Events & Methods (BetterListViewEmbeddedControlBase)

		public override void GetData(BetterListViewSubItem subItem)
		{
			SelectedItem = (TaskPriority)subItem.Key;
		}

		public override void SetData(BetterListViewSubItem subItem)
		{
			// Throws when nothing is selected, since null cannot be unboxed to the enum.
			subItem.Key = (TaskPriority)SelectedItem;
		}

		#endregion
	}
}
