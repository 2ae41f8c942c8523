using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DalnoLin.Feature.UserControls
{
    partial class CtrlWaterParamPage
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label20 = new LabelControl();
            this.upDownReflectOpaque = new SpinEdit();
            this.checkBoxWaveLOD = new CheckEdit();
            this.label22 = new LabelControl();
            this.textBoxWaveWidth = new DevExpress.XtraEditors.TextEdit();
            this.label7 = new LabelControl();
            this.textBoxWaveSpeedY = new DevExpress.XtraEditors.TextEdit();
            this.label21 = new LabelControl();
            this.textBoxWaveSpeedX = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new LabelControl();
            this.pictureBoxWaterColor = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditSky = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownReflectOpaque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxWaveLOD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWaveWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWaveSpeedY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWaveSpeedX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaterColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSky.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(85, 135);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(60, 14);
            this.label20.TabIndex = 46;
            this.label20.Text = "不透明度：";
            this.label20.Visible = false;
            // 
            // upDownReflectOpaque
            // 
            this.upDownReflectOpaque.EditValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownReflectOpaque.Location = new System.Drawing.Point(176, 132);
            this.upDownReflectOpaque.Name = "upDownReflectOpaque";
            this.upDownReflectOpaque.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.upDownReflectOpaque.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.upDownReflectOpaque.Size = new System.Drawing.Size(117, 20);
            this.upDownReflectOpaque.TabIndex = 45;
            this.upDownReflectOpaque.Visible = false;
            // 
            // checkBoxWaveLOD
            // 
            this.checkBoxWaveLOD.Location = new System.Drawing.Point(85, 177);
            this.checkBoxWaveLOD.Name = "checkBoxWaveLOD";
            this.checkBoxWaveLOD.Properties.Caption = "波纹逐级细化";
            this.checkBoxWaveLOD.Size = new System.Drawing.Size(112, 19);
            this.checkBoxWaveLOD.TabIndex = 44;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(85, 106);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(60, 14);
            this.label22.TabIndex = 33;
            this.label22.Text = "水波颜色：";
            // 
            // textBoxWaveWidth
            // 
            this.textBoxWaveWidth.Location = new System.Drawing.Point(176, 73);
            this.textBoxWaveWidth.Name = "textBoxWaveWidth";
            this.textBoxWaveWidth.Size = new System.Drawing.Size(117, 20);
            this.textBoxWaveWidth.TabIndex = 32;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(85, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 31;
            this.label7.Text = "水波宽度：";
            // 
            // textBoxWaveSpeedY
            // 
            this.textBoxWaveSpeedY.Location = new System.Drawing.Point(176, 44);
            this.textBoxWaveSpeedY.Name = "textBoxWaveSpeedY";
            this.textBoxWaveSpeedY.Size = new System.Drawing.Size(117, 20);
            this.textBoxWaveSpeedY.TabIndex = 30;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(85, 48);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(60, 14);
            this.label21.TabIndex = 29;
            this.label21.Text = "水流速度：";
            // 
            // textBoxWaveSpeedX
            // 
            this.textBoxWaveSpeedX.Location = new System.Drawing.Point(176, 15);
            this.textBoxWaveSpeedX.Name = "textBoxWaveSpeedX";
            this.textBoxWaveSpeedX.Size = new System.Drawing.Size(117, 20);
            this.textBoxWaveSpeedX.TabIndex = 28;
            this.textBoxWaveSpeedX.ToolTip = "与正北方向夹角，顺时针转动";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(85, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 27;
            this.label5.Text = "水流方向：";
            // 
            // pictureBoxWaterColor
            // 
            this.pictureBoxWaterColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxWaterColor.Location = new System.Drawing.Point(176, 103);
            this.pictureBoxWaterColor.Name = "pictureBoxWaterColor";
            this.pictureBoxWaterColor.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureBoxWaterColor.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBoxWaterColor.Properties.NullText = " ";
            this.pictureBoxWaterColor.Properties.ShowMenu = false;
            this.pictureBoxWaterColor.Size = new System.Drawing.Size(117, 23);
            this.pictureBoxWaterColor.TabIndex = 42;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(302, 135);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "%";
            this.labelControl1.Visible = false;
            // 
            // checkEditSky
            // 
            this.checkEditSky.Location = new System.Drawing.Point(85, 202);
            this.checkEditSky.Name = "checkEditSky";
            this.checkEditSky.Properties.Caption = "天空倒影";
            this.checkEditSky.Size = new System.Drawing.Size(112, 19);
            this.checkEditSky.TabIndex = 47;
            // 
            // CtrlWaterParamPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEditSky);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.textBoxWaveSpeedY);
            this.Controls.Add(this.textBoxWaveSpeedX);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.textBoxWaveWidth);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.pictureBoxWaterColor);
            this.Controls.Add(this.upDownReflectOpaque);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkBoxWaveLOD);
            this.Name = "CtrlWaterParamPage";
            this.Size = new System.Drawing.Size(390, 327);
            this.Load += new System.EventHandler(this.CtrlWaterParamPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.upDownReflectOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxWaveLOD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWaveWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWaveSpeedY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWaveSpeedX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWaterColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSky.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private LabelControl label20;
        private SpinEdit upDownReflectOpaque;
        private CheckEdit checkBoxWaveLOD;
        private DevExpress.XtraEditors.PictureEdit pictureBoxWaterColor;
        private LabelControl label22;
        private DevExpress.XtraEditors.TextEdit textBoxWaveWidth;
        private LabelControl label7;
        private DevExpress.XtraEditors.TextEdit textBoxWaveSpeedY;
        private LabelControl label21;
        private DevExpress.XtraEditors.TextEdit textBoxWaveSpeedX;
        private LabelControl label5;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditSky;
    }
}
