// Stand-in for the maker's sign-in and user-centre service (its servers are not reachable here): answers the requests of program G's user-centre client (021 Api/, Class/Api/) for the users of a local file, none of whom holds a paid membership.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace LocalServices
{
    /// <summary>
    /// The sign-in and user-centre endpoints, by request path (the paths of the client's ApiConfig):
    /// account login (encrypted account and password), phone codes, phone login and registration, logout, the signed-in
    /// user's information, the user's membership package, the free trial and the product's membership combos.
    /// Every user is a user with no paid level: the package answer holds no product, the trial is refused, nothing can be
    /// bought. A wrong password is refused, and three wrong passwords in a row lock the account until the service restarts.
    /// Tokens and phone codes live in memory; a phone code is "sent" by writing it to the console.
    /// </summary>
    public class UserCenter
    {
        private readonly UserCenterData data;
        private readonly Dictionary<string, UserCenterUser> tokens = new Dictionary<string, UserCenterUser>();
        private readonly Dictionary<string, int> failures = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        private readonly Dictionary<string, Action<HttpListenerContext, Dictionary<string, string>>> routes;
        private readonly object gate = new object();
        private readonly Random random = new Random();

        /// <param name="dataFile">JSON file with the users (id, loginName, mobile, password, nickName, company), the key the
        /// client encrypts the login fields with (loginKey), and the products with their membership combos.</param>
        public UserCenter(string dataFile)
        {
            data = JsonConvert.DeserializeObject<UserCenterData>(File.ReadAllText(dataFile)) ?? new UserCenterData();
            routes = new Dictionary<string, Action<HttpListenerContext, Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase)
            {
                ["/authcenter/api/login/v1.0.0/login/secure"] = AccountLogin,
                ["/authcenter/api/login/v1.0.0/loginByVerificationCode"] = PhoneLogin,
                ["/authcenter/api/login/v1.0.0/loginOut"] = LoginOut,
                ["/usercenter/api/common/v1.0.0/getPhoneValidCode"] = SendCode,
                ["/usercenter/api/userinfo/v1.0.0/checkMobileUseable"] = MobileUseable,
                ["/usercenter/api/register/v1.0.0/registerByVerificationCode"] = Register,
                ["/usercenter/api/userinfo/v1.0.0/getLoginUserInfo"] = UserInfo,
                ["/market/api/txEditor/v1.0.0/getModelBuyInfo"] = Package,
                ["/market/api/txUserService/setFreeService"] = ReceiveTrial,
                ["/market/api/txCmsProduct/loadProductById"] = Product,
            };
        }

        /// <summary>True when the request is one of the user-centre endpoints.</summary>
        public bool Handles(HttpListenerRequest request)
        {
            return routes.ContainsKey(request.Url.AbsolutePath);
        }

        /// <summary>Answers one request; <paramref name="fields"/> holds its query and form fields.</summary>
        public void Answer(HttpListenerContext context, Dictionary<string, string> fields)
        {
            lock (gate)
            {
                routes[context.Request.Url.AbsolutePath](context, fields);
            }
        }

        private void AccountLogin(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string account = Decrypt(Field(fields, "account"));
            string password = Decrypt(Field(fields, "password"));
            UserCenterUser user = data.Users.FirstOrDefault(u => account.Length > 0 && (u.LoginName == account || u.Mobile == account));
            failures.TryGetValue(account, out int failed);
            if (failed >= 3)
            {
                Reply(context, new { code = "120051", message = "账户已锁定", data = new { errorCount = failed } });
                return;
            }
            if (user == null || user.Password != password)
            {
                failures[account] = ++failed;
                Reply(context, new { code = failed >= 3 ? "120051" : "120050", message = "账户或密码错误", data = new { errorCount = failed } });
                return;
            }
            failures.Remove(account);
            Reply(context, new { code = "0", message = "success", data = new { token = NewToken(user), errorCount = 0 } });
        }

        private void PhoneLogin(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string mobile = Field(fields, "mobile");
            UserCenterUser user = data.Users.FirstOrDefault(u => u.Mobile == mobile);
            if (user == null || !TakeCode(mobile, "3", Field(fields, "validCode")))
            {
                Reply(context, new { code = "120060", message = "验证码错误", data = (object)null });
                return;
            }
            Reply(context, new { code = "0", message = "success", data = new { token = NewToken(user) } });
        }

        private void LoginOut(HttpListenerContext context, Dictionary<string, string> fields)
        {
            tokens.Remove(context.Request.Headers["token"] ?? "");
            Reply(context, new { code = "0", message = "success", data = (object)null });
        }

        /// <summary>sendType 1 registers a new number, 3 signs in with a registered one.</summary>
        private void SendCode(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string mobile = Field(fields, "mobile");
            string sendType = Field(fields, "sendType");
            bool registered = data.Users.Any(u => u.Mobile == mobile);
            if (mobile.Length != 11 || (sendType == "1") == registered)
            {
                Reply(context, new { code = "120070", message = registered ? "手机号已注册" : "手机号未注册" });
                return;
            }
            string code = random.Next(0, 1000000).ToString("D6");
            codes[mobile + "/" + sendType] = code;
            Console.WriteLine("User centre: code " + code + " for " + mobile);
            Reply(context, new { code = "0", message = "验证码已发送" });
        }

        private void MobileUseable(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string mobile = Field(fields, "mobile");
            Reply(context, new { code = "0", message = "success", data = new { useable = data.Users.All(u => u.Mobile != mobile) } });
        }

        /// <summary>Adds the number as a new user (no paid level) and signs it in; kept until the service stops.</summary>
        private void Register(HttpListenerContext context, Dictionary<string, string> fields)
        {
            string mobile = Field(fields, "mobile");
            if (data.Users.Any(u => u.Mobile == mobile) || !TakeCode(mobile, "1", Field(fields, "validCode")))
            {
                Reply(context, new { code = "120060", message = "验证码错误", data = (object)null });
                return;
            }
            var user = new UserCenterUser
            {
                Id = Guid.NewGuid().ToString("N"),
                LoginName = mobile,
                Mobile = mobile,
                NickName = mobile,
                Company = Field(fields, "company"),
            };
            data.Users.Add(user);
            Reply(context, new { code = "0", message = "success", data = new { token = NewToken(user) } });
        }

        private void UserInfo(HttpListenerContext context, Dictionary<string, string> fields)
        {
            UserCenterUser user = SignedIn(context);
            if (user == null)
            {
                Reply(context, new { code = "401", message = "登录已失效", data = (object)null });
                return;
            }
            Reply(context, new
            {
                code = "0",
                message = "success",
                data = new { id = user.Id, loginName = user.LoginName, nickName = user.NickName, mobile = user.Mobile, orgName = user.Company, enable = "1" },
            });
        }

        /// <summary>The user's package: the users here bought none, so it names no product.</summary>
        private void Package(HttpListenerContext context, Dictionary<string, string> fields)
        {
            if (SignedIn(context) == null)
            {
                Reply(context, new { code = 401, message = "登录已失效", data = (object)null });
                return;
            }
            Reply(context, new { code = 0, message = "success", data = new { cipherText = (string)null, plainText = (object)null } });
        }

        private void ReceiveTrial(HttpListenerContext context, Dictionary<string, string> fields)
        {
            if (SignedIn(context) == null)
            {
                Reply(context, new { code = 401, message = "登录已失效" });
                return;
            }
            Reply(context, new { code = 1, message = "不提供试用" });
        }

        private void Product(HttpListenerContext context, Dictionary<string, string> fields)
        {
            UserCenterProduct product = data.Products.FirstOrDefault(p => p.Id == Field(fields, "id"));
            if (product == null)
            {
                Reply(context, new { code = 404, message = "产品不存在", data = (object)null });
                return;
            }
            Reply(context, new
            {
                code = 0,
                message = "success",
                data = new
                {
                    id = product.Id,
                    name = product.Name,
                    txCmsProductComposeList = product.Combos.Select(c => new { id = c.Id, name = c.Name, productId = product.Id, skuNo = c.SkuNo, upgradeNumber = c.UpgradeNumber }),
                },
            });
        }

        private UserCenterUser SignedIn(HttpListenerContext context)
        {
            tokens.TryGetValue(context.Request.Headers["token"] ?? "", out UserCenterUser user);
            return user;
        }

        private string NewToken(UserCenterUser user)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = user;
            return token;
        }

        /// <summary>A code is good once.</summary>
        private bool TakeCode(string mobile, string sendType, string code)
        {
            string key = mobile + "/" + sendType;
            if (code.Length == 0 || !codes.TryGetValue(key, out string sent) || sent != code)
            {
                return false;
            }
            codes.Remove(key);
            return true;
        }

        private static string Field(Dictionary<string, string> fields, string name)
        {
            return fields.TryGetValue(name, out string value) && value != null ? value.Trim() : "";
        }

        /// <summary>
        /// Reverses the client's field encryption (UserApi.EncryptLoginParam): AES-128 in CFB-128 mode with the key as IV,
        /// cipher text cut to the plain text's length, Base64.
        /// </summary>
        private string Decrypt(string base64)
        {
            if (base64.Length == 0)
            {
                return "";
            }
            byte[] cipher;
            try
            {
                cipher = Convert.FromBase64String(base64);
            }
            catch (FormatException)
            {
                return "";
            }
            byte[] key = Encoding.UTF8.GetBytes(data.LoginKey ?? "");
            byte[] padded = new byte[(cipher.Length + 15) / 16 * 16];
            Buffer.BlockCopy(cipher, 0, padded, 0, cipher.Length);
            using (var aes = new RijndaelManaged { Mode = CipherMode.CFB, Padding = PaddingMode.None, FeedbackSize = 128, KeySize = 128, BlockSize = 128, Key = key, IV = key })
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] plain = decryptor.TransformFinalBlock(padded, 0, padded.Length);
                return Encoding.UTF8.GetString(plain, 0, cipher.Length);
            }
        }

        private static void Reply(HttpListenerContext context, object body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.OutputStream.Close();
        }
    }

    public class UserCenterData
    {
        /// <summary>The 16-character key the client encrypts the account and password with.</summary>
        public string LoginKey { get; set; }

        public List<UserCenterUser> Users { get; set; } = new List<UserCenterUser>();

        public List<UserCenterProduct> Products { get; set; } = new List<UserCenterProduct>();
    }

    public class UserCenterUser
    {
        public string Id { get; set; }
        public string LoginName { get; set; }
        public string Mobile { get; set; }
        public string Password { get; set; }
        public string NickName { get; set; }
        public string Company { get; set; }
    }

    public class UserCenterProduct
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<UserCenterCombo> Combos { get; set; } = new List<UserCenterCombo>();
    }

    public class UserCenterCombo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string SkuNo { get; set; }
        public int UpgradeNumber { get; set; }
    }
}
