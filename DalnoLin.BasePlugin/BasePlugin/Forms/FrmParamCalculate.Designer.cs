namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmParamCalculate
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
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.txtFalseNorth = new DevExpress.XtraEditors.TextEdit();
            this.txtFalseEast = new DevExpress.XtraEditors.TextEdit();
            this.txtCentralMeridian = new DevExpress.XtraEditors.TextEdit();
            this.txtCoordinate = new DevExpress.XtraEditors.TextEdit();
            this.txtSpheroid = new DevExpress.XtraEditors.TextEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.txtTargetCoord = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label9 = new DevExpress.XtraEditors.LabelControl();
            this.cbxLatLonFormat = new System.Windows.Forms.ComboBox();
            this.btnAddContronPnt = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteChoose = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportPnt = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton6 = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.lbxParamInfos = new System.Windows.Forms.ListBox();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseNorth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseEast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentralMeridian.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordinate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpheroid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetCoord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtFalseNorth);
            this.groupBox1.Controls.Add(this.txtFalseEast);
            this.groupBox1.Controls.Add(this.txtCentralMeridian);
            this.groupBox1.Controls.Add(this.txtCoordinate);
            this.groupBox1.Controls.Add(this.txtSpheroid);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox1.Location = new System.Drawing.Point(14, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(729, 84);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "目标坐标系";
            // 
            // txtFalseNorth
            // 
            this.txtFalseNorth.Enabled = false;
            this.txtFalseNorth.Location = new System.Drawing.Point(554, 50);
            this.txtFalseNorth.Name = "txtFalseNorth";
            this.txtFalseNorth.Size = new System.Drawing.Size(150, 20);
            this.txtFalseNorth.TabIndex = 12;
            // 
            // txtFalseEast
            // 
            this.txtFalseEast.Enabled = false;
            this.txtFalseEast.Location = new System.Drawing.Point(321, 50);
            this.txtFalseEast.Name = "txtFalseEast";
            this.txtFalseEast.Size = new System.Drawing.Size(150, 20);
            this.txtFalseEast.TabIndex = 11;
            // 
            // txtCentralMeridian
            // 
            this.txtCentralMeridian.Enabled = false;
            this.txtCentralMeridian.Location = new System.Drawing.Point(79, 50);
            this.txtCentralMeridian.Name = "txtCentralMeridian";
            this.txtCentralMeridian.Size = new System.Drawing.Size(150, 20);
            this.txtCentralMeridian.TabIndex = 10;
            // 
            // txtCoordinate
            // 
            this.txtCoordinate.Enabled = false;
            this.txtCoordinate.Location = new System.Drawing.Point(321, 21);
            this.txtCoordinate.Name = "txtCoordinate";
            this.txtCoordinate.Size = new System.Drawing.Size(383, 20);
            this.txtCoordinate.TabIndex = 9;
            // 
            // txtSpheroid
            // 
            this.txtSpheroid.Enabled = false;
            this.txtSpheroid.Location = new System.Drawing.Point(79, 20);
            this.txtSpheroid.Name = "txtSpheroid";
            this.txtSpheroid.Size = new System.Drawing.Size(150, 20);
            this.txtSpheroid.TabIndex = 8;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(707, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 14);
            this.label8.TabIndex = 7;
            this.label8.Text = "米";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(477, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 14);
            this.label7.TabIndex = 6;
            this.label7.Text = "米";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(232, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(12, 14);
            this.label6.TabIndex = 5;
            this.label6.Text = "度";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(510, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "假北：";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(273, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "假东：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 2;
            this.label3.Text = "中央经线：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(261, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 14);
            this.label2.TabIndex = 1;
            this.label2.Text = "坐标系：";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "椭球参数：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtTargetCoord);
            this.groupBox2.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox2.Location = new System.Drawing.Point(750, 14);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(143, 84);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.Text = "源坐标系";
            // 
            // txtTargetCoord
            // 
            this.txtTargetCoord.Enabled = false;
            this.txtTargetCoord.Location = new System.Drawing.Point(8, 33);
            this.txtTargetCoord.Name = "txtTargetCoord";
            this.txtTargetCoord.Size = new System.Drawing.Size(125, 20);
            this.txtTargetCoord.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridControl1);
            this.panel1.Location = new System.Drawing.Point(15, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(878, 248);
            this.panel1.TabIndex = 2;
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(7, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(863, 227);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(22, 361);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 14);
            this.label9.TabIndex = 3;
            this.label9.Text = "经纬度格式：";
            // 
            // cbxLatLonFormat
            // 
            this.cbxLatLonFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLatLonFormat.FormattingEnabled = true;
            this.cbxLatLonFormat.Items.AddRange(new object[] {
            "度分秒",
            "小数"});
            this.cbxLatLonFormat.Location = new System.Drawing.Point(106, 357);
            this.cbxLatLonFormat.Name = "cbxLatLonFormat";
            this.cbxLatLonFormat.Size = new System.Drawing.Size(79, 22);
            this.cbxLatLonFormat.TabIndex = 4;
            this.cbxLatLonFormat.SelectedIndexChanged += new System.EventHandler(this.cbxLatLonFormat_SelectedIndexChanged);
            // 
            // btnAddContronPnt
            // 
            this.btnAddContronPnt.Location = new System.Drawing.Point(24, 389);
            this.btnAddContronPnt.Name = "btnAddContronPnt";
            this.btnAddContronPnt.Size = new System.Drawing.Size(87, 27);
            this.btnAddContronPnt.TabIndex = 5;
            this.btnAddContronPnt.Text = "添加控制点";
            this.btnAddContronPnt.Click += new System.EventHandler(this.btnAddContronPnt_Click);
            // 
            // btnDeleteChoose
            // 
            this.btnDeleteChoose.Location = new System.Drawing.Point(178, 389);
            this.btnDeleteChoose.Name = "btnDeleteChoose";
            this.btnDeleteChoose.Size = new System.Drawing.Size(87, 27);
            this.btnDeleteChoose.TabIndex = 6;
            this.btnDeleteChoose.Text = "删除选中";
            this.btnDeleteChoose.Click += new System.EventHandler(this.btnDeleteChoose_Click);
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Location = new System.Drawing.Point(332, 389);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(87, 27);
            this.btnDeleteAll.TabIndex = 7;
            this.btnDeleteAll.Text = "全部删除";
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnImportPnt
            // 
            this.btnImportPnt.Location = new System.Drawing.Point(640, 389);
            this.btnImportPnt.Name = "btnImportPnt";
            this.btnImportPnt.Size = new System.Drawing.Size(87, 27);
            this.btnImportPnt.TabIndex = 8;
            this.btnImportPnt.Text = "导出";
            this.btnImportPnt.Click += new System.EventHandler(this.btnImportPnt_Click);
            // 
            // simpleButton5
            // 
            this.simpleButton5.Appearance.BackColor = System.Drawing.Color.White;
            this.simpleButton5.Appearance.Options.UseBackColor = true;
            this.simpleButton5.Location = new System.Drawing.Point(796, 389);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(87, 27);
            this.simpleButton5.TabIndex = 9;
            this.simpleButton5.Text = "开始计算";
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButton6
            // 
            this.simpleButton6.Location = new System.Drawing.Point(486, 389);
            this.simpleButton6.Name = "simpleButton6";
            this.simpleButton6.Size = new System.Drawing.Size(87, 27);
            this.simpleButton6.TabIndex = 10;
            this.simpleButton6.Text = "导入";
            this.simpleButton6.Click += new System.EventHandler(this.simpleButton6_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lbxParamInfos);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(14, 427);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(880, 96);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.Text = "计算结果";
            // 
            // lbxParamInfos
            // 
            this.lbxParamInfos.FormattingEnabled = true;
            this.lbxParamInfos.ItemHeight = 14;
            this.lbxParamInfos.Location = new System.Drawing.Point(10, 24);
            this.lbxParamInfos.Name = "lbxParamInfos";
            this.lbxParamInfos.Size = new System.Drawing.Size(858, 60);
            this.lbxParamInfos.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(798, 532);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(87, 27);
            this.btnApply.TabIndex = 12;
            this.btnApply.Text = "应用";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // FrmParamCalculate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(906, 568);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.simpleButton6);
            this.Controls.Add(this.simpleButton5);
            this.Controls.Add(this.btnImportPnt);
            this.Controls.Add(this.btnDeleteAll);
            this.Controls.Add(this.btnDeleteChoose);
            this.Controls.Add(this.btnAddContronPnt);
            this.Controls.Add(this.cbxLatLonFormat);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.Name = "FrmParamCalculate";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "参数计算器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmParamCalculate_FormClosing);
            this.Load += new System.EventHandler(this.FrmParamCalculate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseNorth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFalseEast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCentralMeridian.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCoordinate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpheroid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTargetCoord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.TextEdit txtCentralMeridian;
        private DevExpress.XtraEditors.TextEdit txtCoordinate;
        private DevExpress.XtraEditors.TextEdit txtSpheroid;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.TextEdit txtFalseNorth;
        private DevExpress.XtraEditors.TextEdit txtFalseEast;
        private DevExpress.XtraEditors.TextEdit txtTargetCoord;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.LabelControl label9;
        private System.Windows.Forms.ComboBox cbxLatLonFormat;
        private DevExpress.XtraEditors.SimpleButton btnAddContronPnt;
        private DevExpress.XtraEditors.SimpleButton btnDeleteChoose;
        private DevExpress.XtraEditors.SimpleButton btnDeleteAll;
        private DevExpress.XtraEditors.SimpleButton btnImportPnt;
        private DevExpress.XtraEditors.SimpleButton simpleButton5;
        private DevExpress.XtraEditors.SimpleButton simpleButton6;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.ListBox lbxParamInfos;
    }
}
