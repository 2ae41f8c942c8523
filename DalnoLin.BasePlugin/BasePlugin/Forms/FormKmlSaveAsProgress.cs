/*
 * Shows a borderless progress window while KML files are saved. The caller sets the total in the
 * constructor or Init, advances the bar with MoveForward and fills it with MoveEnd. The bar's text
 * is rebuilt as a percentage of progressMaximum on each display.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 进度条控件
    /// </summary>
    public class FormKmlSaveAsProgress : XtraForm
    {
        private LabelControl labelControl1;
        private ProgressBarControl progressBarControl1;//进度条
        /// <summary>
        /// Kept equal to the bar's Maximum and used as the divisor for the percentage text.
        /// </summary>
        private int progressMaximum = 100;//默认进度条最大100
        private IContainer components = null;
        public FormKmlSaveAsProgress(int totalFileCount)
        {
            InitializeComponent();
            progressMaximum = totalFileCount;
            progressBarControl1.Properties.Maximum = progressMaximum;
            // Hides the title-bar buttons so the user cannot close the window mid-save.
            this.ControlBox = false;
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="totalFileCount">进度条最大值</param>
        public void Init(int totalFileCount)
        {
            progressMaximum = totalFileCount;
            progressBarControl1.Properties.Maximum = progressMaximum;
            // Repaints at once rather than waiting for the next paint message.
            this.progressBarControl1.Refresh();
        }

        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="currentStep"></param>
        public void MoveForward(int currentStep)
        {
            progressBarControl1.Position = currentStep;
            progressBarControl1.Refresh();
        }

        /// <summary>
        /// 结束
        /// </summary>
        public void MoveEnd()
        {
            // Reads the bar's own Maximum, so the bar ends full after Init changes the total.
            var finished = progressBarControl1.Properties.Maximum;
            MoveForward(finished);
        }

        /// <summary>
        /// 进度条文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressBarControl1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Rounded to two decimals to give a whole percent, e.g. Position 3 of 4 gives 0.75,
            // shown as 75%.
            double progressValue = Math.Round((double)progressBarControl1.Position / progressMaximum, 2);
            e.DisplayText = string.Format("{0}%", progressValue * 100);
        }

        /// <summary>
        /// Releases designer-created components before the base form's handles.
        /// </summary>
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormKmlSaveAsProgress));
            this.labelControl1 = new LabelControl();
            this.progressBarControl1 = new ProgressBarControl();
            ((ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(36, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(154, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "请稍等，KML正在另存中......";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new Point(36, 41);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new Size(285, 18);
            this.progressBarControl1.TabIndex = 1;
            this.progressBarControl1.CustomDisplayText += new CustomDisplayTextEventHandler(this.progressBarControl1_CustomDisplayText);
            // 
            // FormKmlSaveAsProgress
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(368, 84);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.IconOptions.Image = ((Image)(resources.GetObject("FormKmlSaveAsProgress.IconOptions.Image")));
            this.Margin = new Padding(4);
            this.Name = "FormKmlSaveAsProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "提示";
            ((ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
