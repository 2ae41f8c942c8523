namespace DalnoLin.Feature.Forms
{
    partial class FrmAdvancedEditor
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            this.btnSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnMove = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsert = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeletePoint = new DevExpress.XtraEditors.SimpleButton();
            this.btnContinue = new DevExpress.XtraEditors.SimpleButton();
            this.btnReverse = new DevExpress.XtraEditors.SimpleButton();
            this.btnSplitline = new DevExpress.XtraEditors.SimpleButton();
            this.btnSplitFace = new DevExpress.XtraEditors.SimpleButton();
            this.btnMerge = new DevExpress.XtraEditors.SimpleButton();
            this.btnHuZhuan = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblselected = new DevExpress.XtraEditors.LabelControl();
            this.panelControl = new DevExpress.XtraEditors.PanelControl();
            this.cknew = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cknew.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelected
            // 
            this.btnSelected.Appearance.Options.UseImage = true;
            this.btnSelected.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnSelected.AppearanceHovered.Options.UseBackColor = true;
            this.btnSelected.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSelected.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.xuanzhongduixiang;
            this.btnSelected.Location = new System.Drawing.Point(37, 57);
            this.btnSelected.Name = "btnSelected";
            this.btnSelected.Size = new System.Drawing.Size(32, 32);
            toolTipItem1.Text = "选择要素";
            superToolTip1.Items.Add(toolTipItem1);
            this.btnSelected.SuperTip = superToolTip1;
            this.btnSelected.TabIndex = 0;
            this.btnSelected.Tag = "";
            this.btnSelected.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnMove
            // 
            this.btnMove.Appearance.Options.UseImage = true;
            this.btnMove.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnMove.AppearanceHovered.Options.UseBackColor = true;
            this.btnMove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnMove.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.modelmove;
            this.btnMove.Location = new System.Drawing.Point(82, 57);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(32, 32);
            toolTipItem2.Text = "要素平移";
            superToolTip2.Items.Add(toolTipItem2);
            this.btnMove.SuperTip = superToolTip2;
            this.btnMove.TabIndex = 1;
            this.btnMove.Tag = "";
            this.btnMove.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Appearance.Options.UseImage = true;
            this.btnInsert.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnInsert.AppearanceHovered.Options.UseBackColor = true;
            this.btnInsert.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnInsert.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.charujiedian;
            this.btnInsert.Location = new System.Drawing.Point(126, 57);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(32, 32);
            toolTipItem3.Text = "插入节点";
            superToolTip3.Items.Add(toolTipItem3);
            this.btnInsert.SuperTip = superToolTip3;
            this.btnInsert.TabIndex = 2;
            this.btnInsert.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnDeletePoint
            // 
            this.btnDeletePoint.Appearance.Options.UseImage = true;
            this.btnDeletePoint.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnDeletePoint.AppearanceHovered.Options.UseBackColor = true;
            this.btnDeletePoint.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnDeletePoint.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.delnode;
            this.btnDeletePoint.Location = new System.Drawing.Point(170, 57);
            this.btnDeletePoint.Name = "btnDeletePoint";
            this.btnDeletePoint.Size = new System.Drawing.Size(32, 32);
            toolTipItem4.Text = "删除节点";
            superToolTip4.Items.Add(toolTipItem4);
            this.btnDeletePoint.SuperTip = superToolTip4;
            this.btnDeletePoint.TabIndex = 3;
            this.btnDeletePoint.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.Appearance.Options.UseImage = true;
            this.btnContinue.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnContinue.AppearanceHovered.Options.UseBackColor = true;
            this.btnContinue.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnContinue.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.jixuhuizhi;
            this.btnContinue.Location = new System.Drawing.Point(215, 57);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(32, 32);
            toolTipItem5.Text = "继续绘制";
            superToolTip5.Items.Add(toolTipItem5);
            this.btnContinue.SuperTip = superToolTip5;
            this.btnContinue.TabIndex = 4;
            this.btnContinue.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnReverse
            // 
            this.btnReverse.Appearance.Options.UseImage = true;
            this.btnReverse.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnReverse.AppearanceHovered.Options.UseBackColor = true;
            this.btnReverse.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnReverse.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.nixu;
            this.btnReverse.Location = new System.Drawing.Point(37, 102);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(32, 32);
            toolTipItem6.Text = "逆序工具";
            superToolTip6.Items.Add(toolTipItem6);
            this.btnReverse.SuperTip = superToolTip6;
            this.btnReverse.TabIndex = 5;
            this.btnReverse.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnSplitline
            // 
            this.btnSplitline.Appearance.Options.UseImage = true;
            this.btnSplitline.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnSplitline.AppearanceHovered.Options.UseBackColor = true;
            this.btnSplitline.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSplitline.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.splitline;
            this.btnSplitline.Location = new System.Drawing.Point(82, 102);
            this.btnSplitline.Name = "btnSplitline";
            this.btnSplitline.Size = new System.Drawing.Size(32, 32);
            toolTipItem7.Text = "分割线工具";
            superToolTip7.Items.Add(toolTipItem7);
            this.btnSplitline.SuperTip = superToolTip7;
            this.btnSplitline.TabIndex = 6;
            this.btnSplitline.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnSplitFace
            // 
            this.btnSplitFace.Appearance.Options.UseImage = true;
            this.btnSplitFace.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnSplitFace.AppearanceHovered.Options.UseBackColor = true;
            this.btnSplitFace.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSplitFace.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.splitpolygon;
            this.btnSplitFace.Location = new System.Drawing.Point(126, 102);
            this.btnSplitFace.Name = "btnSplitFace";
            this.btnSplitFace.Size = new System.Drawing.Size(32, 32);
            toolTipItem8.Text = "分割面工具";
            superToolTip8.Items.Add(toolTipItem8);
            this.btnSplitFace.SuperTip = superToolTip8;
            this.btnSplitFace.TabIndex = 7;
            this.btnSplitFace.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnMerge
            // 
            this.btnMerge.Appearance.Options.UseImage = true;
            this.btnMerge.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnMerge.AppearanceHovered.Options.UseBackColor = true;
            this.btnMerge.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnMerge.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.hebing;
            this.btnMerge.Location = new System.Drawing.Point(170, 102);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(32, 32);
            toolTipItem9.Text = "合并工具";
            superToolTip9.Items.Add(toolTipItem9);
            this.btnMerge.SuperTip = superToolTip9;
            this.btnMerge.TabIndex = 8;
            this.btnMerge.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnHuZhuan
            // 
            this.btnHuZhuan.Appearance.Options.UseImage = true;
            this.btnHuZhuan.AppearanceHovered.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnHuZhuan.AppearanceHovered.Options.UseBackColor = true;
            this.btnHuZhuan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnHuZhuan.ImageOptions.Image = global::DalnoLin.Feature.Properties.Resources.transferbetweenlineandpolygon;
            this.btnHuZhuan.Location = new System.Drawing.Point(215, 102);
            this.btnHuZhuan.Name = "btnHuZhuan";
            this.btnHuZhuan.Size = new System.Drawing.Size(32, 32);
            toolTipItem10.Text = "线面互转工具";
            superToolTip10.Items.Add(toolTipItem10);
            this.btnHuZhuan.SuperTip = superToolTip10;
            this.btnHuZhuan.TabIndex = 9;
            this.btnHuZhuan.Click += new System.EventHandler(this.btn_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(48, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "当前选中对象：";
            // 
            // lblselected
            // 
            this.lblselected.Location = new System.Drawing.Point(148, 26);
            this.lblselected.Name = "lblselected";
            this.lblselected.Size = new System.Drawing.Size(36, 14);
            this.lblselected.TabIndex = 11;
            this.lblselected.Text = "未选中";
            // 
            // panelControl
            // 
            this.panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl.Location = new System.Drawing.Point(0, 166);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(293, 134);
            this.panelControl.TabIndex = 12;
            // 
            // cknew
            // 
            this.cknew.Location = new System.Drawing.Point(209, 141);
            this.cknew.Name = "cknew";
            this.cknew.Properties.Caption = "新建分割";
            this.cknew.Size = new System.Drawing.Size(75, 19);
            this.cknew.TabIndex = 13;
            this.cknew.Visible = false;
            // 
            // FrmAdvancedEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(293, 300);
            this.Controls.Add(this.cknew);
            this.Controls.Add(this.panelControl);
            this.Controls.Add(this.lblselected);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnHuZhuan);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.btnSplitFace);
            this.Controls.Add(this.btnSplitline);
            this.Controls.Add(this.btnReverse);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnDeletePoint);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnMove);
            this.Controls.Add(this.btnSelected);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAdvancedEditor";
            this.ShowIcon = false;
            this.Text = "编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAdvancedEditor_FormClosing);
            this.Load += new System.EventHandler(this.FrmAdvancedEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cknew.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSelected;
        private DevExpress.XtraEditors.SimpleButton btnMove;
        private DevExpress.XtraEditors.SimpleButton btnInsert;
        private DevExpress.XtraEditors.SimpleButton btnDeletePoint;
        private DevExpress.XtraEditors.SimpleButton btnContinue;
        private DevExpress.XtraEditors.SimpleButton btnReverse;
        private DevExpress.XtraEditors.SimpleButton btnSplitline;
        private DevExpress.XtraEditors.SimpleButton btnSplitFace;
        private DevExpress.XtraEditors.SimpleButton btnMerge;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblselected;
        private DevExpress.XtraEditors.SimpleButton btnHuZhuan;
        private DevExpress.XtraEditors.PanelControl panelControl;
        private DevExpress.XtraEditors.CheckEdit cknew;
    }
}
