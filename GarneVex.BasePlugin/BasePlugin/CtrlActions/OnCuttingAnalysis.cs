/*
 * Toolbar actions for the main form. One action toggles an elevation contour material on the scene
 * globe, several keep account-related bar items in step with the login state, and one opens a BIM
 * simulation dock panel. The account actions subscribe to the authority's LoginStateChanged event,
 * most of them only after the main form's Load event fires. On each change they look up the first
 * control bound to their action key, read values such as Mobile and the remaining days from the
 * "OnlineDataInfo" entry, and restyle that control. A non-null Mobile value counts as logged in
 * throughout, and Run then shows user information; otherwise it opens a login form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DalnoLin.Controls;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Frame;
using GarneVex.CommonTools;
using GarneVex.BasePlugin.Forms.Authentication;
using GarneVex.BasePlugin.UserControl.BIM;

namespace GarneVex.BasePlugin.CtrlActions
{
    // 等高线拾取
    public class OnOpenContourLineCtrlAction : _CtrlAction
    {

        /// <summary>
        /// The first call, or any call while the globe holds a different material, installs a new
        /// contour material and replaces that material. Later calls only flip Enabled, so the
        /// spacing and colours set here stay in place. RefreshStatus runs after either branch.
        /// </summary>
        public override void Run(params object[] data)
        {
            if (((SceneControl)this.Globe).Scene.Globe.Material == null
              || !(((SceneControl)this.Globe).Scene.Globe.Material is ElevationContourMaterial))
            {
                // Index and intermediate lines get width 1 and their own colours; half-interval
                // and extra lines get width 0 and black. Spacing is 10.0f between lines.
                ElevationContourMaterial material = new ElevationContourMaterial
                {
                    Enabled = true,
                    Spacing = 10.0f,
                    IndexContourColor = Color.FromArgb(255, 176, 243, 143),
                    IntermediateContourColor = Color.FromArgb(255, 243, 210, 143),
                    HalfIntervalContourColor = Color.FromArgb(255, 0, 0, 0),
                    ExtraContourColor = Color.FromArgb(255, 0, 0, 0),
                    IndexContourWidth = 1,
                    IntermediateContourWidth = 1,
                    HalfIntervalContourWidth = 0,
                    ExtraContourWidth = 0,
                    PickingColor = Color.White,
                };
                ((SceneControl)this.Globe).Scene.Globe.Material = material;
            }
            else
            {
                (((SceneControl)this.Globe).Scene.Globe.Material as ElevationContourMaterial).Enabled =
              !(((SceneControl)this.Globe).Scene.Globe.Material as ElevationContourMaterial).Enabled;
            }
            this.RefreshStatus();
        }

        /// <summary>
        /// The toggle state lives on the globe's material itself, so Check reads Enabled from
        /// there: Checked when it is on, Unchecked when it is off.
        /// </summary>
        public override CheckState Check()
        {
            if (((SceneControl)this.Globe).Scene != null)
            {
                if (((SceneControl)this.Globe).Scene.Globe.Material is ElevationContourMaterial)
                {
                    return (((SceneControl)this.Globe).Scene.Globe.Material as ElevationContourMaterial).Enabled ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            // With no scene or no contour material, the base check state is used.
            return base.Check();
        }
    }

   
    /// <summary>
    /// Embeds the account control into a host control passed to Run, and keeps the item enabled
    /// only while the license reports success.
    /// </summary>
    [GarneVex.Core.ActionAttr("账户", "包含在线")]
    public class OnAccountInfoOnlineCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The account control is created on the first Run that receives a host and is reused after
        /// that.
        /// </summary>
        private IControl control = null;
        public OnAccountInfoOnlineCtrlAction()
        {
            // Subscribes in the constructor, unlike the sibling actions that wait for the form's
            // Load event.
            this.Main.Authority.LoginStateChanged += UserConfigInfo_LoginStatChanged;
        }
        public override void Run(params object[] data)
        {
            try
            {
                // Run expects the host IControl in data[0]; an empty argument array does nothing.
                if (data.Length > 0)
                {
                    var control = data[0] as IControl;
                    if (this.control == null)
                    {
                        // Falls back to OfflineLicCtl when the authority supplies no account
                        // control.
                        this.control = VelviVio.Instance.MainForm.Authority.GetAccountCtrl() ?? new OfflineLicCtl();
                    }
                    // The control is attached only while the host has no children. Once it is
                    // attached, later Runs refresh its status instead of adding it a second time.
                    if (control.childControls == null || control.childControls.Count == 0)
                        control.addChildItem(this.control);
                    else
                        this.control.refreshStatus();
                }
            }
            catch (Exception e)
            {
                // Any failure is written to the main output as a failed message rather than thrown
                // to the caller.
                this.Main.Output(e.ToString(), InfoType.Failed);
            }
        }

        /// <summary>
        /// The item is enabled only while the current user license reports Success.
        /// </summary>
        public override bool Enable()
        {
            return Main.Authority.UserLicense.Success;
        }

        private void UserConfigInfo_LoginStatChanged(object sender, EventArgs e)
        {
            // The enabled state is updated only when ControlCall is set; otherwise the login
            // change is ignored here.
            if (ControlCall is not null)
                ControlCall.itemEnable = Main.Authority.UserLicense.Success;
        }
    }

    /// <summary>
    /// Shows an expiry warning item when few license days remain; it works only through the login
    /// event.
    /// </summary>
    public class OnAuthLifeSpanCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The authority subscription is deferred to the form's Load event, so this handler does
        /// not run for login changes before the form loads.
        /// </summary>
        public OnAuthLifeSpanCtrlAction()
        {
            ((Form)this.Main).Load += OnAuthLifeSpanCtrlAction_Load;
        }

        private void OnAuthLifeSpanCtrlAction_Load(object sender, EventArgs e)
        {
            this.Main.Authority.LoginStateChanged += UserConfigInfo_UserInfoChanged;
        }

        private void UserConfigInfo_UserInfoChanged(object sender, EventArgs e)
        {
            // Only the first control bound to this action's key is updated.
            var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
            var control = ctrls?.FirstOrDefault();
            if (control is not null)
            {
                var info = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
                var remainDays = info?.GetValueByPropertyName("DaysRemaining");
                // With no DaysRemaining value, the item keeps its current visibility and caption.
                if (null != remainDays)
                {
                    var rday = Convert.ToInt32(remainDays);
                    // The item is shown only for 0 to 30 days left. For example, 12 gives the
                    // caption "(12天后到期)", while 31 or -1 hides the item.
                    if (rday <= 30 && rday > -1)
                    {
                        control.itemVisible = true;
                        var caption = $"({rday}天后到期)";
                        control.itemCaption = caption;
                        // Static items also lose their tooltip and get a fixed foreground colour.
                        if (control is BarStaticItem)
                        {
                            var barStaticItem = control as BarStaticItem;
                            barStaticItem.ShowToolTip = false;
                            barStaticItem.ItemAppearance.Normal.ForeColor = Color.FromArgb(0xFF, 0xFF, 0xB9, 0x00);
                        }
                    }
                    else
                    {
                        control.itemVisible = false;
                    }
                }
            }
        }


        /// <summary>
        /// Clicking does nothing; the item is driven entirely by the login handler.
        /// </summary>
        public override void Run(params object[] data)
        {
        }
    }
    /// <summary>
    /// Turns a bar button into a membership badge whose image, caption and colours follow the
    /// online VIP type, with an expiry suffix added. Run toggles the online user-info form, or
    /// opens login when no Mobile is known.
    /// </summary>
    public class OnPribevik5AuthLoginCtrlAction : _CtrlAction
    {
        public OnPribevik5AuthLoginCtrlAction()
        {
            ((Form)this.Main).Load += OnAuthLifeSpanCtrlAction_Load;
        }
        private void OnAuthLifeSpanCtrlAction_Load(object sender, EventArgs e)
        {
            this.Main.Authority.LoginStateChanged += UserConfigInfo_UserInfoChanged;
        }
        private void UserConfigInfo_UserInfoChanged(object sender, EventArgs e)
        {
            var info = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var mobile = info?.GetValueByPropertyName("Mobile")?.ToString();
            var user = this.Main.Authority.UserLicense;
            if (mobile != null)
            {
                var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
                var control = ctrls?.FirstOrDefault();
                // Both a bound control and online license data are needed; otherwise a logged-in
                // change leaves the badge untouched.
                if (control is not null && user?.Online is not null)
                {
                    // The current colours are read first so each tier branch can override both
                    // before they are applied to the normal, hovered and pressed states together.
                    var backcolor = (control as BarButtonItem).ItemAppearance.Normal.BackColor;
                    var forecolor = (control as BarButtonItem).ItemAppearance.Normal.ForeColor;
                    // VipType is read from the license's Online data here, not from the license
                    // itself.
                    if (user?.Online?.VipType == EnumVipType.None)
                    {
                        control.itemImage = Properties.Resources.novip;
                        control.itemCaption = $"开通会员";
                        backcolor = Color.FromArgb(0x3b, 0x34, 0x2c);
                        forecolor = Color.FromArgb(0xff, 0xd5, 0x8c);
                    }
                    else if (user?.Online.VipType == EnumVipType.Basic)
                    {
                        control.itemImage = Properties.Resources.vip大;
                        if(user?.Online.Trial == true)
                        {
                            control.itemCaption = $"基础版(试用)";
                        }
                        else
                        {
                            control.itemCaption = $"基础版";
                        }
                        backcolor = Color.FromArgb(0x3d, 0x34, 0x2b);
                        forecolor = Color.FromArgb(0xff, 0xb6, 0x67);
                    }
                    else if (user?.Online.VipType == EnumVipType.IntroductionVip)
                    {
                        control.itemImage = Properties.Resources.入门小;
                        control.itemCaption = $"入门版";
                        backcolor = Color.FromArgb(0x2f, 0x39, 0x40);
                        forecolor = Color.FromArgb(0xff, 0x7a, 0xc4, 0xff);
                    }
                    else
                    {
                        // Any VipType other than None, Basic or IntroductionVip is shown as the
                        // professional tier, with a trial marker when Trial is true.
                        if(user?.Online.Trial == true)
                        {
                            control.itemCaption = $"专业版(试用)";
                        }
                        else
                        {
                            control.itemCaption = $"专业版";
                        }
                        control.itemImage = Properties.Resources.svip2;
                        backcolor = Color.FromArgb(0x3b, 0x34, 0x2c);
                        forecolor = Color.FromArgb(0xff, 0xd5, 0x8c);
                    }
                    // Expiry here comes from OnlineDaysRemaining, not the DaysRemaining value used
                    // by the expiry warning action.
                    var remainDays = info?.GetValueByPropertyName("OnlineDaysRemaining");
                    if (null != remainDays && user?.Online is not null)
                    {
                        var rday = Convert.ToInt32(remainDays);
                        // Same 0 to 30 window. For example, a trial Basic user with 5 days gets
                        // "基础版(试用) | 5天后到期". Outside the window no suffix is added and visibility
                        // is left as it was.
                        if (rday <= 30 && rday > -1)
                        {
                            control.itemVisible = true;
                            var caption = $" | {rday}天后到期";
                            control.itemCaption += caption;
                        }
                    }
                    // 设置barButtonItem
                    (control as BarButtonItem).ItemAppearance.Normal.BackColor = backcolor;
                    (control as BarButtonItem).ItemAppearance.Hovered.BackColor = backcolor;
                    (control as BarButtonItem).ItemAppearance.Pressed.BackColor = backcolor;
                    (control as BarButtonItem).ItemAppearance.Normal.ForeColor = forecolor;
                    (control as BarButtonItem).ItemAppearance.Hovered.ForeColor = forecolor;
                    (control as BarButtonItem).ItemAppearance.Pressed.ForeColor = forecolor;
                    // The tooltip copies the final caption, including any expiry suffix.
                    control.tip = control.itemCaption;
                }
            }
            else
            {
                var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
                var control = ctrls?.FirstOrDefault();
                if (control is not null)
                {
                    // On logout the caption resets, and a BarButtonItem also loses its glyph and
                    // gets dark background with white text in all three states.
                    control.itemCaption = "未登录";

                    if (control is BarButtonItem)
                    {
                        var barButtonItem = control as BarButtonItem;
                        barButtonItem.Glyph = null;
                        barButtonItem.ItemAppearance.Normal.BackColor = Color.FromArgb(0x1E, 0x1E, 0x1E);
                        barButtonItem.ItemAppearance.Hovered.BackColor = Color.FromArgb(0x1E, 0x1E, 0x1E);
                        barButtonItem.ItemAppearance.Pressed.BackColor = Color.FromArgb(0x1E, 0x1E, 0x1E);
                        barButtonItem.ItemAppearance.Normal.ForeColor = Color.White;
                        barButtonItem.ItemAppearance.Hovered.ForeColor = Color.White;
                        barButtonItem.ItemAppearance.Pressed.ForeColor = Color.White;
                    }
                    control.tip = control.itemCaption;
                }
            }
        }


        public override void Run(params object[] data)
        {
            var info = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var mobile = info?.GetValueByPropertyName("Mobile");
            if (mobile != null)
            {
                // Acts as a toggle: a visible info form is hidden; otherwise it is shown.
                if (FormOnlineUserInfo.Instance.Visible)
                {
                    FormOnlineUserInfo.Instance.Hide();
                }
                else
                {
                    /// 埋点
                    VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        // Usage event 5112 is recorded through CatchBuriedException before the
                        // form appears.
                        VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5112, true);
                    });
                    Point startPoint = Cursor.Position;
                    // The form's right edge is placed at the cursor. For example, a cursor at
                    // (1500, 40) with a form width of 300 gives location (1200, 40).
                    FormOnlineUserInfo.Instance.Location = new Point(startPoint.X - FormOnlineUserInfo.Instance.Width, startPoint.Y);
                    // Manual start position makes Show keep the Location set above.
                    FormOnlineUserInfo.Instance.StartPosition = FormStartPosition.Manual;
                    // Shown modeless and owned by the main form, then raised above other windows.
                    FormOnlineUserInfo.Instance.Show((IWin32Window)this.Main);
                    FormOnlineUserInfo.Instance.BringToFront();
                }
            }
            else
            {
                // Without Mobile, the authority's login form is shown modally and blocks until it
                // is closed.
                Form loginForm = base.Main.Authority.GetLoginFormByLoginType();
                loginForm.ShowDialog();
            }
        }
    }

    /// <summary>
    /// Keeps the avatar button's image in step with login: the file at ProfilePicPath when one is
    /// given, a default image otherwise, and no glyph after logout.
    /// </summary>
    [ActionAttr("右上角头像", "右上角头像")]
    public class OnOnlineUserProfilePicCtrlAction : _CtrlAction
    {
        public OnOnlineUserProfilePicCtrlAction()
        {
            ((Form)this.Main).Load += OnAuthLifeSpanCtrlAction_Load;
        }

        private void OnAuthLifeSpanCtrlAction_Load(object sender, EventArgs e)
        {
            this.Main.Authority.LoginStateChanged += UserConfigInfo_UserInfoChanged;
        }

        private void UserConfigInfo_UserInfoChanged(object sender, EventArgs e)
        {
            var info = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var mobile = info?.GetValueByPropertyName("Mobile")?.ToString();
            var user = this.Main.Authority.UserLicense;
            if (mobile != null)
            {
                var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
                var control = ctrls?.FirstOrDefault();
                if (control is not null)
                {
                    var profilePicPath = info?.GetValueByPropertyName("ProfilePicPath")?.ToString();
                    // An empty or missing path falls back to the default avatar resource.
                    if (!string.IsNullOrEmpty(profilePicPath))
                    {
                        control.itemImage = ImgHelper.FromFile(profilePicPath);
                    }
                    else
                    {
                        control.itemImage = Properties.Resources.默认头像;
                    }
                }
            }
            else
            {
                var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
                var control = ctrls?.FirstOrDefault();
                if (control is not null)
                {
                    // On logout only the glyph is cleared; the caption and tooltip are left
                    // unchanged.
                    if (control is BarButtonItem) (control as BarButtonItem).Glyph = null;
                }
            }
        }


        /// <summary>
        /// Clicking does nothing; the avatar changes only through the login handler.
        /// </summary>
        public override void Run(params object[] data)
        {
        }
    }

    /// <summary>
    /// Shows the user's nickname or masked mobile with a tier image. Run opens the account tab in
    /// the backstage view, or the login form when signed out.
    /// </summary>
    public class OnAuthLoginCtrlAction : _CtrlAction
    {
        public OnAuthLoginCtrlAction()
        {
            ((Form)this.Main).Load += OnAuthLifeSpanCtrlAction_Load;
        }
        private void OnAuthLifeSpanCtrlAction_Load(object sender, EventArgs e)
        {
            this.Main.Authority.LoginStateChanged += UserConfigInfo_UserInfoChanged;
        }
        private void UserConfigInfo_UserInfoChanged(object sender, EventArgs e)
        {
            var info = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var mobile = info?.GetValueByPropertyName("Mobile")?.ToString();
            var user = this.Main.Authority.UserLicense;
            if (mobile != null)
            {
                var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
                var control = ctrls?.FirstOrDefault();
                if (control is not null)
                {
                    var nickName = info?.GetValueByPropertyName("NickName")?.ToString();
                    string showMobile = mobile;
                    // Only 11-character values are masked, keeping the first 3 and last 4
                    // characters: "abcdefghijk" becomes "abc****hijk". Other lengths show
                    // unchanged.
                    if (mobile.Length == 11) showMobile = mobile.Substring(0, 3) + "****" + mobile.Substring(7, 4);
                    // A non-empty nickname takes priority over the mobile.
                    control.itemCaption = string.IsNullOrEmpty(nickName) ? showMobile : nickName;
                    // The tier comes from the license's own VipType, not its Online data. Only
                    // None and Basic also set a foreground colour, and other tiers keep the
                    // previous colour.
                    if (user?.VipType == EnumVipType.None)
                    {
                        control.itemImage = Properties.Resources.novip;
                        (control as BarButtonItem).ItemAppearance.Normal.ForeColor = Color.Red;
                    }
                    else if (user?.VipType == EnumVipType.Basic)
                    {
                        control.itemImage = Properties.Resources.vip大;
                        (control as BarButtonItem).ItemAppearance.Normal.ForeColor = Color.Yellow;
                    }
                    else if (user?.VipType == EnumVipType.IntroductionVip)
                    {
                        control.itemImage = Properties.Resources.入门小;
                    }
                    else
                    {
                        control.itemImage = Properties.Resources.svip2;
                    }
                    control.tip = control.itemCaption;
                }
            }
            else
            {
                var ctrls = VelviVio.Instance.GetControlByActionkey(this.Key);
                var control = ctrls?.FirstOrDefault();
                if (control is not null)
                {
                    // On logout the caption resets and a BarButtonItem loses its glyph; the
                    // tooltip follows the caption.
                    control.itemCaption = "未登录";
                    if (control is BarButtonItem) (control as BarButtonItem).Glyph = null;
                    control.tip = control.itemCaption;
                }
            }
        }


        public override void Run(params object[] data)
        {
            var info = VelviVio.Instance.MainForm.Authority.FindByKey("OnlineDataInfo");
            var mobile = info?.GetValueByPropertyName("Mobile");
            if (mobile != null)
            {
                var backstageTab = base.Main.Backstage.GetSelectedTab() as _BackstageTab;
                // Switches to the account tab only when another tab is selected, then opens the
                // backstage view.
                if (backstageTab.actionKey != "GarneVex.BasePlugin.CtrlActions.OnAccountInfoOnlineCtrlAction")
                {
                    base.Main.Backstage.SetSelectedTab("GarneVex.BasePlugin.CtrlActions.OnAccountInfoOnlineCtrlAction");
                }
                base.Main.ShowBackStageView(false);
                // Records usage event 5112, the same number the membership badge's Run records.
                base.BuriedMgr.BuriedInfo(5112, true);
            }
            else
            {
                // When signed out, the authority's login form is shown modally.
                Form loginForm = base.Main.Authority.GetLoginFormByLoginType();
                loginForm.ShowDialog();
            }
        }
    }
    // BIM模拟
    [ActionAttr("BIM模拟建造", "BIM模拟")]
    public class OnSimulatedConstructionCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Holds the dock bar last fetched or created by Run; the project-opening handler uses it
        /// to close the panel.
        /// </summary>
        private IDockbar bar;
        public OnSimulatedConstructionCtrlAction()
        {
            // Subscribes so the panel is closed before another project is opened.
            base.Main.WorkSpaceMgr.BeforeOpenProject += WorkSpaceMgr_BeforeOpenProject;
        }
        private void WorkSpaceMgr_BeforeOpenProject(object sender, System.EventArgs e)
        {
            var dock = bar as GarneVex.Frame._Dockbar;
            // Nothing is closed when Run has not stored a bar yet or the dock is already disposed.
            if (null == bar || dock.IsDisposed) return;
            dock.Close();
        }
        public override void Run(params object[] data)
        {
            try
            {
                // An existing SimConUc dock bar is reused and shown. Otherwise a new right-side
                // tab bar captioned "BIM书签" is created and built with a fresh control bound to the
                // globe.
                bar = VelviVio.Instance.MainForm.DockBarManager[typeof(SimConUc)];
                if (null == bar)
                {
                    var uc = new GarneVex.BasePlugin.UserControl.BIM.SimConUc(base.Globe);
                    this.bar = base.Main.DockBarManager.CreateRightTabDockBar("BIM书签");
                    bar.BarBuild(uc);
                }
                else
                {
                    bar.BarShow();
                }
                /// 埋点
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    // Usage event 5015 is recorded after the panel is shown or built.
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5015, true);
                });
            }
            catch (Exception e)
            {
                // Errors are logged at Info level and not rethrown.
                VelviVio.Instance.LogManager.Logger.Info(e.ToString(), e);
            }
        }
    }
}
