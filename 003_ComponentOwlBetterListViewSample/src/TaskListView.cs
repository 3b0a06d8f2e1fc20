/*
 * Draws task data as graphics in Details view, choosing by the column's TaskListViewColumnType.
 * After the base item drawing, a priority sub-item becomes a colored badge with a centered label,
 * and a percent-done sub-item becomes a progress bar. Double-clicking a group toggles its expanded
 * state before normal double-click handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	[ToolboxItem(false)]
	internal sealed class TaskListView : ComponentOwl.BetterListView.BetterListView
	{
		#region Events & Methods

		/// <summary>
		/// Toggles only when the hit locations include Group, then lets the base handle the
		/// double-click.
		/// </summary>
		protected override void OnDoubleClick(EventArgs eventArgs)
		{
			BetterListViewHitTestInfo hitTestInfo = HitTest();

			if ((hitTestInfo.Locations & BetterListViewHitTestLocations.Group) == BetterListViewHitTestLocations.Group)
			{
				var group = hitTestInfo.Group;
				group.IsExpanded = !group.IsExpanded;
			}

			base.OnDoubleClick(eventArgs);
		}

		#endregion

		#region Events & Methods (BetterListView)

		protected override void OnDrawItem(BetterListViewDrawItemEventArgs eventArgs)
		{
			base.OnDrawItem(eventArgs);

			// Other views keep base drawing only.
			if (View != BetterListViewView.Details) return;

			Graphics graphics = eventArgs.Graphics;

			foreach (BetterListViewSubItem subItem in eventArgs.Item.SubItems)
			{
				// Sub-items beyond the last column are not drawn; every column must be a
				// TaskListViewColumnHeader or the cast below throws.
				if (subItem.Index >= Columns.Count) break;

				Rectangle rectangle = eventArgs.ItemBounds.SubItemBounds[subItem.Index].BoundsInner;

				if (rectangle.Width <= 0 || rectangle.Height <= 0) continue;

				var columnHeader = (TaskListViewColumnHeader)Columns[subItem.Index];

				switch (columnHeader.ColumnType)
				{
					case TaskListViewColumnType.Priority:
						// A badge needs a TaskPriority key and a cell wider than 9 and taller than
						// 3, since 9 pixels are taken off the badge width.
						if (rectangle.Width <= 9 || rectangle.Height <= 3 || !(subItem.Key is TaskPriority)) continue;

						var priorityKey = (TaskPriority)subItem.Key;
						Color colorActive;

						switch (priorityKey)
						{
							case TaskPriority.None:
								colorActive = Color.Empty;
								break;

							case TaskPriority.Low:
								// Intensity 64 keeps about a quarter of the hue: red mixed with
								// white gives (255, 191, 191).
								colorActive = MixColors(Color.Green, Color.White, 64);
								break;

							case TaskPriority.Medium:
								colorActive = MixColors(Color.Blue, Color.White, 64);
								break;

							case TaskPriority.High:
								colorActive = MixColors(Color.Gold, Color.White, 64);
								break;

							case TaskPriority.Urgent:
								colorActive = MixColors(Color.Red, Color.White, 64);
								break;

							default:
								throw new ApplicationException($"Unknown task priority: '{priorityKey}'.");
						}

						if (!colorActive.IsEmpty)
						{
							int width = Math.Min(rectangle.Width, 105);
							int height = rectangle.Height * 2 / 3;

							// The badge is at most 105 wide and two thirds of the cell height,
							// centered, shifted 4 right and narrowed by 9: a 150x30 cell gives a
							// 96x20 badge at offset (26, 5).
							rectangle = new Rectangle(rectangle.Left + 4 + ((rectangle.Width - width) >> 1), rectangle.Top + ((rectangle.Height - height) >> 1), width - 9, height);

							var rectangleTop = new Rectangle(rectangle.Left, rectangle.Top, rectangle.Width, rectangle.Height >> 1);
							// Upper half fades from window color to the average of window and
							// badge colors; the lower half is solid badge color; the border takes
							// two thirds of each badge channel.
							var brushTop = new LinearGradientBrush(rectangleTop, SystemColors.Window, Color.FromArgb(colorActive.A, (colorActive.R + SystemColors.Window.R) >> 1, (colorActive.G + SystemColors.Window.G) >> 1, (colorActive.B + SystemColors.Window.B) >> 1), LinearGradientMode.Vertical);
							graphics.FillRectangle(brushTop, rectangleTop);

							var rectangleBottom = new Rectangle(rectangle.Left, rectangleTop.Bottom, rectangle.Width, rectangle.Height - rectangleTop.Height);
							var brushBottom = new SolidBrush(colorActive);
							graphics.FillRectangle(brushBottom, rectangleBottom);

							var pen = new Pen(Color.FromArgb(colorActive.A, colorActive.R * 2 / 3, colorActive.G * 2 / 3, colorActive.B * 2 / 3));
							graphics.DrawRectangle(pen, rectangle);

							brushTop.Dispose();
							brushBottom.Dispose();
							pen.Dispose();
						}

						{
							Color colorText;
							string text;

							switch (priorityKey)
							{
								case TaskPriority.None:
									colorText = Color.Empty;
									text = null;
									break;

								case TaskPriority.Low:
									colorText = Color.DarkGreen;
									text = "Low";
									break;

								case TaskPriority.Medium:
									colorText = Color.DarkBlue;
									text = "Medium";
									break;

								case TaskPriority.High:
									colorText = Color.DarkGoldenrod;
									text = "High";
									break;

								case TaskPriority.Urgent:
									colorText = Color.Red;
									text = "Urgent";
									break;

								default:
									throw new ApplicationException($"Unknown task priority: '{priorityKey}'.");
							}

							// None has neither badge nor label, so continue moves on to the next
							// sub-item.
							if (text == null) continue;

							var sizeText = Size.Ceiling(graphics.MeasureString(text, subItem.Font));
							var brushText = new SolidBrush(colorText);

							// The label is clipped to the badge, then the earlier clip is set back
							// and the saved region disposed.
							Region clipRegion = graphics.Clip;
							graphics.IntersectClip(rectangle);
							graphics.DrawString(text, subItem.Font, brushText, rectangle.Left + ((rectangle.Width - sizeText.Width) >> 1), rectangle.Top + ((rectangle.Height - sizeText.Height) >> 1));
							graphics.Clip = clipRegion;
							clipRegion.Dispose();

							brushText.Dispose();
						}

						break;

					case TaskListViewColumnType.PercentDone:
						// A progress bar needs an Int16 key; its height is capped at 16 and
						// vertically centered.
						if (rectangle.Width <= 4 || rectangle.Height <= 4 || !(subItem.Key is Int16)) continue;

						int heightProgressBar = Math.Min(16, rectangle.Height);
						var rectangleProgressBar = new Rectangle(rectangle.Left, rectangle.Top + ((rectangle.Height - heightProgressBar) >> 1), rectangle.Width - 2, heightProgressBar);
						var percentDone = (short)subItem.Key;

						if (ProgressBarRenderer.IsSupported)
						{
							// Fill width scales the inner width by the percentage: a 101-pixel
							// cell gives a 99-pixel bar, and 50 percent fills 98 * 50 / 100 = 49
							// pixels.
							var rectanglePercentageDone = new Rectangle(rectangleProgressBar.Left + 1, rectangleProgressBar.Top + 1, percentDone * (rectangleProgressBar.Width - 1) / 100, rectangleProgressBar.Height - 2);

							ProgressBarRenderer.DrawHorizontalBar(graphics, rectangleProgressBar);
							ProgressBarRenderer.DrawHorizontalChunks(graphics, rectanglePercentageDone);
						}
						else
						{
							// Without visual styles a flat bar is drawn with system colors; this
							// fill is one pixel taller than the themed one.
							var rectanglePercentageDone = new Rectangle(rectangleProgressBar.Left + 1, rectangleProgressBar.Top + 1, percentDone * (rectangleProgressBar.Width - 1) / 100, rectangleProgressBar.Height - 1);

							graphics.FillRectangle(SystemBrushes.Window, rectangleProgressBar);
							graphics.FillRectangle(SystemBrushes.Highlight, rectanglePercentageDone);
							graphics.DrawRectangle(SystemPens.Control, rectangleProgressBar);
						}
						break;
				}
			}
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Per-channel weighted average with intensity/255 for the foreground: 0 returns the
		/// background, 255 the foreground. Alpha is always 255 and input alphas are ignored.
		/// </summary>
		static private Color MixColors(Color colorForeground, Color colorBackground, byte intensity)
		{
			return Color.FromArgb(255, (colorForeground.R * intensity + colorBackground.R * (255 - intensity)) / 255, (colorForeground.G * intensity + colorBackground.G * (255 - intensity)) / 255, (colorForeground.B * intensity + colorBackground.B * (255 - intensity)) / 255);
		}

		#endregion
	}
}
