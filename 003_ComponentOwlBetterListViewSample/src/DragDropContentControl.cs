using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
	{
	[ToolboxItem(false)]
	sealed partial class DragDropContentControl : UserControl
		{
		#region Fields

		/// <summary>
		/// Resource names are this prefix plus a file name. GetManifestResourceStream returns null
		/// for a name that isn't embedded, and loading the image then fails.
		/// </summary>
		private const string PathResourcesBase = "ComponentOwl.BetterListViewSamplesExplorer.Controls.DragDropSampleControl.Resources.";

		private readonly Image imageDocumentNew;

		private int itemNumber;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the list view with customizable settings.
		/// </summary>
		public BetterListView.BetterListView ListView
			{
			get
				{
				return this.listViewCustom;
				}
			}

		#endregion

		#region Constructor

		public DragDropContentControl()
			{
			InitializeComponent();

			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
				// Create image of new documents.
			imageDocumentNew = Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "DocumentNew.png"));

				// Load images for panels.
			panelCreateItem.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "ItemCreate.png"));
			panelCreateItem.BackgroundImageLayout = ImageLayout.Center;
			panelDeleteItem.BackgroundImage = Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "ItemDelete.png"));
			panelDeleteItem.BackgroundImageLayout = ImageLayout.Center;

			// Each BeginUpdate pairs with the EndUpdate after the items are added.
			listViewPredefined.BeginUpdate();
			listViewCustom.BeginUpdate();

				// Set view options.
			listViewPredefined.AutoSizeItemsInDetailsView = true;

				// Set allowed drag and drop effects.
			listViewPredefined.AllowedDragEffects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll;
			listViewPredefined.AllowDrag = true;
			listViewPredefined.AllowDrop = true;
			listViewPredefined.Font = WinFormsUtils.CreateFont();
			listViewPredefined.FullRowSelect = true;
			listViewPredefined.HideSelection = false;
			listViewPredefined.ItemReorderMode = BetterListViewItemReorderMode.Drag;
			listViewPredefined.View = BetterListViewView.Details;

				// Set view options.
			listViewCustom.AutoSizeItemsInDetailsView = true;

			// listViewCustom gets view settings only. Its drag and drop settings are not set here.
			listViewCustom.Font = WinFormsUtils.CreateFont();
			listViewCustom.FullRowSelect = true;
			listViewCustom.HideSelection = false;
			listViewCustom.View = BetterListViewView.Details;

				// Add default items.
			listViewPredefined.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "1.png")), "Train");
			listViewPredefined.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "2.png")), "Sailboat");
			listViewPredefined.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "3.png")), "Helicopter");
			listViewPredefined.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "4.png")), "Sports Car");

			listViewCustom.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "5.png")), "Red");
			listViewCustom.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "6.png")), "Green");
			listViewCustom.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "7.png")), "Blue");
			listViewCustom.Items.Add(Image.FromStream(assembly.GetManifestResourceStream(DragDropContentControl.PathResourcesBase + "8.png")), "Black");

			listViewPredefined.EndUpdate();
			listViewCustom.EndUpdate();

				// Register event handlers.
			listViewPredefined.DragDropEffectSetting += BetterListViewDragDropEffectSetting;
			listViewCustom.DragDropEffectSetting += BetterListViewDragDropEffectSetting;
			listViewPredefined.ItemDrop += BetterListViewItemDrop;
			listViewCustom.ItemDrop += BetterListViewItemDrop;
			listViewPredefined.DragDrop += BetterListViewDragDrop;
			listViewCustom.DragDrop += BetterListViewDragDrop;
			}

		#endregion

		#region Event handling

		/// <summary>
		/// Reorder drags keep the effect the list view chose. Otherwise Ctrl is tested before Alt,
		/// so Ctrl+Alt gives Copy, and no modifier gives Move.
		/// </summary>
		private void BetterListViewDragDropEffectSetting(object obj, BetterListViewDragDropEffectSettingEventArgs eventArgs)
			{
				// In case of item reordering we use our internal logic, so we don't need to modify anything here.
			if (eventArgs.IsItemReorder == true)
				return;

				// Standard effect.
			Keys keys = ModifierKeys;
			if ((keys & Keys.Control) == Keys.Control)
				eventArgs.Effect = DragDropEffects.Copy;
			else if ((keys & Keys.Alt) == Keys.Alt)
				eventArgs.Effect = DragDropEffects.Link;
			else
				eventArgs.Effect = DragDropEffects.Move;
			}

		/// <summary>
		/// Occurs when a Better ListView item is dropped during a drag-and-drop operation.
		/// </summary>
		private void BetterListViewItemDrop(object obj, BetterListViewItemDropEventArgs eventArgs)
			{
			DropItem((BetterListView.BetterListView)obj, eventArgs);
			}

		/// <summary>
		/// Occurs outside of an item when a drag-and-drop is dropped.
		/// </summary>
		/// <param name="obj">The source of the event.</param>
		/// <param name="eventArgs">A System.Windows.Forms.DragEventArgs that contains the event data.</param>
		private void BetterListViewDragDrop(object obj, DragEventArgs eventArgs)
			{
			BetterListView.BetterListView listViewTarget = (BetterListView.BetterListView)obj;
			
				// If the target list view has no items or externally displayed item drop effects enabled, 
				// we can drop items below or to the right of the last item. The BetterListViewItemDrop 
				// event will not be triggered in this case, but we want to drop anyway, so we do that here.
			if (listViewTarget.Items.Count == 0 || listViewTarget.ItemDropDisplayExternal != BetterListViewDragDropDisplay.Off)
				{
				// Only a drop on empty space is handled here, because drops on an item arrive
				// through ItemDrop instead.
				BetterListViewHitTestInfo hitTestInfo = listViewTarget.HitTest();
				if (hitTestInfo.Locations == BetterListViewHitTestLocations.None)
					DropItem(listViewTarget, eventArgs);
				}
			}

		private void PanelCreateItemMouseMove(object obj, MouseEventArgs eventArgs)
			{
			if (eventArgs.Button == MouseButtons.Left)
				{
				// The number is used before the drag starts, so a cancelled drag still consumes
				// one. The first item is "New Item 0".
				BetterListViewItem itemDrag = new BetterListViewItem(this.imageDocumentNew, String.Format("New Item {0}", this.itemNumber));
				this.itemNumber++;

				// The data is a bare BetterListViewItem, so DropItem's second branch inserts this
				// instance as it is, without cloning.
				this.DoDragDrop(itemDrag, DragDropEffects.Move);
				}
			}

		private void PanelDeleteItemDragEnter(object obj, DragEventArgs eventArgs)
			{
			// Any drag is accepted here, but only BetterListViewItemDragData is acted on at drop.
			eventArgs.Effect = DragDropEffects.Move;
			}

		private void PanelDeleteItemDragDrop(object obj, DragEventArgs eventArgs)
			{
			if (eventArgs.Data.GetDataPresent(typeof(BetterListViewItemDragData)) == true)
				{
				BetterListViewItemDragData dragData = (BetterListViewItemDragData)eventArgs.Data.GetData(typeof(BetterListViewItemDragData));

				// The delete removes the source list's current selection rather than
				// dragData.Items. A mismatched source ID returns without removing anything.
				BetterListView.BetterListView listViewSource = this.GetSourceListView(dragData.DragSourceName);

					// Check drag and drop source ID and only remove items from ListView if it's the correct one.
				if (dragData.DragSourceID.Equals(listViewSource.DragSourceID) == false)
					return;

					// Remove items from ListViews items collection.
				listViewSource.Items.RemoveRange(listViewSource.SelectedItems);
				}
			}

		#endregion

		#region Drag/Drop

		/// <summary>
		/// Drops the item.
		/// </summary>
		private void DropItem(BetterListView.BetterListView listViewTarget, DragEventArgs eventArgs)
			{
			if (eventArgs.Data.GetDataPresent(typeof(BetterListViewItemDragData)) == true)
				{
				BetterListViewItemDragData dragData = (BetterListViewItemDragData)eventArgs.Data.GetData(typeof(BetterListViewItemDragData));

				// GetSourceListView throws for any name other than the two list views.
				BetterListView.BetterListView listViewSource = this.GetSourceListView(dragData.DragSourceName);

					// Don't allow to drag from control to control if dropped in the same list view.
				if (listViewSource.Name.Equals(listViewTarget.Name, StringComparison.Ordinal) == true)
					{
					// Drops within the same list are refused here. Reordering inside one list
					// relies on item reordering, which only listViewPredefined enables.
					MessageBox.Show("Item dropped from the same control. You can use item reordering for this.");
					return;
					}

					// Get copied and cloned items.
				List<BetterListViewItem> items = new List<BetterListViewItem>();
				// Any effect other than exactly Move, Copy or Link matches no case, so the list
				// stays empty and nothing is inserted.
				switch (eventArgs.Effect)
					{
					case DragDropEffects.Move:
						// A move needs the drag data's ID to match the source list view's current
						// ID. A list view with the same name on another form fails this check, and
						// removing by name would otherwise take items from this form's list.
						if (dragData.DragSourceID.Equals(listViewSource.DragSourceID) == false)
							{
							MessageBox.Show("Cannot move items from control on another form.", "Move Items", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
							}

						// The dragged items leave the source first, and the target then receives
						// clones rather than the dragged instances.
						listViewSource.Items.RemoveRange(dragData.Items);
						items.AddRange(dragData.Items.CloneToArray());
						break;
					case DragDropEffects.Copy:
						items.AddRange(dragData.Items.CloneToArray());
						break;
					case DragDropEffects.Link:
						foreach (BetterListViewItem item in dragData.Items)
							{
							// A link item carries only the image and text of its original. The
							// underlined font is what marks it as a link.
							BetterListViewItem clone = new BetterListViewItem(item.Image, item.Text);
							clone.Font = new System.Drawing.Font(item.Font, System.Drawing.FontStyle.Underline);
							items.Add(clone);
							}
						break;
					}

					// Insert items.
				BetterListViewItemDropEventArgs eventArgsItems = eventArgs as BetterListViewItemDropEventArgs;
				if (eventArgsItems != null && eventArgsItems.Item != null)
					{
						// Item.
					int dropIndex = (eventArgsItems.ItemDropPart != BetterListViewDropPart.After) ? eventArgsItems.Item.Index : eventArgsItems.Item.Index + 1;
					// The drop index is the target item's index for a Before or Inside drop and one
					// past it for an After drop, so dropping after the item at index 2 inserts the
					// new items from index 3 onward.
					listViewTarget.Items.InsertRange(dropIndex, items);
					}
				else
						// No item.
					listViewTarget.Items.AddRange(items);
				}

			// This is a separate check, not an else, so data carrying both formats is inserted by
			// both branches.
			if (eventArgs.Data.GetDataPresent(typeof(BetterListViewItem)) == true)
				{
				BetterListViewItem item = (BetterListViewItem)eventArgs.Data.GetData(typeof(BetterListViewItem));

				BetterListViewItemDropEventArgs eventArgsItems = eventArgs as BetterListViewItemDropEventArgs;
				if (eventArgsItems != null && eventArgsItems.Item != null)
					{
					int dropIndex = (eventArgsItems.ItemDropPart != BetterListViewDropPart.After) ? eventArgsItems.Item.Index : eventArgsItems.Item.Index + 1;
					listViewTarget.Items.Insert(dropIndex, item);
					}
				else
					listViewTarget.Items.Add(item);
				}
			}

		#endregion

		#region Helpers

		/// <summary>
		/// This function returns the ListView associated with a drag and drop source name. 
		/// </summary>
		private BetterListView.BetterListView GetSourceListView(string name)
			{
			BetterListView.BetterListView listViewSource = null;
			// The comparison is ordinal, so names must match exactly, including case.
			if (name.Equals(listViewPredefined.Name, StringComparison.Ordinal) == true)
				listViewSource = this.listViewPredefined;
			else if (name.Equals(listViewCustom.Name, StringComparison.Ordinal) == true)
				listViewSource = this.listViewCustom;
			else
				throw new ApplicationException(String.Format("Unknown drag data source: '{0}'.", name));

			return listViewSource;
			}

		#endregion

		#region Overrides

		/// <summary>
		/// Cleans up all resources used.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
			{
			// components stays null when the designer adds no components.
			if (disposing == true && components != null)
				components.Dispose();

			base.Dispose(disposing);
			}

		#endregion
		}
	}
