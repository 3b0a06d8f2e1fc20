namespace ComponentOwl.BetterListViewSamplesExplorer
{
    partial class TeaGradeControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox checkBoxFinest;
        private System.Windows.Forms.CheckBox checkBoxTippy;
        private System.Windows.Forms.CheckBox checkBoxGolden;
        private System.Windows.Forms.CheckBox checkBoxFlowery;
        private System.Windows.Forms.CheckBox checkBoxOrange;
        private System.Windows.Forms.CheckBox checkBoxPekoe;
        private System.Windows.Forms.Button buttonSubmit;
        private System.Windows.Forms.Button buttonCancel;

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
            this.checkBoxFinest = new System.Windows.Forms.CheckBox();
            this.checkBoxTippy = new System.Windows.Forms.CheckBox();
            this.checkBoxGolden = new System.Windows.Forms.CheckBox();
            this.checkBoxFlowery = new System.Windows.Forms.CheckBox();
            this.checkBoxOrange = new System.Windows.Forms.CheckBox();
            this.checkBoxPekoe = new System.Windows.Forms.CheckBox();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxFinest
            // 
            this.checkBoxFinest.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFinest.Location = new System.Drawing.Point(8, 8);
            this.checkBoxFinest.Name = "checkBoxFinest";
            this.checkBoxFinest.Size = new System.Drawing.Size(72, 24);
            this.checkBoxFinest.TabIndex = 0;
            this.checkBoxFinest.Text = "Finest";
            this.checkBoxFinest.UseVisualStyleBackColor = true;
            this.checkBoxFinest.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CheckBoxOnKeyDown);
            // 
            // checkBoxTippy
            // 
            this.checkBoxTippy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxTippy.Location = new System.Drawing.Point(8, 32);
            this.checkBoxTippy.Name = "checkBoxTippy";
            this.checkBoxTippy.Size = new System.Drawing.Size(72, 24);
            this.checkBoxTippy.TabIndex = 1;
            this.checkBoxTippy.Text = "Tippy";
            this.checkBoxTippy.UseVisualStyleBackColor = true;
            this.checkBoxTippy.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CheckBoxOnKeyDown);
            // 
            // checkBoxGolden
            // 
            this.checkBoxGolden.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxGolden.Location = new System.Drawing.Point(8, 56);
            this.checkBoxGolden.Name = "checkBoxGolden";
            this.checkBoxGolden.Size = new System.Drawing.Size(72, 24);
            this.checkBoxGolden.TabIndex = 2;
            this.checkBoxGolden.Text = "Golden";
            this.checkBoxGolden.UseVisualStyleBackColor = true;
            this.checkBoxGolden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CheckBoxOnKeyDown);
            // 
            // checkBoxFlowery
            // 
            this.checkBoxFlowery.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxFlowery.Location = new System.Drawing.Point(8, 80);
            this.checkBoxFlowery.Name = "checkBoxFlowery";
            this.checkBoxFlowery.Size = new System.Drawing.Size(72, 24);
            this.checkBoxFlowery.TabIndex = 3;
            this.checkBoxFlowery.Text = "Flowery";
            this.checkBoxFlowery.UseVisualStyleBackColor = true;
            this.checkBoxFlowery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CheckBoxOnKeyDown);
            // 
            // checkBoxOrange
            // 
            this.checkBoxOrange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxOrange.Location = new System.Drawing.Point(8, 104);
            this.checkBoxOrange.Name = "checkBoxOrange";
            this.checkBoxOrange.Size = new System.Drawing.Size(72, 24);
            this.checkBoxOrange.TabIndex = 4;
            this.checkBoxOrange.Text = "Orange";
            this.checkBoxOrange.UseVisualStyleBackColor = true;
            this.checkBoxOrange.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CheckBoxOnKeyDown);
            // 
            // checkBoxPekoe
            // 
            this.checkBoxPekoe.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.checkBoxPekoe.Location = new System.Drawing.Point(8, 128);
            this.checkBoxPekoe.Name = "checkBoxPekoe";
            this.checkBoxPekoe.Size = new System.Drawing.Size(72, 24);
            this.checkBoxPekoe.TabIndex = 5;
            this.checkBoxPekoe.Text = "Pekoe";
            this.checkBoxPekoe.UseVisualStyleBackColor = true;
            this.checkBoxPekoe.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CheckBoxOnKeyDown);
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSubmit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonSubmit.Location = new System.Drawing.Point(8, 160);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(72, 23);
            this.buttonSubmit.TabIndex = 6;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.ButtonSubmitOnClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(8, 184);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(72, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelOnClick);
            // 
            // TeaGradeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.checkBoxPekoe);
            this.Controls.Add(this.checkBoxOrange);
            this.Controls.Add(this.checkBoxFlowery);
            this.Controls.Add(this.checkBoxGolden);
            this.Controls.Add(this.checkBoxTippy);
            this.Controls.Add(this.checkBoxFinest);
            this.Name = "TeaGradeControl";
            this.Size = new System.Drawing.Size(86, 217);
            this.ResumeLayout(false);

        }
    }
}
