namespace GarneVex.Features.UserControl {
    partial class CtrlPoint3DPositioning {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditJumpToCamera = new DevExpress.XtraEditors.SimpleButton();
            this.btnCurrentCam = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ckPosition = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.panelLength = new DevExpress.XtraEditors.PanelControl();
            this.cbxLengthType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cobLength = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtLength = new DevExpress.XtraEditors.TextEdit();
            this.panelArea = new DevExpress.XtraEditors.PanelControl();
            this.cbxAreaType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cobArea = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtArea = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLength)).BeginInit();
            this.panelLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxLengthType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cobLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelArea)).BeginInit();
            this.panelArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAreaType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cobArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArea.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnReset);
            this.groupControl1.Controls.Add(this.btnEditJumpToCamera);
            this.groupControl1.Controls.Add(this.btnCurrentCam);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.ckPosition);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(0, 245);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(534, 55);
            this.groupControl1.TabIndex = 1;
            this.groupControl1.Text = "飞行定位";
            this.groupControl1.Visible = false;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(439, 23);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(79, 24);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = "重置为默认值";
            // 
            // btnEditJumpToCamera
            // 
            this.btnEditJumpToCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditJumpToCamera.Location = new System.Drawing.Point(256, 23);
            this.btnEditJumpToCamera.Name = "btnEditJumpToCamera";
            this.btnEditJumpToCamera.Size = new System.Drawing.Size(56, 24);
            this.btnEditJumpToCamera.TabIndex = 5;
            this.btnEditJumpToCamera.Text = "定位";
            this.btnEditJumpToCamera.Visible = false;
            // 
            // btnCurrentCam
            // 
            this.btnCurrentCam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCurrentCam.Location = new System.Drawing.Point(322, 23);
            this.btnCurrentCam.Name = "btnCurrentCam";
            this.btnCurrentCam.Size = new System.Drawing.Size(110, 24);
            this.btnCurrentCam.TabIndex = 4;
            this.btnCurrentCam.Text = "获取当前相机视角";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(17, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "启用定位：";
            // 
            // ckPosition
            // 
            this.ckPosition.EditValue = true;
            this.ckPosition.Location = new System.Drawing.Point(83, 26);
            this.ckPosition.Name = "ckPosition";
            this.ckPosition.Properties.Caption = "";
            this.ckPosition.Size = new System.Drawing.Size(19, 20);
            this.ckPosition.TabIndex = 0;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.panelLength);
            this.groupControl2.Controls.Add(this.panelArea);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(534, 96);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "统计信息";
            // 
            // panelLength
            // 
            this.panelLength.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLength.Controls.Add(this.cbxLengthType);
            this.panelLength.Controls.Add(this.cobLength);
            this.panelLength.Controls.Add(this.txtLength);
            this.panelLength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLength.Location = new System.Drawing.Point(2, 23);
            this.panelLength.Name = "panelLength";
            this.panelLength.Size = new System.Drawing.Size(530, 37);
            this.panelLength.TabIndex = 18;
            // 
            // cbxLengthType
            // 
            this.cbxLengthType.Location = new System.Drawing.Point(15, 0);
            this.cbxLengthType.Name = "cbxLengthType";
            this.cbxLengthType.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.cbxLengthType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxLengthType.Properties.DropDownRows = 3;
            this.cbxLengthType.Properties.Items.AddRange(new object[] {
            "投影周长",
            "空间周长"});
            this.cbxLengthType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxLengthType.Size = new System.Drawing.Size(84, 20);
            this.cbxLengthType.TabIndex = 15;
            this.cbxLengthType.SelectedIndexChanged += new System.EventHandler(this.cbxLengthType_SelectedIndexChanged);
            // 
            // cobLength
            // 
            this.cobLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cobLength.EditValue = "米";
            this.cobLength.Location = new System.Drawing.Point(425, 0);
            this.cobLength.Name = "cobLength";
            this.cobLength.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cobLength.Properties.Items.AddRange(new object[] {
            "毫米",
            "厘米",
            "分米",
            "米",
            "千米",
            "里",
            "英寸",
            "英尺",
            "英里",
            "码"});
            this.cobLength.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cobLength.Size = new System.Drawing.Size(90, 20);
            this.cobLength.TabIndex = 14;
            this.cobLength.SelectedIndexChanged += new System.EventHandler(this.cobLength_SelectedIndexChanged);
            // 
            // txtLength
            // 
            this.txtLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLength.Location = new System.Drawing.Point(111, 0);
            this.txtLength.Name = "txtLength";
            this.txtLength.Properties.ReadOnly = true;
            this.txtLength.Size = new System.Drawing.Size(298, 20);
            this.txtLength.TabIndex = 14;
            // 
            // panelArea
            // 
            this.panelArea.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelArea.Controls.Add(this.cbxAreaType);
            this.panelArea.Controls.Add(this.cobArea);
            this.panelArea.Controls.Add(this.txtArea);
            this.panelArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelArea.Location = new System.Drawing.Point(2, 60);
            this.panelArea.Name = "panelArea";
            this.panelArea.Size = new System.Drawing.Size(530, 34);
            this.panelArea.TabIndex = 17;
            // 
            // cbxAreaType
            // 
            this.cbxAreaType.EditValue = "";
            this.cbxAreaType.Location = new System.Drawing.Point(15, 0);
            this.cbxAreaType.Name = "cbxAreaType";
            this.cbxAreaType.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.cbxAreaType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxAreaType.Properties.DropDownRows = 3;
            this.cbxAreaType.Properties.Items.AddRange(new object[] {
            "投影面积",
            "空间面积"});
            this.cbxAreaType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAreaType.Size = new System.Drawing.Size(84, 20);
            this.cbxAreaType.TabIndex = 16;
            this.cbxAreaType.SelectedIndexChanged += new System.EventHandler(this.cbxAreaType_SelectedIndexChanged);
            // 
            // cobArea
            // 
            this.cobArea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cobArea.EditValue = "平方米";
            this.cobArea.Location = new System.Drawing.Point(425, 0);
            this.cobArea.Name = "cobArea";
            this.cobArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cobArea.Properties.Items.AddRange(new object[] {
            "平方毫米",
            "平方厘米",
            "平方分米",
            "平方米",
            "平方千米",
            "亩",
            "平方英寸",
            "平方英尺",
            "平方英里",
            "英亩",
            "平方码"});
            this.cobArea.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cobArea.Size = new System.Drawing.Size(90, 20);
            this.cobArea.TabIndex = 14;
            this.cobArea.SelectedIndexChanged += new System.EventHandler(this.cobArea_SelectedIndexChanged);
            // 
            // txtArea
            // 
            this.txtArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtArea.Location = new System.Drawing.Point(111, 0);
            this.txtArea.Name = "txtArea";
            this.txtArea.Properties.ReadOnly = true;
            this.txtArea.Size = new System.Drawing.Size(298, 20);
            this.txtArea.TabIndex = 14;
            // 
            // CtrlPoint3DPositioning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "CtrlPoint3DPositioning";
            this.Size = new System.Drawing.Size(534, 300);
            this.Load += new System.EventHandler(this.CtrlPoint3DPositioning_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelLength)).EndInit();
            this.panelLength.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxLengthType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cobLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelArea)).EndInit();
            this.panelArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbxAreaType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cobArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtArea.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnReset;
        private DevExpress.XtraEditors.SimpleButton btnEditJumpToCamera;
        private DevExpress.XtraEditors.SimpleButton btnCurrentCam;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit ckPosition;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.PanelControl panelArea;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAreaType;
        private DevExpress.XtraEditors.ComboBoxEdit cobArea;
        private DevExpress.XtraEditors.TextEdit txtArea;
        private DevExpress.XtraEditors.PanelControl panelLength;
        private DevExpress.XtraEditors.ComboBoxEdit cbxLengthType;
        private DevExpress.XtraEditors.ComboBoxEdit cobLength;
        private DevExpress.XtraEditors.TextEdit txtLength;
    }
}
