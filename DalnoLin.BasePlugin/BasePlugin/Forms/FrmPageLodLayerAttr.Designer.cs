namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmPageLodLayerAttr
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.currenthighttxt = new DevExpress.XtraEditors.SpinEdit();
            this.btnHlow = new DevExpress.XtraEditors.SimpleButton();
            this.btnHUp = new DevExpress.XtraEditors.SimpleButton();
            this.updowntxt = new DevExpress.XtraEditors.SpinEdit();
            this.btnselectend = new DevExpress.XtraEditors.SimpleButton();
            this.btnselectstart = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.endpositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.startPositiontxt = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btncancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnsure = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currenthighttxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updowntxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.currenthighttxt);
            this.groupControl1.Controls.Add(this.btnHlow);
            this.groupControl1.Controls.Add(this.btnHUp);
            this.groupControl1.Controls.Add(this.updowntxt);
            this.groupControl1.Controls.Add(this.btnselectend);
            this.groupControl1.Controls.Add(this.btnselectstart);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.labelControl5);
            this.groupControl1.Controls.Add(this.endpositiontxt);
            this.groupControl1.Controls.Add(this.startPositiontxt);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupControl1.Location = new System.Drawing.Point(10, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(384, 168);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "平移升降";
            // 
            // currenthighttxt
            // 
            this.currenthighttxt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.currenthighttxt.Location = new System.Drawing.Point(92, 93);
            this.currenthighttxt.Name = "currenthighttxt";
            this.currenthighttxt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.currenthighttxt.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.currenthighttxt.Properties.MaskSettings.Set("mask", "f3");
            this.currenthighttxt.Size = new System.Drawing.Size(75, 20);
            this.currenthighttxt.TabIndex = 19;
            // 
            // btnHlow
            // 
            this.btnHlow.Location = new System.Drawing.Point(284, 124);
            this.btnHlow.Name = "btnHlow";
            this.btnHlow.Size = new System.Drawing.Size(75, 23);
            this.btnHlow.TabIndex = 18;
            this.btnHlow.Text = "高度降低";
            this.btnHlow.Click += new System.EventHandler(this.btnHlow_Click);
            // 
            // btnHUp
            // 
            this.btnHUp.Location = new System.Drawing.Point(203, 124);
            this.btnHUp.Name = "btnHUp";
            this.btnHUp.Size = new System.Drawing.Size(75, 23);
            this.btnHUp.TabIndex = 17;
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
            this.updowntxt.Location = new System.Drawing.Point(93, 127);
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
            this.btnselectend.Location = new System.Drawing.Point(314, 59);
            this.btnselectend.Name = "btnselectend";
            this.btnselectend.Size = new System.Drawing.Size(45, 20);
            this.btnselectend.TabIndex = 15;
            this.btnselectend.Text = "选择";
            this.btnselectend.Click += new System.EventHandler(this.btnselectend_Click);
            // 
            // btnselectstart
            // 
            this.btnselectstart.Location = new System.Drawing.Point(314, 28);
            this.btnselectstart.Name = "btnselectstart";
            this.btnselectstart.Size = new System.Drawing.Size(45, 20);
            this.btnselectstart.TabIndex = 14;
            this.btnselectstart.Text = "选择";
            this.btnselectstart.Click += new System.EventHandler(this.btnselectstart_Click);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(174, 130);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 13;
            this.labelControl6.Text = "米";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(174, 96);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(12, 14);
            this.labelControl5.TabIndex = 12;
            this.labelControl5.Text = "米";
            // 
            // endpositiontxt
            // 
            this.endpositiontxt.Location = new System.Drawing.Point(92, 59);
            this.endpositiontxt.Name = "endpositiontxt";
            this.endpositiontxt.Properties.NullValuePrompt = "请在地图选择目标点";
            this.endpositiontxt.Size = new System.Drawing.Size(196, 20);
            this.endpositiontxt.TabIndex = 8;
            // 
            // startPositiontxt
            // 
            this.startPositiontxt.Location = new System.Drawing.Point(92, 28);
            this.startPositiontxt.Name = "startPositiontxt";
            this.startPositiontxt.Properties.NullValuePrompt = "请在地图选择起始点";
            this.startPositiontxt.Size = new System.Drawing.Size(196, 20);
            this.startPositiontxt.TabIndex = 7;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(14, 130);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "高度调整值：";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(14, 96);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(72, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "当前高度值：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 62);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "目标点位置：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 31);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "起始点位置：";
            // 
            // btncancel
            // 
            this.btncancel.Location = new System.Drawing.Point(349, 174);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(45, 23);
            this.btncancel.TabIndex = 6;
            this.btncancel.Text = "取消";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            // 
            // btnsure
            // 
            this.btnsure.Location = new System.Drawing.Point(278, 174);
            this.btnsure.Name = "btnsure";
            this.btnsure.Size = new System.Drawing.Size(45, 23);
            this.btnsure.TabIndex = 5;
            this.btnsure.Text = "确定";
            this.btnsure.Click += new System.EventHandler(this.btnsure_Click);
            // 
            // FrmPageLodLayerAttr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(404, 203);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btnsure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmPageLodLayerAttr";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 35);
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "实景三维数据编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPageLodLayerAttr_FormClosing);
            this.Load += new System.EventHandler(this.FrmPageLodLayerAttr_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.currenthighttxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updowntxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpositiontxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startPositiontxt.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btncancel;
        private DevExpress.XtraEditors.SimpleButton btnsure;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit endpositiontxt;
        private DevExpress.XtraEditors.TextEdit startPositiontxt;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SimpleButton btnselectstart;
        private DevExpress.XtraEditors.SimpleButton btnselectend;
        private DevExpress.XtraEditors.SpinEdit updowntxt;
        private DevExpress.XtraEditors.SimpleButton btnHlow;
        private DevExpress.XtraEditors.SimpleButton btnHUp;
        private DevExpress.XtraEditors.SpinEdit currenthighttxt;
    }
}
