/*
 * A progress window that places itself over the application's main form, shows a title, a step
 * description and a "now/all" counter above a bar, and disables its owner while it is up.
 * ShowProgress, Updata and Close do not touch the controls directly; each queues its work through
 * formMain.BeginInvokeTask. ShowProgress shows the window if needed and resets the bar maximum,
 * and Updata only refreshes text and position; both finish in UpdataFrom. OnShown locks the owner
 * with a wait cursor and Close unlocks it, with m_isShown tracking the state between them.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.Controls
{
    /// <summary>
    /// 进度条窗口
    /// </summary>
    public partial class FormProgressBar : XtraForm
    {
        /// <summary>
        /// Read from VelviVio.Instance.MainForm on every access rather than cached, so later calls
        /// see whatever main form is current then.
        /// </summary>
        IFormMain formMain => VelviVio.Instance.MainForm;

        bool m_isShown;
        public bool IsShown => m_isShown;

        /// <summary>
        /// 构造
        /// </summary>
        public FormProgressBar()
        {
            InitializeComponent();
            this.Owner = formMain as Form;
            // Centers on the owner, e.g. owner at X=100 with width 800 and this form 460 wide
            // gives X = 100 + 400 - 230 = 270. This line needs the main form to be a Form, since
            // Owner is dereferenced without a null check.
            this.Location = new System.Drawing.Point(this.Owner.Location.X + this.Owner.Width / 2 - this.Width / 2, this.Owner.Location.Y + this.Owner.Height / 2 - this.Height / 2);
            progressBarControl.Properties.Step = 100;
            m_isShown = false;
            // Manual start position keeps the Location computed above instead of letting Show pick
            // a position.
            this.StartPosition = FormStartPosition.Manual;
            this.TopLevel = true;
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="title"></param>
        /// <param name="stepinfo"></param>
        /// <param name="nowStep"></param>
        /// <param name="allStep"></param>
        public void ShowProgress(string title, string stepinfo, int nowStep, int allStep)
        {           
            formMain.BeginInvokeTask(() => {
                if (!this.Visible) this.Show(formMain as Form);
                // The designer sets Maximum to 1000; each ShowProgress replaces it with allStep,
                // while Updata leaves it unchanged.
                progressBarControl.Properties.Maximum = allStep;
                UpdataFrom(title, stepinfo, nowStep, allStep);
            });
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="title"></param>
        /// <param name="stepinfo"></param>
        /// <param name="nowStep"></param>
        /// <param name="allStep"></param>
        public void Updata(string title, string stepinfo, int nowStep, int allStep)
        {
            formMain.BeginInvokeTask(() => {
                UpdataFrom(title, stepinfo, nowStep, allStep);
            });
        }

        private void UpdataFrom(string title, string stepinfo, int nowStep, int allStep)
        {
            // Long step text is shortened before display; the ref parameter lets FormatStepinfo
            // replace the caller's string.
            FormatStepinfo(ref stepinfo);
            // Null title or stepinfo keeps the label's current text, so callers can update one
            // field and pass null for the rest.
            labTitle.Text = title == null ? labTitle.Text : title;
            labStepInfo.Text = stepinfo == null ? labStepInfo.Text : stepinfo;
            // The counter changes only when nowStep >= 0, whatever allStep is, e.g. nowStep 3 and
            // allStep 10 show "3/10", while nowStep -1 keeps the previous text.
            labStep.Text = allStep > 0 ? (nowStep >= 0 ? string.Format("{0}/{1}", nowStep, allStep) : labStep.Text) : (nowStep >= 0 ? string.Format("{0}/{1}", nowStep, allStep) : labStep.Text);
            // A negative nowStep leaves the bar where it was, matching the counter rule above.
            progressBarControl.Position = nowStep >= 0 ? nowStep : progressBarControl.Position;
        }

        private void FormatStepinfo(ref string stepInfo)
        {
            // Null or empty text is returned untouched.
            if (string.IsNullOrEmpty(stepInfo)) return;
            if (stepInfo.Length > 44)
            {
                // Text over 44 characters becomes its first 20, "..." and its last 20 characters,
                // e.g. a 60-character path shrinks to 43 characters.
                stepInfo = stepInfo.Substring(0, 20) + "..." + stepInfo.Substring(stepInfo.Length - 20, 20);
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs once the window is first displayed; the owner stays disabled until Close queues
            // the reverse.
            m_isShown = true;
            if (this.Owner != null)
            {
                this.Owner.UseWaitCursor = true;
                this.Owner.Enabled = false;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            // This hides rather than overrides Form.Close, so a call through a Form or XtraForm
            // reference goes straight to the base Close and leaves the owner disabled.
            formMain.BeginInvokeTask(() => {
                if (this.Owner != null)
                {
                    this.Owner.UseWaitCursor = false;
                    this.Owner.Enabled = true;
                }
                m_isShown = false;
                // The base Close runs inside the queued action, after the owner has been
                // re-enabled.
                base.Close();
            });
        }
    }
}
