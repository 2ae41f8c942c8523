namespace DalnoLin.BasePlugin.Forms
{
    partial class FormImportLOB
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_SvaPath = new DevExpress.XtraEditors.PanelControl();
            this.button_removeSave = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.button_removeAdd = new DevExpress.XtraEditors.SimpleButton();
            this.button_add = new DevExpress.XtraEditors.SimpleButton();
            this.textBox_AddDir = new DevExpress.XtraEditors.TextEdit();
            this.textBox_SaveDir = new DevExpress.XtraEditors.TextEdit();
            this.button_SaveDataPath = new DevExpress.XtraEditors.SimpleButton();
            this.panel_PressMode = new DevExpress.XtraEditors.PanelControl();
            this.comboBox_TextureMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.label_subProgress = new DevExpress.XtraEditors.LabelControl();
            this.progressBar_Current = new DevExpress.XtraEditors.ProgressBarControl();
            this.label_CurrentProcess = new DevExpress.XtraEditors.LabelControl();
            this.button_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.button_OK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panel_SvaPath)).BeginInit();
            this.panel_SvaPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_AddDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_SaveDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_PressMode)).BeginInit();
            this.panel_PressMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_TextureMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_Current.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_SvaPath
            // 
            this.panel_SvaPath.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel_SvaPath.Appearance.Options.UseBackColor = true;
            this.panel_SvaPath.Controls.Add(this.button_removeSave);
            this.panel_SvaPath.Controls.Add(this.label3);
            this.panel_SvaPath.Controls.Add(this.label2);
            this.panel_SvaPath.Controls.Add(this.button_removeAdd);
            this.panel_SvaPath.Controls.Add(this.button_add);
            this.panel_SvaPath.Controls.Add(this.textBox_AddDir);
            this.panel_SvaPath.Controls.Add(this.textBox_SaveDir);
            this.panel_SvaPath.Controls.Add(this.button_SaveDataPath);
            this.panel_SvaPath.Location = new System.Drawing.Point(9, 9);
            this.panel_SvaPath.Name = "panel_SvaPath";
            this.panel_SvaPath.Size = new System.Drawing.Size(576, 79);
            this.panel_SvaPath.TabIndex = 27;
            // 
            // button_removeSave
            // 
            this.button_removeSave.Location = new System.Drawing.Point(517, 41);
            this.button_removeSave.Name = "button_removeSave";
            this.button_removeSave.Size = new System.Drawing.Size(48, 27);
            this.button_removeSave.TabIndex = 7;
            this.button_removeSave.Text = "删除";
            this.button_removeSave.Click += new System.EventHandler(this.button_removeSave_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "保存路径：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "OSGB路径：";
            // 
            // button_removeAdd
            // 
            this.button_removeAdd.Location = new System.Drawing.Point(517, 9);
            this.button_removeAdd.Name = "button_removeAdd";
            this.button_removeAdd.Size = new System.Drawing.Size(48, 27);
            this.button_removeAdd.TabIndex = 6;
            this.button_removeAdd.Text = "删除";
            this.button_removeAdd.Click += new System.EventHandler(this.button_removeAdd_Click);
            // 
            // button_add
            // 
            this.button_add.Location = new System.Drawing.Point(462, 9);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(48, 27);
            this.button_add.TabIndex = 5;
            this.button_add.Text = "添加";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // textBox_AddDir
            // 
            this.textBox_AddDir.Location = new System.Drawing.Point(86, 11);
            this.textBox_AddDir.Name = "textBox_AddDir";
            this.textBox_AddDir.Size = new System.Drawing.Size(359, 20);
            this.textBox_AddDir.TabIndex = 4;
            // 
            // textBox_SaveDir
            // 
            this.textBox_SaveDir.Location = new System.Drawing.Point(86, 43);
            this.textBox_SaveDir.Name = "textBox_SaveDir";
            this.textBox_SaveDir.Size = new System.Drawing.Size(359, 20);
            this.textBox_SaveDir.TabIndex = 3;
            // 
            // button_SaveDataPath
            // 
            this.button_SaveDataPath.Location = new System.Drawing.Point(462, 41);
            this.button_SaveDataPath.Name = "button_SaveDataPath";
            this.button_SaveDataPath.Size = new System.Drawing.Size(48, 27);
            this.button_SaveDataPath.TabIndex = 2;
            this.button_SaveDataPath.Text = "保存";
            this.button_SaveDataPath.Click += new System.EventHandler(this.button_SaveDataPath_Click);
            // 
            // panel_PressMode
            // 
            this.panel_PressMode.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel_PressMode.Appearance.Options.UseBackColor = true;
            this.panel_PressMode.Controls.Add(this.comboBox_TextureMode);
            this.panel_PressMode.Controls.Add(this.label1);
            this.panel_PressMode.Location = new System.Drawing.Point(9, 94);
            this.panel_PressMode.Name = "panel_PressMode";
            this.panel_PressMode.Size = new System.Drawing.Size(576, 44);
            this.panel_PressMode.TabIndex = 28;
            // 
            // comboBox_TextureMode
            // 
            this.comboBox_TextureMode.Location = new System.Drawing.Point(104, 10);
            this.comboBox_TextureMode.Name = "comboBox_TextureMode";
            this.comboBox_TextureMode.Properties.Items.AddRange(new object[] {
            "JPG",
            "DDS"});
            this.comboBox_TextureMode.Size = new System.Drawing.Size(419, 20);
            this.comboBox_TextureMode.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "纹理压缩方式：";
            // 
            // label_subProgress
            // 
            this.label_subProgress.Location = new System.Drawing.Point(291, 173);
            this.label_subProgress.Name = "label_subProgress";
            this.label_subProgress.Size = new System.Drawing.Size(19, 14);
            this.label_subProgress.TabIndex = 24;
            this.label_subProgress.Text = "0%";
            // 
            // progressBar_Current
            // 
            this.progressBar_Current.Location = new System.Drawing.Point(12, 169);
            this.progressBar_Current.Name = "progressBar_Current";
            this.progressBar_Current.Size = new System.Drawing.Size(273, 22);
            this.progressBar_Current.TabIndex = 22;
            // 
            // label_CurrentProcess
            // 
            this.label_CurrentProcess.Location = new System.Drawing.Point(12, 150);
            this.label_CurrentProcess.Name = "label_CurrentProcess";
            this.label_CurrentProcess.Size = new System.Drawing.Size(82, 14);
            this.label_CurrentProcess.TabIndex = 20;
            this.label_CurrentProcess.Text = "当前进度(0s)：";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(498, 167);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(87, 27);
            this.button_Cancel.TabIndex = 31;
            this.button_Cancel.Text = "退出";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(388, 167);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(87, 27);
            this.button_OK.TabIndex = 30;
            this.button_OK.Text = "执行";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // FormImportLOB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 205);
            this.Controls.Add(this.label_subProgress);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.progressBar_Current);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_CurrentProcess);
            this.Controls.Add(this.panel_PressMode);
            this.Controls.Add(this.panel_SvaPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormImportLOB";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OSGB转换LOB";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBatchImportLOB_FormClosing);
            this.Load += new System.EventHandler(this.FormBatchImportLOB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel_SvaPath)).EndInit();
            this.panel_SvaPath.ResumeLayout(false);
            this.panel_SvaPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_AddDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_SaveDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_PressMode)).EndInit();
            this.panel_PressMode.ResumeLayout(false);
            this.panel_PressMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox_TextureMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar_Current.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
