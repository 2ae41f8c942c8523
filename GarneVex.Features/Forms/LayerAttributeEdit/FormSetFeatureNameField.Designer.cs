using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormSetFeatureNameField
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PanelControl panelControlTop;
        private LabelControl labelSelectField;
        private ComboBoxEdit comboBoxEditNameField;
        private LabelControl labelHint;
        private GroupControl groupControlPreview;
        private ListBoxControl listBoxControlPreview;
        private PanelControl panelControlBottom;
        private SimpleButton btnApply;
        private SimpleButton btnCancel;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanelApplyWait;

        /// <summary>
        /// 释放正在使用的任何资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改。
        /// </summary>
        private void InitializeComponent()
        {
            panelControlTop = new PanelControl();
            labelHint = new LabelControl();
            comboBoxEditNameField = new ComboBoxEdit();
            labelSelectField = new LabelControl();
            groupControlPreview = new DevExpress.XtraEditors.GroupControl();
            listBoxControlPreview = new DevExpress.XtraEditors.ListBoxControl();
            panelControlBottom = new PanelControl();
            btnCancel = new SimpleButton();
            btnApply = new SimpleButton();
            progressPanelApplyWait = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)panelControlTop).BeginInit();
            panelControlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditNameField.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlPreview).BeginInit();
            groupControlPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)listBoxControlPreview).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControlBottom).BeginInit();
            panelControlBottom.SuspendLayout();
            SuspendLayout();
            // 
            // panelControlTop
            // 
            panelControlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlTop.Controls.Add(labelHint);
            panelControlTop.Controls.Add(comboBoxEditNameField);
            panelControlTop.Controls.Add(labelSelectField);
            panelControlTop.Dock = DockStyle.Top;
            panelControlTop.Location = new System.Drawing.Point(0, 0);
            panelControlTop.Name = "panelControlTop";
            panelControlTop.Size = new Size(404, 72);
            panelControlTop.TabIndex = 0;
            // 
            // labelHint
            // 
            labelHint.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            labelHint.Appearance.Options.UseForeColor = true;
            labelHint.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelHint.Location = new System.Drawing.Point(88, 40);
            labelHint.Name = "labelHint";
            labelHint.Size = new Size(300, 14);
            labelHint.TabIndex = 2;
            labelHint.Text = "要素名称将使用该字段的值进行显示";
            // 
            // comboBoxEditNameField
            // 
            comboBoxEditNameField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            comboBoxEditNameField.Location = new System.Drawing.Point(88, 12);
            comboBoxEditNameField.Name = "comboBoxEditNameField";
            comboBoxEditNameField.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            comboBoxEditNameField.Properties.Items.AddRange(new object[] { "Name" });
            comboBoxEditNameField.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboBoxEditNameField.Size = new Size(300, 20);
            comboBoxEditNameField.TabIndex = 1;
            // 
            // labelSelectField
            // 
            labelSelectField.Location = new System.Drawing.Point(16, 15);
            labelSelectField.Name = "labelSelectField";
            labelSelectField.Size = new Size(60, 14);
            labelSelectField.TabIndex = 0;
            labelSelectField.Text = "选择字段：";
            // 
            // groupControlPreview
            // 
            groupControlPreview.Controls.Add(listBoxControlPreview);
            groupControlPreview.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            groupControlPreview.Location = new System.Drawing.Point(12, 72);
            groupControlPreview.Name = "groupControlPreview";
            groupControlPreview.Padding = new Padding(8, 24, 8, 8);
            groupControlPreview.Size = new Size(376, 248);
            groupControlPreview.TabIndex = 1;
            groupControlPreview.Text = "名称预览";
            // 
            // listBoxControlPreview
            // 
            listBoxControlPreview.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            listBoxControlPreview.Appearance.Options.UseBackColor = true;
            listBoxControlPreview.Location = new System.Drawing.Point(10, 22);
            listBoxControlPreview.Name = "listBoxControlPreview";
            listBoxControlPreview.Size = new Size(356, 216);
            listBoxControlPreview.TabIndex = 0;
            // 
            // panelControlBottom
            // 
            panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlBottom.Controls.Add(btnCancel);
            panelControlBottom.Controls.Add(btnApply);
            panelControlBottom.Dock = DockStyle.Bottom;
            panelControlBottom.Location = new System.Drawing.Point(0, 320);
            panelControlBottom.Name = "panelControlBottom";
            panelControlBottom.Size = new Size(404, 48);
            panelControlBottom.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(316, 12);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(72, 24);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "取消";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnApply
            // 
            btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnApply.Location = new System.Drawing.Point(232, 12);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(72, 24);
            btnApply.TabIndex = 0;
            btnApply.Text = "应用";
            btnApply.Click += btnApply_Click;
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
            progressPanelApplyWait.Location = new System.Drawing.Point(92, 158);
            progressPanelApplyWait.Name = "progressPanelApplyWait";
            progressPanelApplyWait.ShowDescription = false;
            progressPanelApplyWait.Size = new Size(150, 44);
            progressPanelApplyWait.TabIndex = 10;
            progressPanelApplyWait.Visible = false;
            progressPanelApplyWait.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bars;
            // 
            // FormSetFeatureNameField
            // 
            AcceptButton = btnApply;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            CancelButton = btnCancel;
            ClientSize = new Size(404, 368);
            Controls.Add(groupControlPreview);
            Controls.Add(panelControlBottom);
            Controls.Add(panelControlTop);
            Controls.Add(progressPanelApplyWait);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            IconOptions.ShowIcon = false;
            Name = "FormSetFeatureNameField";
            PointLocation = new System.Drawing.Point(15, 15);
            StartPosition = FormStartPosition.CenterParent;
            Text = "设置名称字段";
            ((System.ComponentModel.ISupportInitialize)panelControlTop).EndInit();
            panelControlTop.ResumeLayout(false);
            panelControlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)comboBoxEditNameField.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlPreview).EndInit();
            groupControlPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)listBoxControlPreview).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControlBottom).EndInit();
            panelControlBottom.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
