using DevExpress.XtraEditors;
using System.Windows.Forms;
namespace DalnoLin.BasePlugin.Forms
{
    partial class FrmCreateCADCmdEx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        LabelControl label6;
        TextEdit txtYOffset;
        LabelControl label1;
        TextEdit txtYAxisZoom;
        LabelControl label2;
        TextEdit txtXAxisZoom;
        LabelControl label4;
        DevExpress.XtraEditors.SimpleButton btnCopyCmd;
        DevExpress.XtraEditors.SimpleButton btnBuildCmd;
        CheckBox chkBuildXAxis;
        CheckBox chkBuildYAxis;
        TextEdit txtStartXPoint;
        TextEdit txtStartYPoint;
        LabelControl label3;
        TextEdit txtIDinterval;
        LabelControl label5;
        DevExpress.XtraEditors.MemoEdit txtCADCmd;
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
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.txtYOffset = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.txtYAxisZoom = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtXAxisZoom = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.btnCopyCmd = new DevExpress.XtraEditors.SimpleButton();
            this.btnBuildCmd = new DevExpress.XtraEditors.SimpleButton();
            this.chkBuildXAxis = new System.Windows.Forms.CheckBox();
            this.chkBuildYAxis = new System.Windows.Forms.CheckBox();
            this.txtStartXPoint = new DevExpress.XtraEditors.TextEdit();
            this.txtStartYPoint = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.txtIDinterval = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.txtCADCmd = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYOffset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYAxisZoom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXAxisZoom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartXPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartYPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIDinterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCADCmd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(16, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 38;
            this.label6.Text = "起点坐标X：";
            // 
            // txtYOffset
            // 
            this.txtYOffset.EditValue = "0";
            this.txtYOffset.Location = new System.Drawing.Point(569, 45);
            this.txtYOffset.Name = "txtYOffset";
            this.txtYOffset.Size = new System.Drawing.Size(132, 20);
            this.txtYOffset.TabIndex = 35;
            this.txtYOffset.Tag = "4";
            this.txtYOffset.TextChanged += new System.EventHandler(this.TxtChanged);
            this.txtYOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(506, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 14);
            this.label1.TabIndex = 34;
            this.label1.Text = "Y轴偏移：";
            // 
            // txtYAxisZoom
            // 
            this.txtYAxisZoom.EditValue = "1";
            this.txtYAxisZoom.Location = new System.Drawing.Point(331, 45);
            this.txtYAxisZoom.Name = "txtYAxisZoom";
            this.txtYAxisZoom.Size = new System.Drawing.Size(132, 20);
            this.txtYAxisZoom.TabIndex = 33;
            this.txtYAxisZoom.Tag = "3";
            this.txtYAxisZoom.TextChanged += new System.EventHandler(this.TxtChanged);
            this.txtYAxisZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(252, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 14);
            this.label2.TabIndex = 32;
            this.label2.Text = "Y轴缩放：";
            // 
            // txtXAxisZoom
            // 
            this.txtXAxisZoom.EditValue = "1";
            this.txtXAxisZoom.Location = new System.Drawing.Point(94, 45);
            this.txtXAxisZoom.Name = "txtXAxisZoom";
            this.txtXAxisZoom.Size = new System.Drawing.Size(132, 20);
            this.txtXAxisZoom.TabIndex = 31;
            this.txtXAxisZoom.Tag = "2";
            this.txtXAxisZoom.TextChanged += new System.EventHandler(this.TxtChanged);
            this.txtXAxisZoom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(23, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 30;
            this.label4.Text = "X轴缩放：";
            // 
            // btnCopyCmd
            // 
            this.btnCopyCmd.Location = new System.Drawing.Point(495, 76);
            this.btnCopyCmd.Name = "btnCopyCmd";
            this.btnCopyCmd.Size = new System.Drawing.Size(70, 27);
            this.btnCopyCmd.TabIndex = 44;
            this.btnCopyCmd.Text = "复制";
            this.btnCopyCmd.Click += new System.EventHandler(this.btnCopyCmd_Click);
            // 
            // btnBuildCmd
            // 
            this.btnBuildCmd.Location = new System.Drawing.Point(584, 76);
            this.btnBuildCmd.Name = "btnBuildCmd";
            this.btnBuildCmd.Size = new System.Drawing.Size(117, 27);
            this.btnBuildCmd.TabIndex = 0;
            this.btnBuildCmd.Text = "生成命令";
            this.btnBuildCmd.Click += new System.EventHandler(this.btnBuildCommand_Click);
            // 
            // chkBuildXAxis
            // 
            this.chkBuildXAxis.AutoSize = true;
            this.chkBuildXAxis.Checked = true;
            this.chkBuildXAxis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBuildXAxis.Location = new System.Drawing.Point(26, 83);
            this.chkBuildXAxis.Name = "chkBuildXAxis";
            this.chkBuildXAxis.Size = new System.Drawing.Size(81, 18);
            this.chkBuildXAxis.TabIndex = 47;
            this.chkBuildXAxis.Text = "生成X轴线";
            this.chkBuildXAxis.UseVisualStyleBackColor = true;
            // 
            // chkBuildYAxis
            // 
            this.chkBuildYAxis.AutoSize = true;
            this.chkBuildYAxis.Checked = true;
            this.chkBuildYAxis.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBuildYAxis.Location = new System.Drawing.Point(135, 83);
            this.chkBuildYAxis.Name = "chkBuildYAxis";
            this.chkBuildYAxis.Size = new System.Drawing.Size(82, 18);
            this.chkBuildYAxis.TabIndex = 48;
            this.chkBuildYAxis.Text = "生成Y轴线";
            this.chkBuildYAxis.UseVisualStyleBackColor = true;
            // 
            // txtStartXPoint
            // 
            this.txtStartXPoint.EditValue = "0";
            this.txtStartXPoint.Location = new System.Drawing.Point(94, 12);
            this.txtStartXPoint.Name = "txtStartXPoint";
            this.txtStartXPoint.Size = new System.Drawing.Size(132, 20);
            this.txtStartXPoint.TabIndex = 49;
            this.txtStartXPoint.Tag = "0";
            this.txtStartXPoint.TextChanged += new System.EventHandler(this.TxtChanged);
            this.txtStartXPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtStartYPoint
            // 
            this.txtStartYPoint.EditValue = "0";
            this.txtStartYPoint.Location = new System.Drawing.Point(331, 14);
            this.txtStartYPoint.Name = "txtStartYPoint";
            this.txtStartYPoint.Size = new System.Drawing.Size(132, 20);
            this.txtStartYPoint.TabIndex = 51;
            this.txtStartYPoint.Tag = "1";
            this.txtStartYPoint.TextChanged += new System.EventHandler(this.TxtChanged);
            this.txtStartYPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(253, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 14);
            this.label3.TabIndex = 50;
            this.label3.Text = "起点坐标Y：";
            // 
            // txtIDinterval
            // 
            this.txtIDinterval.EditValue = "50";
            this.txtIDinterval.Location = new System.Drawing.Point(569, 12);
            this.txtIDinterval.Name = "txtIDinterval";
            this.txtIDinterval.Size = new System.Drawing.Size(132, 20);
            this.txtIDinterval.TabIndex = 54;
            this.txtIDinterval.Tag = "4";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(471, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 14);
            this.label5.TabIndex = 53;
            this.label5.Text = "标识数字间距：";
            // 
            // txtCADCmd
            // 
            this.txtCADCmd.Location = new System.Drawing.Point(19, 121);
            this.txtCADCmd.Name = "txtCADCmd";
            this.txtCADCmd.Size = new System.Drawing.Size(682, 349);
            this.txtCADCmd.TabIndex = 52;
            // 
            // FrmCADCmdEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 482);
            this.Controls.Add(this.txtIDinterval);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtStartYPoint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtStartXPoint);
            this.Controls.Add(this.chkBuildYAxis);
            this.Controls.Add(this.chkBuildXAxis);
            this.Controls.Add(this.btnCopyCmd);
            this.Controls.Add(this.btnBuildCmd);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtYOffset);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtYAxisZoom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtXAxisZoom);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCADCmd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCADCmdEx";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生成CAD绘图命令";
            ((System.ComponentModel.ISupportInitialize)(this.txtYOffset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYAxisZoom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXAxisZoom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartXPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartYPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIDinterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCADCmd.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
