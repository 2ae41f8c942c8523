using System.Drawing;
using CefSharp.WinForms;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 获取授权 (FormPPtPurchaseMsg): the page where a trial licence is applied for (ApiConfig.TrialAuthorizationUri), in the
    /// program's browser control.
    /// </summary>
    public class FormObtainSoftwareLicense : XtraFormBase
    {
        public FormObtainSoftwareLicense()
        {
            Text = "获取授权";
            ClientSize = new Size(900, 640);
            string url = (VelviVio.Instance.MainForm?.Authority as CustomAuthority)?.ApiConfigInfo?.TrialAuthorizationUri ?? "";
            Controls.Add(new ChromiumWebBrowser(url) { Dock = System.Windows.Forms.DockStyle.Fill });
        }
    }
}
