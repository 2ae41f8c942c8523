/*
 * A small wait window with an animated DevExpress progress panel that centers on an owner form and
 * disables it while shown. Both constructors go through Init, and the parameterless one takes the
 * application's main form as owner. OnShown signals an AutoResetEvent that Close waits on for up
 * to 100 ms, so a Close right after Show gives the window a short chance to appear first. The
 * Caption, Description, ShowCaption and ShowDescription setters all go through UpdataProperties,
 * which sets the panel property by reflection, marshals to the UI thread with Invoke when needed
 * and then pumps messages.
 */
using DevExpress.Utils.Animation;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using System;
using System.Threading;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.Controls
{
    /// <summary>
    /// 等待窗口
    /// </summary>
    public partial class FormWait : XtraForm
    {
        //等待窗口创建后Close会出现问题，这个事件是窗口载入之后出现的
        AutoResetEvent m_autoRestCreateHandle;
        /// <summary>
        /// 显示
        /// </summary>
        bool m_isShown;
        /// <summary>
        /// 显示
        /// </summary>
        public bool IsShown => m_isShown;

        /// <summary>
        /// 构造
        /// </summary>
        public FormWait()
        {
            InitializeComponent();
            // The owner is null when MainForm is not a Form; Init then skips centering.
            Init(VelviVio.Instance.MainForm as Form);
            // Only this constructor forces TopLevel; the owner-taking one leaves the designer
            // default.
            this.TopLevel = true;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="Owner">等待窗口的所有者</param>
        public FormWait(Form Owner)
        {
            InitializeComponent();
            Init(Owner);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="Owner"></param>
        private void Init(Form Owner)
        {
            this.Owner = Owner;
            this.StartPosition = FormStartPosition.Manual;
            m_isShown = false;
            // Created unsignaled; only OnShown sets it, and Close consumes the signal.
            m_autoRestCreateHandle = new AutoResetEvent(false);
            // Centers on the owner, e.g. an owner at Y=50 and 600 high with this form 80 high
            // gives Y = 50 + 300 - 40 = 310; without an owner the designer location is kept.
            if (Owner != null) this.Location = new System.Drawing.Point(Owner.Location.X + Owner.Width / 2 - this.Width / 2, Owner.Location.Y + Owner.Height / 2 - this.Height / 2);
        }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_isShown = true;
            // Releases a Close that may already be waiting in WaitOne.
            m_autoRestCreateHandle.Set();
            if (Owner != null)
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
            //在这个等待框完全出来之前使用Close会出问题
            //因此等待它显示出来
            if (!m_isShown)
            {
                // Waits at most 100 ms; on timeout WaitOne returns false and Close goes ahead
                // anyway.
                m_autoRestCreateHandle.WaitOne(100, false);
            }
            // Restores the owner that OnShown disabled.
            if (Owner != null)
            {
                this.Owner.UseWaitCursor = false;
                this.Owner.Enabled = true;

            }
            m_isShown = false;
            // Like the progress window, this Close hides Form.Close, so a call through a
            // base-typed reference skips the wait and the owner restore.
            base.Close();
        }

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        private bool UpdataProperties(object obj, string propertyName, object value)
        {
            // Setting is skipped and false returned unless the value's runtime type equals the
            // property's type, e.g. a boxed bool for ShowCaption passes; a null value throws at
            // value.GetType().
            if (!obj.GetType().GetProperty(propertyName).PropertyType.IsEquivalentTo(value.GetType()))
            {
                return false;
            }
            else
            {
                if (this.InvokeRequired)
                {
                    // Invoke blocks the calling thread until the UI thread has run the setter.
                    this.Invoke(new Action<object, string, object>((o, p, v) =>
                    {
                        o.GetType().GetProperty(p).SetValue(o, v, null);
                    }), obj, propertyName, value);
                }
                else
                {
                    obj.GetType().GetProperty(propertyName).SetValue(obj, value, null);
                }
                // Pumps pending messages on the calling thread so the panel can repaint before the
                // setter returns.
                Application.DoEvents();
                return true;
            }
        }

        #region 属性与方法

        /// <summary>
        /// 显示标题
        /// </summary>
        public bool ShowCaption
        {
            get { return this.progressPanel1.ShowCaption; }
            set { UpdataProperties(progressPanel1, "ShowCaption", value); }
        }
        /// <summary>
        /// 显示描述
        /// </summary>
        public bool ShowDescription
        {
            get { return this.progressPanel1.ShowDescription; }
            set { UpdataProperties(progressPanel1, "ShowDescription", value); }
        }

        /// <summary>
        /// Backing field for WaitAnimationType; it starts as Default, and the designer does not set
        /// an animator type.
        /// </summary>
        WaitingAnimationType m_waitAnimationType = WaitingAnimationType.Default;
        /// <summary>
        /// 等待动画类型
        /// </summary>
        public WaitingAnimationType WaitAnimationType
        {
            get => m_waitAnimationType;
            set
            {
                m_waitAnimationType = value;
                // Maps this library's enum onto DevExpress WaitingAnimatorType. Any other value
                // falls back to Default and resets the field, so the getter reports what the panel
                // really uses. Unlike the other setters, this one writes the panel directly
                // without Invoke.
                switch (value)
                {
                    case WaitingAnimationType.Ring:
                        progressPanel1.WaitAnimationType = WaitingAnimatorType.Ring;
                        break;
                    case WaitingAnimationType.Line:
                        progressPanel1.WaitAnimationType = WaitingAnimatorType.Line;
                        break;
                    case WaitingAnimationType.Bar:
                        progressPanel1.WaitAnimationType = WaitingAnimatorType.Bar;
                        break;
                    default:
                        progressPanel1.WaitAnimationType = WaitingAnimatorType.Default;
                        m_waitAnimationType = WaitingAnimationType.Default;
                        break;
                }
            }
        }

        /// <summary>
        /// 显示标题
        /// </summary>
        public string Caption { get => progressPanel1.Caption; set => UpdataProperties(progressPanel1, "Caption", value); }
        /// <summary>
        /// 显示描述
        /// </summary>
        public string Description { get => progressPanel1.Description; set => UpdataProperties(progressPanel1, "Description", value); }
        #endregion
    }
}
