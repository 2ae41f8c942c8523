/*
 * Shows a small fixed-size window with a title, a step text, a "now/all" counter and a progress
 * bar, centred over the application's main form, which is disabled while the window is up.
 * ShowProgress shows the window, sets the bar's maximum and draws the first state. Updata moves
 * later updates onto the UI thread before UpdataFrom writes the labels and the bar. OnShown and
 * Close share an AutoResetEvent and the m_isShown flag, so a Close that comes before the window
 * has appeared waits briefly for it.
 */
using DevExpress.XtraEditors;
using System;

namespace DalnoLin.Controls
{
    public class FormProgressBar : XtraForm
    {
        private bool m_isShown;
        /// <summary>
        /// Set by OnShown; Close waits on it when it runs before the window has appeared.
        /// </summary>
        private System.Threading.AutoResetEvent m_autoResetCreateHandle;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraEditors.LabelControl labTitle;
        private DevExpress.XtraEditors.LabelControl labStepInfo;
        private DevExpress.XtraEditors.LabelControl labStep;

        public bool IsShown => m_isShown;

        private System.ComponentModel.IContainer components = null;

        public FormProgressBar()
        {
            InitializeComponent();

            m_autoResetCreateHandle = new System.Threading.AutoResetEvent(false);
            Owner = Core.GarneVex.Instance.MainForm as System.Windows.Forms.Form;
            // Centres on the owner: with the owner at (100, 100), sized 800 by 600, and this
            // window 460 wide and 110 high, X = 100 + 400 - 230 = 270 and Y = 100 + 300 - 55 =
            // 345.
            Location = new System.Drawing.Point(Owner.Location.X + Owner.Width / 2 - Width / 2, Owner.Location.Y + Owner.Height / 2 - Height / 2);
            this.progressBarControl.Properties.Step = 100;
            m_isShown = false;
            // Manual keeps the Location computed above when the window is shown.
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="stepinfo">描述</param>
        /// <param name="nowStep">当前进度</param>
        /// <param name="allStep">全部进度</param>
        public void ShowProgress(string title, string stepinfo, int nowStep, int allStep)
        {
            Show();
            progressBarControl.Properties.Maximum = allStep;
            UpdataFrom(title, stepinfo, nowStep, allStep);
        }


        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="stepinfo">描述</param>
        /// <param name="nowStep">当前进度</param>
        /// <param name="allStep">全部进度</param>
        public void Updata(string title, string stepinfo, int nowStep, int allStep)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until UpdataFrom has finished on the thread
                // that owns the window.
                Invoke(new Action<string, string, int, int>(UpdataFrom), title, stepinfo, nowStep, allStep);
            }
            else
            {
                UpdataFrom(title, stepinfo, nowStep, allStep);
            }
        }

        /// <summary>
        /// 更新进度实现
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="stepinfo">描述</param>
        /// <param name="nowStep">当前进度</param>
        /// <param name="allStep">全部进度</param>
        private void UpdataFrom(string title, string stepinfo, int nowStep, int allStep)
        {
            this.FormatStepinfo(ref stepinfo);
            // A null title or step text keeps what the label already shows, so a caller can update
            // only the counter.
            this.labTitle.Text = title == null ? this.labTitle.Text : title;
            this.labStepInfo.Text = stepinfo == null ? this.labStepInfo.Text : stepinfo;
            // Both branches of the allStep test are the same: a nowStep of zero or more shows
            // "nowStep/allStep", and a negative one keeps the old text.
            this.labStep.Text = (allStep > 0) ? ((nowStep >= 0) ? string.Format("{0}/{1}", nowStep, allStep) : this.labStep.Text) : ((nowStep >= 0) ? string.Format("{0}/{1}", nowStep, allStep) : this.labStep.Text);
            this.progressBarControl.Position = (nowStep >= 0) ? (nowStep) : this.progressBarControl.Position;
            // Pumps pending messages now and then so the window repaints while the UI thread is
            // busy: below 20 steps at nowStep 9, 19, ...; otherwise at 10, 30, 50, .... In C# a
            // negative step gives a negative remainder, so it never pumps.
            if (allStep < 20)
            {
                if (nowStep % 10 == 9)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else
            {
                if (nowStep % 20 == 10)
                    System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// 格式化中间
        /// </summary>
        /// <param name="stepInfo"></param>
        private void FormatStepinfo(ref string stepInfo)
        {
            if (string.IsNullOrEmpty(stepInfo)) return;
            // Text over 44 characters becomes the first 20, "..." and the last 20, 43 characters
            // in all; a 50-character text keeps characters 0-19 and 30-49.
            if (stepInfo.Length > 44)
            {
                stepInfo = stepInfo.Substring(0, 20) + "..." + stepInfo.Substring(stepInfo.Length - 20, 20);
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_autoResetCreateHandle.Set();
            m_isShown = true;
            if (Owner != null)
            {
                // Blocks input to the owner while progress is shown; Close undoes both settings.
                Owner.UseWaitCursor = true;
                Owner.Enabled = false;
            }
        }

        /// <summary>
        /// Declared with new, so it runs only when called through a FormProgressBar reference; a
        /// call through Form goes to the base Close and skips the owner restore.
        /// </summary>
        public new void Close()
        {
            if (!m_isShown)
            {
                // Waits at most 100 ms for OnShown, then closes whether or not the signal came.
                m_autoResetCreateHandle.WaitOne(100, false);
            }
            if (Owner != null)
            {
                Owner.UseWaitCursor = false;
                Owner.Enabled = true;
            }
            m_isShown = false;
            base.Close();
        }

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
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.labTitle = new DevExpress.XtraEditors.LabelControl();
            this.labStepInfo = new DevExpress.XtraEditors.LabelControl();
            this.labStep = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // progressBarControl
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarControl.Location = new System.Drawing.Point(10, 50);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.Maximum = 1000;
            this.progressBarControl.Size = new System.Drawing.Size(428, 18);
            this.progressBarControl.TabIndex = 0;
            // labTitle
            this.labTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labTitle.Location = new System.Drawing.Point(13, 9);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(24, 14);
            this.labTitle.TabIndex = 2;
            this.labTitle.Text = "Title";
            // labStepInfo
            this.labStepInfo.AutoEllipsis = true;
            this.labStepInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labStepInfo.Location = new System.Drawing.Point(12, 29);
            this.labStepInfo.Name = "labStepInfo";
            this.labStepInfo.Size = new System.Drawing.Size(48, 14);
            this.labStepInfo.TabIndex = 3;
            this.labStepInfo.Text = "StepInfo";
            // labStep
            this.labStep.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labStep.Location = new System.Drawing.Point(374, 29);
            this.labStep.Name = "labStep";
            this.labStep.Size = new System.Drawing.Size(26, 14);
            this.labStep.TabIndex = 4;
            this.labStep.Text = "Step";
            // FormProgressBar
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 78);
            this.ControlBox = false;
            this.Controls.Add(this.labStep);
            this.Controls.Add(this.labStepInfo);
            this.Controls.Add(this.labTitle);
            this.Controls.Add(this.progressBarControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressBar";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
