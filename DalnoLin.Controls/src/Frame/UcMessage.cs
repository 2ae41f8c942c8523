/*
 * Shows a borderless, round-cornered message strip with an icon area, a message label and a close
 * button, tinted by the InfoType given to the constructor. Load builds the fade timer, sets full
 * opacity, the back color and the label text. Shown starts the timer, and each 100 ms tick lowers
 * the opacity until the form closes itself. Clicking the close button stops the timer and closes
 * the form at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Frame;

namespace DalnoLin.Frame
{
    public class UcMessage : XtraForm
    {

        private InfoType _infoType;
        private string _message;
        private FunctionInfo[] _functionInfos;
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.ComponentResourceManager resources;


        public UcMessage(InfoType infoType, string message, FunctionInfo[] functionInfos)
        {
            InitializeComponent();
            this.Load += new EventHandler(UcMessage_Load);
            this.Shown += new EventHandler(UcMessage_Shown);
            // The timer is stopped before Close so that no further tick tries to fade or close a
            // form that is already closing.
            this.btnClose.Click += (s, e) => { this.timer.Enabled = false; this.Close(); };
            this._infoType = infoType;
            this._message = message;
            this._functionInfos = functionInfos;
        }

        void UcMessage_Shown(object sender, EventArgs e)
        {
            this.timer.Start();
        }

        void UcMessage_Load(object sender, EventArgs e)
        {
            // The timer exists only after Load, which is why it is started in Shown and not in the
            // constructor.
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 100;
            this.timer.Tick += new EventHandler(Timer_Tick);
            this.Opacity = 1.00;
            //设置提示框背景颜色
            switch (this._infoType)
            {
                case InfoType.Success:
                    this.BackColor = Color.LightGreen;
                    break;
                case InfoType.Warning:
                    this.BackColor = Color.Orange;
                    break;
                case InfoType.Error:
                    this.BackColor = Color.Red;
                    break;
                case InfoType.Debug:
                    this.BackColor = Color.Gray;
                    break;
                default:
                    break;
            }
            //设置显示信息
            this.labelControl.Text = this._message;
        }

        /// <summary>
        /// 定时器Tick事件
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Fade rule: starting from 1.00, each tick subtracts 0.02 while the opacity is at
            // least 0.2, which takes about 40 ticks. The next tick then closes the form, so at 100
            // ms per tick the message stays roughly four seconds.
            if (this.Opacity >= 0.2)
            {
                this.Opacity -= 0.02;
            }
            else if (this.Opacity < 0.2)
            {
                this.timer.Enabled = false;//先停止定时器
                this.Close();
            }
        }

        /// <summary>
        /// 实现无框圆角窗体
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Drawing2D.GraphicsPath graph = new System.Drawing.Drawing2D.GraphicsPath();
            int x = 0;
            int y = 0;
            int width = this.Width;
            int height = this.Height;
            int angle = 8;//角度（可改，建议不要超过15）
            Graphics g = this.CreateGraphics();
            // Four arcs of diameter angle (8 px) sit in the corners, traced clockwise from the
            // top-left at start angles 180, 270, 0 and 90. CloseAllFigures joins them with
            // straight edges. For the borderless 475x36 form the arcs start at (0,0), (467,0),
            // (467,28) and (0,28).
            graph.AddArc(x, y, angle, angle, 180, 90);
            graph.AddArc(width - angle, y, angle, angle, 270, 90);
            graph.AddArc(width - angle, height - angle, angle, angle, 0, 90);
            graph.AddArc(x, height - angle, angle, angle, 90, 90);
            graph.CloseAllFigures();
            // Setting Region clips the window itself, so the square corners outside the arcs are
            // neither drawn nor clickable.
            this.Region = new System.Drawing.Region(graph);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SimpleButton btnClose;
        private PictureEdit pictureEdit;
        private LabelControl labelControl;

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

        /// <summary>
        /// Docking is applied from the last added control backwards. So btnClose takes the right
        /// edge first, pictureEdit takes the left 36 px, and labelControl docks left against the
        /// picture, sizing itself horizontally to its text.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcMessage));
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.btnClose.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.Appearance.Options.UseBackColor = true;
            this.btnClose.Appearance.Options.UseBorderColor = true;
            this.btnClose.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.AppearanceHovered.Options.UseBackColor = true;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.ImageOptions.Image")));
            this.btnClose.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(444, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(31, 36);
            this.btnClose.TabIndex = 11;
            // 
            // pictureEdit
            // 
            this.pictureEdit.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureEdit.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit.Size = new System.Drawing.Size(36, 36);
            this.pictureEdit.TabIndex = 12;
            // 
            // labelControl
            // 
            this.labelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelControl.Location = new System.Drawing.Point(36, 0);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(227, 36);
            this.labelControl.TabIndex = 13;
            this.labelControl.Text = "labelControl1";
            // 
            // UcMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 36);
            this.Controls.Add(this.labelControl);
            this.Controls.Add(this.pictureEdit);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UcMessage";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
