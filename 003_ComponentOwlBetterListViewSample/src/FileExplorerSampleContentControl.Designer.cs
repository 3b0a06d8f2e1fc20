namespace ComponentOwl.BetterListViewSamplesExplorer
{
    partial class FileExplorerSampleContentControl
    {
        private System.ComponentModel.IContainer components = null;

        private FolderListView folderListView;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private FileListView fileListView;
        private System.Windows.Forms.RadioButton radioButtonViewList;
        private System.Windows.Forms.RadioButton radioButtonViewDetails;
        private System.Windows.Forms.ToolTip toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components           = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileExplorerSampleContentControl));
            this.folderListView       = new FolderListView();
            this.label1               = new System.Windows.Forms.Label();
            this.label2               = new System.Windows.Forms.Label();
            this.fileListView         = new FileListView();
            this.radioButtonViewList  = new System.Windows.Forms.RadioButton();
            this.radioButtonViewDetails = new System.Windows.Forms.RadioButton();
            this.toolTip              = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.folderListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileListView)).BeginInit();
            this.SuspendLayout();
            // 
            // folderListView
            // 
            this.folderListView.Anchor             = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left));
            this.folderListView.AutoSizeItemsInDetailsView = true;
            this.folderListView.Location           = new System.Drawing.Point(8, 48);
            this.folderListView.Name               = "folderListView";
            this.folderListView.SelectedDirectory  = null;
            this.folderListView.Size               = new System.Drawing.Size(256, 464);
            this.folderListView.TabIndex           = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name     = "label1";
            this.label1.Size     = new System.Drawing.Size(256, 32);
            this.label1.TabIndex = 1;
            this.label1.Text     = "FolderListView as BetterListView";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(272, 8);
            this.label2.Name     = "label2";
            this.label2.Size     = new System.Drawing.Size(224, 32);
            this.label2.TabIndex = 2;
            this.label2.Text     = "FileListView as BetterListView";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fileListView
            // 
            this.fileListView.Anchor      = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileListView.Location    = new System.Drawing.Point(272, 48);
            this.fileListView.Name        = "fileListView";
            this.fileListView.Size        = new System.Drawing.Size(480, 464);
            this.fileListView.TabIndex    = 3;
            // 
            // radioButtonViewList
            // 
            this.radioButtonViewList.Anchor     = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonViewList.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonViewList.Image      = ((System.Drawing.Image)(resources.GetObject("radioButtonViewList.Image")));
            this.radioButtonViewList.Location   = new System.Drawing.Point(720, 8);
            this.radioButtonViewList.Name       = "radioButtonViewList";
            this.radioButtonViewList.Size       = new System.Drawing.Size(32, 32);
            this.radioButtonViewList.TabIndex   = 7;
            this.radioButtonViewList.TabStop    = true;
            this.toolTip.SetToolTip(this.radioButtonViewList, "List view");
            this.radioButtonViewList.UseVisualStyleBackColor = true;
            this.radioButtonViewList.Click += new System.EventHandler(this.RadioButtonViewListOnClick);
            // 
            // radioButtonViewDetails
            // 
            this.radioButtonViewDetails.Anchor     = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonViewDetails.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonViewDetails.Image      = ((System.Drawing.Image)(resources.GetObject("radioButtonViewDetails.Image")));
            this.radioButtonViewDetails.Location   = new System.Drawing.Point(680, 8);
            this.radioButtonViewDetails.Name       = "radioButtonViewDetails";
            this.radioButtonViewDetails.Size       = new System.Drawing.Size(32, 32);
            this.radioButtonViewDetails.TabIndex   = 6;
            this.radioButtonViewDetails.TabStop    = true;
            this.toolTip.SetToolTip(this.radioButtonViewDetails, "Detailed view");
            this.radioButtonViewDetails.UseVisualStyleBackColor = true;
            this.radioButtonViewDetails.Click += new System.EventHandler(this.RadioButtonViewDetailsOnClick);
            // 
            // FileExplorerSampleContentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode       = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.radioButtonViewList);
            this.Controls.Add(this.radioButtonViewDetails);
            this.Controls.Add(this.fileListView);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.folderListView);
            this.Name = "FileExplorerSampleContentControl";
            this.Size = new System.Drawing.Size(760, 520);
            ((System.ComponentModel.ISupportInitialize)(this.folderListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileListView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
