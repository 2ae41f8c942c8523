using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    partial class FormAddGeometryCoordinate
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private DevExpress.XtraEditors.PanelControl panelControlBody;
        private DevExpress.XtraEditors.GroupControl groupControlFieldNames;
        private DevExpress.XtraEditors.LabelControl labelLongitudeColumnName;
        private DevExpress.XtraEditors.TextEdit txtLongitudeColumnName;
        private DevExpress.XtraEditors.LabelControl labelLatitudeColumnName;
        private DevExpress.XtraEditors.TextEdit txtLatitudeColumnName;
        private DevExpress.XtraEditors.GroupControl groupControlCoordinateSystem;
        private DevExpress.XtraEditors.LabelControl labelCoordinateType;
        private DevExpress.XtraEditors.CheckEdit rdoGeographicCoordinates;
        private DevExpress.XtraEditors.CheckEdit rdoProjectedCoordinates;
        private DevExpress.XtraEditors.GroupControl groupControlProjectedCoordinateSystem;
        private DevExpress.XtraEditors.LabelControl labelRecommendedCoordinate;
        private DevExpress.XtraEditors.SimpleButton btnSelectCoordinate;
        private DevExpress.XtraEditors.SimpleButton btnUseProjectCoordinate;
        private DevExpress.XtraEditors.GroupControl groupControlCoordinateFormat;
        private DevExpress.XtraEditors.LabelControl labelCoordinateFormat;
        private DevExpress.XtraEditors.ComboBoxEdit cbxCoordinateFormat;
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.PanelControl panelControlFooter;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelControlBody = new DevExpress.XtraEditors.PanelControl();
            this.groupControlFieldNames = new DevExpress.XtraEditors.GroupControl();
            this.txtLatitudeColumnName = new DevExpress.XtraEditors.TextEdit();
            this.labelLatitudeColumnName = new DevExpress.XtraEditors.LabelControl();
            this.txtLongitudeColumnName = new DevExpress.XtraEditors.TextEdit();
            this.labelLongitudeColumnName = new DevExpress.XtraEditors.LabelControl();
            this.groupControlCoordinateSystem = new DevExpress.XtraEditors.GroupControl();
            this.groupControlProjectedCoordinateSystem = new DevExpress.XtraEditors.GroupControl();
            this.btnUseProjectCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.labelRecommendedCoordinate = new DevExpress.XtraEditors.LabelControl();
            this.rdoProjectedCoordinates = new DevExpress.XtraEditors.CheckEdit();
            this.rdoGeographicCoordinates = new DevExpress.XtraEditors.CheckEdit();
            this.labelCoordinateType = new DevExpress.XtraEditors.LabelControl();
            this.groupControlCoordinateFormat = new DevExpress.XtraEditors.GroupControl();
            this.cbxCoordinateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelCoordinateFormat = new DevExpress.XtraEditors.LabelControl();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.panelControlFooter = new DevExpress.XtraEditors.PanelControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBody)).BeginInit();
            this.panelControlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFieldNames)).BeginInit();
            this.groupControlFieldNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatitudeColumnName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongitudeColumnName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCoordinateSystem)).BeginInit();
            this.groupControlCoordinateSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProjectedCoordinateSystem)).BeginInit();
            this.groupControlProjectedCoordinateSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoProjectedCoordinates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoGeographicCoordinates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCoordinateFormat)).BeginInit();
            this.groupControlCoordinateFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCoordinateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.panelControlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlBody
            // 
            this.panelControlBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBody.Controls.Add(this.groupControlFieldNames);
            this.panelControlBody.Controls.Add(this.groupControlCoordinateSystem);
            this.panelControlBody.Controls.Add(this.groupControlCoordinateFormat);
            this.panelControlBody.Controls.Add(this.labelWarning);
            this.panelControlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlBody.Location = new System.Drawing.Point(0, 0);
            this.panelControlBody.Name = "panelControlBody";
            this.panelControlBody.Padding = new System.Windows.Forms.Padding(16, 10, 16, 0);
            this.panelControlBody.Size = new System.Drawing.Size(480, 296);
            this.panelControlBody.TabIndex = 0;
            // 
            // groupControlFieldNames
            // 
            this.groupControlFieldNames.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlFieldNames.Controls.Add(this.txtLatitudeColumnName);
            this.groupControlFieldNames.Controls.Add(this.labelLatitudeColumnName);
            this.groupControlFieldNames.Controls.Add(this.txtLongitudeColumnName);
            this.groupControlFieldNames.Controls.Add(this.labelLongitudeColumnName);
            this.groupControlFieldNames.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControlFieldNames.Location = new System.Drawing.Point(16, 10);
            this.groupControlFieldNames.Name = "groupControlFieldNames";
            this.groupControlFieldNames.Padding = new System.Windows.Forms.Padding(8, 20, 8, 6);
            this.groupControlFieldNames.Size = new System.Drawing.Size(448, 80);
            this.groupControlFieldNames.TabIndex = 0;
            this.groupControlFieldNames.Text = "字段名称";
            // 
            // txtLatitudeColumnName
            // 
            this.txtLatitudeColumnName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtLatitudeColumnName.Location = new System.Drawing.Point(80, 52);
            this.txtLatitudeColumnName.Name = "txtLatitudeColumnName";
            this.txtLatitudeColumnName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtLatitudeColumnName.Properties.NullValuePrompt = "字段名长度≤64字符，不能包含特殊字符";
            this.txtLatitudeColumnName.Size = new System.Drawing.Size(352, 20);
            this.txtLatitudeColumnName.TabIndex = 3;
            // 
            // labelLatitudeColumnName
            // 
            this.labelLatitudeColumnName.Location = new System.Drawing.Point(12, 55);
            this.labelLatitudeColumnName.Name = "labelLatitudeColumnName";
            this.labelLatitudeColumnName.Size = new System.Drawing.Size(60, 14);
            this.labelLatitudeColumnName.TabIndex = 2;
            this.labelLatitudeColumnName.Text = "纬度列名：";
            // 
            // txtLongitudeColumnName
            // 
            this.txtLongitudeColumnName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtLongitudeColumnName.Location = new System.Drawing.Point(80, 28);
            this.txtLongitudeColumnName.Name = "txtLongitudeColumnName";
            this.txtLongitudeColumnName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.txtLongitudeColumnName.Properties.NullValuePrompt = "字段名长度≤64字符，不能包含特殊字符";
            this.txtLongitudeColumnName.Size = new System.Drawing.Size(352, 20);
            this.txtLongitudeColumnName.TabIndex = 1;
            // 
            // labelLongitudeColumnName
            // 
            this.labelLongitudeColumnName.Location = new System.Drawing.Point(12, 31);
            this.labelLongitudeColumnName.Name = "labelLongitudeColumnName";
            this.labelLongitudeColumnName.Size = new System.Drawing.Size(60, 14);
            this.labelLongitudeColumnName.TabIndex = 0;
            this.labelLongitudeColumnName.Text = "经度列名：";
            // 
            // groupControlCoordinateSystem
            // 
            this.groupControlCoordinateSystem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlCoordinateSystem.Controls.Add(this.groupControlProjectedCoordinateSystem);
            this.groupControlCoordinateSystem.Controls.Add(this.rdoProjectedCoordinates);
            this.groupControlCoordinateSystem.Controls.Add(this.rdoGeographicCoordinates);
            this.groupControlCoordinateSystem.Controls.Add(this.labelCoordinateType);
            this.groupControlCoordinateSystem.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControlCoordinateSystem.Location = new System.Drawing.Point(16, 96);
            this.groupControlCoordinateSystem.Name = "groupControlCoordinateSystem";
            this.groupControlCoordinateSystem.Padding = new System.Windows.Forms.Padding(8, 20, 8, 6);
            this.groupControlCoordinateSystem.Size = new System.Drawing.Size(448, 152);
            this.groupControlCoordinateSystem.TabIndex = 2;
            this.groupControlCoordinateSystem.Text = "坐标系";
            // 
            // groupControlProjectedCoordinateSystem
            // 
            this.groupControlProjectedCoordinateSystem.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlProjectedCoordinateSystem.Controls.Add(this.btnUseProjectCoordinate);
            this.groupControlProjectedCoordinateSystem.Controls.Add(this.btnSelectCoordinate);
            this.groupControlProjectedCoordinateSystem.Controls.Add(this.labelRecommendedCoordinate);
            this.groupControlProjectedCoordinateSystem.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControlProjectedCoordinateSystem.Location = new System.Drawing.Point(12, 50);
            this.groupControlProjectedCoordinateSystem.Name = "groupControlProjectedCoordinateSystem";
            this.groupControlProjectedCoordinateSystem.Padding = new System.Windows.Forms.Padding(8, 20, 8, 6);
            this.groupControlProjectedCoordinateSystem.Size = new System.Drawing.Size(424, 88);
            this.groupControlProjectedCoordinateSystem.TabIndex = 3;
            this.groupControlProjectedCoordinateSystem.Text = "投影坐标系";
            this.groupControlProjectedCoordinateSystem.Visible = false;
            // 
            // btnUseProjectCoordinate
            // 
            this.btnUseProjectCoordinate.Location = new System.Drawing.Point(110, 52);
            this.btnUseProjectCoordinate.Name = "btnUseProjectCoordinate";
            this.btnUseProjectCoordinate.Size = new System.Drawing.Size(90, 24);
            this.btnUseProjectCoordinate.TabIndex = 2;
            this.btnUseProjectCoordinate.Text = "使用项目坐标系";
            this.btnUseProjectCoordinate.Click += new System.EventHandler(this.btnUseProjectCoordinate_Click);
            // 
            // btnSelectCoordinate
            // 
            this.btnSelectCoordinate.Location = new System.Drawing.Point(12, 52);
            this.btnSelectCoordinate.Name = "btnSelectCoordinate";
            this.btnSelectCoordinate.Size = new System.Drawing.Size(90, 24);
            this.btnSelectCoordinate.TabIndex = 1;
            this.btnSelectCoordinate.Text = "选择坐标系";
            this.btnSelectCoordinate.Click += new System.EventHandler(this.btnSelectCoordinate_Click);
            // 
            // labelRecommendedCoordinate
            // 
            this.labelRecommendedCoordinate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelRecommendedCoordinate.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(144)))), ((int)(((byte)(255)))));
            this.labelRecommendedCoordinate.Appearance.Options.UseForeColor = true;
            this.labelRecommendedCoordinate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelRecommendedCoordinate.Location = new System.Drawing.Point(12, 28);
            this.labelRecommendedCoordinate.Name = "labelRecommendedCoordinate";
            this.labelRecommendedCoordinate.Size = new System.Drawing.Size(400, 14);
            this.labelRecommendedCoordinate.TabIndex = 0;
            this.labelRecommendedCoordinate.Text = "[推荐] CGCS2000 高斯-克吕格 3° 带 中央东经 117°";
            // 
            // rdoProjectedCoordinates
            // 
            this.rdoProjectedCoordinates.Location = new System.Drawing.Point(200, 26);
            this.rdoProjectedCoordinates.Name = "rdoProjectedCoordinates";
            this.rdoProjectedCoordinates.Properties.Caption = "投影平面坐标";
            this.rdoProjectedCoordinates.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoProjectedCoordinates.Properties.RadioGroupIndex = 1;
            this.rdoProjectedCoordinates.Size = new System.Drawing.Size(120, 20);
            this.rdoProjectedCoordinates.TabIndex = 2;
            this.rdoProjectedCoordinates.TabStop = false;
            this.rdoProjectedCoordinates.CheckedChanged += new System.EventHandler(this.rdoCoordinateMode_CheckedChanged);
            // 
            // rdoGeographicCoordinates
            // 
            this.rdoGeographicCoordinates.EditValue = true;
            this.rdoGeographicCoordinates.Location = new System.Drawing.Point(80, 26);
            this.rdoGeographicCoordinates.Name = "rdoGeographicCoordinates";
            this.rdoGeographicCoordinates.Properties.Caption = "经纬度坐标";
            this.rdoGeographicCoordinates.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rdoGeographicCoordinates.Properties.RadioGroupIndex = 1;
            this.rdoGeographicCoordinates.Size = new System.Drawing.Size(108, 20);
            this.rdoGeographicCoordinates.TabIndex = 1;
            this.rdoGeographicCoordinates.CheckedChanged += new System.EventHandler(this.rdoCoordinateMode_CheckedChanged);
            // 
            // labelCoordinateType
            // 
            this.labelCoordinateType.Location = new System.Drawing.Point(12, 29);
            this.labelCoordinateType.Name = "labelCoordinateType";
            this.labelCoordinateType.Size = new System.Drawing.Size(60, 14);
            this.labelCoordinateType.TabIndex = 0;
            this.labelCoordinateType.Text = "坐标类型：";
            // 
            // groupControlCoordinateFormat
            // 
            this.groupControlCoordinateFormat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControlCoordinateFormat.Controls.Add(this.cbxCoordinateFormat);
            this.groupControlCoordinateFormat.Controls.Add(this.labelCoordinateFormat);
            this.groupControlCoordinateFormat.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControlCoordinateFormat.Location = new System.Drawing.Point(16, 232);
            this.groupControlCoordinateFormat.Name = "groupControlCoordinateFormat";
            this.groupControlCoordinateFormat.Padding = new System.Windows.Forms.Padding(8, 20, 8, 6);
            this.groupControlCoordinateFormat.Size = new System.Drawing.Size(448, 56);
            this.groupControlCoordinateFormat.TabIndex = 3;
            this.groupControlCoordinateFormat.Text = "坐标格式";
            // 
            // cbxCoordinateFormat
            // 
            this.cbxCoordinateFormat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbxCoordinateFormat.Location = new System.Drawing.Point(80, 28);
            this.cbxCoordinateFormat.Name = "cbxCoordinateFormat";
            this.cbxCoordinateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxCoordinateFormat.Properties.Items.AddRange(new object[] {
            "度 (示例: 120.254255°)",
            "度分 (示例: 120°25.4255′)",
            "度分秒 (示例: 120°25′59.425005″)"});
            this.cbxCoordinateFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxCoordinateFormat.Size = new System.Drawing.Size(344, 20);
            this.cbxCoordinateFormat.TabIndex = 1;
            // 
            // labelCoordinateFormat
            // 
            this.labelCoordinateFormat.Location = new System.Drawing.Point(12, 31);
            this.labelCoordinateFormat.Name = "labelCoordinateFormat";
            this.labelCoordinateFormat.Size = new System.Drawing.Size(60, 14);
            this.labelCoordinateFormat.TabIndex = 0;
            this.labelCoordinateFormat.Text = "坐标格式：";
            // 
            // labelWarning
            // 
            this.labelWarning.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(77)))), ((int)(((byte)(79)))));
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelWarning.Location = new System.Drawing.Point(28, 88);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(436, 0);
            this.labelWarning.TabIndex = 1;
            this.labelWarning.Visible = false;
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFooter.Controls.Add(this.separatorControl1);
            this.panelControlFooter.Controls.Add(this.btnCancel);
            this.panelControlFooter.Controls.Add(this.btnOk);
            this.panelControlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlFooter.Location = new System.Drawing.Point(0, 296);
            this.panelControlFooter.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlFooter.Name = "panelControlFooter";
            this.panelControlFooter.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panelControlFooter.Size = new System.Drawing.Size(480, 47);
            this.panelControlFooter.TabIndex = 1;
            // 
            // separatorControl1
            // 
            this.separatorControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorControl1.Location = new System.Drawing.Point(0, 0);
            this.separatorControl1.Margin = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(480, 1);
            this.separatorControl1.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(388, 13);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(305, 13);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 24);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FormAddGeometryCoordinate
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 349);
            this.Controls.Add(this.panelControlBody);
            this.Controls.Add(this.panelControlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.Name = "FormAddGeometryCoordinate";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "添加几何属性 - 坐标";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBody)).EndInit();
            this.panelControlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFieldNames)).EndInit();
            this.groupControlFieldNames.ResumeLayout(false);
            this.groupControlFieldNames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLatitudeColumnName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongitudeColumnName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCoordinateSystem)).EndInit();
            this.groupControlCoordinateSystem.ResumeLayout(false);
            this.groupControlCoordinateSystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProjectedCoordinateSystem)).EndInit();
            this.groupControlProjectedCoordinateSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoProjectedCoordinates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoGeographicCoordinates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlCoordinateFormat)).EndInit();
            this.groupControlCoordinateFormat.ResumeLayout(false);
            this.groupControlCoordinateFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCoordinateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.panelControlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private static readonly Color RecommendedLabelColor = Color.FromArgb(24, 144, 255);
    }
}
