#pragma warning disable 612
#pragma warning disable 618
#pragma warning disable 108
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	using ComponentOwl.BetterListView;

	/// <summary>
	/// <para>A user control containing a <see cref="T:ComponentOwl.BetterListView.BetterListView" />,
	/// used by <see cref="T:ComponentOwl.BetterListViewSamplesExplorer.TextSampleControl" />.</para>
	/// </summary>
	[ToolboxItem(false)]
	internal sealed class TextSampleContentControl : UserControl
	{
		private IContainer components;
		private BetterListView listView;
		private Label label1;
		private static readonly string SubItemTextTrimming;
		private static readonly string SubItemTextPathTrimming;
		private static readonly string SubItemTextWrapping;
		private static readonly string ItemToolTipText;

		/// <summary>
		/// <para>Gets the BetterListView control of this control.</para>
		/// </summary>
		/// <value>
		/// <para><see cref="T:ComponentOwl.BetterListView.BetterListView" />.</para>
		/// </value>
		/// <remarks>
		/// <para>BetterListView control used by this control.</para>
		/// </remarks>
		public BetterListView ListView
		{
			get
			{
				return this.listView;
			}
		}

		/// <summary>
		/// <para>Initializes a new instance of this class.</para>
		/// </summary>
		/// <remarks>
		/// <para>Initializes all components and prepares a working environment.</para>
		/// </remarks>
		public TextSampleContentControl()
		{
			this.InitializeComponent();
			this.listView.BeginUpdate();
			this.listView.Columns.AddRange(new BetterListViewColumnHeader[] { 
                new BetterListViewColumnHeader()
                {
                    Text = string.Empty, Style = BetterListViewColumnHeaderStyle.NonClickable, Width = 280
                }, new BetterListViewColumnHeader()
                {
                    Text = "Sample Text", Style = BetterListViewColumnHeaderStyle.NonClickable, Width = 128
                }, new BetterListViewColumnHeader()
                {
                    Text = "Text broken in multiple lines", Style = BetterListViewColumnHeaderStyle.NonClickable, TextTrimming = TextTrimming.EllipsisWord, Width = 96
                }
             });
            BetterListViewGroup group1 = new BetterListViewGroup("Text trimming methods");
            group1.Items.AddRange(new BetterListViewItem[] { 
                new BetterListViewItem(new string[] { "None", TextSampleContentControl.SubItemTextTrimming }), 
                new BetterListViewItem(new string[] { "TrimCharacter", TextSampleContentControl.SubItemTextTrimming }), 
                new BetterListViewItem(new string[] { "TrimWord", TextSampleContentControl.SubItemTextTrimming }), 
                new BetterListViewItem(new string[] { "EllipsisCharacter", TextSampleContentControl.SubItemTextTrimming }), 
                new BetterListViewItem(new string[] { "EllipsisWord", TextSampleContentControl.SubItemTextTrimming }), 
                new BetterListViewItem(new string[] { "EllipsisPath", TextSampleContentControl.SubItemTextPathTrimming })
             });
            group1.Items[0].SubItems[1].TextTrimming = TextTrimming.None;
            group1.Items[1].SubItems[1].TextTrimming = TextTrimming.TrimCharacter;
            group1.Items[2].SubItems[1].TextTrimming = TextTrimming.TrimWord;
            group1.Items[3].SubItems[1].TextTrimming = TextTrimming.EllipsisCharacter;
            group1.Items[4].SubItems[1].TextTrimming = TextTrimming.EllipsisWord;
            group1.Items[5].SubItems[1].TextTrimming = TextTrimming.EllipsisPath;
            group1.Items[0].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text is not trimmed at all, only clipped by the bounding region."));
            group1.Items[1].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text is trimmed to whole characters."));
            group1.Items[2].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text is trimmed to whole words."));
            group1.Items[3].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text is trimmed to whole characters." + Environment.NewLine + "An ellipsis is added at the end of the text."));
            group1.Items[4].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text is trimmed to whole words." + Environment.NewLine + "An ellipsis is added at the end of the text."));
            group1.Items[5].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text is trimmed with respect to a path representation." + Environment.NewLine + "The file name and beginning of the path is preserved." + Environment.NewLine + "An ellipsis is added in the middle of the text."));
            BetterListViewGroup group2 = new BetterListViewGroup("Text wrapping methods");
            group2.Items.AddRange(new BetterListViewItem[] { 
                new BetterListViewItem(new string[] { "None", TextSampleContentControl.SubItemTextWrapping }), 
                new BetterListViewItem(new string[] { "Layout", TextSampleContentControl.SubItemTextWrapping })
             });
            group2.Items[0].SubItems[1].MaximumTextLines = 4;
            group2.Items[0].SubItems[1].TextWrapping = BetterListViewTextWrapping.None;
            group2.Items[1].SubItems[1].MaximumTextLines = 4;
            group2.Items[1].SubItems[1].TextWrapping = BetterListViewTextWrapping.Layout;
            group2.Items[0].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text wraping is turned off." + Environment.NewLine + "Each line is trimmed separately, but never wrapped." + Environment.NewLine + "No new lines are created."));
            group2.Items[1].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, TextSampleContentControl.ItemToolTipText + "Text wraping is turned on." + Environment.NewLine + "Each line can be wrapped to create new lines." + Environment.NewLine + "Custom newlines are preserved."));
            BetterListViewGroup group3 = new BetterListViewGroup("Hotkey prefix display");
            group3.Items.AddRange(new BetterListViewItem[] { 
                new BetterListViewItem(new string[] { "HotkeyPrefix == false", "&Text" }), 
                new BetterListViewItem(new string[] { "HotkeyPrefix == true", "&Text" })
             });
            group3.Items[0].SubItems[1].HotkeyPrefix = false;
            group3.Items[1].SubItems[1].HotkeyPrefix = true;
            this.listView.Groups.AddRange(new BetterListViewGroup[] { 
                group1, 
                group2, 
                group3
             });
            Color color = Color.FromArgb(32, Color.DarkGray);
            foreach (BetterListViewItem item in this.listView.Items)
            {
                if (item.Index % 2 == 1)
                {
                    item.BackColor = color;
                }
            }
            this.listView.Columns[2].ToolTips.Add(new BetterListViewToolTipInfo(BetterListViewToolTipLocation.Screen, "Text in this column is allowed to break on maximum of four lines."));
            this.listView.FullRowSelect = true;
            this.listView.LayoutColumns.MaximumTextLines = 4;
            this.listView.ShowGroupExpandButtons = false;
            this.listView.ShowGroups = true;
            this.listView.ShowToolTips = true;
            this.listView.ShowToolTipsColumns = true;
            this.listView.ShowToolTipsSubItems = true;
            this.listView.View = BetterListViewView.Details;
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
            this.listView = new BetterListView();
            this.label1 = new Label();
            this.listView.BeginInit();
            this.SuspendLayout();
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.Location = new Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new Size(432, 256);
            this.listView.TabIndex = 0;
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Location = new Point(0, 264);
            this.label1.Name = "label1";
            this.label1.Size = new Size(432, 54);
            this.label1.TabIndex = 1;
            this.label1.Text = "Each item has exactly the same text in the \"Sample Text\" column,\r\nbut each is trimmed differently (as indicated in the first column).\r\nBetter ListView has excellent text-rendering capabilities.";
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Name = "TextSampleContentControl";
            this.Size = new Size(432, 320);
            this.listView.EndInit();
            this.ResumeLayout(false);
        }

        static TextSampleContentControl()
        {
            TextSampleContentControl.SubItemTextTrimming = "Mysterious elephant went to the market saying: \"I'm hungry. Give me some bread.\"";
            TextSampleContentControl.SubItemTextPathTrimming = "h:\\Documents\\Manuals\\Some Guidebook\\guide.pdf";
            TextSampleContentControl.SubItemTextWrapping = string.Format("First line of the multi-line item.{0}Second line of the multi-line item.", Environment.NewLine);
            TextSampleContentControl.ItemToolTipText = string.Concat("See the example in second column:", Environment.NewLine);
        }
    }
}
