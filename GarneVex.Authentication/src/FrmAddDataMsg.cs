/*
 * Small prompt offering to buy a membership or contact support, both through
 * VelviVio.Instance.MainForm.Authority; either button closes the prompt.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using GarneVex.Controls.Classes;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    public partial class FrmAddDataMsg : XtraForm
    {
        private int? buriedCode = null;
        /// <summary>
        /// An empty message shows a default prompt; a buriedCode of null or -1 skips the BuriedInfo
        /// call when buying.
        /// </summary>
        public FrmAddDataMsg(string message = "", int? buriedCode = null)
        {
            InitializeComponent();
            if (SkinEditor.SkinSetting != null)
            {
                btnBuy.Appearance.BackColor = SkinEditor.SkinSetting.BtnColor;
            }
            if (!string.IsNullOrEmpty(message)) labelControl1.Text = message;
            else labelControl1.Text = "如需加载数据请点击：";
            this.buriedCode = buriedCode;
        }

        #region 事件
        private void btnContract_Click(object sender, EventArgs e)
        {
            // When Authority is null nothing opens, but the form still closes.
            VelviVio.Instance.MainForm.Authority?.ShowContactUs();
            this.Close();
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            if (buriedCode != null && buriedCode != -1)
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(buriedCode.Value);
            }
            VelviVio.Instance.MainForm.Authority?.OpenBrowserBuySimpleVip(BuyType.Order);
            this.Close();
        }

        #endregion
    }
}
