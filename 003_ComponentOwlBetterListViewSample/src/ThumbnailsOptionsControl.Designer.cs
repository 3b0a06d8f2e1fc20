#pragma warning disable 612
#pragma warning disable 618
#pragma warning disable 108
#pragma warning disable 1591

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Versioning;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	using ComponentOwl.BetterListView;

	/// <summary>
	/// <para>A user control which configures thumbnails,
	/// used by <see cref="T:ComponentOwl.BetterListViewSamplesExplorer.ThumbnailsSampleControl" />.</para>
	/// </summary>
	[ToolboxItem(false)]
	internal sealed class ThumbnailsOptionsControl : UserControl
	{
		internal const int MinimumThumbnailSize = 1;

		internal const int MaximumThumbnailSize = 16;

		private const int DefaultThumbnailSize = 4;

		private const ImageBorderType DefaultBorderStyle = ImageBorderType.RoundedShadow;

		private const int DefaultBorderThickness = 4;

		private const int ImageSizeFactor = 32;

		private const int PaddingImage = 4;

		private readonly BetterListView listView;

		private readonly bool isUpdating;
		private IContainer components;
		private NumericUpDown numericUpDownBorderThickness;
		private Label label3;
		private ComboBox comboBoxBorderStyle;
		private Label label2;
		private Label label1;
		private TrackBar trackBarThumbnailSize;

		/// <summary>
		/// <para>Gets or sets the thumbnail size.</para>
		/// </summary>
		/// <value>
		/// <para>Integer value, the more the larger. See remarks for details.</para>
		/// </value>
		/// <remarks>
		/// <para>The bigger the number, the bigger is the thumbnail also expressed as square of a side of length
		/// integer value times line height.</para>
		/// </remarks>
		internal int CurrentThumbnailSize
		{
			get
			{
				return this.trackBarThumbnailSize.Value;
			}
			set
			{
				this.trackBarThumbnailSize.Value = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets style of image border.</para>
		/// </summary>
		/// <value>
		/// <para><see cref="T:ComponentOwl.BetterListView.ImageBorderType" />.</para>
		/// </value>
		/// <remarks>
		/// <para>A value which determines style of the image border.</para>
		/// </remarks>
		private ImageBorderType CurrentBorderStyle
		{
			get
			{
				return (ImageBorderType)this.comboBoxBorderStyle.SelectedIndex;
			}
			set
			{
				this.comboBoxBorderStyle.SelectedIndex = (int)value;
			}
		}

		/// <summary>
		/// <para>Gets or sets thickness of image border.</para>
		/// </summary>
		/// <value>
		/// <para>Integer value.</para>
		/// </value>
		/// <remarks>
		/// <para>A value which determines thickness of the image border.</para>
		/// </remarks>
		private int CurrentBorderThickness
		{
			get
			{
				return (int)this.numericUpDownBorderThickness.Value;
			}
			set
			{
				this.numericUpDownBorderThickness.Value = value;
			}
		}

		/// <summary>
		/// <para>Initializes a new instance of this class.</para>
		/// </summary>
		/// <remarks>
		/// <para>Initializes all components and prepares a working environment.</para>
		/// </remarks>
		public ThumbnailsOptionsControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// <para>Initializes a new instance of this class.</para>
		/// </summary>
		/// <param name="listView">
		/// <para><see cref="T:ComponentOwl.BetterListView.BetterListView" />.</para>
		/// <para>BetterListView associated with this control.</para>
		/// </param>
		/// <remarks>
		/// <para>Initializes all components and prepares a working environment.</para>
		/// </remarks>
		public ThumbnailsOptionsControl(BetterListView listView)
		{
			this.listView = listView;
			this.InitializeComponent();
			this.isUpdating = true;
			this.trackBarThumbnailSize.Minimum = MinimumThumbnailSize;
			this.trackBarThumbnailSize.Maximum = MaximumThumbnailSize;
			this.comboBoxBorderStyle.BeginUpdate();
			ImageBorderType[] values = (ImageBorderType[])Enum.GetValues(typeof(ImageBorderType));
			for (int i = 0; i < values.Length; i++)
			{
				ImageBorderType imageBorderType = values[i];
				if (imageBorderType != ImageBorderType.Inherit)
				{
					this.comboBoxBorderStyle.Items.Add(imageBorderType.ToString());
				}
			}
			this.comboBoxBorderStyle.EndUpdate();
			this.numericUpDownBorderThickness.Minimum = 0m;
			this.numericUpDownBorderThickness.Maximum = 16m;
			this.CurrentThumbnailSize = DefaultThumbnailSize;
			this.CurrentBorderStyle = DefaultBorderStyle;
			this.CurrentBorderThickness = DefaultBorderThickness;
			this.isUpdating = false;
			this.UpdateView();
		}

		private void ComboBoxStyleOnSelectedIndexChanged(object sender, EventArgs eventArgs)
		{
			if (this.isUpdating)
			{
				return;
			}
			this.UpdateView();
		}

		private void NumericUpDownThicknessOnValueChanged(object sender, EventArgs eventArgs)
		{
			if (this.isUpdating)
			{
				return;
			}
			this.UpdateView();
		}

		private void TrackBarThumbnailSizeOnValueChanged(object sender, EventArgs eventArgs)
		{
			if (this.isUpdating)
			{
				return;
			}
			this.UpdateView();
		}

		/// <summary>
		/// <para>Updates formatting of the BetterListView
		/// to resemble formatting as given by the user.</para>
		/// </summary>
		/// <remarks>
		/// <para>Adjusts formatting of the BetterListView control associated
		/// with this control when user changes settings.</para>
		/// </remarks>
		private void UpdateView()
		{
			this.listView.BeginUpdate();
			int imageSize = this.CurrentThumbnailSize * ImageSizeFactor;
			BetterListViewLayoutItems layoutItems = this.listView.LayoutItemsCurrent;
			Size[] imageSizes = new Size[1];
			imageSizes[0] = new Size(imageSize, imageSize);
			layoutItems.ImageSizes = new ReadOnlyCollection<Size>(imageSizes);
			Padding borderPadding = Painter.GetBorderPadding(this.CurrentBorderStyle, this.CurrentBorderThickness);
			this.listView.LayoutItemsCurrent.ImagePadding = new Padding(borderPadding.Left + PaddingImage, borderPadding.Top + PaddingImage, borderPadding.Right + PaddingImage, borderPadding.Bottom + PaddingImage);
			this.listView.LayoutItemsCurrent.ImageBorderType = this.CurrentBorderStyle;
			this.listView.LayoutItemsCurrent.ImageBorderThickness = this.CurrentBorderThickness;
			this.listView.EndUpdate();
		}

		/// <summary>
		/// <para>Releases unmanaged and - optionally - managed resources.</para>
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.numericUpDownBorderThickness = new NumericUpDown();
			this.label3 = new Label();
			this.comboBoxBorderStyle = new ComboBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.trackBarThumbnailSize = new TrackBar();
			this.numericUpDownBorderThickness.BeginInit();
			this.trackBarThumbnailSize.BeginInit();
			this.SuspendLayout();
			this.numericUpDownBorderThickness.Location = new Point(0, 168);
			this.numericUpDownBorderThickness.Name = "numericUpDownBorderThickness";
			this.numericUpDownBorderThickness.Size = new Size(64, 20);
			this.numericUpDownBorderThickness.TabIndex = 5;
			this.numericUpDownBorderThickness.ValueChanged += new EventHandler(this.NumericUpDownThicknessOnValueChanged);
			this.label3.FlatStyle = FlatStyle.System;
			this.label3.Location = new Point(0, 144);
			this.label3.Name = "label3";
			this.label3.Size = new Size(160, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "Border thickness:";
			this.comboBoxBorderStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxBorderStyle.FlatStyle = FlatStyle.System;
			this.comboBoxBorderStyle.FormattingEnabled = true;
			this.comboBoxBorderStyle.Location = new Point(0, 104);
			this.comboBoxBorderStyle.Name = "comboBoxBorderStyle";
			this.comboBoxBorderStyle.Size = new Size(160, 21);
			this.comboBoxBorderStyle.TabIndex = 3;
			this.comboBoxBorderStyle.SelectedIndexChanged += new EventHandler(this.ComboBoxStyleOnSelectedIndexChanged);
			this.label2.FlatStyle = FlatStyle.System;
			this.label2.Location = new Point(0, 80);
			this.label2.Name = "label2";
			this.label2.Size = new Size(160, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "Border style:";
			this.label1.FlatStyle = FlatStyle.System;
			this.label1.Location = new Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(160, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Thumbnail size:";
			this.trackBarThumbnailSize.Location = new Point(0, 24);
			this.trackBarThumbnailSize.Name = "trackBarThumbnailSize";
			this.trackBarThumbnailSize.Size = new Size(160, 45);
			this.trackBarThumbnailSize.TabIndex = 1;
			this.trackBarThumbnailSize.TickStyle = TickStyle.Both;
			this.trackBarThumbnailSize.Value = 1;
			this.trackBarThumbnailSize.ValueChanged += new EventHandler(this.TrackBarThumbnailSizeOnValueChanged);
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.trackBarThumbnailSize);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numericUpDownBorderThickness);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comboBoxBorderStyle);
			this.Name = "ThumbnailsOptionsControl";
			this.Size = new Size(160, 192);
			this.numericUpDownBorderThickness.EndInit();
			this.trackBarThumbnailSize.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
