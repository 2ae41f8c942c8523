namespace GarneVex.Features.Forms
{
    partial class FrmBIMLayerEdit
    {
        private System.ComponentModel.IContainer components = null;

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
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnHlow = new DevExpress.XtraEditors.SimpleButton();
            this.btnHUp = new DevExpress.XtraEditors.SimpleButton();
            this.updowntxt = new DevExpress.XtraEditors.SpinEdit();
            this.btnselectend = new DevExpress.XtraEditors.SimpleButton();
            this.btnselectstart = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.currenthighttxt = new DevExpress.XtraEditors.TextEdit();
            this.endpositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.startPositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btncancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnsure = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.spinEditRotate = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditScale = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.btnPosition = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updowntxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currenthighttxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnHlow);
            this.groupControl1.Controls.Add(this.btnHUp);
            this.groupControl1.Controls.Add(this.updowntxt);
            this.groupControl1.Controls.Add(this.btnselectend);
            this.groupControl1.Controls.Add(this.btnselectstart);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.currenthighttxt);
            this.groupControl1.Controls.Add(this.endpositiontxt);
            this.groupControl1.Controls.Add(this.startPositiontxt);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(12, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(401, 172);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "平移升降";
            // 
            // btnHlow
            // 
            this.btnHlow.Location = new System.Drawing.Point(297, 136);
            this.btnHlow.Name = "btnHlow";
            this.btnHlow.Size = new System.Drawing.Size(75, 23);
            this.btnHlow.TabIndex = 20;
            this.btnHlow.Text = "高度降低";
            this.btnHlow.Click += new System.EventHandler(this.btnHlow_Click);
            // 
            // btnHUp
            // 
            this.btnHUp.Location = new System.Drawing.Point(216, 136);
            this.btnHUp.Name = "btnHUp";
            this.btnHUp.Size = new System.Drawing.Size(75, 23);
            this.btnHUp.TabIndex = 19;
            this.btnHUp.Text = "高度升高";
            this.btnHUp.Click += new System.EventHandler(this.btnHUp_Click);
            // 
            // updowntxt
            // 
            this.updowntxt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.updowntxt.Location = new System.Drawing.Point(106, 138);
            this.updowntxt.Name = "updowntxt";
            this.updowntxt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.updowntxt.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updowntxt.Size = new System.Drawing.Size(75, 20);
            this.updowntxt.TabIndex = 16;
            // 
            // btnselectend
            // 
            this.btnselectend.Location = new System.Drawing.Point(327, 70);
            this.btnselectend.Name = "btnselectend";
            this.btnselectend.Size = new System.Drawing.Size(45, 20);
            this.btnselectend.TabIndex = 15;
            this.btnselectend.Text = "选择";
            this.btnselectend.Click += new System.EventHandler(this.btnselectend_Click);
            // 
            // btnselectstart
            // 
            this.btnselectstart.Location = new System.Drawing.Point(327, 37);
            this.btnselectstart.Name = "btnselectstart";
            this.btnselectstart.Size = new System.Drawing.Size(45, 20);
            this.btnselectstart.TabIndex = 14;
            this.btnselectstart.Text = "选择";
            this.btnselectstart.Click += new System.EventHandler(this.btnselectstart_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(187, 141);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "米";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(187, 107);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 12;
            this.labelControl5.Text = "米";
            // 
            // currenthighttxt
            // 
            this.currenthighttxt.Location = new System.Drawing.Point(105, 104);
            this.currenthighttxt.Name = "currenthighttxt";
            this.currenthighttxt.Size = new System.Drawing.Size(76, 20);
            this.currenthighttxt.TabIndex = 9;
            // 
            // endpositiontxt
            // 
            this.endpositiontxt.Location = new System.Drawing.Point(105, 70);
            this.endpositiontxt.Name = "endpositiontxt";
            this.endpositiontxt.Properties.NullValuePrompt = "请在地图选择目标点";
            this.endpositiontxt.Size = new System.Drawing.Size(196, 20);
            this.endpositiontxt.TabIndex = 8;
            // 
            // startPositiontxt
            // 
            this.startPositiontxt.Location = new System.Drawing.Point(105, 37);
            this.startPositiontxt.Name = "startPositiontxt";
            this.startPositiontxt.Properties.NullValuePrompt = "请在地图选择起始点";
            this.startPositiontxt.Size = new System.Drawing.Size(196, 20);
            this.startPositiontxt.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(27, 141);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "高度调整值：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(27, 107);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "当前高度值：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(27, 73);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "目标点位置：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(27, 40);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "起始点位置：";
            // 
            // btncancel
            // 
            this.btncancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btncancel.Location = new System.Drawing.Point(353, 299);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(60, 23);
            this.btncancel.TabIndex = 6;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnsure
            // 
            this.btnsure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnsure.Location = new System.Drawing.Point(267, 299);
            this.btnsure.Name = "btnsure";
            this.btnsure.Size = new System.Drawing.Size(60, 23);
            this.btnsure.TabIndex = 5;
            this.btnsure.Text = "确定";
            this.btnsure.Click += new System.EventHandler(this.btnsure_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.spinEditRotate);
            this.groupControl2.Controls.Add(this.spinEditScale);
            this.groupControl2.Controls.Add(this.labelControl7);
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl2.Location = new System.Drawing.Point(12, 178);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(401, 103);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "旋转缩放";
            // 
            // spinEditRotate
            // 
            this.spinEditRotate.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditRotate.Location = new System.Drawing.Point(105, 29);
            this.spinEditRotate.Name = "spinEditRotate";
            this.spinEditRotate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditRotate.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinEditRotate.Properties.MinValue = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.spinEditRotate.Size = new System.Drawing.Size(75, 20);
            this.spinEditRotate.TabIndex = 17;
            this.spinEditRotate.EditValueChanged += new System.EventHandler(this.spinEditRotate_EditValueChanged);
            // 
            // spinEditScale
            // 
            this.spinEditScale.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditScale.Location = new System.Drawing.Point(106, 63);
            this.spinEditScale.Name = "spinEditScale";
            this.spinEditScale.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditScale.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinEditScale.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spinEditScale.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.spinEditScale.Size = new System.Drawing.Size(75, 20);
            this.spinEditScale.TabIndex = 16;
            this.spinEditScale.EditValueChanged += new System.EventHandler(this.spinEditScale_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(187, 66);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(12, 14);
            this.labelControl7.TabIndex = 13;
            this.labelControl7.Text = "倍";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(187, 32);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(12, 14);
            this.labelControl8.TabIndex = 12;
            this.labelControl8.Text = "度";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(27, 66);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(72, 14);
            this.labelControl9.TabIndex = 3;
            this.labelControl9.Text = "缩放倍数值：";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(27, 32);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(72, 14);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "旋转角度值：";
            // 
            // btnPosition
            // 
            this.btnPosition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPosition.Location = new System.Drawing.Point(12, 299);
            this.btnPosition.Name = "btnPosition";
            this.btnPosition.Size = new System.Drawing.Size(60, 23);
            this.btnPosition.TabIndex = 7;
            this.btnPosition.Text = "定位";
            this.btnPosition.Click += new System.EventHandler(this.btnPosition_Click);
            // 
            // FrmBIMLayerEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(426, 338);
            this.Controls.Add(this.btnPosition);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsure);
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmBIMLayerEdit";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "BIM数据编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBIMLayerEdit_FormClosing);
            this.Load += new System.EventHandler(this.FrmBIMLayerEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updowntxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currenthighttxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditRotate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditScale.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btncancel;
        private DevExpress.XtraEditors.SimpleButton btnsure;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit currenthighttxt;
        private DevExpress.XtraEditors.TextEdit endpositiontxt;
        private DevExpress.XtraEditors.TextEdit startPositiontxt;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnselectstart;
        private DevExpress.XtraEditors.SimpleButton btnselectend;
        private DevExpress.XtraEditors.SpinEdit updowntxt;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SpinEdit spinEditScale;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SpinEdit spinEditRotate;
        private DevExpress.XtraEditors.SimpleButton btnHlow;
        private DevExpress.XtraEditors.SimpleButton btnHUp;
        private DevExpress.XtraEditors.SimpleButton btnPosition;
    }
}
