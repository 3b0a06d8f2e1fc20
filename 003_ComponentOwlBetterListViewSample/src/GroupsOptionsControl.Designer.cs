namespace ComponentOwl.BetterListViewSamplesExplorer {
    partial class GroupsOptionsControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxView;
        private System.Windows.Forms.RadioButton radioButtonGroupLayoutCustom;
        private System.Windows.Forms.RadioButton radioButtonGroupLayoutHorizontal;
        private System.Windows.Forms.RadioButton radioButtonGroupLayoutVertical;
        private System.Windows.Forms.CheckBox checkBoxShowGroups;
        private System.Windows.Forms.CheckBox checkBoxShowEmptyGroups;
        private System.Windows.Forms.CheckBox checkBoxShowExpandButtons;
        private System.Windows.Forms.CheckBox checkBoxShowDefaultGroupHeader;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxGroupHeaderBehaviorMouseSelectable;
        private System.Windows.Forms.CheckBox checkBoxGroupHeaderBehaviorDisplayHighlight;
        private System.Windows.Forms.CheckBox checkBoxGroupHeaderBehaviorMouseFocusable;
        private System.Windows.Forms.RadioButton radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable;
        private System.Windows.Forms.RadioButton radioButtonGroupHeaderBehaviorKeyboardFocusable;
        private System.Windows.Forms.RadioButton radioButtonGroupHeaderBehaviorKeyboardInactive;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBoxView = new System.Windows.Forms.ComboBox();
			this.radioButtonGroupLayoutCustom = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupLayoutHorizontal = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupLayoutVertical = new System.Windows.Forms.RadioButton();
			this.checkBoxShowGroups = new System.Windows.Forms.CheckBox();
			this.checkBoxShowEmptyGroups = new System.Windows.Forms.CheckBox();
			this.checkBoxShowExpandButtons = new System.Windows.Forms.CheckBox();
			this.checkBoxShowDefaultGroupHeader = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButtonGroupHeaderBehaviorKeyboardInactive = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable = new System.Windows.Forms.RadioButton();
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable = new System.Windows.Forms.RadioButton();
			this.checkBoxGroupHeaderBehaviorMouseSelectable = new System.Windows.Forms.CheckBox();
			this.checkBoxGroupHeaderBehaviorDisplayHighlight = new System.Windows.Forms.CheckBox();
			this.checkBoxGroupHeaderBehaviorMouseFocusable = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.comboBoxView);
			this.groupBox1.Controls.Add(this.radioButtonGroupLayoutCustom);
			this.groupBox1.Controls.Add(this.radioButtonGroupLayoutHorizontal);
			this.groupBox1.Controls.Add(this.radioButtonGroupLayoutVertical);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(0, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(264, 152);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Group layout";
			//
			// comboBoxView
			//
			this.comboBoxView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxView.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.comboBoxView.FormattingEnabled = true;
			this.comboBoxView.Location = new System.Drawing.Point(40, 120);
			this.comboBoxView.Name = "comboBoxView";
			this.comboBoxView.Size = new System.Drawing.Size(208, 21);
			this.comboBoxView.TabIndex = 3;
			this.comboBoxView.SelectedIndexChanged += new System.EventHandler(this.ComboBoxViewOnSelectedIndexChanged);
			//
			// radioButtonGroupLayoutCustom
			//
			this.radioButtonGroupLayoutCustom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupLayoutCustom.Location = new System.Drawing.Point(16, 88);
			this.radioButtonGroupLayoutCustom.Name = "radioButtonGroupLayoutCustom";
			this.radioButtonGroupLayoutCustom.Size = new System.Drawing.Size(232, 24);
			this.radioButtonGroupLayoutCustom.TabIndex = 2;
			this.radioButtonGroupLayoutCustom.TabStop = true;
			this.radioButtonGroupLayoutCustom.Text = "Custom view:";
			this.radioButtonGroupLayoutCustom.UseVisualStyleBackColor = true;
			this.radioButtonGroupLayoutCustom.Click += new System.EventHandler(this.RadioButtonGroupLayoutCustomOnClick);
			//
			// radioButtonGroupLayoutHorizontal
			//
			this.radioButtonGroupLayoutHorizontal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupLayoutHorizontal.Location = new System.Drawing.Point(16, 56);
			this.radioButtonGroupLayoutHorizontal.Name = "radioButtonGroupLayoutHorizontal";
			this.radioButtonGroupLayoutHorizontal.Size = new System.Drawing.Size(232, 24);
			this.radioButtonGroupLayoutHorizontal.TabIndex = 1;
			this.radioButtonGroupLayoutHorizontal.TabStop = true;
			this.radioButtonGroupLayoutHorizontal.Text = "Horizontal (List view)";
			this.radioButtonGroupLayoutHorizontal.UseVisualStyleBackColor = true;
			this.radioButtonGroupLayoutHorizontal.Click += new System.EventHandler(this.RadioButtonGroupLayoutHorizontalOnClick);
			//
			// radioButtonGroupLayoutVertical
			//
			this.radioButtonGroupLayoutVertical.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupLayoutVertical.Location = new System.Drawing.Point(16, 24);
			this.radioButtonGroupLayoutVertical.Name = "radioButtonGroupLayoutVertical";
			this.radioButtonGroupLayoutVertical.Size = new System.Drawing.Size(232, 24);
			this.radioButtonGroupLayoutVertical.TabIndex = 0;
			this.radioButtonGroupLayoutVertical.TabStop = true;
			this.radioButtonGroupLayoutVertical.Text = "Vertical (Details view)";
			this.radioButtonGroupLayoutVertical.UseVisualStyleBackColor = true;
			this.radioButtonGroupLayoutVertical.Click += new System.EventHandler(this.RadioButtonGroupLayoutVerticalOnClick);
			//
			// checkBoxShowGroups
			//
			this.checkBoxShowGroups.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowGroups.Location = new System.Drawing.Point(0, 0);
			this.checkBoxShowGroups.Name = "checkBoxShowGroups";
			this.checkBoxShowGroups.Size = new System.Drawing.Size(264, 24);
			this.checkBoxShowGroups.TabIndex = 0;
			this.checkBoxShowGroups.Text = "Show groups";
			this.checkBoxShowGroups.UseVisualStyleBackColor = true;
			this.checkBoxShowGroups.CheckedChanged += new System.EventHandler(this.CheckBoxShowGroupsOnCheckedChanged);
			//
			// checkBoxShowEmptyGroups
			//
			this.checkBoxShowEmptyGroups.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowEmptyGroups.Location = new System.Drawing.Point(24, 32);
			this.checkBoxShowEmptyGroups.Name = "checkBoxShowEmptyGroups";
			this.checkBoxShowEmptyGroups.Size = new System.Drawing.Size(240, 24);
			this.checkBoxShowEmptyGroups.TabIndex = 1;
			this.checkBoxShowEmptyGroups.Text = "Show empty groups";
			this.checkBoxShowEmptyGroups.UseVisualStyleBackColor = true;
			this.checkBoxShowEmptyGroups.CheckedChanged += new System.EventHandler(this.CheckBoxShowEmptyGroupsOnCheckedChanged);
			//
			// checkBoxShowExpandButtons
			//
			this.checkBoxShowExpandButtons.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowExpandButtons.Location = new System.Drawing.Point(24, 64);
			this.checkBoxShowExpandButtons.Name = "checkBoxShowExpandButtons";
			this.checkBoxShowExpandButtons.Size = new System.Drawing.Size(240, 24);
			this.checkBoxShowExpandButtons.TabIndex = 2;
			this.checkBoxShowExpandButtons.Text = "Show expand buttons";
			this.checkBoxShowExpandButtons.UseVisualStyleBackColor = true;
			this.checkBoxShowExpandButtons.CheckedChanged += new System.EventHandler(this.CheckBoxShowExpandButtonsOnCheckedChanged);
			//
			// checkBoxShowDefaultGroupHeader
			//
			this.checkBoxShowDefaultGroupHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxShowDefaultGroupHeader.Location = new System.Drawing.Point(24, 96);
			this.checkBoxShowDefaultGroupHeader.Name = "checkBoxShowDefaultGroupHeader";
			this.checkBoxShowDefaultGroupHeader.Size = new System.Drawing.Size(240, 24);
			this.checkBoxShowDefaultGroupHeader.TabIndex = 4;
			this.checkBoxShowDefaultGroupHeader.Text = "Show default group header";
			this.checkBoxShowDefaultGroupHeader.UseVisualStyleBackColor = true;
			this.checkBoxShowDefaultGroupHeader.CheckedChanged += new System.EventHandler(this.CheckBoxShowDefaultGroupHeaderCheckedChanged);
			//
			// groupBox2
			//
			this.groupBox2.Controls.Add(this.radioButtonGroupHeaderBehaviorKeyboardInactive);
			this.groupBox2.Controls.Add(this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable);
			this.groupBox2.Controls.Add(this.radioButtonGroupHeaderBehaviorKeyboardFocusable);
			this.groupBox2.Controls.Add(this.checkBoxGroupHeaderBehaviorMouseSelectable);
			this.groupBox2.Controls.Add(this.checkBoxGroupHeaderBehaviorDisplayHighlight);
			this.groupBox2.Controls.Add(this.checkBoxGroupHeaderBehaviorMouseFocusable);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(0, 304);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(264, 184);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Group header behavior";
			//
			// radioButtonGroupHeaderBehaviorKeyboardInactive
			//
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.Location = new System.Drawing.Point(16, 24);
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.Name = "radioButtonGroupHeaderBehaviorKeyboardInactive";
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.Size = new System.Drawing.Size(232, 24);
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.TabIndex = 7;
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.TabStop = true;
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.Text = "Inactive on keyboard";
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.UseVisualStyleBackColor = true;
			this.radioButtonGroupHeaderBehaviorKeyboardInactive.Click += new System.EventHandler(this.RadioButtonGroupHeaderBehaviorKeyboardInactiveClick);
			//
			// radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable
			//
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Location = new System.Drawing.Point(16, 72);
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Name = "radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable";
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Size = new System.Drawing.Size(232, 24);
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.TabIndex = 6;
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.TabStop = true;
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Text = "Selectable and focusable by keboard";
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.UseVisualStyleBackColor = true;
			this.radioButtonGroupHeaderBehaviorKeyboardSelectableFocusable.Click += new System.EventHandler(this.RadioButtonGroupHeaderBehaviorKeyboardSelectableFocusableClick);
			//
			// radioButtonGroupHeaderBehaviorKeyboardFocusable
			//
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Location = new System.Drawing.Point(16, 48);
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Name = "radioButtonGroupHeaderBehaviorKeyboardFocusable";
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Size = new System.Drawing.Size(232, 24);
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.TabIndex = 5;
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.TabStop = true;
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Text = "Focusable by keyboard";
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.UseVisualStyleBackColor = true;
			this.radioButtonGroupHeaderBehaviorKeyboardFocusable.Click += new System.EventHandler(this.RadioButtonGroupHeaderBehaviorKeyboardFocusableClick);
			//
			// checkBoxGroupHeaderBehaviorMouseSelectable
			//
			this.checkBoxGroupHeaderBehaviorMouseSelectable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxGroupHeaderBehaviorMouseSelectable.Location = new System.Drawing.Point(16, 128);
			this.checkBoxGroupHeaderBehaviorMouseSelectable.Name = "checkBoxGroupHeaderBehaviorMouseSelectable";
			this.checkBoxGroupHeaderBehaviorMouseSelectable.Size = new System.Drawing.Size(240, 24);
			this.checkBoxGroupHeaderBehaviorMouseSelectable.TabIndex = 4;
			this.checkBoxGroupHeaderBehaviorMouseSelectable.Text = "Selectable by mouse";
			this.checkBoxGroupHeaderBehaviorMouseSelectable.UseVisualStyleBackColor = true;
			this.checkBoxGroupHeaderBehaviorMouseSelectable.CheckedChanged += new System.EventHandler(this.CheckBoxGroupHeaderBehaviorMouseSelectableCheckedChanged);
			//
			// checkBoxGroupHeaderBehaviorDisplayHighlight
			//
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.Location = new System.Drawing.Point(16, 152);
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.Name = "checkBoxGroupHeaderBehaviorDisplayHighlight";
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.Size = new System.Drawing.Size(240, 24);
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.TabIndex = 3;
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.Text = "Display highlight";
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.UseVisualStyleBackColor = true;
			this.checkBoxGroupHeaderBehaviorDisplayHighlight.CheckedChanged += new System.EventHandler(this.CheckBoxGroupHeaderBehaviorDisplayHighlightCheckedChanged);
			//
			// checkBoxGroupHeaderBehaviorMouseFocusable
			//
			this.checkBoxGroupHeaderBehaviorMouseFocusable.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxGroupHeaderBehaviorMouseFocusable.Location = new System.Drawing.Point(16, 104);
			this.checkBoxGroupHeaderBehaviorMouseFocusable.Name = "checkBoxGroupHeaderBehaviorMouseFocusable";
			this.checkBoxGroupHeaderBehaviorMouseFocusable.Size = new System.Drawing.Size(240, 24);
			this.checkBoxGroupHeaderBehaviorMouseFocusable.TabIndex = 2;
			this.checkBoxGroupHeaderBehaviorMouseFocusable.Text = "Focusable by mouse";
			this.checkBoxGroupHeaderBehaviorMouseFocusable.UseVisualStyleBackColor = true;
			this.checkBoxGroupHeaderBehaviorMouseFocusable.CheckedChanged += new System.EventHandler(this.CheckBoxGroupHeaderBehaviorMouseFocusableCheckedChanged);
			//
			// GroupsOptionsControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.checkBoxShowDefaultGroupHeader);
			this.Controls.Add(this.checkBoxShowExpandButtons);
			this.Controls.Add(this.checkBoxShowEmptyGroups);
			this.Controls.Add(this.checkBoxShowGroups);
			this.Controls.Add(this.groupBox1);
			this.Name = "GroupsOptionsControl";
			this.Size = new System.Drawing.Size(264, 488);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
