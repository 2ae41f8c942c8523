using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GarneVex.Authentication;
using GarneVex.Authentication.Api;
using GarneVex.Authentication.Class;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Scene;
using GarneVex.Frame;
using LocalServices;
using Moq;
using Newtonsoft.Json;
using Xunit;

namespace Authentication.Tests
{
    public class CountingAction : _CtrlAction
    {
        public int Runs;

        public override void Run(params object[] data) { Runs++; }
    }

    /// <summary>
    /// Program G's application object with a main window whose authority is the real Tx5CustomAuthority of GarneVex.Authentication,
    /// its API client pointed (through the shipped Authentication.json) at a user-centre stand-in started on a free port
    /// with one user who has no paid membership.
    /// </summary>
    public class UserCentreFixture : IDisposable
    {
        public const string Account = "tester";
        public const string Password = "secret-1";

        public string Dir { get; } = Path.Combine(Path.GetTempPath(), "auth-tests-" + Guid.NewGuid().ToString("N"));
        public LocalService Service { get; }
        public Tx5CustomAuthority Authority { get; }
        public ApiConfig ApiConfig { get; }

        public UserCentreFixture()
        {
            Directory.CreateDirectory(Dir);
            // The user config (token, last login) is kept under the application-data folder: Mono's is XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Dir, "appdata"));

            string users = Path.Combine(Dir, "users.json");
            File.WriteAllText(users, JsonConvert.SerializeObject(new
            {
                loginKey = "YOUR_AES_KEY_16B",
                users = new[] { new { id = "7", loginName = Account, mobile = "13900000001", password = Password, nickName = "T" } },
                products = new[] { new { id = "39880", combos = new[] { new { id = "c1", name = "入门版", skuNo = "sku-1", upgradeNumber = 1 } } } },
            }));
            Service = new LocalService(FreePort(), Path.Combine(Dir, "logs"), Path.Combine(Dir, "www"), users);
            Service.Start();

            var logManager = new Mock<ILogManager>();
            logManager.Setup(m => m.CreateLog(It.IsAny<Type>())).Returns(new Mock<ILog>().Object);
            logManager.Setup(m => m.Logger).Returns(new Mock<ILog>().Object);
            VelviVio.Instance._logManager = logManager.Object;
            VelviVio.Instance.Init();

            var frame = new FrameElement { ProductInfo = new GarneVex.Frame.ProductInfo { ProductId = "39880", ProductType = 13, UserAgent = "Authentication.Tests" } };
            var configHandle = new Mock<IConfigHandle>();
            configHandle.Setup(c => c.AnalysisConfig()).Returns(frame);
            configHandle.Setup(c => c.FrameConfig).Returns(frame);
            var main = new Mock<IFormMain>();
            main.Setup(m => m.ConfigHandle).Returns(configHandle.Object);
            main.Setup(m => m.GlobeControl).Returns(new TxSceneControl());
            main.SetupProperty(m => m.ProxyInfo);
            VelviVio.Instance._mainForm = main.Object;

            Authority = new Tx5CustomAuthority();
            main.Setup(m => m.Authority).Returns(Authority);

            // The addresses the program ships (资源文件/Config/Authentication.json), moved to the stand-in's port.
            string shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Authentication.json"));
            ApiConfig = JsonConvert.DeserializeObject<ApiConfig>(shipped.Replace("http://127.0.0.1:8765", Service.BaseUrl));
            Authority.ApiConfigInfo = ApiConfig;
            // Function permissions (ActionAuth, LayerCountAuth …) for the current licence.
            Authority.InitConfig();
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Service.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class AuthenticationTests : IClassFixture<UserCentreFixture>
    {
        private readonly UserCentreFixture _app;

        public AuthenticationTests(UserCentreFixture app)
        {
            _app = app;
            _app.Authority.ApiConfigInfo = _app.ApiConfig;
            _app.Authority.UserLicense.Online = null;
        }

        [Fact]
        public void ShippedConfigPointsTheClientAtThisMachine()
        {
            string shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Authentication.json"));
            ApiConfig config = JsonConvert.DeserializeObject<ApiConfig>(shipped);
            foreach (PropertyInfo p in typeof(ApiConfig).GetProperties().Where(p => p.Name.EndsWith("Url") || p.Name.EndsWith("Uri") || p.Name == "RegistrationAgreement"))
            {
                string url = (string)p.GetValue(config);
                Assert.True(url.StartsWith("http://127.0.0.1:8765/"), p.Name + " = " + url);
            }
        }

        [Fact]
        public void LoginThroughTheApiClient_YieldsAUserWithNoVipLevel_AndNoTrial()
        {
            ResponseBody<AccountLogin> login = UserApi.Instance.AccountLogin(UserCentreFixture.Account, UserCentreFixture.Password);
            Assert.True(login.Success, login.message);
            Assert.False(string.IsNullOrEmpty(login.data.token));

            _app.Authority.UserConfigInfo.Token = login.data.token;
            Assert.True(_app.Authority.InitOnlineLicenses(), _app.Authority.LastOnlineFetchFail?.ApiMessage);

            var license = (CustomUserLicense)_app.Authority.UserLicense;
            Assert.Equal(UserCentreFixture.Account, license.CusOnline.User.loginName);
            Assert.Equal("7", _app.Authority.UserId);
            Assert.Equal(EnumVipType.None, license.VipType);
            Assert.False(license.Trial);
            Assert.Null(license.CusOnline.Package.plainText);

            // The user may ask for a trial, but the service grants none: the level stays where it was.
            Assert.NotEqual(0, _app.Authority.ReceiveTrial());
            Assert.Equal(EnumVipType.None, _app.Authority.UserLicense.VipType);

            UserApi.Instance.LoginOut();
            Assert.False(UserApi.Instance.GetUserInfoEx(login.data.token).Success);
        }

        [Fact]
        public void SignedInUser_IsInTheOnlineDataInfoDictionary_AndKeepsTheLowestPictureMultiple()
        {
            IFuncitionDic info = _app.Authority.FindByKey("OnlineDataInfo");
            Assert.Null(info.GetValueByPropertyName("Mobile"));

            ResponseBody<AccountLogin> login = UserApi.Instance.AccountLogin(UserCentreFixture.Account, UserCentreFixture.Password);
            _app.Authority.UserConfigInfo.Token = login.data.token;
            Assert.True(_app.Authority.InitOnlineLicenses(), _app.Authority.LastOnlineFetchFail?.ApiMessage);

            Assert.Equal("13900000001", info.GetValueByPropertyName("Mobile"));
            Assert.Equal(UserCentreFixture.Account, info.GetValueByPropertyName("UserName"));
            Assert.Equal("T", info.GetValueByPropertyName("NickName"));
            Assert.Null(info.GetValueByPropertyName("OnlineDaysRemaining"));

            // No member level: the high-resolution output keeps its lowest limit.
            IFuncitionDic highPic = _app.Authority.FindByKey("OutPutHigPicAuth");
            Assert.True(highPic.GetValueAsBool());
            Assert.Equal(5, highPic.GetValueByPropertyName("Multiple"));
        }

        [Fact]
        public void ActionThatNeedsAVipLevel_ShowsThePurchasePromptInsteadOfRunning()
        {
            var action = new CountingAction { Key = "Authentication.Tests.VipAction" };
            VelviVio.Instance.AddCtlAction(action);
            var button = new BaseControl
            {
                controlKey = "Authentication.Tests.VipButton",
                actionKey = action.Key,
                VipType = EnumVipType.Basic,
                VipMessage = "导出SHP需基础版及以上会员",
                BuyVipBuriedCode = "5168"
            };
            string shown = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var prompt = Application.OpenForms.OfType<FrmAddDataMsg>().FirstOrDefault();
                if (prompt == null) return;
                timer.Stop();
                shown = string.Join("|", prompt.Controls.Cast<Control>().Select(c => c.Text));
                prompt.Close();
            };
            timer.Start();

            VelviVio.Instance.RunLockAction(button, action.Key);
            timer.Dispose();

            Assert.Equal(0, action.Runs);
            Assert.NotNull(shown);
            Assert.Contains("导出SHP需基础版及以上会员", shown);

            // A control that needs no level runs.
            VelviVio.Instance.RunLockAction(new BaseControl { controlKey = "Authentication.Tests.Free", actionKey = action.Key }, action.Key);
            Assert.Equal(1, action.Runs);
        }

        [Fact]
        public void WrongPassword_IsRefused_WithTheAttemptsCounted()
        {
            ResponseBody<AccountLogin> first = UserApi.Instance.AccountLogin("13900000001", "not-the-password");
            Assert.False(first.Success);
            Assert.Null(first.data.token);
            Assert.Equal(1, first.data.errorCount);

            ResponseBody<AccountLogin> second = UserApi.Instance.AccountLogin("13900000001", "again-wrong");
            Assert.Equal(2, second.data.errorCount);
        }

        [Fact]
        public void UnreachableService_LeavesTheUserSignedOut_WithATimeoutFailure()
        {
            string dead = "http://127.0.0.1:" + UserCentreFixture.FreePort();
            string shipped = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Authentication.json"));
            _app.Authority.ApiConfigInfo = JsonConvert.DeserializeObject<ApiConfig>(shipped.Replace("http://127.0.0.1:8765", dead));
            _app.Authority.UserConfigInfo.Token = "any-token";

            Assert.False(_app.Authority.InitOnlineLicenses());

            Assert.Null(_app.Authority.UserLicense.Online);
            // The client's own classification: no answer is a timeout (NoNetwork when the machine has no network interface at all).
            var expected = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? OnlineFetchFailKind.Timeout : OnlineFetchFailKind.NoNetwork;
            Assert.Equal(expected, _app.Authority.LastOnlineFetchFail.Kind);
            Assert.Null(UserApi.Instance.AccountLogin(UserCentreFixture.Account, UserCentreFixture.Password));
        }

        [Fact]
        public void RememberedPassword_IsReadBackOnTheNextStart_ButCannotBeReadFromTheConfigFile()
        {
            // A user config holding the password as typed, which the start stores again in its kept form.
            string configFile = ConfigPath.UserConfigFilePath;
            var remembered = new UserConfig { LoginConfg = new LoginConfg { IsLogined = true, Phone = UserCentreFixture.Account, Password = UserCentreFixture.Password, LoginType = 3 } };
            File.WriteAllText(configFile, JsonConvert.SerializeObject(remembered));

            Assert.Equal(UserCentreFixture.Password, new Tx5CustomAuthority().UserConfigInfo.LoginConfg.DecPassword);

            string kept = JsonConvert.DeserializeObject<UserConfig>(File.ReadAllText(configFile)).LoginConfg.Password;
            Assert.DoesNotContain(UserCentreFixture.Password, File.ReadAllText(configFile));
            Assert.DoesNotContain(UserCentreFixture.Password, Encoding.UTF8.GetString(Convert.FromBase64String(kept)));
            // The next start reads it back for the sign-in panel.
            Assert.Equal(UserCentreFixture.Password, new Tx5CustomAuthority().UserConfigInfo.LoginConfg.DecPassword);
        }
    }
}
