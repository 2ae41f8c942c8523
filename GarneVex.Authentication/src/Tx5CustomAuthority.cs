/*
 * Derives from CustomAuthority and adds product ids, edition names and purchase flows. The offline
 * login falls back to an introduction-level product when the base check fails, and the online
 * login flags free packages as trials. The buy flow loads the product's combo list ordered by
 * upgradeNumber and picks a combo. It then sends a JSON request, passed through
 * StringHelper.ToBase64, to the buying URL, either in an embedded web view dialog or through the
 * base OpenBrowser when a proxy is on. Closing that dialog asks whether payment finished, then
 * re-runs the online check and raises the login-state event so the rest of the UI refreshes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Authentication.Api;
using GarneVex.Authentication.Class.Api;
using GarneVex.Authentication.Class.Custom.Config;
using GarneVex.Authentication.Properties;
using GarneVex.Authentication.UserControl;
using GarneVex.Authentication.UserControl.SubControl;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Controls.Entity.WebView;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Frame;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 5.0认证
    /// </summary>
    public class Tx5CustomAuthority : CustomAuthority, IAuthentication
    {
        /// <summary>
        /// 当前授权许可的Vip类型(自定义为可以所有许可类型都有效，有重载需求，自己实现)
        /// </summary>
        public override Dictionary<string, EnumVipType> EnumVipTypeDir { get; set; } = new Dictionary<string, EnumVipType>()
        {
            {"入门版",EnumVipType.Introduction },
            {"基础版",EnumVipType.Simple },
            { "专业版",EnumVipType.Professional }
        };

        //图层数量提示条
        private LayerCountCtrl layerCountUc;

        /// <summary>
        ///  自定义配置
        /// </summary>
        public override GarneVex.Authentication.Class.Config.CusConfigMgr CusConfig
        {
            get
            {
                // Each read returns a new Tx5CusConfigMgr bound to this authority.
                return new Tx5CusConfigMgr(this);
            }
        }

        /// <summary>
        /// 图层数量显示控件
        /// </summary>
        protected override void AddorRemoveLayerCountCtrl()
        {
            var control = ((Main as FormMain).treeDockPanel).ControlContainer;
            if (layerCountUc == null)
            {
                layerCountUc = new LayerCountCtrl();
                layerCountUc.Dock = DockStyle.Top;
            }
            // The bar is docked at the top of the tree panel's container and is only added when it
            // is not already there.
            if (!control.Controls.Contains(layerCountUc)) control.Controls.Add(layerCountUc);
            var customAuthority = VelviVio.Instance.MainForm.Authority as CustomAuthority;
            EnumVipType vipType = (((VelviVio.Instance.MainForm.Authority as CustomAuthority)?.UserLicense as CustomUserLicense)?.VipType).Value;
            // The bar is shown only for Trial and Introduction levels. It is hidden for every
            // other level, for example Professional.
            if (vipType == EnumVipType.Trial || vipType == EnumVipType.Introduction)
            {
                layerCountUc.Visible = true;
            }
            else
            {
                layerCountUc.Visible = false;
            }
        }

        #region 产品信息
        /// <summary>
        /// 产品校验码
        /// </summary>
        public override string CheckModeKey
        {
            get { return "5ebebd83-a3dd-4ef9-b1e8-58c20e86b3b3"; }
        }

        /// <summary>
        /// 入门Vip产品对应Id
        /// </summary>
        public int IntroductionVipProductId
        {
            get { return 33150; }
        }

        public override int SuperVipProductId
        {
            get { return 33100; }
        }

        public override int SimpleVipProductId
        {
            get { return 33000; }
        }
        #endregion

        /// <summary>
        /// 初始化离线许可信息，重载离线许可
        /// </summary>
        public override bool InitOfflineLicenses()
        {
            // The base check runs first. The introduction product is tried only when it fails, so
            // a higher license found by the base takes precedence.
            bool result = base.InitOfflineLicenses();
            if (!result)
            {
                // For example, if the base check finds nothing but product 33150 is licensed,
                // Offline holds that license tagged as Introduction and the call returns true.
                var doubleVal = InitOffline(IntroductionVipProductId, EnumVipType.Introduction);
                if (doubleVal.Item1)
                {
                    UserLicense.Offline = doubleVal.Item2;
                    return true;
                }
            }
            return result;
        }

        /// <summary>
        /// 初始化在线许可
        /// </summary>
        public override bool InitOnlineLicenses()
        {
            bool result = base.InitOnlineLicenses();
            if (result)
            {
                // A free value of "true" in any letter case, such as "True", marks the online
                // license as a trial. Any null along the chain counts as not free.
                if ((UserLicense.Online as CustomOnlineLicense)?.Package?.plainText?.free?.ToLower().Equals("true") ?? false)
                {
                    UserLicense.Online.Trial = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 会员权益信息
        /// </summary>
        public override void ViewMembershipBenefits()
        {
            string url = ApiConfigInfo.ViewMembership;
            if (!string.IsNullOrEmpty(url))
            {
                // With no online license the token is empty, but the page still opens. The query
                // string is the "token=..." text passed through StringHelper.ToBase64.
                string token = (UserLicense.Online as CustomOnlineLicense)?.LicenseKey ?? "";
                var obj = "token=" + token;
                var targetUrl = url + "?" + StringHelper.ToBase64(obj);
                System.Diagnostics.Process.Start(targetUrl);
            }
        }

        /// <summary>
        /// 打开浏览器购买入门vip或者标准Vip
        /// </summary>
        /// <param name="buyType">购买的版本类型</param>
        /// <param name="owner">父级窗体</param>
        /// <param name="targetVip">目标VIP等级（指定vip级别时，优先使用此参数）</param>
        /// <returns></returns>
        public override bool OpenBrowserBuySimpleVip(BuyType buyType, IWin32Window owner = null, EnumVipType? targetVip = null)
        {
            try
            {
                // Frame 1 is this method's caller, so the log line records who asked for the
                // purchase. Any failure in building it is swallowed, so logging cannot stop the
                // purchase.
                var stackTrace = new System.Diagnostics.StackTrace();
                var invokeFrame = stackTrace.GetFrame(1);
                var invokeMethod = invokeFrame.GetMethod();
                var invokeType = invokeMethod.DeclaringType;
                logger.Info(string.Format($"[{invokeType.FullName}-{invokeMethod.Name}]-OpenBrowserBuySimpleVip({buyType}, targetVip={targetVip})"));
            }
            catch (Exception e)
            {
                
            }
            var configClass = VelviVio.Instance.MainForm.ConfigHandle.AnalysisConfig() as FrameElement;
            var productId = configClass.ProductInfo.ProductId;

            var buyUrl = ApiConfigInfo.BuyingUrl;
            var license = UserLicense.Online as CustomOnlineLicense;

            string targetVipStr = "";
            string targetLicenseKey = "";
            if (license != null)
            {
                targetLicenseKey = license?.LicenseKey;
                // A user who bought no package has no plain text: no current combo name, so the
                // lowest combo is offered below.
                targetVipStr = license.Package?.plainText?.comboName;
            }

            // Combos are sorted by ascending upgradeNumber, so list order is the upgrade path that
            // the next-level choice below relies on.
            var res = from o in AuthorityApi.Instance.TxCmsProductComposeList(productId)
                          orderby o.upgradeNumber
                          select o;

            var comboList = res?.ToList();
            if (comboList != null)
            {
                BuyRequest buyRequest = new BuyRequest() { productId = productId };

                var comboItem = default(TxCmsProductComposeListItem);

                // An explicit targetVip wins. The first combo whose name maps to that VIP level in
                // EnumVipTypeDir is used.
                if (targetVip != null)
                {
                    foreach (var item in comboList)
                    {
                        if (EnumVipTypeDir != null && !string.IsNullOrEmpty(item.name) && EnumVipTypeDir.TryGetValue(item.name, out var vip))
                        {
                            if (vip == targetVip.Value)
                            {
                                comboItem = item;
                                break;
                            }
                        }
                    }
                }

                if (comboItem != null)
                {
                    buyRequest.comboId = comboItem.id;
                    targetVipStr = comboItem.name;
                }
                else
                {
                    var current = default(TxCmsProductComposeListItem);
                    // With the default BuyType no current combo is searched for, so the cheapest
                    // combo is offered. Otherwise the current combo is the one whose name equals
                    // the package's comboName.
                    if (buyType != default(BuyType))
                    {
                        foreach (var item in comboList)
                        {
                            if (item.name == targetVipStr)
                            {
                                current = item;
                                break;
                            }
                        }
                    }

                    // With no match, for example no online license or a renamed combo, the lowest
                    // combo in the sorted list is requested.
                    if (current == null)
                    {
                        buyRequest.comboId = comboList.FirstOrDefault()?.id;
                        targetVipStr = comboList.FirstOrDefault()?.name;
                    }
                    else
                    {
                        // BuyType.Current renews the same combo. Any other non-default type moves
                        // one step up the list.
                        if (buyType == BuyType.Current)
                        {
                            buyRequest.comboId = current.id;
                            targetVipStr = current.name;
                        }
                        else
                        {
                            var index = comboList.IndexOf(current);
                            // For example, with combos A, B and C and current B, C is requested.
                            // If the current combo is last, comboId stays null.
                            if (comboList.Count > index + 1)
                            {
                                buyRequest.comboId = comboList[index + 1].id;
                                targetVipStr = comboList[index + 1].name;
                            }
                        }
                    }

                }
                var json = JsonHelp.ObjectToJson(buyRequest);
                var sendParam = $"funcType=buy&prodData={json}&token={targetLicenseKey}";
                // The dialog size follows the screen scale. At a scale of 1.5 it becomes 1807 by
                // 1005, with the fraction truncated by the int cast.
                float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
                int width = (int)(1205 * scale);
                int height = (int)(670 * scale);

                if (VelviVio.Instance.MainForm.ProxyInfo!=null && VelviVio.Instance.MainForm.ProxyInfo.UseProxy)
                {
                    // With a proxy on, the page goes through the base OpenBrowser instead of the
                    // embedded view, so the closing prompt and license refresh below do not run.
                    base.OpenBrowser(buyUrl + "?" + StringHelper.ToBase64(sendParam));
                }
                else
                {
                    var objForJs = new BuyObjForJs((buyUrl + "?" + StringHelper.ToBase64(sendParam)), new Size(width, height), "开通会员");
                    objForJs.Closing = BuyObjForJsClosing;
                    var mainForm = VelviVio.Instance.MainForm;
                    // For Ribbon and TabContainer main forms, the web view is told not to restore
                    // the ribbon tree when it closes.
                    if (mainForm != null && (mainForm.MainFormType == MainFormType.Ribbon || mainForm.MainFormType == MainFormType.TabContainer))
                    {
                        if(objForJs.WbViewForm!=null)
                            objForJs.WbViewForm.RestoreRibbonTreeOnClose = false;
                    }
                    objForJs.FrmShow(owner);
                }
            }
            else
            {
                XtraMessageBox.Show((VelviVio.Instance.MainForm as Form), "页面获取失败，请联系产品技术支持！", "提示");
            }
            // Returns true whenever the method finishes, including when the combo list was
            // unavailable and only a message was shown.
            return true;
        }

        /// <summary>
        /// 购买离线许可
        /// </summary>
        /// <param name="owner"></param>
        public override void BuySimpleVip(IWin32Window owner)
        {
            // Shows a modal offline-purchase form with the image found under this key, centred on
            // the owner and kept off the taskbar.
            var offlineBuyImag = ICONHelper.FindImage("图新地球5:离线许可购买.png");
            FrmBuyOffineLic frmBuyOffine = new FrmBuyOffineLic(offlineBuyImag);
            frmBuyOffine.StartPosition = FormStartPosition.CenterParent;
            frmBuyOffine.ShowInTaskbar = false;
            frmBuyOffine.ShowDialog(owner);
        }

        /// <summary>
        /// Wired to the buy dialog's Closing callback. The refresh runs whichever button is
        /// pressed, because the prompt's result is not read.
        /// </summary>
        public void BuyObjForJsClosing(FormClosingEventArgs e)
        {
            var args = MessageArgs.GetYesCancel(VelviVio.Instance.MainForm as Form,"提示", "订单是否支付完成？",  MessageBoxIcon.None, "已支付", "未支付");
            XtraMessageBox.Show(args);
            // The online check and the state event are queued through the main form's
            // BeginInvokeTask rather than run inside the closing handler.
            VelviVio.Instance.MainForm.BeginInvokeTask(() =>
            {
                InitOnlineLicenses();
                OnLoginStateChanged();
            });
        }

        /// <summary>
        /// 获取vip信息
        /// </summary>
        public override string GetVipStringByVipLevel(EnumVipType vipLevel, bool isOnline)
        {
            string vipStr = "";
            // The labels differ from the base class for Simple and Professional. Levels not listed
            // give an empty label.
            switch (vipLevel)
            {
                case EnumVipType.Simple:
                    vipStr = "基础版";
                    break;
                case EnumVipType.Professional:
                    vipStr = "专业版";
                    break;
                case EnumVipType.Trial:
                    vipStr = "试用版";
                    break;
                case EnumVipType.Introduction:
                    vipStr = "入门版";
                    break;
                case EnumVipType.Superior:
                    vipStr = "旗舰版";
                    break;
            }
            // For example, Professional with isOnline true and an online trial license yields
            // "专业版（试用）". An offline query never gets the suffix.
            if (isOnline)
            {
                var ouhLic = (UserLicense.Online as CustomOnlineLicense);
                if (ouhLic!=null)
                {
                    if (ouhLic.Trial)
                    {
                        vipStr += "（试用）";
                    }
                }
            }            
            return vipStr;
        }


        /// <summary>
        /// Declared without override, so a call through a base-class reference does not reach this
        /// method. It opens the proxy settings dialog modally over the main form.
        /// </summary>
        public void SetProxyConfig()
        {
            var form = new FormProxySetting();
            form.ShowDialog(VelviVio.Instance.MainForm as Form);
        }

        /// <summary>
        /// 购买标准Vip购物车商品请求对象
        /// </summary>
        class BuyRequest
        {
            /// <summary>
            /// 产品Id
            /// </summary>
            public string productId { get; set; }
            /// <summary>
            /// 下一个Vip等级的Id
            /// </summary>
            public string comboId { get; set; }
        }

        /// <summary>
        /// Wraps the embedded web view used for purchases. Its constructor subscribes to the view
        /// form's FormClosing and passes each event to the Closing callback set by the caller.
        /// </summary>
        class BuyObjForJs : BaseObjectForJs
        {
            /// <summary>
            /// The name returned by ObjectName. Its setter lets a caller replace it.
            /// </summary>
            string _objectName = "BuyObjForJs";
            public BuyObjForJs(string m_strUrl, Size size, string title, XtraFormBase form = null) : base(m_strUrl, size, title, form, true)
            {
                // Must run after the base constructor has created WbViewForm, because the handler
                // is attached to that form.
                this.WbViewForm.FormClosing += WbViewForm_FormClosing;
            }

            private void WbViewForm_FormClosing(object sender, FormClosingEventArgs e)
            {
                Closing?.Invoke(e);
            }

            public override string ObjectName
            {
                get { return _objectName; }
                set { _objectName = value; }
            }

            public Action<FormClosingEventArgs> Closing { get; set; }

            public override void Disconnected()
            {
            }

            public override void Aborted()
            {
            }


            public void FrmShow(IWin32Window owner)
            {
                this.WbViewForm.StartPosition = FormStartPosition.CenterScreen;
                // Falls back to the main form as owner when none is given, so the dialog stays
                // modal to the application.
                var wner = owner ?? VelviVio.Instance.MainForm as Form;
                this.WbViewForm.ShowDialog(wner);
            }

            public void openUrl(string url)
            {
                // Only absolute http or https URLs are opened in the default browser. Any other
                // string is ignored.
                if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(uri.AbsoluteUri);
                }
            }

            public void copyToClipboard(string content)
            {
                // Clipboard access is queued through the main form because Windows Forms'
                // Clipboard needs an STA thread, and the calling thread may not be one.
                VelviVio.Instance.MainForm.BeginInvokeTask(() =>
                {
                    Clipboard.SetText(content);
                });
            }
        }

    }
}
