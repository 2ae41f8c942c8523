/*
 * Shows a small fixed-size wait window holding a DevExpress ProgressPanel, centred over a given
 * owner form or, by default, the application's main form. While it is shown, the owner is disabled
 * and shows a wait cursor. Close restores the owner and, through the shared AutoResetEvent and
 * m_isShown flag, first waits up to 100 ms for OnShown if it has not fired yet. The Caption,
 * Description, ShowCaption and ShowDescription setters write to the panel by reflection in
 * UpdataProperties, which moves the write onto the UI thread and pumps messages so the change is
 * drawn at once.
 */
using DevExpress.XtraEditors;
using System;

namespace DalnoLin.Controls
{
    public class FormWait : XtraForm
    {
        /// <summary>
        /// 是否已捕获
        /// </summary>
        private System.Threading.AutoResetEvent m_autoRestCreateHandle;

        /// <summary>
        /// 是否已显示
        /// </summary>
        private bool m_isShown;

        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;

        /// <summary>
        /// 是否已显示
        /// </summary>
        public bool IsShown => m_isShown;

        /// <summary>
        /// 显示释义
        /// </summary>
        private WaitingAnimationType m_waitAnimationType = WaitingAnimationType.Default;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 等侯窗口
        /// </summary>
        public FormWait()
        {
            InitializeComponent();
            this.Init(Core.GarneVex.Instance.MainForm as System.Windows.Forms.Form);
        }

        /// <summary>
        /// 等候窗口
        /// </summary>
        /// <param name="Owner"></param>
        public FormWait(System.Windows.Forms.Form Owner)
        {
            InitializeComponent();
            this.Init(Owner);
        }

        /// <summary>
        /// Both constructors end here. With a null owner the window is not moved, though the start
        /// position is still Manual.
        /// </summary>
        private void Init(System.Windows.Forms.Form Owner)
        {
            this.Owner = Owner;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            m_isShown = false;
            m_autoRestCreateHandle = new System.Threading.AutoResetEvent(false);
            // Centre: an owner at X 0 and 1000 wide, with this window 250 wide, gives X = 0 + 500
            // - 125 = 375; Y is computed the same way.
            if (Owner != null)
                Location = new System.Drawing.Point(Owner.Location.X + Owner.Width / 2 - this.Width / 2, Owner.Location.Y + Owner.Height / 2 - this.Height / 2);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_isShown = true;
            m_autoRestCreateHandle.Set();
            if (Owner != null)
            {
                Owner.UseWaitCursor = true;
                Owner.Enabled = false;
            }
        }

        /// <summary>
        /// Hides Form.Close with new; a call made through a Form reference skips the owner restore
        /// below.
        /// </summary>
        public new void Close()
        {
            if (!m_isShown)
            {
                // Waits at most 100 ms for OnShown, then goes on either way.
                m_autoRestCreateHandle.WaitOne(100, false);
            }
            if (Owner != null)
            {
                Owner.UseWaitCursor = false;
                Owner.Enabled = true;
            }
            m_isShown = false;
            base.Close();
        }

        /// <summary>
        /// Returns false and sets nothing when the value's runtime type is not the property's
        /// declared type, for example an int passed for a bool property. Otherwise it sets the
        /// property on the UI thread through Invoke, which blocks until the write is done, and
        /// returns true.
        /// </summary>
        private bool UpdataProperties(object obj, string propertyName, object value)
        {
            if (!obj.GetType().GetProperty(propertyName).PropertyType.IsEquivalentTo(value.GetType()))
                return false;
            if (InvokeRequired)
            {
                Invoke(new Action<object, string, object>((o, p, v) =>
                {
                    o.GetType().GetProperty(p).SetValue(o, v, null);
                }), obj, propertyName, value);
            }
            else
            {
                obj.GetType().GetProperty(propertyName).SetValue(obj, value, null);
            }
            // Runs pending messages so the panel repaints even while the caller keeps the UI
            // thread busy.
            System.Windows.Forms.Application.DoEvents();
            return true;
        }

        public bool ShowCaption
        {
            get => progressPanel1.ShowCaption;
            // The setters discard the bool result, so a value of the wrong type is dropped without
            // notice; the getters read the panel directly, with no thread switch.
            set => UpdataProperties(progressPanel1, "ShowCaption", value);
        }
        public bool ShowDescription
        {
            get => progressPanel1.ShowDescription;
            set => UpdataProperties(progressPanel1, "ShowDescription", value);
        }

        public WaitingAnimationType WaitAnimationType
        {
            get => m_waitAnimationType;
            // Unlike the reflection setters, this writes to the panel on the calling thread.
            set
            {
                m_waitAnimationType = value;
                switch (value)
                {
                    case WaitingAnimationType.Ring:
                        progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
                        break;
                    case WaitingAnimationType.Line:
                        progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
                        break;
                    case WaitingAnimationType.Bar:
                        progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
                        break;
                    case WaitingAnimationType.Default:
                    // Any value outside the three named cases lands here and is stored back as
                    // Default, so the getter reports what the panel really uses.
                    default:
                        progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Default;
                        m_waitAnimationType = WaitingAnimationType.Default; ;
                        break;
                }                
            }
        }
        public string Caption
        {
            get => progressPanel1.Caption;
            set => UpdataProperties(progressPanel1, "Caption", value);
        }
        public string Description
        {
            get => progressPanel1.Description;
            set => UpdataProperties(progressPanel1, "Description", value);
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
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.SuspendLayout();
            // progressPanel1
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("黑体", 11F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPanel1.Location = new System.Drawing.Point(0, 0);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(239, 57);
            this.progressPanel1.TabIndex = 1;
            this.progressPanel1.Text = "progressPanel";
            // FormWait
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 57);
            this.ControlBox = false;
            this.Controls.Add(this.progressPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWait";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
