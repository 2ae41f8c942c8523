/*
 * Phone and verification-code login panel, hosted by a FrmLogin that it calls to switch to the
 * password or registration panels. Once the phone number reaches 11 characters, a blocking UserApi
 * check sets _isNewPhone, and that flag gates both sending a code and logging in. The code button
 * sends a login code and starts a 60-second countdown on a WinForms Timer. BtnLoginEnable runs
 * after every phone or code edit and starts the login itself once all conditions hold. The login
 * call runs on a worker thread, stores the token and login settings in UserConfigInfo, raises
 * OnOperationSuccess, and marshals error text and the busy-indicator reset back with BeginInvoke.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWaitForm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Net.Http;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GarneVex.Authentication.Api;
using GarneVex.Authentication.Properties;
using GarneVex.CommonTools;
using GarneVex.Controls.Classes;
using GarneVex.Core;

namespace GarneVex.Authentication.Login
{
    /// <summary>
    /// 手机登录
    /// </summary>
    public partial class UcPhone : Uc, IUc
    {
        private FrmLogin _frmLogin;
        public UcPhone(FrmLogin frmLogin)
        {
            // Child controls that set no font of their own inherit this one.
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            InitializeComponent();

            // Without a loaded skin, these fall back to the designer's light blue; the disabled
            // background matches the enabled one, so only the text colour marks the disabled
            // state.
            this.btnLogin.Appearance.BackColor = (SkinEditor.SkinSetting == null ? Color.FromArgb(184, 211, 235) : SkinEditor.SkinSetting.BtnEnableColor);
            this.btnLogin.AppearanceDisabled.ForeColor = (SkinEditor.SkinSetting == null ? Color.FromArgb(255, 255, 255) : SkinEditor.SkinSetting.BtnLabelEnableColor);
            this.btnLogin.AppearanceDisabled.BackColor = (SkinEditor.SkinSetting == null ? Color.FromArgb(184, 211, 235) : SkinEditor.SkinSetting.BtnEnableColor);


            this._frmLogin = frmLogin;

            this.txtPhone.LostFocus += TxtPhone_LostFocus;

            this.txtCode.LostFocus += TxtCode_LostFocus;
            // Keeps both input rows the same height.
            this.txtCode.Height = this.txtPhone.Height;

            //获取当前计算机分辨率情况下的缩放大小
            float scaleFactor = WinFormCommonHelper.GetComputerScreenScaleByDpi();

            //设置验证码显示的图片
            Bitmap newImage = ImgHelper.GetImageByScale(Properties.Resource.code, scaleFactor);
            // Replaces the designer-assigned icon with a copy scaled by the DPI factor, so the
            // icon keeps its size relative to the scaled text.
            this.txtCode.Properties.ContextImageOptions.Image = newImage;

            //设置手机输入框的图标
            Bitmap imagePhone = ImgHelper.GetImageByScale(Properties.Resource.Phone, scaleFactor);
            this.txtPhone.Properties.ContextImageOptions.Image = imagePhone;
        }

        /// <summary>
        /// 获取当前输入的手机号码
        /// </summary>
        private string Phone
        {
            get
            {
                // The designer sets the mask placeholder to '\0', so unfilled positions can appear
                // as NUL characters in Text. Stripping them gives the real digit count used by the
                // 11-character checks; for example, "138" followed by eight NULs yields "138",
                // length 3.
                return this.txtPhone.Text.Replace("\0", "");
            }
        }

        /// <summary>
        /// 获取当前输入的验证码
        /// </summary>
        private string Code
        {
            get
            {
                // Same NUL stripping as Phone; the result's length is checked against 6 in
                // BtnLoginEnable.
                return this.txtCode.Text.Replace("\0", "");
            }
        }

        private void TxtCode_LostFocus(object sender, EventArgs e)
        {
            // A box holding only placeholder characters is reset to null, so its NullText prompt
            // shows again.
            if (string.IsNullOrEmpty(this.Code))
            {
                this.txtCode.Text = null;
            }
        }

        private void TxtPhone_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.Phone))
            {
                this.txtPhone.Text = null;
            }
            else
            {
                this.txtPhone.Text = this.txtPhone.Text.Trim();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        internal void Init()
        {
            // Restores the last saved mobile number; the null-conditionals leave the box empty
            // when the config or its login section is missing.
            if (string.IsNullOrEmpty(UserConfigInfo?.LoginConfg?.Mobile))
                this.txtPhone.Text = null;
            else
                this.txtPhone.Text = UserConfigInfo?.LoginConfg?.Mobile;

            if (UserConfigInfo?.LoginConfg != null)
            {
                // Restores the keep-login choice; a change here also runs cklogin_CheckedChanged,
                // which writes the value back to config.
                cklogin.Checked = UserConfigInfo.LoginConfg.IsMobileLogined;
            }

            // Clears any code left from an earlier session.
            this.txtCode.Text = null;
        }

        private void lblpasswordlogin_Click(object sender, EventArgs e)
        {
            this._frmLogin.ShowUcAccount();
        }

        private void lblRegistet_Click(object sender, EventArgs e)
        {
            // Hands the typed number and "phone" to the registration panel.
            this._frmLogin.ShowUcRegister(this.txtPhone.Text, "phone");
        }

        /// <summary>
        /// 验证码选项卡
        /// </summary>
        EditorButton codeButton = null;

        private void txtCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Matches only the second designer button, by kind and caption. During the countdown
            // the caption reads "Ns后获取", so clicks fail this test and do nothing. The Delete
            // button is also ignored.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph && e.Button.Caption == "获取验证码")
            {
                codeButton = e.Button;
                // Disabled while the blocking send runs; each path below re-enables it.
                codeButton.Enabled = false;

                if (!string.IsNullOrEmpty(this.Phone) && this.Phone.Length == 11)
                {
                    // True for an unregistered number, a failed check, or a number not yet
                    // checked, so no code is sent and the check's error message stays shown.
                    if (_isNewPhone)
                    {
                        codeButton.Enabled = true;
                        return;
                    }

                    //1、发送验证码
                    string msg = "验证码发送失败！";
                    // Blocking call on the UI thread; msg holds the default failure text unless
                    // the API replaces it through ref.
                    bool relut = UserApi.Instance.SendLoginCode(this.Phone, ref msg);

                    if (relut)
                    {
                        // Leaves the label visible but blank.
                        SetErrorInfo("");
                        //2、启动验证码倒计时
                        Countdown();
                    }
                    else
                    {
                        this.lblerrmessage.Visible = true;
                        this.lblerrmessage.Text = msg;
                    }
                }
                else
                {
                    this.lblerrmessage.Visible = true;
                    this.lblerrmessage.Text = "请输入正确的手机号码！";
                }
                codeButton.Enabled = true;
            }
        }

        /// <summary>
        /// Seconds left in the countdown; Countdown sets it to 60 and Timer_Tick decrements it.
        /// </summary>
        int time;

        /// <summary>
        /// This resolves to System.Windows.Forms.Timer, so Tick runs on the UI thread and can
        /// change the caption directly.
        /// </summary>
        Timer timer = null;
        /// <summary>
        /// 显示倒计时
        /// </summary>
        private void Countdown()
        {
            if (codeButton != null)
            {
                // The caption becomes "60s后获取", which disarms the caption test in
                // txtCode_ButtonClick until the countdown ends.
                time = 60;
                codeButton.Caption = string.Format("{0}s后获取", time);
                codeButton.Appearance.ForeColor = Color.Gray;

                timer = new Timer();
                // Ticks once per second; starting at 60, the caption shows 59 down to 1, and the
                // original text returns on the 60th tick.
                timer.Interval = 1000;
                timer.Tick += Timer_Tick;

                timer.Start();
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            time--;

            // When the count reaches zero, the timer stops and the original caption is restored,
            // which lets the button send again.
            if (time == 0)
            {
                // 停止定时器
                timer.Stop();
                //还原按钮
                codeButton.Caption = "获取验证码";
                // The same blue the designer gave this button.
                codeButton.Appearance.ForeColor = Color.FromArgb(43, 87, 154);
            }
            else
            {
                //显示时间
                codeButton.Caption = string.Format("{0}s后获取", time);
                // Keeps the caret at the end of the code text on each tick.
                this.txtCode.SelectionStart = this.txtCode.Text.Length;
            }
        }

        /// <summary>
        /// Stays true until the check for an 11-character number reports it as registered.
        /// </summary>
        bool _isNewPhone = true;

        private void txtPhone_EditValueChanged(object sender, EventArgs e)
        {
            if (this.Phone.Length == 11)
            {
                // Runs synchronously on the UI thread each time an edit leaves the number at 11
                // characters.
                var result = UserApi.Instance.CheckMobileUseable(this.Phone);
                if (result != null)
                {
                    if (result.code == "0")
                    {
                        // With code "0", useable == true is treated as unregistered, so the user
                        // is told to register.
                        if (result.data.useable == true)
                        {
                            string msg = "手机号未注册，请注册账号！";
                            SetErrorInfo(msg);
                            _isNewPhone = true;
                        }
                        else
                        {
                            SetErrorInfo("");
                            _isNewPhone = false;
                        }
                    }
                    else
                    {
                        // A non-zero code shows the server's message and blocks sending and login.
                        string msg = result.message;
                        SetErrorInfo(msg);
                        _isNewPhone = true;
                    }
                }
                else
                {
                    // A null result is reported as a network failure.
                    string msg = "网络异常，请检查网络配置！";
                    SetErrorInfo(msg);
                    _isNewPhone = true;
                }
            }
            else
            {
                // Any length other than 11 clears the message and resets the flag.
                SetErrorInfo("");
                _isNewPhone = true;
            }
            // Must run after the flag is updated, because BtnLoginEnable reads it.
            BtnLoginEnable();
        }

        private void txtCode_EditValueChanged(object sender, EventArgs e)
        {
            BtnLoginEnable();
        }

        private void BtnLoginEnable()
        {
            // Needs an 11-character number, a 6-character code and a registered number; in every
            // other case the button ends up disabled.
            if (this.Phone.Length == 11 && this.Phone != "请输入手机号")
            {
                if (this.Code.Length == 6 && this.Code != "请输入验证码")
                {
                    if (!_isNewPhone)
                    {
                        this.btnLogin.Enabled = true;
                        // Logs in immediately, so typing the sixth code digit starts the login
                        // without a button press.
                        btnLogin_Click(null, null);
                        return;
                    }
                }
            }
            this.btnLogin.Enabled = false;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Control values are copied into locals on the UI thread, so the worker thread never
            // reads controls.
            this.progressPanel.Visible = true; //显示登录等待窗体
            this.Cursor = Cursors.WaitCursor;  //将光标设置为等待（沙漏）
            var isLogined = cklogin.Checked;
            var phone = this.Phone;
            var code = this.Code;
            Task.Run(() =>
            {
                try
                {
                    // This runs on a worker thread. Phone and Code were read on the UI thread
                    // beforehand.
                    var response = UserApi.Instance.LoginUser(phone, code);

                    if (response != null)
                    {
                        if (response.code == "0")//登录成功
                        {
                            // On success, saves the token, keep-login flag, mobile number and
                            // LoginType 2. OnOperationSuccess is then raised on the worker thread,
                            // not the UI thread.
                            string token = response.data.token;

                            //存储登录令牌和手机号
                            UserConfigInfo.Token = token;

                            UserConfigInfo.LoginConfg.IsMobileLogined = isLogined;
                            UserConfigInfo.LoginConfg.Mobile = phone;
                            UserConfigInfo.LoginConfg.LoginType = 2;

                            OnOperationSuccess(OperationType.Phone, new PhoneLoginSuccessArgs()
                            {
                                Phone = phone,
                                Code = code,
                                Token = token
                            });
                        }
                        else
                        {
                            string msg = response.message;
                            this.BeginInvoke(new Action(() =>
                            {
                                this.lblerrmessage.Visible = true;
                                this.lblerrmessage.Text = msg;
                            }));
                        }
                    }
                    else
                    {
                        this.BeginInvoke(new Action(() =>
                        {
                            this.lblerrmessage.Visible = true;
                            this.lblerrmessage.Text = "请求异常";
                        }));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the call, whatever its type, shows the connection-timeout
                    // message.
                    this.BeginInvoke(new Action(() =>
                    {
                        this.lblerrmessage.Visible = true;
                        this.lblerrmessage.Text = "链接超时，请检查您的网络或者本机防火墙设置。";
                    }));
                }
                finally
                {
                    // Always hides the progress panel and restores the cursor, but skips the
                    // BeginInvoke once the control is disposed.
                    if (!this.IsDisposed)
                        this.BeginInvoke(new Action(() =>
                    {
                        this.progressPanel.Visible = false; //隐藏等待窗体
                        this.Cursor = Cursors.Default;//将光标设置为默认
                    }));
                }
            });
        }

        private void cklogin_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the choice straight into the shared config whenever the checked state
            // changes.
            UserConfigInfo.LoginConfg.IsMobileLogined = cklogin.Checked;
        }

        public override void SetErrorInfo(string message)
        {
            // Always makes the label visible; an empty message leaves it blank.
            this.lblerrmessage.Visible = true;
            this.lblerrmessage.Text = message;
        }

        /// <summary>
        /// 显示代理设置窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelProxySetting_Click(object sender, EventArgs e)
        {
            // The recording call runs only when BuriedMgr is non-null, and goes through its
            // CatchBuriedException wrapper.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5153, true);
            });

            FormProxySetting formProxySetting = new FormProxySetting();
            // Modal: blocks until the proxy dialog is closed.
            formProxySetting.ShowDialog();
        }
    }
}
