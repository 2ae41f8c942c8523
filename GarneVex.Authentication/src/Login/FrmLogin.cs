using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using GarneVex.Authentication.Api;
using GarneVex.Core;

namespace GarneVex.Authentication.Login
{
    /// <summary>
    /// 登录窗体 of CustomAuthority: signs in online (account and password, phone and code, or registering a phone) or applies
    /// an offline licence (UcOutLine). After an online sign-in the licence is read from the user centre; the form closes with
    /// OK once the user holds a licence. Closing it without one asks whether to quit the program, as FrmLicense does.
    /// </summary>
    public class FrmLogin : XtraForm
    {
        private readonly XtraTabControl tabControl;
        private readonly XtraTabPage pageOnline;
        private readonly XtraTabPage pageOffline;
        private readonly UcOutLine ucOutLine;
        private UcAccount ucAccount;
        private UcPhone ucPhone;
        private UcRegister ucRegister;
        private Uc current;
        private bool finished;

        private CustomAuthority Authority
        {
            get { return VelviVio.Instance.MainForm?.Authority as CustomAuthority; }
        }

        public FrmLogin() : this(null)
        {
        }

        /// <param name="loginType">Last login type of the user config: 2 opens the phone panel, any other value the account panel.</param>
        public FrmLogin(int? loginType)
        {
            Text = VelviVio.Instance.MainForm?.ApplicationCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 340);
            KeyPreview = true;

            tabControl = new XtraTabControl { Dock = DockStyle.Fill };
            pageOnline = new XtraTabPage { Text = "登录" };
            pageOffline = new XtraTabPage { Text = "离线授权" };
            tabControl.TabPages.Add(pageOnline);
            tabControl.TabPages.Add(pageOffline);
            Controls.Add(tabControl);

            ucOutLine = Attach(new UcOutLine(), pageOffline);
            ucOutLine.Visible = true;
            ucOutLine.Init();

            if (loginType == 2)
                ShowUcPhone();
            else
                ShowUcAccount();

            KeyDown += FrmLogin_KeyDown;
            FormClosing += FrmLogin_FormClosing;
        }

        /// <summary>账号密码登录</summary>
        public void ShowUcAccount()
        {
            if (ucAccount == null)
                ucAccount = Attach(new UcAccount(this), pageOnline);
            ucAccount.Init();
            ShowPanel(ucAccount);
        }

        /// <summary>验证码登录</summary>
        public void ShowUcPhone()
        {
            if (ucPhone == null)
                ucPhone = Attach(new UcPhone(this), pageOnline);
            ucPhone.Init();
            ShowPanel(ucPhone);
        }

        /// <summary>注册账号</summary>
        /// <param name="phone">Number typed so far (may be null).</param>
        /// <param name="from">"account" or "phone": the panel to return to.</param>
        public void ShowUcRegister(string phone, string from)
        {
            if (ucRegister == null)
                ucRegister = Attach(new UcRegister(this), pageOnline);
            ucRegister.Init(phone, from);
            ShowPanel(ucRegister);
        }

        private T Attach<T>(T uc, Control page) where T : Uc
        {
            uc.Dock = DockStyle.Fill;
            uc.Visible = false;
            uc.OperationSuccess += Uc_OperationSuccess;
            page.Controls.Add(uc);
            return uc;
        }

        private void ShowPanel(Uc uc)
        {
            foreach (Control c in pageOnline.Controls)
                c.Visible = c == uc;
            current = uc;
            tabControl.SelectedTabPage = pageOnline;
        }

        private void Uc_OperationSuccess(object sender, OperationSuccessEventArgs e)
        {
            // The phone panel raises this from a worker thread.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => Uc_OperationSuccess(sender, e)));
                return;
            }
            var authority = Authority;
            if (e.Type == OperationType.File || e.Type == OperationType.BoxHard || e.Type == OperationType.BoxServer)
            {
                Finish(authority);
                return;
            }
            if (authority == null)
                return;
            authority.SaveUserConfig();
            if (authority.InitOnlineLicenses())
                Finish(authority);
            else
                (sender as IUc)?.SetErrorInfo(FailMessage(authority.LastOnlineFetchFail));
        }

        private void Finish(CustomAuthority authority)
        {
            finished = true;
            DialogResult = DialogResult.OK;
            Close();
            authority?.OnLoginStateChanged();
        }

        private static string FailMessage(OnlineFetchFailInfo fail)
        {
            switch (fail?.Kind)
            {
                case OnlineFetchFailKind.NoNetwork:
                case OnlineFetchFailKind.Proxy:
                    return "网络异常，请检查网络配置！";
                case OnlineFetchFailKind.BusinessError:
                    return string.IsNullOrEmpty(fail.ApiMessage) ? "请求异常" : fail.ApiMessage;
                default:
                    return "请求超时，请检查网络后重试。";
            }
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
            if (tabControl.SelectedTabPage == pageOnline)
                current?.OnUcAccount_KeyDown(sender, new PreviewKeyDownEventArgs(e.KeyData));
        }

        private void FrmLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (finished || e.CloseReason != CloseReason.UserClosing || Authority?.UserLicense?.Success == true)
                return;
            var dr = XtraMessageBox.Show(this, "是否退出并关闭软件？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.OK)
                Process.GetCurrentProcess().Kill();
            else
                e.Cancel = true;
        }
    }
}
