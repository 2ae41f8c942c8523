using System;
using DevExpress.XtraEditors;

namespace GarneVex.BasePlugin.Forms {
    partial class FormCoordinateQuery {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.grpLatLongtitude = new DevExpress.XtraEditors.GroupControl();
            this.txtLatitude = new GarneVex.Controls.UserControl.CtrlLatLonTextBox();
            this.txtLongtitude = new GarneVex.Controls.UserControl.CtrlLatLonTextBox();
            this.btnPosition1 = new DevExpress.XtraEditors.SimpleButton();
            this.cbxFormatEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtHeight = new DevExpress.XtraEditors.TextEdit();
            this.btnCopyLatLongCoord = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnPosition2 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.btnCoordSetting = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtZCoord = new DevExpress.XtraEditors.TextEdit();
            this.txtYCoord = new DevExpress.XtraEditors.TextEdit();
            this.txtXCoord = new DevExpress.XtraEditors.TextEdit();
            this.btnCopyPrjCoord = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.btnSaveAsMarker = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpLatLongtitude)).BeginInit();
            this.grpLatLongtitude.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFormatEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXCoord.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "经度";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 63);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(24, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "纬度";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 98);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "高度";
            // 
            // grpLatLongtitude
            // 
            this.grpLatLongtitude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)); 
            this.grpLatLongtitude.AutoSize = true;
            this.grpLatLongtitude.Controls.Add(this.txtLatitude);
            this.grpLatLongtitude.Controls.Add(this.txtLongtitude);
            this.grpLatLongtitude.Controls.Add(this.btnPosition1);
            this.grpLatLongtitude.Controls.Add(this.cbxFormatEdit);
            this.grpLatLongtitude.Controls.Add(this.labelControl4);
            this.grpLatLongtitude.Controls.Add(this.txtHeight);
            this.grpLatLongtitude.Controls.Add(this.btnCopyLatLongCoord);
            this.grpLatLongtitude.Controls.Add(this.labelControl3);
            this.grpLatLongtitude.Controls.Add(this.labelControl2);
            this.grpLatLongtitude.Controls.Add(this.labelControl1);
            this.grpLatLongtitude.GroupStyle = DevExpress.Utils.GroupStyle.Card; 
            this.grpLatLongtitude.Location = new System.Drawing.Point(8, 2);
            this.grpLatLongtitude.Name = "grpLatLongtitude";
            this.grpLatLongtitude.Size = new System.Drawing.Size(302, 159);
            this.grpLatLongtitude.TabIndex = 0;
            this.grpLatLongtitude.Text = "CGCS2000经纬度坐标";
            // 
            // txtLatitude
            // 
            this.txtLatitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLatitude.Location = new System.Drawing.Point(44, 58);
            this.txtLatitude.Margin = new System.Windows.Forms.Padding(4);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.Size = new System.Drawing.Size(246, 30);
            this.txtLatitude.TabIndex = 12;
            // 
            // txtLongtitude
            // 
            this.txtLongtitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLongtitude.Location = new System.Drawing.Point(45, 23);
            this.txtLongtitude.Margin = new System.Windows.Forms.Padding(4);
            this.txtLongtitude.Name = "txtLongtitude";
            this.txtLongtitude.Size = new System.Drawing.Size(245, 30);
            this.txtLongtitude.TabIndex = 11;
            // 
            // btnPosition1
            // 
            this.btnPosition1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnPosition1.Location = new System.Drawing.Point(199, 129);
            this.btnPosition1.Name = "btnPosition1";
            this.btnPosition1.Size = new System.Drawing.Size(46, 23);
            this.btnPosition1.TabIndex = 10;
            this.btnPosition1.Text = "定位";
            this.btnPosition1.Click += new System.EventHandler(this.btnPosition1_Click);
            // 
            // cbxFormatEdit
            // 
            this.cbxFormatEdit.EditValue = "小数格式";
            this.cbxFormatEdit.Location = new System.Drawing.Point(14, 129);
            this.cbxFormatEdit.Name = "cbxFormatEdit";
            this.cbxFormatEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxFormatEdit.Properties.Items.AddRange(new object[] {
            "小数格式",
            "度分秒格式",
            "度分格式"});
            this.cbxFormatEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxFormatEdit.Size = new System.Drawing.Size(100, 20);
            this.cbxFormatEdit.TabIndex = 9;
            this.cbxFormatEdit.SelectedIndexChanged += new System.EventHandler(this.cbxFormatEdit_SelectedIndexChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.labelControl4.Location = new System.Drawing.Point(278, 98);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "米";
            // 
            // txtHeight
            // 
            this.txtHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right))); 
            this.txtHeight.Location = new System.Drawing.Point(44, 95);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtHeight.Size = new System.Drawing.Size(228, 20);
            this.txtHeight.TabIndex = 7;
            // 
            // btnCopyLatLongCoord
            // 
            this.btnCopyLatLongCoord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnCopyLatLongCoord.Location = new System.Drawing.Point(251, 129);
            this.btnCopyLatLongCoord.Name = "btnCopyLatLongCoord";
            this.btnCopyLatLongCoord.Size = new System.Drawing.Size(46, 23);
            this.btnCopyLatLongCoord.TabIndex = 4;
            this.btnCopyLatLongCoord.Text = "复制";
            this.btnCopyLatLongCoord.Click += new System.EventHandler(this.btnCopyLatLongCoord_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)); 

            this.groupControl1.AutoSize = true;

            this.groupControl1.Controls.Add(this.btnPosition2);
            this.groupControl1.Controls.Add(this.labelControl10);
            this.groupControl1.Controls.Add(this.labelControl9);
            this.groupControl1.Controls.Add(this.btnCoordSetting);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.txtZCoord);
            this.groupControl1.Controls.Add(this.txtYCoord);
            this.groupControl1.Controls.Add(this.txtXCoord);
            this.groupControl1.Controls.Add(this.btnCopyPrjCoord);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl7);
            this.groupControl1.Controls.Add(this.labelControl8);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Card; 
            this.groupControl1.Location = new System.Drawing.Point(8, 167);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(302, 159);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "工程坐标/平面坐标";
            // 
            // btnPosition2
            // 
            this.btnPosition2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnPosition2.Location = new System.Drawing.Point(199, 129);
            this.btnPosition2.Name = "btnPosition2";
            this.btnPosition2.Size = new System.Drawing.Size(46, 23);
            this.btnPosition2.TabIndex = 12;
            this.btnPosition2.Text = "定位";
            this.btnPosition2.Click += new System.EventHandler(this.btnPosition2_Click);
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.labelControl10.Location = new System.Drawing.Point(279, 28);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(12, 14);
            this.labelControl10.TabIndex = 11;
            this.labelControl10.Text = "米";
            // 
            // labelControl9
            // 
            this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.labelControl9.Location = new System.Drawing.Point(278, 63);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 10;
            this.labelControl9.Text = "米";
            // 
            // btnCoordSetting
            // 
            this.btnCoordSetting.Location = new System.Drawing.Point(14, 129);
            this.btnCoordSetting.Name = "btnCoordSetting";
            this.btnCoordSetting.Size = new System.Drawing.Size(75, 23);
            this.btnCoordSetting.TabIndex = 9;
            this.btnCoordSetting.Text = "坐标系设置";
            this.btnCoordSetting.Click += new System.EventHandler(this.btnCoordSetting_Click);
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
            this.labelControl5.Location = new System.Drawing.Point(278, 98);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "米";
            // 
            // txtZCoord
            // 
            this.txtZCoord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right))); 
            this.txtZCoord.Location = new System.Drawing.Point(44, 95);
            this.txtZCoord.Name = "txtZCoord";
            this.txtZCoord.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            this.txtZCoord.Properties.ReadOnly = true;
            this.txtZCoord.Size = new System.Drawing.Size(228, 20);
            this.txtZCoord.TabIndex = 7;
            // 
            // txtYCoord
            // 
            this.txtYCoord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right))); 
            this.txtYCoord.Location = new System.Drawing.Point(45, 60);
            this.txtYCoord.Name = "txtYCoord";
            this.txtYCoord.Properties.ReadOnly = true;
            this.txtYCoord.Size = new System.Drawing.Size(228, 20);
            this.txtYCoord.TabIndex = 6;
            // 
            // txtXCoord
            // 
            this.txtXCoord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right))); 
            this.txtXCoord.Location = new System.Drawing.Point(45, 25);
            this.txtXCoord.Name = "txtXCoord";
            this.txtXCoord.Properties.ReadOnly = true;
            this.txtXCoord.Size = new System.Drawing.Size(228, 20);
            this.txtXCoord.TabIndex = 5;
            // 
            // btnCopyPrjCoord
            // 
            this.btnCopyPrjCoord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnCopyPrjCoord.Location = new System.Drawing.Point(251, 129);
            this.btnCopyPrjCoord.Name = "btnCopyPrjCoord";
            this.btnCopyPrjCoord.Size = new System.Drawing.Size(46, 23);
            this.btnCopyPrjCoord.TabIndex = 4;
            this.btnCopyPrjCoord.Text = "复制";
            this.btnCopyPrjCoord.Click += new System.EventHandler(this.btnCopyPrjCoord_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 98);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(29, 14);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Text = "Z(高)";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(12, 63);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(30, 14);
            this.labelControl7.TabIndex = 1;
            this.labelControl7.Text = "Y(北)";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(12, 28);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(29, 14);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "X(东)";
            // 
            // btnSaveAsMarker
            // 
            this.btnSaveAsMarker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.btnSaveAsMarker.Location = new System.Drawing.Point(230, 333);
            this.btnSaveAsMarker.Name = "btnSaveAsMarker";
            this.btnSaveAsMarker.Size = new System.Drawing.Size(75, 23);
            this.btnSaveAsMarker.TabIndex = 6;
            this.btnSaveAsMarker.Text = "保存地标";
            this.btnSaveAsMarker.Click += new System.EventHandler(this.btnSaveAsMarker_Click);
            // 
            // FormCoordinateQuery
            // 
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(319, 362);
            this.Controls.Add(this.btnSaveAsMarker);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.grpLatLongtitude);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.Name = "FormCoordinateQuery";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "FormCoordinateQuery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCoordinateQuery_FormClosing);
            this.Load += new System.EventHandler(this.FormCoordinateQuery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpLatLongtitude)).EndInit();
            this.grpLatLongtitude.ResumeLayout(false);
            this.grpLatLongtitude.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxFormatEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXCoord.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
     
        #endregion

       

        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private GroupControl grpLatLongtitude;
        private LabelControl labelControl4;
        private TextEdit txtHeight;
        private SimpleButton btnCopyLatLongCoord;
        private GroupControl groupControl1;
        private LabelControl labelControl10;
        private LabelControl labelControl9;
        private SimpleButton btnCoordSetting;
        private LabelControl labelControl5;
        private TextEdit txtZCoord;
        private TextEdit txtYCoord;
        private TextEdit txtXCoord;
        private SimpleButton btnCopyPrjCoord;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private SimpleButton btnSaveAsMarker;
        private ComboBoxEdit cbxFormatEdit;
        private SimpleButton btnPosition1;
        private SimpleButton btnPosition2;
        private Controls.UserControl.CtrlLatLonTextBox txtLongtitude;
        private Controls.UserControl.CtrlLatLonTextBox txtLatitude;
    }
}
