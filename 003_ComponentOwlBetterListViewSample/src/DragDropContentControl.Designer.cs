using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {
    partial class DragDropContentControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listViewCustom = new ComponentOwl.BetterListView.BetterListView();
            this.label1 = new System.Windows.Forms.Label();
            this.listViewPredefined = new ComponentOwl.BetterListView.BetterListView();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panelDeleteItem = new System.Windows.Forms.Panel();
            this.panelCreateItem = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewCustom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewPredefined)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.listViewCustom);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.listViewPredefined);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(552, 328);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Drag and Drop items between Better ListView controls";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(280, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(256, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "ListView with customizable settings:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listViewCustom
            // 
            this.listViewCustom.Location = new System.Drawing.Point(280, 56);
            this.listViewCustom.Name = "listViewCustom";
            this.listViewCustom.Size = new System.Drawing.Size(256, 256);
            this.listViewCustom.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "ListView with predefined settings:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listViewPredefined
            // 
            this.listViewPredefined.Location = new System.Drawing.Point(16, 56);
            this.listViewPredefined.Name = "listViewPredefined";
            this.listViewPredefined.Size = new System.Drawing.Size(256, 256);
            this.listViewPredefined.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.panelDeleteItem);
            this.groupBox3.Controls.Add(this.panelCreateItem);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(0, 344);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(552, 104);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Create/Delete Item";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(288, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(184, 48);
            this.label4.TabIndex = 2;
            this.label4.Text = "Delete item by dropping it on the recycle bin icon:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(24, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 48);
            this.label3.TabIndex = 0;
            this.label3.Text = "Create item by dragging it from the star icon:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelDeleteItem
            // 
            this.panelDeleteItem.AllowDrop = true;
            this.panelDeleteItem.Location = new System.Drawing.Point(488, 32);
            this.panelDeleteItem.Name = "panelDeleteItem";
            this.panelDeleteItem.Size = new System.Drawing.Size(48, 48);
            this.panelDeleteItem.TabIndex = 3;
            this.panelDeleteItem.DragDrop += new System.Windows.Forms.DragEventHandler(this.PanelDeleteItemDragDrop);
            this.panelDeleteItem.DragEnter += new System.Windows.Forms.DragEventHandler(this.PanelDeleteItemDragEnter);
            // 
            // panelCreateItem
            // 
            this.panelCreateItem.Location = new System.Drawing.Point(224, 32);
            this.panelCreateItem.Name = "panelCreateItem";
            this.panelCreateItem.Size = new System.Drawing.Size(48, 48);
            this.panelCreateItem.TabIndex = 1;
            this.panelCreateItem.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PanelCreateItemMouseMove);
            // 
            // DragDropContentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "DragDropContentControl";
            this.Size = new System.Drawing.Size(552, 448);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewCustom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listViewPredefined)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private BetterListView.BetterListView listViewCustom;
		private System.Windows.Forms.Label label1;
		private BetterListView.BetterListView listViewPredefined;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panelDeleteItem;
		private System.Windows.Forms.Panel panelCreateItem;
        }
	}
