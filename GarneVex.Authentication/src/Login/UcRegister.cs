using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Authentication.Api;
using GarneVex.Controls.UserControl;

namespace GarneVex.Authentication.Login
{
    /// <summary>
    /// 手机号注册 (FrmLogin.ShowUcRegister): sends a registration code to the phone (UserApi.SendRegisterCode), registers
    /// the phone with the code and company (UserApi.RegisterUser) and signs in with the token the service returns.
    /// </summary>
    public class UcRegister : Uc, IUc
    {
        private readonly FrmLogin _frmLogin;
        private readonly TextEdit txtPhone;
        private readonly TextEdit txtCode;
        private readonly TextEdit txtCompany;
        private readonly SimpleButton btnCode;
        private readonly CustomColorButton btnRegister;
        private readonly LabelControl lblerrmessage;
        private readonly LabelControl lblBack;
        private string _from;

        public UcRegister(FrmLogin frmLogin)
        {
            _frmLogin = frmLogin;
            txtPhone = new TextEdit { Location = new Point(36, 10), Size = new Size(300, 32) };
            txtPhone.Properties.NullText = "请输入手机号";
            txtPhone.Properties.MaxLength = 11;
            txtCode = new TextEdit { Location = new Point(36, 52), Size = new Size(190, 32) };
            txtCode.Properties.NullText = "请输入验证码";
            txtCode.Properties.MaxLength = 6;
            btnCode = new SimpleButton { Location = new Point(236, 52), Size = new Size(100, 32), Text = "获取验证码" };
            btnCode.Click += btnCode_Click;
            txtCompany = new TextEdit { Location = new Point(36, 94), Size = new Size(300, 32) };
            txtCompany.Properties.NullText = "请输入单位名称";
            lblerrmessage = new LabelControl { Location = new Point(36, 136), Size = new Size(300, 18), Visible = false };
            lblerrmessage.Appearance.ForeColor = Color.Red;
            btnRegister = new CustomColorButton { Location = new Point(36, 160), Size = new Size(300, 35), Text = "注册账号" };
            btnRegister.Click += btnRegister_Click;
            lblBack = new LabelControl { Location = new Point(36, 205), Text = "返回登录", Cursor = Cursors.Hand };
            lblBack.Click += lblBack_Click;
            Controls.AddRange(new Control[] { txtPhone, txtCode, btnCode, txtCompany, lblerrmessage, btnRegister, lblBack });
            Size = new Size(373, 268);
        }

        /// <param name="phone">Number to start with (may be null).</param>
        /// <param name="from">"phone" returns to the phone panel, anything else to the account panel.</param>
        public void Init(string phone, string from)
        {
            _from = from;
            txtPhone.Text = phone;
            txtCode.Text = null;
            SetErrorInfo("");
        }

        private string Phone => (txtPhone.Text ?? "").Trim();

        private void btnCode_Click(object sender, EventArgs e)
        {
            if (Phone.Length != 11)
            {
                SetErrorInfo("请输入正确的手机号码！");
                return;
            }
            string msg = "验证码发送失败！";
            bool sent = UserApi.Instance.SendRegisterCode(Phone, ref msg);
            SetErrorInfo(sent ? "" : msg);
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            string phone = Phone;
            string code = (txtCode.Text ?? "").Trim();
            string company = (txtCompany.Text ?? "").Trim();
            if (phone.Length != 11 || code.Length == 0)
            {
                SetErrorInfo("请输入正确的手机号码！");
                return;
            }
            Cursor = Cursors.WaitCursor;
            Task.Run(() =>
            {
                try
                {
                    var response = UserApi.Instance.RegisterUser(phone, code, company);
                    if (response != null && response.code == "0" && response.data != null)
                    {
                        UserConfigInfo.Token = response.data.token;
                        UserConfigInfo.LoginConfg.Mobile = phone;
                        UserConfigInfo.LoginConfg.LoginType = 2;
                        OnOperationSuccess(OperationType.Register, new PhoneLoginSuccessArgs { Phone = phone, Code = code, Token = response.data.token });
                    }
                    else
                    {
                        string msg = response?.message ?? "请求异常";
                        BeginInvoke(new Action(() => SetErrorInfo(msg)));
                    }
                }
                catch (Exception)
                {
                    BeginInvoke(new Action(() => SetErrorInfo("链接超时，请检查您的网络或者本机防火墙设置。")));
                }
                finally
                {
                    if (!IsDisposed)
                        BeginInvoke(new Action(() => Cursor = Cursors.Default));
                }
            });
        }

        private void lblBack_Click(object sender, EventArgs e)
        {
            if (_from == "phone")
                _frmLogin.ShowUcPhone();
            else
                _frmLogin.ShowUcAccount();
        }

        public override void SetErrorInfo(string message)
        {
            lblerrmessage.Visible = !string.IsNullOrEmpty(message);
            lblerrmessage.Text = message;
        }
    }
}
