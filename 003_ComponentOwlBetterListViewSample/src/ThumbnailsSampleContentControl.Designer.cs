namespace ComponentOwl.BetterListViewSamplesExplorer
{
  sealed partial class ThumbnailsSampleContentControl
  {
    /// <summary>
    ///   Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.listView = new ComponentOwl.BetterListView.BetterListView();
      this.label1 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
      this.SuspendLayout();
      // 
      // listView
      // 
      this.listView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.listView.Location = new System.Drawing.Point(0, 0);
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(256, 256);
      this.listView.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label1.Location = new System.Drawing.Point(0, 264);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(256, 23);
      this.label1.TabIndex = 1;
      this.label1.Text = "Use Control+Wheel to scale thumbnails";
      // 
      // ThumbnailsSampleContentControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.listView);
      this.Name = "ThumbnailsSampleContentControl";
      this.Size = new System.Drawing.Size(256, 288);
      ((System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private ComponentOwl.BetterListView.BetterListView listView;
    private System.Windows.Forms.Label label1;
  }
}
