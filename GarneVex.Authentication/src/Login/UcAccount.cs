/*
 * Implements the account-and-password login panel hosted by FrmLogin. Focus handlers switch
 * password masking and clean up the phone text, Init refills the fields from
 * UserConfigInfo.LoginConfg, and Login validates input before posting the API call to the main
 * form's UI thread. A successful call writes the token and login details back into UserConfigInfo
 * and raises OnOperationSuccess; failures are shown in lblerrmessage. The labels switch to
 * registration or code login through _frmLogin, open the reset-password page, or open the proxy
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Authentication.Api;
using GarneVex.Authentication.Properties;
using GarneVex.CommonTools;
using GarneVex.CommonTools.DecEncry;
using GarneVex.Controls.UserControl;
using GarneVex.Core;
using DevExpress.XtraBars;

namespace GarneVex.Authentication.Login
{
    public partial class UcAccount : Uc, IUc
    {
        /// <summary>
        /// Owning login form, used only to switch to the register or phone-code panels.
        /// </summary>
        private FrmLogin _frmLogin;

        public UcAccount(FrmLogin frmLogin)
        {
            _frmLogin = frmLogin;
            InitializeComponent();
            this.txtPhone.LostFocus += TxtPhone_LostFocus;
            this.txtPassword.LostFocus += TxtPassword_LostFocus;
            this.txtPassword.GotFocus += TxtPassword_GotFocus;

            // The designer images are replaced by copies scaled to the screen DPI scale factor.
            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            Bitmap imgPassword = ImgHelper.GetImageByScale(Resource.Password, scale);
            this.txtPassword.Properties.ContextImageOptions.Image = imgPassword;

            Bitmap imgPhone = ImgHelper.GetImageByScale(Resource.Phone, scale);
            this.txtPhone.Properties.ContextImageOptions.Image = imgPhone;
        }

        private void TxtPassword_GotFocus(object sender, EventArgs e)
        {
            this.txtPassword.Properties.PasswordChar = '●';
        }

        /// <summary>
        /// When left empty, masking is removed and Text set to null, so the NullValuePrompt shows
        /// as readable text rather than bullets.
        /// </summary>
        private void TxtPassword_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtPassword.Text))
            {
                this.txtPassword.Properties.PasswordChar = '\0'; //去掉密码字符
                this.txtPassword.Text = null;
            }
        }

        /// <summary>
        /// Null brings back the prompt; otherwise surrounding spaces are trimmed before Login reads
        /// the value.
        /// </summary>
        private void TxtPhone_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtPhone.Text))
            {
                this.txtPhone.Text = null;
            }
            else
            {
                this.txtPhone.Text = this.txtPhone.Text.Trim();
            }
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            this.Login();
        }

        /// <summary>
        /// Restores saved credentials; the password is filled only when the saved config has
        /// IsLogined set and a non-empty DecPassword.
        /// </summary>
        public void Init()
        {
            if (UserConfigInfo.LoginConfg != null)
            {
                var decPassword = UserConfigInfo?.LoginConfg?.DecPassword;
                if (!string.IsNullOrEmpty(decPassword) && UserConfigInfo.LoginConfg.IsLogined)
                {
                    this.txtPassword.Text = decPassword;
                    this.txtPassword.Properties.PasswordChar = '●';
                }
                else
                {
                    this.txtPassword.Text = null;
                    this.txtPassword.Properties.PasswordChar = '\0'; //去掉密码字符
                }

                if (!string.IsNullOrEmpty(UserConfigInfo?.LoginConfg?.Phone))
                    this.txtPhone.Text = UserConfigInfo.LoginConfg.Phone;
                else this.txtPhone.Text = null;

                if (UserConfigInfo?.LoginConfg != null)
                {
                    // Setting Checked fires cklogin_CheckedChanged, which writes the same value
                    // back to LoginConfg.IsLogined.
                    this.cklogin.Checked = UserConfigInfo.LoginConfg.IsLogined;
                }
            }
        }

        /// <summary>
        /// Runs when the button is clicked or Enter is pressed in either text box or on the panel.
        /// </summary>
        public  void Login()
        {
            var phone = this.txtPhone.Text;
            var password = this.txtPassword.Text;
            this.lblerrmessage.Text = "";
            // The error text is set through BeginInvoke, so it appears after the current event
            // finishes and Login returns at once.
            if (string.IsNullOrEmpty(phone)|| phone=="请输入手机号")
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.lblerrmessage.Visible = true;
                    this.lblerrmessage.Text = "账户或密码不能为空！";
                }));
                return;
            }
            if (string.IsNullOrEmpty(password) || password == "请输入密码")
            {
                this.BeginInvoke(new Action(() =>
                {
                    this.lblerrmessage.Visible = true;
                    this.lblerrmessage.Text = "账户或密码不能为空！";
                }));
                return;
            }
            this.progressPanel.Visible = true;
            this.Cursor = Cursors.WaitCursor;

            // The checkbox state is read here, before the queued delegate runs.
            bool isLogined = this.cklogin.Checked;
            (VelviVio.Instance.MainForm as Form).BeginInvoke(new Action(() =>
            {
                // This block runs later on the main form's UI thread, after the progress panel and
                // wait cursor have been set.
                try
                {
                    var result = UserApi.Instance.AccountLogin(phone, password);
                    if (result != null)
                    {
                        // "0" means success; the plain password is kept in DecPassword and a
                        // protected copy in Password, and LoginType is set to 3.
                        if (result.code == "0")
                        {
                            var token = result.data.token;
                            UserConfigInfo.Token = token;
                            UserConfigInfo.LoginConfg.IsLogined = isLogined;
                            UserConfigInfo.LoginConfg.Password = DecEncryHelp.ProtectText(password);
                            UserConfigInfo.LoginConfg.DecPassword = password;
                            UserConfigInfo.LoginConfg.Phone = phone;
                            UserConfigInfo.LoginConfg.LoginType = 3;
                            this.OnOperationSuccess(OperationType.Account, new AccountSuccess()
                            {
                                Account = phone, Password = password,Token = token
                            });
                        }
                        else
                        {
                            var message = result.message;
                            var errorCount = result?.data?.errorCount;
                            // Example: errorCount 1 appends "3 - 1 = 2" remaining tries in a red
                            // color tag; 3 or more appends nothing.
                            if (errorCount != null && errorCount < 3)
                            {
                                message += string.Format("，您还有<color=red>{0}次</color>机会",3 - errorCount);
                            }
                            // This code replaces the whole message, including any try-count
                            // suffix.
                            if (result.code == "120051")
                            {
                                message = "账户或密码错误多次，请明天再尝试或找回密码";
                            }
                            // Needed so the <color=red> tag in the message is rendered rather than
                            // shown as text.
                            this.lblerrmessage.AllowHtmlString = true;
                            this.lblerrmessage.Visible = true;
                            this.lblerrmessage.Text = message;
                        }
                    }
                    else
                    {
                        this.lblerrmessage.Visible = true;
                        this.lblerrmessage.Text = "请求异常";
                    }
                }
                catch (Exception)
                {
                    this.lblerrmessage.Visible = true;
                    this.lblerrmessage.Text = "登录超时，请检查您的网络或者本机防火墙设置。";
                }
                finally
                {
                    // The panel may have been disposed before the queued delegate finished, so the
                    // controls are touched only if it still exists.
                    if (!this.IsDisposed)
                    {
                        this.progressPanel.Visible = false;
                        this.Cursor = Cursors.Default;
                    }
                }
            }));
        }



        private void lblRegistet_Click(object sender, EventArgs e)
        {
            this._frmLogin.ShowUcRegister(null,"account");
        }

        private void lblpassword_Click(object sender, EventArgs e)
        {
            this.OpenBrowser(ApiConfigInfo.ResetPasswordUrl);
        }

        /// <summary>
        /// 打开浏览器
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool OpenBrowser(string url)
        {
            // An empty URL opens nothing; otherwise true when Process.Start returns a process
            // object.
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            else
                return System.Diagnostics.Process.Start(url) != null;
        }

        private void lblpasswordlogin_Click(object sender, EventArgs e)
        {
            this._frmLogin.ShowUcPhone();
        }


        /// <summary>
        /// The config flag changes as soon as the box is toggled, before any login attempt.
        /// </summary>
        private void cklogin_CheckedChanged(object sender, EventArgs e)
        {
            UserConfigInfo.LoginConfg.IsLogined = this.cklogin.Checked;
        }

        private void TxtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                this.Login();
            }
        }

        public override void SetErrorInfo(string message)
        {
            this.lblerrmessage.Visible = true;
            this.lblerrmessage.Text = message;
        }

        /// <summary>
        /// Wired to the KeyDown events of both text boxes and of the panel itself.
        /// </summary>
        private void UcAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Login();
            }
        }

        /// <summary>
        /// The same Enter handling as UcAccount_KeyDown, reached through the PreviewKeyDown
        /// override from the base Uc.
        /// </summary>
        public override  void OnUcAccount_KeyDown(object sender, PreviewKeyDownEventArgs e)
        { 
            if (e.KeyCode == Keys.Enter)
            {
                Login();
            }
        }

        private void labelProxySetting_Click(object sender, EventArgs e)
        {
            // The click is recorded only when BuriedMgr is not null, and the recording goes
            // through CatchBuriedException; the dialog then opens modally.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)NetOperatorEnum.点击登录网络代理设置, true, null);
            });
            FormProxySetting settingProxy = new FormProxySetting();
            settingProxy.ShowDialog();
        }
    }
}
