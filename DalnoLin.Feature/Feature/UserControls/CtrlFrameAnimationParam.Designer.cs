namespace DalnoLin.Feature.UserControls
{
    partial class CtrlFrameAnimationParam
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
            this.buttonModelPath = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxModelPath = new DevExpress.XtraEditors.TextEdit();
            this.checkBoxPlaying = new DevExpress.XtraEditors.CheckEdit();
            this.textBoxStartAnimation = new DevExpress.XtraEditors.TextEdit();
            this.groupBoxPlayParam = new DevExpress.XtraEditors.GroupControl();
            this.checkBoxSlerp = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxSpeed = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxEndAnimation = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.buttonMD2TexPath = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxMD2TexPath = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxModelPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxPlaying.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStartAnimation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPlayParam)).BeginInit();
            this.groupBoxPlayParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSlerp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEndAnimation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMD2TexPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonModelPath
            // 
            this.buttonModelPath.Location = new System.Drawing.Point(205, 23);
            this.buttonModelPath.Name = "buttonModelPath";
            this.buttonModelPath.Size = new System.Drawing.Size(59, 20);
            this.buttonModelPath.TabIndex = 1;
            this.buttonModelPath.Text = "选择...";
            this.buttonModelPath.Click += new System.EventHandler(this.buttonModelPath_Click);
            // 
            // textBoxModelPath
            // 
            this.textBoxModelPath.Location = new System.Drawing.Point(26, 23);
            this.textBoxModelPath.Name = "textBoxModelPath";
            this.textBoxModelPath.Size = new System.Drawing.Size(173, 20);
            this.textBoxModelPath.TabIndex = 8;
            // 
            // checkBoxPlaying
            // 
            this.checkBoxPlaying.Location = new System.Drawing.Point(24, 103);
            this.checkBoxPlaying.Name = "checkBoxPlaying";
            this.checkBoxPlaying.Properties.Caption = "播放动画";
            this.checkBoxPlaying.Size = new System.Drawing.Size(72, 19);
            this.checkBoxPlaying.TabIndex = 5;
            this.checkBoxPlaying.CheckedChanged += new System.EventHandler(this.checkBoxPlaying_CheckedChanged);
            // 
            // textBoxStartAnimation
            // 
            this.textBoxStartAnimation.Location = new System.Drawing.Point(119, 24);
            this.textBoxStartAnimation.Name = "textBoxStartAnimation";
            this.textBoxStartAnimation.Size = new System.Drawing.Size(145, 20);
            this.textBoxStartAnimation.TabIndex = 2;
            this.textBoxStartAnimation.TextChanged += new System.EventHandler(this.textBoxStartAnimation_TextChanged);
            // 
            // groupBoxPlayParam
            // 
            this.groupBoxPlayParam.Controls.Add(this.checkBoxSlerp);
            this.groupBoxPlayParam.Controls.Add(this.label3);
            this.groupBoxPlayParam.Controls.Add(this.textBoxSpeed);
            this.groupBoxPlayParam.Controls.Add(this.label2);
            this.groupBoxPlayParam.Controls.Add(this.textBoxEndAnimation);
            this.groupBoxPlayParam.Controls.Add(this.label1);
            this.groupBoxPlayParam.Controls.Add(this.checkBoxPlaying);
            this.groupBoxPlayParam.Controls.Add(this.textBoxStartAnimation);
            this.groupBoxPlayParam.Location = new System.Drawing.Point(17, 116);
            this.groupBoxPlayParam.Name = "groupBoxPlayParam";
            this.groupBoxPlayParam.Size = new System.Drawing.Size(289, 128);
            this.groupBoxPlayParam.TabIndex = 13;
            this.groupBoxPlayParam.Text = "播放参数";
            // 
            // checkBoxSlerp
            // 
            this.checkBoxSlerp.Location = new System.Drawing.Point(119, 103);
            this.checkBoxSlerp.Name = "checkBoxSlerp";
            this.checkBoxSlerp.Properties.Caption = "播放时插值";
            this.checkBoxSlerp.Size = new System.Drawing.Size(84, 19);
            this.checkBoxSlerp.TabIndex = 6;
            this.checkBoxSlerp.CheckedChanged += new System.EventHandler(this.checkBoxSlerp_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "播放默认速度：";
            // 
            // textBoxSpeed
            // 
            this.textBoxSpeed.Location = new System.Drawing.Point(119, 76);
            this.textBoxSpeed.Name = "textBoxSpeed";
            this.textBoxSpeed.Size = new System.Drawing.Size(145, 20);
            this.textBoxSpeed.TabIndex = 4;
            this.textBoxSpeed.TextChanged += new System.EventHandler(this.textBoxSpeed_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 14);
            this.label2.TabIndex = 15;
            this.label2.Text = "终止动作序号：";
            // 
            // textBoxEndAnimation
            // 
            this.textBoxEndAnimation.Location = new System.Drawing.Point(119, 50);
            this.textBoxEndAnimation.Name = "textBoxEndAnimation";
            this.textBoxEndAnimation.Size = new System.Drawing.Size(145, 20);
            this.textBoxEndAnimation.TabIndex = 3;
            this.textBoxEndAnimation.TextChanged += new System.EventHandler(this.textBoxEndAnimation_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 14);
            this.label1.TabIndex = 13;
            this.label1.Text = "起始动作序号：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonMD2TexPath);
            this.groupBox2.Controls.Add(this.textBoxMD2TexPath);
            this.groupBox2.Location = new System.Drawing.Point(17, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(289, 50);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.Text = "MD2纹理路径";
            // 
            // buttonMD2TexPath
            // 
            this.buttonMD2TexPath.Location = new System.Drawing.Point(205, 23);
            this.buttonMD2TexPath.Name = "buttonMD2TexPath";
            this.buttonMD2TexPath.Size = new System.Drawing.Size(59, 20);
            this.buttonMD2TexPath.TabIndex = 0;
            this.buttonMD2TexPath.Text = "选择...";
            this.buttonMD2TexPath.Click += new System.EventHandler(this.buttonMD2TexPath_Click);
            // 
            // textBoxMD2TexPath
            // 
            this.textBoxMD2TexPath.Location = new System.Drawing.Point(26, 23);
            this.textBoxMD2TexPath.Name = "textBoxMD2TexPath";
            this.textBoxMD2TexPath.Size = new System.Drawing.Size(173, 20);
            this.textBoxMD2TexPath.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonModelPath);
            this.groupBox1.Controls.Add(this.textBoxModelPath);
            this.groupBox1.Location = new System.Drawing.Point(17, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(289, 50);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.Text = "模型路径";
            // 
            // CtrlFrameAnimationParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxPlayParam);
            this.Name = "CtrlFrameAnimationParam";
            this.Size = new System.Drawing.Size(334, 334);
            this.Load += new System.EventHandler(this.CtrlFrameAnimationParam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxModelPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxPlaying.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxStartAnimation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxPlayParam)).EndInit();
            this.groupBoxPlayParam.ResumeLayout(false);
            this.groupBoxPlayParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxSlerp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxEndAnimation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxMD2TexPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton buttonModelPath;
        private DevExpress.XtraEditors.TextEdit textBoxModelPath;
        private DevExpress.XtraEditors.CheckEdit checkBoxPlaying;
        private DevExpress.XtraEditors.TextEdit textBoxStartAnimation;
        private DevExpress.XtraEditors.GroupControl groupBoxPlayParam;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit textBoxEndAnimation;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.GroupControl groupBox2;
        private DevExpress.XtraEditors.SimpleButton buttonMD2TexPath;
        private DevExpress.XtraEditors.TextEdit textBoxMD2TexPath;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit textBoxSpeed;
        private DevExpress.XtraEditors.CheckEdit checkBoxSlerp;
        private DevExpress.XtraEditors.GroupControl groupBox1;
    }
}
