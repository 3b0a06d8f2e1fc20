/*
 * Builds a two-column, two-group sample list view in small-icon view and pairs it with a list view
 * subclass that paints over chosen columns, groups and items. The sample constructor adds four
 * items and puts two in each group. The drawing overrides pick their targets only by index (column
 * 1, group 1, items 1 to 3), so reordering what is added changes what gets custom drawing. Most
 * overrides call the base drawing, setting flags on the event arguments before it or painting over
 * its result after it. The background override replaces the base drawing entirely.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	[ToolboxItem(false)]
	internal sealed class OwnerDrawSampleControl : BetterListViewSampleControl
	{
		#region Constructors

		/// <summary>
		/// Configures the list inside one BeginUpdate/EndUpdate pair, then passes it to SetControls
		/// with the other two arguments null.
		/// </summary>
		public OwnerDrawSampleControl() : base()
		{
			var betterListView = new OwnerDrawBetterListView();

			betterListView.BeginUpdate();

			betterListView.Columns.AddRange(new[]
			                                {
			                                	new BetterListViewColumnHeader("Normal column header", 256),
			                                	new BetterListViewColumnHeader("Owner-drawn column header", 256)
			                                });

			betterListView.Columns[1].AlignHorizontal = TextAlignmentHorizontal.Right;

			betterListView.Groups.AddRange(new[]
			                               {
			                               	new BetterListViewGroup("Normal group"),
			                               	new BetterListViewGroup("Owner-drawn group")
			                               });

			// Order matters: index 1 gets overlay images, index 2 outlined text and index 3 a
			// tinted background.
			betterListView.Items.AddRange(new[]
			                              {
			                              	new BetterListViewItem("Normal item"),
			                              	new BetterListViewItem("Owner-drawn item (overlay image)"),
			                              	new BetterListViewItem("Owner-drawn item (custom text)"),
			                              	new BetterListViewItem("Owner-drawn item (custom background)")
			                              });

			betterListView.Groups[0].Items.AddRange(new[] {betterListView.Items[0], betterListView.Items[1]});
			betterListView.Groups[1].Items.AddRange(new[] {betterListView.Items[2], betterListView.Items[3]});

			betterListView.ColumnsDisplayMode = BetterListViewColumnHeaderDisplayMode.ExplicitVisible;
			betterListView.LayoutColumns.MinimumTextHeight = 32;
			betterListView.LayoutItemsSmallIcon.ItemWidth = 256;
			betterListView.LayoutItemsSmallIcon.ItemHeight = 32;
			betterListView.ShowGroups = true;
			betterListView.View = BetterListViewView.SmallIcon;

			betterListView.EndUpdate();

			SetControls(betterListView, null, null);
		}

		#endregion
	}

	/// <summary>
	/// Loads three embedded images once, keeps them for its lifetime and disposes them with itself;
	/// the drawing overrides read them.
	/// </summary>
	[ToolboxItem(false)]
	internal sealed class OwnerDrawBetterListView : ComponentOwl.BetterListView.BetterListView
	{
		#region Private constants & readonly data members

		private const string PathIconBackground = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OwnerDrawSampleControl.Resources.icon-background.png";
		private const string PathIconItem = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OwnerDrawSampleControl.Resources.icon-item.png";
		private const string PathIconExpando = "ComponentOwl.BetterListViewSamplesExplorer.Controls.OwnerDrawSampleControl.Resources.icon-expando.png";
		private const int SizeImageBackground = 320;
		private const int SizeExpandButton = 16;
		private const int SpacingSeparator = 8;

		private readonly Image imageBackground;
		private readonly Image imageItem;
		/// <summary>
		/// Frames cut from the expand strip; OnDrawGroup uses indices 0 to 3, so the strip must
		/// hold at least four 16-pixel frames.
		/// </summary>
		private readonly ImageList imageListExpando;

		#endregion

		#region Constructors

		public OwnerDrawBetterListView()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();

			imageBackground = Image.FromStream(assembly.GetManifestResourceStream(PathIconBackground));
			imageItem = Image.FromStream(assembly.GetManifestResourceStream(PathIconItem));

			imageListExpando = new ImageList
			                   {
			                   	ColorDepth = ColorDepth.Depth32Bit,
			                   	ImageSize = new Size(SizeExpandButton, SizeExpandButton)
			                   };

			// AddStrip cuts the image into frames of ImageSize, so the strip must be 16 pixels
			// high and a multiple of 16 wide.
			imageListExpando.Images.AddStrip(Image.FromStream(assembly.GetManifestResourceStream(PathIconExpando)));
		}

		#endregion

		#region Events & Methods

		/// <summary>
		/// Paints the background image after the base redraw, clipped to the invalidated region, or
		/// to the inner client rectangle when that region is empty.
		/// </summary>
		protected override void DrawingRedrawCore(Graphics graphics)
		{
			base.DrawingRedrawCore(graphics);

			Rectangle rectangle = InvalidationInfo.Region;

			if (rectangle.IsEmpty)
			{
				rectangle = ClientRectangleInner;
			}

			graphics.SetClip(rectangle);
			// Halving by shift centers the image: a client width of 800 gives x = (800 - 320) >> 1
			// = 240, and a width under 320 gives a negative offset whose overhang the clip limits.
			graphics.DrawImage(imageBackground, new Rectangle((ClientSize.Width - SizeImageBackground) >> 1, (ClientSize.Height - SizeImageBackground) >> 1, SizeImageBackground, SizeImageBackground), 0, 0, imageBackground.Width, imageBackground.Height, GraphicsUnit.Pixel);
			graphics.ResetClip();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				imageBackground.Dispose();
				imageItem.Dispose();
				imageListExpando.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Events & Methods (BetterListView)

		/// <summary>
		/// A weave hatch fills the bounds, then a 45-degree gradient from opaque to
		/// half-transparent window color covers it, so the hatch shows through more toward one end.
		/// </summary>
		protected override void OnDrawBackground(BetterListViewDrawBackgroundEventArgs eventArgs)
		{
			Brush brushHatching = new HatchBrush(HatchStyle.Weave, Color.Gray, SystemColors.Window);
			eventArgs.Graphics.FillRectangle(brushHatching, eventArgs.BackgroundBounds);
			brushHatching.Dispose();

			Brush brushGradient = new LinearGradientBrush(eventArgs.BackgroundBounds, SystemColors.Window, Color.FromArgb(128, SystemColors.Window), 45);
			eventArgs.Graphics.FillRectangle(brushGradient, eventArgs.BackgroundBounds);
			brushGradient.Dispose();
		}

		protected override void OnDrawColumnHeader(BetterListViewDrawColumnHeaderEventArgs eventArgs)
		{
			base.OnDrawColumnHeader(eventArgs);

			// Only the second header gets the green tint over the base drawing; zero width or
			// height is skipped because a gradient brush cannot be built on an empty rectangle.
			if (eventArgs.ColumnHeader.Index == 1 && eventArgs.ColumnHeader.Visible)
			{
				Rectangle rectangle = eventArgs.ColumnHeaderBounds.BoundsOuter;

				if (rectangle.Width > 0)
				{
					if (eventArgs.ColumnHeaderBounds.BoundsOuter.Height > 0)
					{
						Brush brush = new LinearGradientBrush(eventArgs.ColumnHeaderBounds.BoundsOuter, Color.FromArgb(64, Color.Green), Color.Transparent, LinearGradientMode.Vertical);
						eventArgs.Graphics.FillRectangle(brush, eventArgs.ColumnHeaderBounds.BoundsOuter);
						brush.Dispose();
					}
				}
			}
		}

		protected override void OnDrawGroup(BetterListViewDrawGroupEventArgs eventArgs)
		{
			// The flags are cleared before the base call so base drawing of group 1 sees them; the
			// custom expand image and dotted line are painted afterwards.
			bool ownerDraw = eventArgs.Group.Index == 1;

			if (ownerDraw)
			{
				eventArgs.DrawExpandButton = false;
				eventArgs.DrawSeparator = false;
			}

			base.OnDrawGroup(eventArgs);

			if (eventArgs.Group.Index == 1)
			{
				eventArgs.Graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
				int imageIndex;
				BetterListViewHitTestInfo hitTestInfo = HitTest();

				// Frames 2 and 3 are used when the hit test names this group and includes its
				// expand button, 0 and 1 otherwise; in each pair the higher frame is for an
				// expanded group.
				if (ReferenceEquals(hitTestInfo.Group, eventArgs.Group) && (hitTestInfo.Locations & BetterListViewHitTestLocations.ExpandButton) == BetterListViewHitTestLocations.ExpandButton)
				{
					imageIndex = eventArgs.Group.IsExpanded ? 3 : 2;
				}
				else
				{
					imageIndex = eventArgs.Group.IsExpanded ? 1 : 0;
				}

				eventArgs.Graphics.DrawImage(imageListExpando.Images[imageIndex], eventArgs.GroupBounds.BoundsExpandButton, 0, 0, SizeExpandButton, SizeExpandButton, GraphicsUnit.Pixel);

				Brush brushHighlight = new LinearGradientBrush(eventArgs.GroupBounds.BoundsSelection, Color.FromArgb(64, Color.Orange), Color.Transparent, LinearGradientMode.Vertical);
				eventArgs.Graphics.FillRectangle(brushHighlight, eventArgs.GroupBounds.BoundsSelection);
				brushHighlight.Dispose();

				// The line spans from 8 pixels past the text to 8 before the inner edge: text
				// ending at 120 and inner right at 400 give 128 to 392. It is skipped when no room
				// is left.
				int left = eventArgs.GroupBounds.BoundsText.Right + SpacingSeparator;
				int right = eventArgs.GroupBounds.BoundsInner.Right - SpacingSeparator;

				if (left < right)
				{
					// Addition binds tighter than the shift, so this is the midpoint: top 10 and
					// bottom 40 give 25.
					int y = eventArgs.GroupBounds.BoundsInner.Top + eventArgs.GroupBounds.BoundsInner.Bottom >> 1;
					var pen = new Pen(Color.FromArgb(128, Color.Coral), 3);
					pen.DashStyle = DashStyle.Dot;
					eventArgs.Graphics.DrawLine(pen, left, y, right, y);
					pen.Dispose();
				}
			}
		}

		protected override void OnDrawItem(BetterListViewDrawItemEventArgs eventArgs)
		{
			if (eventArgs.Item.Index == 2)
			{
				eventArgs.DrawText = false;
			}

			base.OnDrawItem(eventArgs);

			if (eventArgs.Item.Index == 1)
			{
				// Three copies of the item image, starting two widths in: with a 16-pixel image
				// they sit at 32, 48 and 64 pixels from the inner left.
				for (int point = 2; point < 5; point++)
				{
					eventArgs.Graphics.DrawImage(imageItem, new Rectangle(eventArgs.ItemBounds.BoundsInner.Left + point * imageItem.Width, eventArgs.ItemBounds.BoundsInner.Top, imageItem.Width, imageItem.Height), 0, 0, imageItem.Width, imageItem.Height, GraphicsUnit.Pixel);
				}
			}

			if (eventArgs.Item.Index == 2)
			{
				// Saved and restored so high-quality smoothing does not carry over to later
				// drawing on the shared Graphics.
				SmoothingMode oldSmoothingMode = eventArgs.Graphics.SmoothingMode;
				eventArgs.Graphics.SmoothingMode = SmoothingMode.HighQuality;

				var path = new GraphicsPath();

				Rectangle rectangle = eventArgs.ItemBounds.SubItemBounds[0].BoundsInner;
				// Selected items get 1.5 times the font size, others 1.2 times: 8 points becomes
				// 12 or 9.6.
				var font = new Font(eventArgs.Item.Font.FontFamily, ((eventArgs.ItemStateInfo.ItemState & BetterListViewItemStates.Selected) == BetterListViewItemStates.Selected ? eventArgs.Item.Font.Size * 1.5f : eventArgs.Item.Font.Size * 1.2f), eventArgs.Item.Font.Style);
				Size size = Size.Ceiling(eventArgs.Graphics.MeasureString(eventArgs.Item.Text, font, rectangle.Width, StringFormat.GenericDefault));

				// AddString takes the em size in pixels, hence DpiY * points / 72 (12 points at 96
				// dpi is 16 pixels). The start point centers the measured text in the first
				// sub-item: width 256 and text width 100 put it 78 pixels in.
				path.AddString(eventArgs.Item.Text, font.FontFamily, (int)font.Style, eventArgs.Graphics.DpiY * font.Size / 72, new Point(rectangle.Left + ((rectangle.Width - size.Width) >> 1), rectangle.Top + ((rectangle.Height - size.Height) >> 1)), StringFormat.GenericDefault);

				var pen = new Pen(Color.FromArgb(192, eventArgs.Item.ForeColor));
				eventArgs.Graphics.DrawPath(pen, path);
				pen.Dispose();

				path.Dispose();
				font.Dispose();

				eventArgs.Graphics.SmoothingMode = oldSmoothingMode;
			}
		}

		protected override void OnDrawItemBackground(BetterListViewDrawItemBackgroundEventArgs eventArgs)
		{
			base.OnDrawItemBackground(eventArgs);

			// Item 3 gets a translucent blue diagonal wash over its base background.
			if (eventArgs.Item.Index == 3)
			{
				Brush brush = new LinearGradientBrush(eventArgs.ItemBounds.BoundsInner, Color.FromArgb(64, Color.Blue), Color.Transparent, LinearGradientMode.ForwardDiagonal);
				eventArgs.Graphics.FillRectangle(brush, eventArgs.ItemBounds.BoundsInner);
				brush.Dispose();
			}
		}

		#endregion
	}
}
