/*
 * Shows a fixed-size dialog about touch-gesture browsing in one of two modes, trial notice or
 * non-member, and routes the user's button choice to membership actions. The constructor stores
 * the mode, builds the controls, then rewrites texts, button captions and dialog results for that
 * mode. In non-member mode it also resizes the buttons and adds an image. On load, the body
 * controls are stacked by their actual heights and the form height is fitted to them. Both click
 * handlers branch on the same mode field, so the mode decides what every button does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>
    /// Shows one of two notices about touch-gesture browsing, chosen once by the mode passed to the
    /// constructor.
    /// </summary>
    public class FormTouchPurchaseMsg : XtraFormBase
    {
        /// <summary>
        /// Set once in the constructor and read by ApplyMode, RelayoutVertical and both click
        /// handlers, so layout and behavior always match the same mode.
        /// </summary>
        readonly TouchPurchaseMsgMode _mode;
        PanelControl panelControlBody;
        LabelControl lblLeadLine1;
        LabelControl lblLeadLine2;
        LabelControl lblGestureTitle;
        PictureEdit picGesture;
        PanelControl panelControlFooter;
        PanelControl panelFooterDivider;
        SimpleButton btnSecondary;
        SimpleButton btnPrimary;
        System.ComponentModel.IContainer components = null;

        public FormTouchPurchaseMsg(TouchPurchaseMsgMode mode)
        {
            _mode = mode;
            InitializeComponent();
            // Must run after InitializeComponent, because it overwrites the designer's texts,
            // button sizes and dialog results.
            ApplyMode();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs at load rather than in the constructor, so that it uses label heights after
            // text is set and the form is scaled. lblLeadLine2 auto-sizes vertically.
            RelayoutVertical();
        }

        /// <summary>
        /// Picks the text and button setup from the stored mode. It is called once from the
        /// constructor.
        /// </summary>
        void ApplyMode()
        {
            switch (_mode)
            {
                case TouchPurchaseMsgMode.TrialNotice:
                    ApplyTrialNoticeMode();
                    break;
                case TouchPurchaseMsgMode.NonMember:
                    ApplyNonMemberMode();
                    break;
                // Unknown modes fall back to the trial notice.
                default:
                    ApplyTrialNoticeMode();
                    break;
            }
        }

        /// <summary>
        /// Keeps the designer's button sizes and anchors. Only the texts and the OK result are
        /// applied here.
        /// </summary>
        void ApplyTrialNoticeMode()
        {
            // Enables HTML so the <b> tags in the next text render as bold rather than as literal
            // markup.
            lblLeadLine1.AllowHtmlString = true;
            lblLeadLine1.Text = "这是 <b>基础版</b> 及 <b>以上</b> 会员专属功能。";
            lblLeadLine2.Text = "您当前为试用会员，可在试用期内体验触控手势浏览。试用结束后，若未开通基础版及以上会员，将无法继续使用。";
            btnSecondary.Text = "查看会员权益";
            btnPrimary.Text = "我知道了";
            btnPrimary.DialogResult = DialogResult.OK;
            AcceptButton = btnPrimary;
        }

        void ApplyNonMemberMode()
        {
            // Runs before the texts are set. It reads btnPrimary.Height, which the designer has
            // already set.
            ApplyNonMemberLayout();
            lblLeadLine1.AllowHtmlString = true;
            lblLeadLine1.Text = "<b>触控浏览</b> 为 <b>基础版</b> 及以上会员专属功能。";
            lblLeadLine2.Text = "升级后可在地图区域使用触摸手势浏览三维场景。";
            btnSecondary.Text = "联系客服";
            btnPrimary.Text = "升级基础版";
            // None keeps the button from closing the form by itself, so btnPrimary_Click always
            // runs the purchase call before closing.
            btnPrimary.DialogResult = DialogResult.None;
            AcceptButton = btnPrimary;
        }

        /// <summary>
        /// In non-member mode, opens the contact action, then closes the form with Cancel so the
        /// caller can tell it apart from the purchase path.
        /// </summary>
        void btnSecondary_Click(object sender, EventArgs e)
        {
            // In trial mode the dialog stays open after showing benefits, so the user still has to
            // dismiss it.
            if (_mode == TouchPurchaseMsgMode.TrialNotice)
            {
                VelviVio.Instance.MainForm?.Authority?.ViewMembershipBenefits();
                return;
            }
            VelviVio.Instance.MainForm?.Authority?.ShowContactUs();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Trial mode only closes with OK. Non-member mode calls BuriedInfo with 5207, opens the
        /// purchase flow with this form passed as an argument, then closes with OK. The form does
        /// not check the purchase outcome. If MainForm or Authority is null, the calls are skipped
        /// and the form still closes with OK.
        /// </summary>
        void btnPrimary_Click(object sender, EventArgs e)
        {
            if (_mode == TouchPurchaseMsgMode.TrialNotice)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            VelviVio.Instance.BuriedMgr?.BuriedInfo(5207);
            VelviVio.Instance.MainForm?.Authority?.OpenBrowserBuySimpleVip(BuyType.Buy,
                this,
                EnumVipType.Simple);
            DialogResult = DialogResult.OK;
            Close();
        }

        void ApplyNonMemberLayout()
        {
            // Widths keep the designer's 24-pixel-height ratios. For h = 24 the secondary button
            // is 72 wide and the primary is 100; both scale with the height.
            int h = btnPrimary.Height;
            btnSecondary.Size = new Size(h * 72 / 24, h);
            btnPrimary.Size = new Size(h * 100 / 24, h);
            // Places the image to the left of the caption.
            btnPrimary.ImageOptions.ImageToTextAlignment = ImageAlignToText.LeftCenter;
            ApplyVipPrimaryButtonImage();
        }

        void RelayoutVertical()
        {
            lblLeadLine1.Top = 16;
            lblLeadLine2.Top = lblLeadLine1.Bottom + 8;
            lblGestureTitle.Top = lblLeadLine2.Bottom + 8;
            picGesture.Top = lblGestureTitle.Bottom + 8;
            // Keeps a 16-pixel gap below the picture, then adds the footer height. Width is
            // unchanged.
            ClientSize = new Size(ClientSize.Width, picGesture.Bottom + 16 + panelControlFooter.Height);
            // Trial mode keeps the designer's right-anchored button positions.
            if (_mode != TouchPurchaseMsgMode.NonMember)
                return;
            // Sets the primary button 16 pixels from the footer's right edge, with the secondary
            // button 8 pixels to its left.
            btnPrimary.Left = panelControlFooter.ClientSize.Width - 16 - btnPrimary.Width;
            btnSecondary.Left = btnPrimary.Left - 8 - btnSecondary.Width;
        }

        void ApplyVipPrimaryButtonImage()
        {
            // Uses the screen DPI scale so the button image matches scaled text.
            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            btnPrimary.ImageOptions.Image = ImgHelper.GetImageByScale(Properties.Resource.入门小, scale);
        }

        /// <summary>
        /// Disposes the component container if one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout using the trial-mode defaults, which ApplyMode then overwrites. The body
        /// fills the space above a 48-pixel footer docked at the bottom. The footer has a 1-pixel
        /// translucent divider on top. With font auto-scaling, these sizes can change before OnLoad
        /// runs.
        /// </summary>
        void InitializeComponent()
        {
            this.panelControlBody = new DevExpress.XtraEditors.PanelControl();
            this.picGesture = new DevExpress.XtraEditors.PictureEdit();
            this.lblGestureTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblLeadLine2 = new DevExpress.XtraEditors.LabelControl();
            this.lblLeadLine1 = new DevExpress.XtraEditors.LabelControl();
            this.panelControlFooter = new DevExpress.XtraEditors.PanelControl();
            this.btnPrimary = new DevExpress.XtraEditors.SimpleButton();
            this.btnSecondary = new DevExpress.XtraEditors.SimpleButton();
            this.panelFooterDivider = new DevExpress.XtraEditors.PanelControl();

            ((System.ComponentModel.ISupportInitialize)(this.panelControlBody)).BeginInit();
            this.panelControlBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGesture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.panelControlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooterDivider)).BeginInit();
            this.SuspendLayout();

            this.panelControlBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBody.Controls.Add(this.picGesture);
            this.panelControlBody.Controls.Add(this.lblGestureTitle);
            this.panelControlBody.Controls.Add(this.lblLeadLine2);
            this.panelControlBody.Controls.Add(this.lblLeadLine1);
            this.panelControlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlBody.Location = new System.Drawing.Point(0, 0);
            this.panelControlBody.Name = "panelControlBody";
            this.panelControlBody.Padding = new System.Windows.Forms.Padding(16);
            this.panelControlBody.Size = new System.Drawing.Size(420, 404);
            this.panelControlBody.TabIndex = 0;

            this.picGesture.EditValue = global::GarneVex.Authentication.Properties.Resource.touch_gesture_guide;
            this.picGesture.Location = new System.Drawing.Point(16, 116);
            this.picGesture.Name = "picGesture";
            this.picGesture.Properties.AllowFocused = false;
            this.picGesture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picGesture.Properties.Appearance.Options.UseBackColor = true;
            this.picGesture.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picGesture.Properties.ReadOnly = true;
            this.picGesture.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picGesture.Properties.ShowMenu = false;
            this.picGesture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picGesture.Size = new System.Drawing.Size(388, 272);
            this.picGesture.TabIndex = 3;

            this.lblGestureTitle.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.lblGestureTitle.Appearance.Options.UseFont = true;
            this.lblGestureTitle.Appearance.Options.UseTextOptions = true;
            this.lblGestureTitle.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblGestureTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblGestureTitle.Location = new System.Drawing.Point(16, 88);
            this.lblGestureTitle.Name = "lblGestureTitle";
            this.lblGestureTitle.Size = new System.Drawing.Size(88, 20);
            this.lblGestureTitle.TabIndex = 2;
            this.lblGestureTitle.Text = "手势说明：";

            this.lblLeadLine2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblLeadLine2.Appearance.Options.UseFont = true;
            this.lblLeadLine2.Appearance.Options.UseTextOptions = true;
            this.lblLeadLine2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblLeadLine2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblLeadLine2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLeadLine2.Location = new System.Drawing.Point(16, 44);
            this.lblLeadLine2.Name = "lblLeadLine2";
            this.lblLeadLine2.Size = new System.Drawing.Size(388, 36);
            this.lblLeadLine2.TabIndex = 1;
            this.lblLeadLine2.Text = "您当前为试用会员，可在试用期内体验触控手势浏览。试用结束后，若未开通基础版及以上会员，将无法继续使用。";

            this.lblLeadLine1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblLeadLine1.Appearance.Options.UseFont = true;
            this.lblLeadLine1.Appearance.Options.UseTextOptions = true;
            this.lblLeadLine1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblLeadLine1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblLeadLine1.Location = new System.Drawing.Point(16, 16);
            this.lblLeadLine1.Name = "lblLeadLine1";
            this.lblLeadLine1.Size = new System.Drawing.Size(388, 20);
            this.lblLeadLine1.TabIndex = 0;
            this.lblLeadLine1.Text = "这是 基础版 及 以上 会员专属功能。";

            this.panelControlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlFooter.Controls.Add(this.btnPrimary);
            this.panelControlFooter.Controls.Add(this.btnSecondary);
            this.panelControlFooter.Controls.Add(this.panelFooterDivider);
            this.panelControlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlFooter.Location = new System.Drawing.Point(0, 404);
            this.panelControlFooter.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlFooter.Name = "panelControlFooter";
            this.panelControlFooter.Size = new System.Drawing.Size(420, 48);
            this.panelControlFooter.TabIndex = 1;

            this.btnPrimary.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnPrimary.Location = new System.Drawing.Point(332, 12);
            this.btnPrimary.Name = "btnPrimary";
            this.btnPrimary.Size = new System.Drawing.Size(72, 24);
            this.btnPrimary.TabIndex = 2;
            this.btnPrimary.Text = "我知道了";
            this.btnPrimary.Click += new System.EventHandler(this.btnPrimary_Click);

            this.btnSecondary.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSecondary.Location = new System.Drawing.Point(224, 12);
            this.btnSecondary.Name = "btnSecondary";
            this.btnSecondary.Size = new System.Drawing.Size(100, 24);
            this.btnSecondary.TabIndex = 1;
            this.btnSecondary.Text = "查看会员权益";
            this.btnSecondary.Click += new System.EventHandler(this.btnSecondary_Click);

            this.panelFooterDivider.Appearance.BackColor = System.Drawing.Color.FromArgb(15, 0, 0, 0);
            this.panelFooterDivider.Appearance.Options.UseBackColor = true;
            this.panelFooterDivider.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooterDivider.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFooterDivider.Location = new System.Drawing.Point(0, 0);
            this.panelFooterDivider.Name = "panelFooterDivider";
            this.panelFooterDivider.Size = new System.Drawing.Size(420, 1);
            this.panelFooterDivider.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 452);
            this.Controls.Add(this.panelControlBody);
            this.Controls.Add(this.panelControlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTouchPurchaseMsg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "触控手势浏览";

            ((System.ComponentModel.ISupportInitialize)(this.panelControlBody)).EndInit();
            this.panelControlBody.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picGesture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.panelControlFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFooterDivider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
