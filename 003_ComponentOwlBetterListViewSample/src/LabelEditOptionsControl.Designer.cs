namespace ComponentOwl.BetterListViewSamplesExplorer {
    internal partial class LabelEditOptionsControl {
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
            this.groupBox1 = new global::System.Windows.Forms.GroupBox();
            this.checkBoxActivationSingleClick = new global::System.Windows.Forms.CheckBox();
            this.checkBoxActivationKeyboard = new global::System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxActivationSingleClick);
            this.groupBox1.Controls.Add(this.checkBoxActivationKeyboard);
            this.groupBox1.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new global::System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new global::System.Drawing.Size(176, 96);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Label edit activation";
            // 
            // checkBoxActivationSingleClick
            // 
            this.checkBoxActivationSingleClick.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.checkBoxActivationSingleClick.Location = new global::System.Drawing.Point(16, 56);
            this.checkBoxActivationSingleClick.Name = "checkBoxActivationSingleClick";
            this.checkBoxActivationSingleClick.Size = new global::System.Drawing.Size(152, 24);
            this.checkBoxActivationSingleClick.TabIndex = 1;
            this.checkBoxActivationSingleClick.Text = "Single-click";
            this.checkBoxActivationSingleClick.UseVisualStyleBackColor = true;
            this.checkBoxActivationSingleClick.CheckedChanged += new global::System.EventHandler(this.CheckBoxActivationOnCheckedChanged);
            // 
            // checkBoxActivationKeyboard
            // 
            this.checkBoxActivationKeyboard.FlatStyle = global::System.Windows.Forms.FlatStyle.System;
            this.checkBoxActivationKeyboard.Location = new global::System.Drawing.Point(16, 32);
            this.checkBoxActivationKeyboard.Name = "checkBoxActivationKeyboard";
            this.checkBoxActivationKeyboard.Size = new global::System.Drawing.Size(152, 24);
            this.checkBoxActivationKeyboard.TabIndex = 0;
            this.checkBoxActivationKeyboard.Text = "Keyboard (F2 key)";
            this.checkBoxActivationKeyboard.UseVisualStyleBackColor = true;
            this.checkBoxActivationKeyboard.CheckedChanged += new global::System.EventHandler(this.CheckBoxActivationOnCheckedChanged);
            // 
            // LabelEditOptionsControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBox1);
            this.Name = "LabelEditOptionsControl";
            this.Size = new global::System.Drawing.Size(176, 96);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private global::System.Windows.Forms.GroupBox groupBox1;
        private global::System.Windows.Forms.CheckBox checkBoxActivationSingleClick;
        private global::System.Windows.Forms.CheckBox checkBoxActivationKeyboard;
    }
}
