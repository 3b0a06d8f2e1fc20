namespace ComponentOwl.BetterListViewSamplesExplorer {
    internal partial class LabelEditContentControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.listView = new global::ComponentOwl.BetterListView.BetterListView();
            this.label1 = new global::System.Windows.Forms.Label();
            this.label2 = new global::System.Windows.Forms.Label();
            ((global::System.ComponentModel.ISupportInitialize) (this.listView)).BeginInit();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = ((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom) 
                        | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right;
            this.listView.HideSelectionMode = global::ComponentOwl.BetterListView.BetterListViewHideSelectionMode.Focused;
            this.listView.Location = new global::System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new global::System.Drawing.Size(400, 256);
            this.listView.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left) 
                        | global::System.Windows.Forms.AnchorStyles.Right);
            this.label1.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new global::System.Drawing.Point(0, 272);
            this.label1.Name = "label1";
            this.label1.Size = new global::System.Drawing.Size(400, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Click on selected item/sub-item or press F2 key for label edit";
            // 
            // label2
            // 
            this.label2.Anchor = ((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left) 
                        | global::System.Windows.Forms.AnchorStyles.Right);
            this.label2.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new global::System.Drawing.Point(0, 304);
            this.label2.Name = "label2";
            this.label2.Size = new global::System.Drawing.Size(400, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Use left/right arrow keys to navigate through sub-items";
            // 
            // LabelEditContentControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView);
            this.Name = "LabelEditContentControl";
            this.Size = new global::System.Drawing.Size(400, 328);
            ((global::System.ComponentModel.ISupportInitialize) (this.listView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private global::ComponentOwl.BetterListView.BetterListView listView;
        private global::System.Windows.Forms.Label label1;
        private global::System.Windows.Forms.Label label2;
    }
}
