namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    partial class FormSetLabeltextField
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupControlPreview = new DevExpress.XtraEditors.GroupControl();
            memoEditPreview = new DevExpress.XtraEditors.MemoEdit();
            checkEditShowFieldName = new DevExpress.XtraEditors.CheckEdit();
            groupControlSelectFields = new DevExpress.XtraEditors.GroupControl();
            checkedListBoxControlFields = new DevExpress.XtraEditors.CheckedListBoxControl();
            btnRestoreDefault = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnApply = new DevExpress.XtraEditors.SimpleButton();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            progressPanelApplyWait = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)groupControlPreview).BeginInit();
            groupControlPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)memoEditPreview.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)checkEditShowFieldName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlSelectFields).BeginInit();
            groupControlSelectFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlFields).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            SuspendLayout();
            // 
            // groupControlPreview
            // 
            groupControlPreview.Controls.Add(memoEditPreview);
            groupControlPreview.Controls.Add(checkEditShowFieldName);
            groupControlPreview.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            groupControlPreview.Location = new System.Drawing.Point(368, 16);
            groupControlPreview.Name = "groupControlPreview";
            groupControlPreview.Size = new System.Drawing.Size(336, 322);
            groupControlPreview.TabIndex = 1;
            groupControlPreview.Text = "文本样例预览";
            // 
            // memoEditPreview
            // 
            memoEditPreview.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            memoEditPreview.Location = new System.Drawing.Point(16, 54);
            memoEditPreview.Name = "memoEditPreview";
            memoEditPreview.Properties.ReadOnly = true;
            memoEditPreview.Size = new System.Drawing.Size(304, 256);
            memoEditPreview.TabIndex = 1;
            // 
            // checkEditShowFieldName
            // 
            checkEditShowFieldName.Location = new System.Drawing.Point(16, 26);
            checkEditShowFieldName.Name = "checkEditShowFieldName";
            checkEditShowFieldName.Properties.Caption = "字段名称:  显示（如“户名：张三”）";
            checkEditShowFieldName.Size = new System.Drawing.Size(280, 20);
            checkEditShowFieldName.TabIndex = 0;
            // 
            // groupControlSelectFields
            // 
            groupControlSelectFields.Controls.Add(checkedListBoxControlFields);
            groupControlSelectFields.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            groupControlSelectFields.Location = new System.Drawing.Point(16, 16);
            groupControlSelectFields.Name = "groupControlSelectFields";
            groupControlSelectFields.Size = new System.Drawing.Size(336, 322);
            groupControlSelectFields.TabIndex = 0;
            groupControlSelectFields.Text = "选择字段(最多选5个)";
            // 
            // checkedListBoxControlFields
            // 
            checkedListBoxControlFields.CheckOnClick = true;
            checkedListBoxControlFields.Location = new System.Drawing.Point(16, 26);
            checkedListBoxControlFields.Name = "checkedListBoxControlFields";
            checkedListBoxControlFields.Size = new System.Drawing.Size(304, 284);
            checkedListBoxControlFields.TabIndex = 0;
            // 
            // btnRestoreDefault
            // 
            btnRestoreDefault.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnRestoreDefault.Location = new System.Drawing.Point(16, 377);
            btnRestoreDefault.Name = "btnRestoreDefault";
            btnRestoreDefault.Size = new System.Drawing.Size(72, 24);
            btnRestoreDefault.TabIndex = 4;
            btnRestoreDefault.Text = "恢复默认";
            btnRestoreDefault.Click += btnRestoreDefault_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(648, 377);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(56, 24);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnApply
            // 
            btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnApply.Location = new System.Drawing.Point(584, 377);
            btnApply.Name = "btnApply";
            btnApply.Size = new System.Drawing.Size(56, 24);
            btnApply.TabIndex = 2;
            btnApply.Text = "应用";
            btnApply.Click += btnApply_Click;
            // 
            // panelControl1
            // 
            panelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelControl1.Location = new System.Drawing.Point(0, 359);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(718, 1);
            panelControl1.TabIndex = 5;
            // 
            // progressPanelApplyWait
            // 
            progressPanelApplyWait.Anchor = System.Windows.Forms.AnchorStyles.None;
            progressPanelApplyWait.Appearance.BackColor = System.Drawing.Color.FromArgb(160, 62, 62, 62);
            progressPanelApplyWait.Appearance.ForeColor = System.Drawing.Color.White;
            progressPanelApplyWait.Appearance.Options.UseBackColor = true;
            progressPanelApplyWait.Appearance.Options.UseFont = true;
            progressPanelApplyWait.Appearance.Options.UseForeColor = true;
            progressPanelApplyWait.AppearanceCaption.ForeColor = System.Drawing.Color.White;
            progressPanelApplyWait.AppearanceCaption.Options.UseFont = true;
            progressPanelApplyWait.AppearanceCaption.Options.UseForeColor = true;
            progressPanelApplyWait.AutoHeight = true;
            progressPanelApplyWait.AutoWidth = true;
            progressPanelApplyWait.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            progressPanelApplyWait.Caption = "设置中，请稍后...";
            progressPanelApplyWait.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            progressPanelApplyWait.Location = new System.Drawing.Point(249, 181);
            progressPanelApplyWait.Name = "progressPanelApplyWait";
            progressPanelApplyWait.ShowDescription = false;
            progressPanelApplyWait.Size = new System.Drawing.Size(150, 44);
            progressPanelApplyWait.TabIndex = 6;
            progressPanelApplyWait.Visible = false;
            progressPanelApplyWait.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // FormSetLabeltextField
            // 
            AcceptButton = btnApply;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(718, 413);
            Controls.Add(panelControl1);
            Controls.Add(groupControlPreview);
            Controls.Add(groupControlSelectFields);
            Controls.Add(btnRestoreDefault);
            Controls.Add(btnCancel);
            Controls.Add(btnApply);
            Controls.Add(progressPanelApplyWait);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            IconOptions.ShowIcon = false;
            Name = "FormSetLabeltextField";
            PointLocation = new System.Drawing.Point(15, 15);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "地图标注设置";
            Load += FormSetLabeltextField_Load;
            ((System.ComponentModel.ISupportInitialize)groupControlPreview).EndInit();
            groupControlPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)memoEditPreview.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)checkEditShowFieldName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlSelectFields).EndInit();
            groupControlSelectFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkedListBoxControlFields).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlSelectFields;
        private DevExpress.XtraEditors.CheckedListBoxControl checkedListBoxControlFields;
        private DevExpress.XtraEditors.GroupControl groupControlPreview;
        private DevExpress.XtraEditors.CheckEdit checkEditShowFieldName;
        private DevExpress.XtraEditors.MemoEdit memoEditPreview;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnRestoreDefault;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanelApplyWait;
    }
}
