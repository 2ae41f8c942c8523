namespace GarneVex.EngineeringAnalysis.Forms
{
    partial class FormGenerateContour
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
            this.checkLayerVisible = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lookupAnalysisLayers = new DevExpress.XtraEditors.LookUpEdit();
            this.linetypeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.showValueCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.smoothCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.unitLbl = new DevExpress.XtraEditors.LabelControl();
            this.contourIntervalSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.intervallbl = new DevExpress.XtraEditors.LabelControl();
            this.lineStyleLbl = new DevExpress.XtraEditors.LabelControl();
            this.dataGridView = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.generateButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveInfoLbl = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveToProjectButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.imgLbl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkLayerVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linetypeGroupControl)).BeginInit();
            this.linetypeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showValueCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smoothCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contourIntervalSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkLayerVisible
            // 
            this.checkLayerVisible.EditValue = true;
            this.checkLayerVisible.Location = new System.Drawing.Point(474, 15);
            this.checkLayerVisible.Name = "checkLayerVisible";
            this.checkLayerVisible.Properties.Caption = "显示/隐藏";
            this.checkLayerVisible.Size = new System.Drawing.Size(81, 20);
            this.checkLayerVisible.TabIndex = 71;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(16, 18);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 69;
            this.labelControl3.Text = "数据来源：";
            // 
            // lookupAnalysisLayers
            // 
            this.lookupAnalysisLayers.Location = new System.Drawing.Point(81, 12);
            this.lookupAnalysisLayers.Name = "lookupAnalysisLayers";
            this.lookupAnalysisLayers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupAnalysisLayers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LayerCaption", "")});
            this.lookupAnalysisLayers.Properties.DisplayMember = "LayerCaption";
            this.lookupAnalysisLayers.Properties.NullText = "";
            this.lookupAnalysisLayers.Properties.PopupSizeable = false;
            this.lookupAnalysisLayers.Properties.ShowFooter = false;
            this.lookupAnalysisLayers.Properties.ShowHeader = false;
            this.lookupAnalysisLayers.Size = new System.Drawing.Size(386, 20);
            this.lookupAnalysisLayers.TabIndex = 70;
            // 
            // linetypeGroupControl
            // 
            this.linetypeGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.linetypeGroupControl.Controls.Add(this.showValueCheckEdit);
            this.linetypeGroupControl.Controls.Add(this.smoothCheckEdit);
            this.linetypeGroupControl.Controls.Add(this.unitLbl);
            this.linetypeGroupControl.Controls.Add(this.contourIntervalSpinEdit);
            this.linetypeGroupControl.Controls.Add(this.intervallbl);
            this.linetypeGroupControl.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.linetypeGroupControl.Location = new System.Drawing.Point(16, 43);
            this.linetypeGroupControl.Name = "linetypeGroupControl";
            this.linetypeGroupControl.Size = new System.Drawing.Size(541, 66);
            this.linetypeGroupControl.TabIndex = 72;
            this.linetypeGroupControl.Text = "线距/线型";
            // 
            // showValueCheckEdit
            // 
            this.showValueCheckEdit.EditValue = true;
            this.showValueCheckEdit.Location = new System.Drawing.Point(392, 29);
            this.showValueCheckEdit.Name = "showValueCheckEdit";
            this.showValueCheckEdit.Properties.Caption = "显示高程值";
            this.showValueCheckEdit.Size = new System.Drawing.Size(87, 20);
            this.showValueCheckEdit.TabIndex = 3;
            this.showValueCheckEdit.CheckedChanged += new System.EventHandler(this.showValueCheckEdit_CheckedChanged);
            // 
            // smoothCheckEdit
            // 
            this.smoothCheckEdit.EditValue = true;
            this.smoothCheckEdit.Location = new System.Drawing.Point(211, 29);
            this.smoothCheckEdit.Name = "smoothCheckEdit";
            this.smoothCheckEdit.Properties.Caption = "平滑等高线以改善外观";
            this.smoothCheckEdit.Size = new System.Drawing.Size(173, 20);
            this.smoothCheckEdit.TabIndex = 3;
            // 
            // unitLbl
            // 
            this.unitLbl.Location = new System.Drawing.Point(155, 32);
            this.unitLbl.Name = "unitLbl";
            this.unitLbl.Size = new System.Drawing.Size(12, 14);
            this.unitLbl.TabIndex = 2;
            this.unitLbl.Text = "米";
            // 
            // contourIntervalSpinEdit
            // 
            this.contourIntervalSpinEdit.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.contourIntervalSpinEdit.Location = new System.Drawing.Point(65, 28);
            this.contourIntervalSpinEdit.Name = "contourIntervalSpinEdit";
            this.contourIntervalSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.contourIntervalSpinEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.contourIntervalSpinEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.contourIntervalSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.contourIntervalSpinEdit.Properties.MaskSettings.Set("mask", "n1");
            this.contourIntervalSpinEdit.Properties.MaxLength = 10000;
            this.contourIntervalSpinEdit.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.contourIntervalSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.contourIntervalSpinEdit.Size = new System.Drawing.Size(84, 20);
            this.contourIntervalSpinEdit.TabIndex = 1;
            // 
            // intervallbl
            // 
            this.intervallbl.Location = new System.Drawing.Point(10, 32);
            this.intervallbl.Name = "intervallbl";
            this.intervallbl.Size = new System.Drawing.Size(48, 14);
            this.intervallbl.TabIndex = 0;
            this.intervallbl.Text = "等高距：";
            // 
            // lineStyleLbl
            // 
            this.lineStyleLbl.Location = new System.Drawing.Point(16, 120);
            this.lineStyleLbl.Name = "lineStyleLbl";
            this.lineStyleLbl.Size = new System.Drawing.Size(48, 14);
            this.lineStyleLbl.TabIndex = 73;
            this.lineStyleLbl.Text = "线样式：";
            // 
            // dataGridView
            // 
            this.dataGridView.Location = new System.Drawing.Point(16, 141);
            this.dataGridView.MainView = this.gridView;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1});
            this.dataGridView.Size = new System.Drawing.Size(539, 123);
            this.dataGridView.TabIndex = 74;
            this.dataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.GridControl = this.dataGridView;
            this.gridView.Name = "gridView";
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            // 
            // generateButton
            // 
            this.generateButton.Location = new System.Drawing.Point(480, 271);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(75, 24);
            this.generateButton.TabIndex = 75;
            this.generateButton.Text = "生成等高线";
            this.generateButton.Click += new System.EventHandler(this.generateButton_Click);
            // 
            // saveInfoLbl
            // 
            this.saveInfoLbl.Appearance.Options.UseTextOptions = true;
            this.saveInfoLbl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.saveInfoLbl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.saveInfoLbl.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.saveInfoLbl.ImageOptions.Alignment = System.Drawing.ContentAlignment.BottomLeft;
            this.saveInfoLbl.Location = new System.Drawing.Point(33, 275);
            this.saveInfoLbl.Name = "saveInfoLbl";
            this.saveInfoLbl.Size = new System.Drawing.Size(372, 14);
            this.saveInfoLbl.TabIndex = 76;
            this.saveInfoLbl.Text = "生成后才可保存到项目、导出。如效果不满意可调整参数后重新生成。";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(500, 331);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(56, 24);
            this.cancelButton.TabIndex = 77;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveToProjectButton
            // 
            this.saveToProjectButton.Enabled = false;
            this.saveToProjectButton.ImageOptions.Image = global::GarneVex.EngineeringAnalysis.Properties.Resources.入门小;
            this.saveToProjectButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.saveToProjectButton.Location = new System.Drawing.Point(304, 331);
            this.saveToProjectButton.Name = "saveToProjectButton";
            this.saveToProjectButton.Size = new System.Drawing.Size(94, 24);
            this.saveToProjectButton.TabIndex = 78;
            this.saveToProjectButton.Text = "保存到项目";
            this.saveToProjectButton.Click += new System.EventHandler(this.saveToProjectButton_Click);
            // 
            // exportComboBoxEdit
            // 
            this.exportComboBoxEdit.EditValue = "导出";
            this.exportComboBoxEdit.Enabled = false;
            this.exportComboBoxEdit.Location = new System.Drawing.Point(406, 331);
            this.exportComboBoxEdit.Name = "exportComboBoxEdit";
            this.exportComboBoxEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.exportComboBoxEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.exportComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.exportComboBoxEdit.Properties.NullText = "导出";
            this.exportComboBoxEdit.Size = new System.Drawing.Size(86, 20);
            this.exportComboBoxEdit.TabIndex = 79;
            this.exportComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.exportComboBoxEdit_SelectedIndexChanged);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(16, 303);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(539, 18);
            this.progressBarControl1.TabIndex = 80;
            // 
            // imgLbl
            // 
            this.imgLbl.ImageOptions.Image = global::GarneVex.EngineeringAnalysis.Properties.Resources.help_16;
            this.imgLbl.Location = new System.Drawing.Point(16, 275);
            this.imgLbl.Name = "imgLbl";
            this.imgLbl.Size = new System.Drawing.Size(16, 16);
            this.imgLbl.TabIndex = 81;
            // 
            // FormGenerateContour
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(574, 365);
            this.Controls.Add(this.imgLbl);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.exportComboBoxEdit);
            this.Controls.Add(this.saveToProjectButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveInfoLbl);
            this.Controls.Add(this.generateButton);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.lineStyleLbl);
            this.Controls.Add(this.linetypeGroupControl);
            this.Controls.Add(this.checkLayerVisible);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.lookupAnalysisLayers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormGenerateContour";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提取等高线";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGenerateContour_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGenerateContour_FormClosed);
            this.Load += new System.EventHandler(this.FormGenerateContour_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkLayerVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAnalysisLayers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linetypeGroupControl)).EndInit();
            this.linetypeGroupControl.ResumeLayout(false);
            this.linetypeGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showValueCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smoothCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contourIntervalSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exportComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit checkLayerVisible;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LookUpEdit lookupAnalysisLayers;
        private DevExpress.XtraEditors.GroupControl linetypeGroupControl;
        private DevExpress.XtraEditors.LabelControl intervallbl;
        private DevExpress.XtraEditors.LabelControl unitLbl;
        private DevExpress.XtraEditors.SpinEdit contourIntervalSpinEdit;
        private DevExpress.XtraEditors.CheckEdit showValueCheckEdit;
        private DevExpress.XtraEditors.CheckEdit smoothCheckEdit;
        private DevExpress.XtraEditors.LabelControl lineStyleLbl;
        private DevExpress.XtraGrid.GridControl dataGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.SimpleButton generateButton;
        private DevExpress.XtraEditors.LabelControl saveInfoLbl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton saveToProjectButton;
        private DevExpress.XtraEditors.ImageComboBoxEdit exportComboBoxEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl imgLbl;
    }
}
