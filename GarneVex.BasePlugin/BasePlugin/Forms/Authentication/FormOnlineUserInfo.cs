/*
 * Shows a borderless pop-up with the signed-in account's avatar, name, phone, membership tier,
 * expiry, benefit icons and buy or upgrade buttons. One shared form is reached through Instance.
 * Its constructor subscribes to the main form's authentication object and to Deactivate, then runs
 * InitMemberStyle and then InitControl. InitMemberStyle stores a MemberStyleConfig in curStyle
 * based on the license's VIP type and trial flag. InitControl combines curStyle with the
 * "OnlineDataInfo" record to fill labels, the banner image, margins and the button layout. Label
 * and button clicks are passed to the authentication object, which handles buying, orders, contact
 * and logout.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.BasePlugin.Properties;
using GarneVex.BasePlugin.UserControl.Authentication;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.BasePlugin.Forms.Authentication
{
    /// <summary>
    /// This is a single borderless account pop-up. It is refreshed from the license on every
    /// login-state change and hides itself once it loses focus.
    /// </summary>
    public class FormOnlineUserInfo : DevExpress.XtraEditors.XtraForm
    {
        #region 属性

        /// <summary>
        /// 登陆信息显示
        /// </summary>
        private static FormOnlineUserInfo _instance = null;

        /// <summary>
        /// Returns the shared form and creates it on first use. Creating it runs the constructor,
        /// which subscribes to and reads from the main form's Authority, so that object must
        /// already exist when Instance is first read.
        /// </summary>
        public static FormOnlineUserInfo Instance
        {
            get
            {
                // The lock keeps concurrent callers from each creating a form. A disposed instance
                // is replaced, so callers must not hold on to an old reference.
                lock (obj)
                {
                    if (_instance == null || _instance.IsDisposed)
                    {
                        _instance = new FormOnlineUserInfo();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 对象通讯锁
        /// </summary>
        private static object obj = new object();

        // 在线鉴权信息
        private IAuthentication? authority
        {
            // Read through VelviVio.Instance.MainForm on every access, so it always reflects
            // whatever Authority the main form holds at that moment rather than a captured
            // reference.
            get => VelviVio.Instance.MainForm.Authority;
        }

        // 许可状态信息
        private IUserLicense? userLic
        {
            // Goes through the same Authority as the authority property, so it can only be read
            // while that Authority is set.
            get => VelviVio.Instance.MainForm.Authority.UserLicense;
        }

        /// <summary>
        /// Only InitMemberStyle assigns this. If the VIP type matches none of its four cases,
        /// curStyle keeps its previous value.
        /// </summary>
        private MemberStyleConfig? curStyle = null;

        #endregion

        /// <summary>
        /// Dispose only disposes this container when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PictureEdit picProfile;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelUserName;
        private DevExpress.XtraEditors.LabelControl labelPhone;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labOrder;
        private DevExpress.XtraEditors.LabelControl labelVipType;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelExpirationTime;
        private DevExpress.XtraEditors.PanelControl panelVipInfo;
        private PictureEditWithLabelDescControl picNoWatermark;
        private PictureEditWithLabelDescControl picMap;
        private PictureEditWithLabelDescControl picAdvancedStyle;
        private PictureEditWithLabelDescControl picResources;
        private PictureEditWithLabelDescControl picExport;
        private DevExpress.XtraEditors.LabelControl labelCheckRights;
        private DevExpress.XtraEditors.PanelControl panelBottomBtn;
        private DevExpress.XtraEditors.PanelControl panelBuyVip;
        private VipButton btnBuyVip;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private VipButton btnUpgradeMembership;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelVipContent;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labContactUs;
        private DevExpress.XtraEditors.LabelControl labExit;
        #region 窗体初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormOnlineUserInfo()
        {
            // This has to run first, because InitControl, called at the end of the constructor,
            // writes to the controls created here.
            InitializeComponent();
            // 注册失去焦点事件
            this.Deactivate += FormOnlineUserInfo_LostFocus;
            // 监听登录状态变化
            authority.LoginStateChanged += Authority_LoginStateChanged;
            // 通过登录信息初始化会员样式
            InitMemberStyle();
            // 通过会员样式初始化控件
            InitControl();
        }

        /// <summary>
        /// 监听登录状态变化
        /// 重新初始化控件
        /// </summary>
        private void Authority_LoginStateChanged(object sender, EventArgs e)
        {
            // 登录状态为NULL不处理
            if (userLic?.Online == null)
            {
                return;
            }
            // The order matters: InitControl reads curStyle, which only InitMemberStyle sets.
            InitMemberStyle();
            InitControl();
        }

        /// <summary>
        /// 当控件失去焦点时隐藏用户信息窗口.
        /// 检查窗口是否可见且不再包含焦点.
        /// </summary>
        private void FormOnlineUserInfo_LostFocus(object sender, EventArgs e)
        {
            // 使用异步任务延迟检查焦点状态，避免快速切换窗口时误触发隐藏
            Task.Delay(50).ContinueWith(t =>
            {
                // Deactivate fires on a thread-pool continuation here, so the check must be
                // marshalled back to the UI thread before touching Visible, ContainsFocus or Hide.
                this.Invoke(new Action(() =>
                {
                    // The form hides only if it is still visible and focus has not come back to it
                    // or one of its child controls within the 50 ms delay. Clicking back inside
                    // the pop-up therefore keeps it open.
                    if (this.Visible && !this.ContainsFocus)
                    {
                        this.Hide();
                    }
                }));
            });
        }

        /// <summary>
        /// 通过当前许可信息获取显示样式
        /// 先根据VIP等级辨别会员类型
        /// 后根据是否试用，区分旗舰版会员
        /// </summary>
        private void InitMemberStyle()
        {
            // 会员标题，标签颜色，标签背景颜色，背景图片，会员描述，开通会员按钮文字，升级会员按钮文字
            switch (userLic!.Online!.VipType)
            {
                // The free-tier style has an empty upgrade caption. InitControl hides the upgrade
                // button for this tier anyway.
                case EnumVipType.None:
                    curStyle = new MemberStyleConfig("图新地球5 会员", Color.FromArgb(51, 51, 51), Color.FromArgb(102, 102, 102), Resources.免费账号, "开通会员即可畅享", "立即开通", "");
                    break;
                case EnumVipType.IntroductionVip:
                    curStyle = new MemberStyleConfig("图新地球5 会员·入门版", Color.FromArgb(0, 36, 80), Color.FromArgb(74, 101, 132), Resources.入门会员, "会员畅享", "立即续费", "升级会员");
                    break;
                case EnumVipType.SimpleVip:
                    // The trial flag only splits SimpleVip and SuperVip. IntroductionVip has a
                    // single style whether or not it is a trial.
                    if (userLic.Online.Trial)
                    {
                        curStyle = new MemberStyleConfig("图新地球5 会员·基础版(试用)", Color.FromArgb(107, 49, 0), Color.FromArgb(143, 89, 44), Resources.基础会员, "开通会员立享", "立即开通", "");
                    }
                    else
                    {
                        curStyle = new MemberStyleConfig("图新地球5 会员·基础版", Color.FromArgb(107, 49, 0), Color.FromArgb(143, 89, 44), Resources.基础会员, "会员畅享", "立即续费", "升级专业版");
                    }
                    break;
                case EnumVipType.SuperVip:
                    if (userLic.Online.Trial)
                    {
                        // Both SuperVip styles have an empty upgrade caption, which matches
                        // InitControl hiding the upgrade button for this tier.
                        curStyle = new MemberStyleConfig("图新地球5 会员·专业版(试用)", Color.FromArgb(255, 213, 140), Color.FromArgb(202, 174, 125), Resources.专业会员, "开通会员立享", "立即开通", "");
                    }
                    else
                    {
                        curStyle = new MemberStyleConfig("图新地球5 会员·专业版", Color.FromArgb(255, 213, 140), Color.FromArgb(202, 174, 125), Resources.专业会员, "会员畅享", "立即续费", "");
                    }
                    break;
            }
        }

        /// <summary>
        /// 根据curStyle初始化控件
        /// </summary>
        private void InitControl()
        {
            // If the record is not found, data is null and userName becomes null. The method then
            // only sets the phone label, to its prefix with nothing after it.
            var data = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var userName = data?.GetValueByPropertyName("UserName")?.ToString();
            // The phone number is set before the user-name check, so it updates even when the rest
            // of the panel keeps its previous or designer values.
            labelPhone.Text = "手机号：" + data?.GetValueByPropertyName("Mobile")?.ToString();
            // 用户名称为空不初始化
            if (string.IsNullOrEmpty(userName))
            {
                // Without a user name, everything below is skipped, including styles, buttons and
                // the avatar.
                return;
            }
            // Everything from here on runs only when a user name is present.
            labelUserName.Text = userName;

            // 区分是否过期
            if (userLic?.Online.VipType == EnumVipType.None)
            {
                // A free account shows this fixed text instead of an expiry date and day count.
                labelExpirationTime.Text = "尚未开通";
            }
            else
            {
                // Both values come from the same record. Convert.ToInt32 below turns a null string
                // into 0, while a non-numeric string would throw FormatException.
                var dayRemaining = data?.GetValueByPropertyName("OnlineDaysRemaining").ToString();
                var expirationDate = data?.GetValueByPropertyName("ExpirationDate").ToString();
                // 如果剩余时间小于等于0则显示0
                if (!(Convert.ToInt32(dayRemaining) > -1))
                {
                    // The test is true for values of -1 or less. For example, "-3" becomes "0",
                    // while "0" and "12" stay as they are.
                    dayRemaining = "0";
                }
                labelExpirationTime.Text = expirationDate + " 到期 剩余" + dayRemaining + "天";
            }

            // The scale is read once here and reused for the rights label position, the benefit
            // margins and the icon resizing below.
            float scale = WinFormCommonHelper.GetComputerScreenScale();
            // 是试用显示查询全部权益
            if (userLic.Online.Trial && userLic.Online.VipType != EnumVipType.None)
            {
                labelCheckRights.Text = "查看全部权益 >";
                // The longer trial caption starts further left. The designer X of 290 is
                // multiplied by the screen scale, so at 1.5 the positions become 405 and 435.
                labelCheckRights.Location = new Point((int)(scale * 270), labelCheckRights.Location.Y);
            }
            else
            {
                labelCheckRights.Text = "查看权益 >";
                labelCheckRights.Location = new Point((int)(scale * 290), labelCheckRights.Location.Y);
            }

            // 初始化提醒标签文字
            labelVipType.Text = curStyle!.VipTypeDescription;
            // 初始化标签字体颜色
            labelVipType.ForeColor = curStyle!.LabelColor;
            // The expiry label colour is taken from the tier's style, so it changes whenever the
            // tier changes.
            labelExpirationTime.ForeColor = curStyle!.TimeLabelColor;

            // 初始化背景图：面板大小固定，图片进行缩放
            var newImage = new Bitmap(curStyle.BackgroundImage, new Size(panelVipInfo.Width, panelVipInfo.Height));
            // The bitmap is rebuilt from the style's original image at the panel's current size on
            // every refresh, for example 368 by 72 at the designer size. This means repeated
            // refreshes never scale an image that has already been scaled.
            panelVipInfo.ContentImage = newImage;
            // 初始化VIP说明
            labelVipContent.Text = curStyle.VipContentDescription;
            // 初始化升级会员按钮
            btnUpgradeMembership.Text = curStyle.UpgradeVipText;
            // For the free tier and for SuperVip, UpgradeVipText is empty, but the upgrade button
            // is hidden in those cases below.
            btnBuyVip.Text = curStyle.VipBtnText;

            // 只有入门会员和基础会员需要显示升级会员，其它情况（专业会员，专业会员试用，基础会员试用）只显示购买会员（立即开通/立即续费）
            if ((userLic.Online.VipType == EnumVipType.SimpleVip || userLic.Online.VipType == EnumVipType.IntroductionVip) && !userLic.Online.Trial)
            {
                // Undocked, the buy button returns to its designer spot at X 190, so the upgrade
                // button fits beside it at X 0.
                btnBuyVip.Dock = DockStyle.None;
                // The button is shown only for the two styles that carry a non-empty upgrade
                // caption: non-trial IntroductionVip and non-trial SimpleVip.
                btnUpgradeMembership.Visible = true;
            }
            else
            {
                // Filling the panel makes the buy button cover the space where the hidden upgrade
                // button would sit.
                btnBuyVip.Dock = DockStyle.Fill;
                btnUpgradeMembership.Visible = false;
            }

            // 初始化头像
            var profilePicPath = data?.GetValueByPropertyName("ProfilePicPath")?.ToString();
            if (!string.IsNullOrEmpty(profilePicPath))
            {
                // An empty or missing path falls back to the bundled default picture instead.
                picProfile.Image = ImgHelper.FromFile(profilePicPath);
            }
            else
            {
                picProfile.Image = Resources.defaultProfilePic;
            }

            // 初始化会员权益
            picMap.SetImage(Resources.专题地图);
            // Benefit images and captions are reassigned on every refresh. picNoWatermark is not
            // touched here and keeps its designer state and its designer margin.
            picMap.SetLabelText("专题地图");
            picAdvancedStyle.SetImage(Resources.高级特效);
            picAdvancedStyle.SetLabelText("高级特效");
            picResources.SetImage(Resources.精品资源);
            picResources.SetLabelText("精品资源");
            picExport.SetImage(Resources.成果导出);
            picExport.SetLabelText("成果导出");

            // Hiding the export icon leaves four items in the flow panel, so the three middle
            // items get wider side margins to spread them out. Only the left and right margins
            // change; the top and bottom are copied from picMap.
            if (userLic.Online.VipType == EnumVipType.IntroductionVip)
            {
                // 成果导出入门版本没有
                picExport.Visible = false;
                // 还原控件位置
                var left = (scale > 1.1 || scale < 0.9) ? (int)(scale * 23) : 24;
                Padding pad = new Padding(left, picMap.Margin.Top, left, picMap.Margin.Bottom);
                picMap.Margin = pad;
                picAdvancedStyle.Margin = pad;
                picResources.Margin = pad;
            }
            else
            {
                picExport.Visible = true;
                // 还原控件位置
                var left = (scale > 1.1 || scale < 0.9) ? (int)(scale * 11) : 12;
                Padding pad = new Padding(left, picMap.Margin.Top, left, picMap.Margin.Bottom);
                picMap.Margin = pad;
                picAdvancedStyle.Margin = pad;
                picResources.Margin = pad;
            }

            // 初始化图片 
            if (scale > 1.1 || scale < 0.9)
            {
                // Icons are rescaled only when the scale falls outside 0.9 to 1.1. Each copy is
                // made from the original resource, so an icon 16 pixels wide becomes 24 at 1.5 and
                // sizes never compound across refreshes.
                labOrder.ImageOptions.Image = new Bitmap(Resources.订单, new Size((int)(Resources.订单.Width * scale), (int)(Resources.订单.Height * scale)));
                labContactUs.ImageOptions.Image = new Bitmap(Resources.联系, new Size((int)(Resources.联系.Width * scale), (int)(Resources.联系.Height * scale)));
                labExit.ImageOptions.Image = new Bitmap(Resources.退出, new Size((int)(Resources.退出.Width * scale), (int)(Resources.退出.Height * scale)));
            }
        }

        #endregion



        #region 用户交互事件

        private void labelControl2_Click(object sender, EventArgs e)
        {
            // InitializeComponent wires this handler to labelCheckRights.Click.
            authority?.ViewMembershipBenefits();
        }

        private void labOrder_Click(object sender, EventArgs e)
        {
            authority?.JumpToMyOrderManage();
        }

        private void labContactUs_Click(object sender, EventArgs e)
        {
            authority?.ShowContactUs();
        }

        private void labExit_Click(object sender, EventArgs e)
        {
            // LogOut may raise LoginStateChanged. That handler skips the refresh when Online is
            // null.
            authority?.LogOut();
            // Hide rather than Close keeps the shared instance undisposed, so Instance goes on
            // returning this same form.
            this.Hide();
        }

        private void btnUpgradeMembership_Click(object sender, EventArgs e)
        {
            // The upgrade button always requests BuyType.Upgrade, whatever the current tier.
            // InitControl only shows the button for non-trial IntroductionVip and SimpleVip.
            authority?.OpenBrowserBuySimpleVip(BuyType.Upgrade, null);
        }

        private void btnBuyVip_Click(object sender, EventArgs e)
        {
            // Trial users are always sent to a new purchase, whatever their tier. They get the
            // same usage record as the free tier.
            if (userLic!.Online.Trial)
            {
                authority?.OpenBrowserBuySimpleVip(BuyType.None, null);
                // If BuriedMgr is null, the null-conditional call skips the record entirely. The
                // browser call above it still runs either way.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5121, true);
                });
            }
            else
            {
                switch (userLic.Online.VipType)
                {
                    case EnumVipType.None:
                        authority?.OpenBrowserBuySimpleVip(BuyType.None, null);
                        // This is the same purchase request and the same record call as the trial
                        // branch above.
                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5121, true);
                        });
                        break;
                    case EnumVipType.IntroductionVip:
                    case EnumVipType.SimpleVip:
                    case EnumVipType.SuperVip:
                        // Paid tiers renew, while only the upgrade button uses BuyType.Upgrade.
                        authority?.OpenBrowserBuySimpleVip(BuyType.Renew, null);
                        break;
                    // VipType values other than the four listed do nothing when clicked.
                    default:
                        break;
                }
            }
        }
        #endregion

        #region window窗体设计生成代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {

            // Only the components container is disposed here. The base Dispose takes care of the
            // form's controls, and once the form is disposed, Instance builds a new one the next
            // time it is read.
            if (disposing && (components != null))
            {

                components.Dispose();

            }

            base.Dispose(disposing);

        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOnlineUserInfo));
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            picProfile = new DevExpress.XtraEditors.PictureEdit();
            labelUserName = new DevExpress.XtraEditors.LabelControl();
            labelPhone = new DevExpress.XtraEditors.LabelControl();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            labelCheckRights = new DevExpress.XtraEditors.LabelControl();
            flowLayoutPanel2 = new FlowLayoutPanel();
            labelVipContent = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            flowLayoutPanel1 = new FlowLayoutPanel();
            labOrder = new DevExpress.XtraEditors.LabelControl();
            panelBottomBtn = new DevExpress.XtraEditors.PanelControl();
            labExit = new DevExpress.XtraEditors.LabelControl();
            labContactUs = new DevExpress.XtraEditors.LabelControl();
            panelControl6 = new DevExpress.XtraEditors.PanelControl();
            panelControl5 = new DevExpress.XtraEditors.PanelControl();
            panelBuyVip = new DevExpress.XtraEditors.PanelControl();
            panelControl7 = new DevExpress.XtraEditors.PanelControl();
            panelVipInfo = new DevExpress.XtraEditors.PanelControl();
            labelExpirationTime = new DevExpress.XtraEditors.LabelControl();
            labelVipType = new DevExpress.XtraEditors.LabelControl();
            btnUpgradeMembership = new VipButton();
            btnBuyVip = new VipButton();
            picNoWatermark = new PictureEditWithLabelDescControl();
            picMap = new PictureEditWithLabelDescControl();
            picAdvancedStyle = new PictureEditWithLabelDescControl();
            picResources = new PictureEditWithLabelDescControl();
            picExport = new PictureEditWithLabelDescControl();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picProfile.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelBottomBtn).BeginInit();
            panelBottomBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelBuyVip).BeginInit();
            panelBuyVip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl7).BeginInit();
            panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelVipInfo).BeginInit();
            panelVipInfo.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(picProfile);
            panelControl1.Location = new System.Drawing.Point(16, 16);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(40, 40);
            panelControl1.TabIndex = 1;
            // 
            // picProfile
            // 
            picProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            picProfile.EditValue = GarneVex.BasePlugin.Properties.Resources.defaultProfilePic;
            picProfile.Location = new System.Drawing.Point(2, 2);
            picProfile.Name = "picProfile";
            picProfile.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            picProfile.Properties.Appearance.Options.UseBackColor = true;
            picProfile.Properties.Appearance.Options.UseImage = true;
            picProfile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            picProfile.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            picProfile.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            picProfile.Size = new System.Drawing.Size(36, 36);
            picProfile.TabIndex = 0;
            // 
            // labelUserName
            // 
            labelUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            labelUserName.Appearance.Options.UseFont = true;
            labelUserName.Location = new System.Drawing.Point(64, 20);
            labelUserName.Name = "labelUserName";
            labelUserName.Size = new System.Drawing.Size(60, 17);
            labelUserName.TabIndex = 2;
            labelUserName.Text = "用户名称";
            // 
            // labelPhone
            // 
            labelPhone.Location = new System.Drawing.Point(63, 38);
            labelPhone.Name = "labelPhone";
            labelPhone.Size = new System.Drawing.Size(67, 14);
            labelPhone.TabIndex = 3;
            labelPhone.Text = "手机号：{0}";
            // 
            // panelControl3
            // 
            panelControl3.Appearance.BackColor = System.Drawing.Color.White;
            panelControl3.Appearance.BackColor2 = System.Drawing.Color.White;
            panelControl3.Appearance.Options.UseBackColor = true;
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(labelCheckRights);
            panelControl3.Controls.Add(flowLayoutPanel2);
            panelControl3.Controls.Add(flowLayoutPanel1);
            panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl3.Location = new System.Drawing.Point(2, 2);
            panelControl3.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new System.Drawing.Size(364, 120);
            panelControl3.TabIndex = 5;
            // 
            // labelCheckRights
            // 
            labelCheckRights.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // 
            // labelCheckRights.Appearance
            // 
            labelCheckRights.Appearance.ForeColor = System.Drawing.Color.FromArgb(107, 49, 0);
            labelCheckRights.Appearance.Options.UseForeColor = true;
            labelCheckRights.Cursor = System.Windows.Forms.Cursors.Hand;
            labelCheckRights.Location = new System.Drawing.Point(290, 13);
            labelCheckRights.Name = "labelCheckRights";
            labelCheckRights.Size = new System.Drawing.Size(61, 14);
            labelCheckRights.TabIndex = 7;
            labelCheckRights.Text = "查看权益 >";
            labelCheckRights.Click += labelControl2_Click;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(labelVipContent);
            flowLayoutPanel2.Controls.Add(labelControl4);
            flowLayoutPanel2.Controls.Add(labelControl5);
            flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new System.Drawing.Size(290, 34);
            flowLayoutPanel2.TabIndex = 9;
            // 
            // labelVipContent
            // 
            labelVipContent.Location = new System.Drawing.Point(16, 13);
            labelVipContent.Margin = new Padding(16, 13, 3, 3);
            labelVipContent.Name = "labelVipContent";
            labelVipContent.Size = new System.Drawing.Size(96, 14);
            labelVipContent.TabIndex = 6;
            labelVipContent.Text = "开通会员即可畅享";
            // 
            // labelControl4
            // 
            // 
            // labelControl4.Appearance
            // 
            labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(107, 49, 0);
            labelControl4.Appearance.Options.UseForeColor = true;
            labelControl4.Location = new System.Drawing.Point(118, 13);
            labelControl4.Margin = new Padding(3, 13, 3, 3);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(22, 14);
            labelControl4.TabIndex = 7;
            labelControl4.Text = "20+";
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(146, 13);
            labelControl5.Margin = new Padding(3, 13, 0, 3);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(132, 14);
            labelControl5.TabIndex = 8;
            labelControl5.Text = "项专属功能、特效与资源";
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel1.Controls.Add(picNoWatermark);
            flowLayoutPanel1.Controls.Add(picMap);
            flowLayoutPanel1.Controls.Add(picAdvancedStyle);
            flowLayoutPanel1.Controls.Add(picResources);
            flowLayoutPanel1.Controls.Add(picExport);
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 38);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(364, 74);
            flowLayoutPanel1.TabIndex = 8;
            // 
            // labOrder
            // 
            labOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            labOrder.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            labOrder.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            labOrder.ImageOptions.Image = GarneVex.BasePlugin.Properties.Resources.订单;
            labOrder.Location = new System.Drawing.Point(26, 10);
            labOrder.Name = "labOrder";
            labOrder.Size = new System.Drawing.Size(74, 20);
            labOrder.TabIndex = 5;
            labOrder.Text = "订单/发票";
            labOrder.Click += labOrder_Click;
            // 
            // panelBottomBtn
            // 
            // 
            // panelBottomBtn.Appearance
            // 
            panelBottomBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            panelBottomBtn.Appearance.Options.UseBackColor = true;
            panelBottomBtn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelBottomBtn.Controls.Add(labExit);
            panelBottomBtn.Controls.Add(labContactUs);
            panelBottomBtn.Controls.Add(panelControl6);
            panelBottomBtn.Controls.Add(panelControl5);
            panelBottomBtn.Controls.Add(labOrder);
            panelBottomBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelBottomBtn.Location = new System.Drawing.Point(0, 340);
            panelBottomBtn.Name = "panelBottomBtn";
            panelBottomBtn.Size = new System.Drawing.Size(400, 40);
            panelBottomBtn.TabIndex = 6;
            // 
            // labExit
            // 
            labExit.Cursor = System.Windows.Forms.Cursors.Hand;
            labExit.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            labExit.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            labExit.ImageOptions.Image = GarneVex.BasePlugin.Properties.Resources.退出;
            labExit.Location = new System.Drawing.Point(294, 10);
            labExit.Name = "labExit";
            labExit.Size = new System.Drawing.Size(69, 20);
            labExit.TabIndex = 7;
            labExit.Text = "退出登录";
            labExit.Click += labExit_Click;
            // 
            // labContactUs
            // 
            labContactUs.Cursor = System.Windows.Forms.Cursors.Hand;
            labContactUs.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            labContactUs.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            labContactUs.ImageOptions.Image = GarneVex.BasePlugin.Properties.Resources.联系;
            labContactUs.Location = new System.Drawing.Point(162, 10);
            labContactUs.Name = "labContactUs";
            labContactUs.Size = new System.Drawing.Size(69, 20);
            labContactUs.TabIndex = 6;
            labContactUs.Text = "联系我们";
            labContactUs.Click += labContactUs_Click;
            // 
            // panelControl6
            // 
            panelControl6.Location = new System.Drawing.Point(266, 12);
            panelControl6.Name = "panelControl6";
            panelControl6.Size = new System.Drawing.Size(1, 16);
            panelControl6.TabIndex = 4;
            // 
            // panelControl5
            // 
            panelControl5.Location = new System.Drawing.Point(134, 12);
            panelControl5.Name = "panelControl5";
            panelControl5.Size = new System.Drawing.Size(1, 16);
            panelControl5.TabIndex = 3;
            // 
            // panelBuyVip
            // 
            panelBuyVip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelBuyVip.Controls.Add(btnUpgradeMembership);
            panelBuyVip.Controls.Add(btnBuyVip);
            panelBuyVip.Location = new System.Drawing.Point(16, 284);
            panelBuyVip.Name = "panelBuyVip";
            panelBuyVip.Size = new System.Drawing.Size(368, 40);
            panelBuyVip.TabIndex = 7;
            // 
            // panelControl7
            // 
            // 
            // panelControl7.Appearance
            // 
            panelControl7.Appearance.BackColor = System.Drawing.Color.White;
            panelControl7.Appearance.BackColor2 = System.Drawing.Color.White;
            panelControl7.Appearance.Options.UseBackColor = true;
            panelControl7.Controls.Add(panelControl3);
            panelControl7.Location = new System.Drawing.Point(16, 144);
            panelControl7.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControl7.Name = "panelControl7";
            panelControl7.Size = new System.Drawing.Size(368, 124);
            panelControl7.TabIndex = 8;
            // 
            // panelVipInfo
            // 
            panelVipInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelVipInfo.ContentImage = (System.Drawing.Image)resources.GetObject("panelVipInfo.ContentImage");
            panelVipInfo.Controls.Add(labelExpirationTime);
            panelVipInfo.Controls.Add(labelVipType);
            panelVipInfo.Location = new System.Drawing.Point(16, 72);
            panelVipInfo.Name = "panelVipInfo";
            panelVipInfo.Size = new System.Drawing.Size(368, 72);
            panelVipInfo.TabIndex = 4;
            // 
            // labelExpirationTime
            // 
            labelExpirationTime.Location = new System.Drawing.Point(16, 42);
            labelExpirationTime.Name = "labelExpirationTime";
            labelExpirationTime.Size = new System.Drawing.Size(139, 14);
            labelExpirationTime.TabIndex = 4;
            labelExpirationTime.Text = "2025-12-22 到期 剩余1天";
            // 
            // labelVipType
            // 
            labelVipType.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            labelVipType.Appearance.Options.UseFont = true;
            labelVipType.Location = new System.Drawing.Point(17, 18);
            labelVipType.Name = "labelVipType";
            labelVipType.Size = new System.Drawing.Size(153, 17);
            labelVipType.TabIndex = 3;
            labelVipType.Text = "图新地球5 会员·专业版";
            // 
            // btnUpgradeMembership
            // 
            // 
            // btnUpgradeMembership.Appearance
            // 
            btnUpgradeMembership.Appearance.BackColor = System.Drawing.Color.FromArgb(41, 38, 36);
            btnUpgradeMembership.Appearance.BorderColor = System.Drawing.Color.FromArgb(41, 38, 36);
            btnUpgradeMembership.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            btnUpgradeMembership.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 213, 140);
            btnUpgradeMembership.Appearance.Options.UseBackColor = true;
            btnUpgradeMembership.Appearance.Options.UseBorderColor = true;
            btnUpgradeMembership.Appearance.Options.UseFont = true;
            btnUpgradeMembership.Appearance.Options.UseForeColor = true;
            btnUpgradeMembership.Cursor = System.Windows.Forms.Cursors.Hand;
            btnUpgradeMembership.Location = new System.Drawing.Point(0, 0);
            btnUpgradeMembership.LookAndFeel.UseDefaultLookAndFeel = false;
            btnUpgradeMembership.Name = "btnUpgradeMembership";
            btnUpgradeMembership.Size = new System.Drawing.Size(178, 40);
            btnUpgradeMembership.TabIndex = 1;
            btnUpgradeMembership.Text = "升级会员";
            btnUpgradeMembership.Click += btnUpgradeMembership_Click;
            // 
            // btnBuyVip
            // 
            // 
            // btnBuyVip.Appearance
            // 
            btnBuyVip.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 213, 140);
            btnBuyVip.Appearance.BorderColor = System.Drawing.Color.FromArgb(255, 213, 140);
            btnBuyVip.Appearance.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Bold);
            btnBuyVip.Appearance.ForeColor = System.Drawing.Color.FromArgb(107, 49, 0);
            btnBuyVip.Appearance.Options.UseBackColor = true;
            btnBuyVip.Appearance.Options.UseBorderColor = true;
            btnBuyVip.Appearance.Options.UseFont = true;
            btnBuyVip.Appearance.Options.UseForeColor = true;
            btnBuyVip.Cursor = System.Windows.Forms.Cursors.Hand;
            btnBuyVip.Location = new System.Drawing.Point(190, 0);
            btnBuyVip.LookAndFeel.UseDefaultLookAndFeel = false;
            btnBuyVip.Name = "btnBuyVip";
            btnBuyVip.Size = new System.Drawing.Size(178, 40);
            btnBuyVip.TabIndex = 0;
            btnBuyVip.Text = "立即开通";
            btnBuyVip.Click += btnBuyVip_Click;
            // 
            // picNoWatermark
            // 
            picNoWatermark.Appearance.BackColor = System.Drawing.Color.White;
            picNoWatermark.Appearance.Options.UseBackColor = true;
            picNoWatermark.Location = new System.Drawing.Point(16, 3);
            picNoWatermark.Margin = new Padding(16, 3, 12, 3);
            picNoWatermark.Name = "picNoWatermark";
            picNoWatermark.Size = new System.Drawing.Size(48, 66);
            picNoWatermark.TabIndex = 0;
            // 
            // picMap
            // 
            picMap.Appearance.BackColor = System.Drawing.Color.White;
            picMap.Appearance.Options.UseBackColor = true;
            picMap.Location = new System.Drawing.Point(88, 3);
            picMap.Margin = new Padding(12, 3, 12, 3);
            picMap.Name = "picMap";
            picMap.Size = new System.Drawing.Size(48, 66);
            picMap.TabIndex = 1;
            // 
            // picAdvancedStyle
            // 
            picAdvancedStyle.Appearance.BackColor = System.Drawing.Color.White;
            picAdvancedStyle.Appearance.Options.UseBackColor = true;
            picAdvancedStyle.Location = new System.Drawing.Point(160, 3);
            picAdvancedStyle.Margin = new Padding(12, 3, 12, 3);
            picAdvancedStyle.Name = "picAdvancedStyle";
            picAdvancedStyle.Size = new System.Drawing.Size(48, 66);
            picAdvancedStyle.TabIndex = 2;
            // 
            // picResources
            // 
            picResources.Appearance.BackColor = System.Drawing.Color.White;
            picResources.Appearance.Options.UseBackColor = true;
            picResources.Location = new System.Drawing.Point(232, 3);
            picResources.Margin = new Padding(12, 3, 12, 3);
            picResources.Name = "picResources";
            picResources.Size = new System.Drawing.Size(48, 66);
            picResources.TabIndex = 3;
            // 
            // picExport
            // 
            picExport.Appearance.BackColor = System.Drawing.Color.White;
            picExport.Appearance.Options.UseBackColor = true;
            picExport.Location = new System.Drawing.Point(304, 3);
            picExport.Margin = new Padding(12, 3, 12, 3);
            picExport.Name = "picExport";
            picExport.Size = new System.Drawing.Size(48, 66);
            picExport.TabIndex = 4;
            // 
            // FormOnlineUserInfo
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(400, 380);
            ControlBox = false;
            Controls.Add(panelBuyVip);
            Controls.Add(panelBottomBtn);
            Controls.Add(panelVipInfo);
            Controls.Add(labelPhone);
            Controls.Add(labelUserName);
            Controls.Add(panelControl1);
            Controls.Add(panelControl7);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "FormOnlineUserInfo";
            ShowInTaskbar = false;
            Text = "FormOnlineUserInfo";
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)picProfile.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            panelControl3.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelBottomBtn).EndInit();
            panelBottomBtn.ResumeLayout(false);
            panelBottomBtn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl6).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl5).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelBuyVip).EndInit();
            panelBuyVip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl7).EndInit();
            panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelVipInfo).EndInit();
            panelVipInfo.ResumeLayout(false);
            panelVipInfo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion


        #endregion

    }
}
