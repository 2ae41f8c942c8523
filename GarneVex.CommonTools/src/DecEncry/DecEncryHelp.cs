/*
 * Groups several independent text transforms: DES encryption keyed by 8 hex characters of the
 * key's MD5, AES Encode and Decode keyed by the MD5 of a fixed constant, plain UTF-8 Base64
 * conversion, Windows data protection tied to the current user, and MD5 and SHA-256 hex digests.
 * The text, image and icon helpers are built on Encode and Decode, so what they produce reads back
 * only with the same Passowrd constant. Each DES or AES call derives its key afresh and keeps no
 * state between calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GarneVex.CommonTools.DecEncry
{
    public class DecEncryHelp
    {
        /// <summary>
        /// Source text for the AES key used by Encode and Decode; changing it makes previously
        /// encoded text undecodable.
        /// </summary>
        private const string Passowrd = "YOUR_AES_PASSWORD";

        /// <summary>
        /// DES 加密
        /// </summary>
        /// <param name="encryptText">需要加密的参数，如不是字符串最好先转成字符串</param> 
        /// <param name="encryptKey">密钥任何不为空的字符串，最好是便于记忆的，且不要是纯数字的</param>
        /// <returns>加密过的字符串</returns>
        public static string Encrypt(string encryptText, string encryptKey)
        {
            if (string.IsNullOrEmpty(encryptText)) throw new Exception("密文不得为空");
            if (string.IsNullOrEmpty(encryptKey)) throw new Exception("密钥不得为空");

            //找生成的值得前8位当密钥
            //写8位的密钥是因为DES对称加密算法密钥的长度必须是64bit（8字节），
            //又因为ASCII码中一个字符用一个字节来表示，所以密钥的长度必须是8位。
            encryptKey = GetEightKey(encryptKey);

            // GetEightKey has already replaced the key with the first 8 characters of the
            // lowercase MD5 hex of the given text, so any non-empty key text yields 8 ASCII hex
            // characters.
            if (encryptKey.Length != 8)
                throw new Exception("密钥必须为8位");

            // The same 8-byte array is passed as the IV here and in Decrypt; both must match for
            // decryption to succeed.
            byte[] keys = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

            //用于函数返回
            string rett = "";
            //实例化DES加密对象 
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            // Plaintext bytes use Encoding.Default, and Decrypt decodes with it too, so text
            // round-trips unchanged only under the same default encoding.
            try
            {
                //以默认编码将字符串转化为字节数组
                byte[] inputByteArray = Encoding.Default.GetBytes(encryptText);

                // FlushFinalBlock runs before ToArray below, so the padded last block is included
                // in the output.
                MemoryStream memoryStream = new MemoryStream();//实例化内存流对象      

                //使用内存流实例化加密流对象   
                CryptoStream cryptoStream = new CryptoStream(memoryStream, desProvider.CreateEncryptor(Encoding.Default.GetBytes(encryptKey), keys),
                    CryptoStreamMode.Write);

                //向加密流中写入数据      
                cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);

                //释放加密流      
                cryptoStream.FlushFinalBlock();

                //返回加密后的字符串  
                rett = Convert.ToBase64String(memoryStream.ToArray());
                memoryStream.Close();
                memoryStream.Dispose();
                cryptoStream.Close();
                cryptoStream.Dispose();
            }
            catch (System.IO.IOException ex)
            {
                throw ex;
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                throw ex;
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clear runs in the finally block, so the provider is cleared whether or not
                // encryption succeeded.
                desProvider.Clear();
            }
            return rett;
        }


        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="decryptText">需要解密的加密过后的字符串</param> 
        /// <param name="decryptKey">密钥和加密时的密钥必须相同</param>
        /// <returns>未加密的字符串</returns>
        public static string Decrypt(string decryptText, string decryptKey)
        {
            // Empty input throws before any key work, as in Encrypt.
            if (string.IsNullOrEmpty(decryptText)) throw new Exception("密文不得为空");
            if (string.IsNullOrEmpty(decryptKey)) throw new Exception("密钥不得为空");
            decryptKey = GetEightKey(decryptKey);
            if (decryptKey.Length != 8)
                throw new Exception("密钥必须为8位");
            byte[] keys = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

            //用于函数返回
            string rett = "";

            //实例化DES加密对象   
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            // Invalid Base64 throws FormatException from FromBase64String, and a wrong key can
            // surface as a CryptographicException from FlushFinalBlock; both are rethrown.
            try
            {
                //将被解密的字符串解析成字节数组
                byte[] inputByteArray = Convert.FromBase64String(decryptText);

                //实例化内存流对象   
                MemoryStream memoryStream = new MemoryStream();

                //使用内存流实例化解密流对象       
                CryptoStream cryptoStream = new CryptoStream(memoryStream, desProvider.CreateDecryptor(Encoding.Default.GetBytes(decryptKey), keys), CryptoStreamMode.Write);

                //向解密流中写入数据     
                cryptoStream.Write(inputByteArray, 0, inputByteArray.Length);

                //释放解密流      
                cryptoStream.FlushFinalBlock();

                //返回解密后的字符串
                rett = Encoding.Default.GetString(memoryStream.ToArray());
                memoryStream.Close();
                memoryStream.Dispose();
                cryptoStream.Close();
                cryptoStream.Dispose();
            }
            catch (System.IO.IOException ex)
            {
                throw ex;
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                throw ex;
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                desProvider.Clear();
            }
            return rett;
        }

        /// <summary>
        /// 获取密钥
        /// </summary>
        /// <param name="decryptKey">原始密钥</param>
        /// <returns></returns>
        private static string GetEightKey(string decryptKey)
        {
            //明文转MD5为32位小写,取前8位
            string md5Key = Encrypt(decryptKey);
            // The 32-character lowercase MD5 hex is cut to 8 characters, which as ASCII give DES
            // its 8-byte key.
            return md5Key.Substring(0, 8);
        }
        /// <summary>
        /// 计算字符串的MD5（小写）
        /// </summary>
        /// <param name="sText"></param>
        /// <returns></returns>
        private static string Encrypt(string sText)
        {
            // A call with one string argument binds to this private overload, not to the public
            // two-argument DES Encrypt.
            byte[] Bytes = Encoding.UTF8.GetBytes(sText);
            string EncryptStr = Encrypt(Bytes);
            EncryptStr = EncryptStr.ToLower();
            return EncryptStr;
        }
        /// <summary>
        /// 计算byte的MD5
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private static string Encrypt(byte[] buffer)
        {
            using (var md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(buffer);
                // BitConverter produces pairs such as "0A-1B-..."; removing the dashes leaves 32
                // uppercase hex characters for the 16 MD5 bytes.
                string md5Hash = BitConverter.ToString(hash, 0, hash.Length);
                return md5Hash.Replace("-", "");
            }
        }

        /// <summary>
        /// 解密文本
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public static string DecText(string inputText)
        {
            // Null or empty input returns null instead of reaching Decode.
            if (!string.IsNullOrEmpty(inputText))
            {
                var deString = Decode(inputText);
                return deString;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 加密文本
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public static string EncodeText(string inputText)
        {
            // Unlike DecText, this has no empty-input check; the text goes straight to Encode.
            var enString = Encode(inputText);
            return enString;
        }

        /// <summary>
        /// 解码图片
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Image DecImage(string fileName)
        {
            //读取密文文件
            var inputText = FileHelper.ReadFileToStr(fileName);
            //解码并返回字符串
            var outputString = Decode(inputText);

            //编码还原
            var img = ImgHelper.Base64ToImage(outputString);

            // Runs file text, then AES Decode, then Base64 to Image, which reverses EnImage's
            // Image to Base64 to Encode.
            return img;
        }
        /// <summary>
        /// 加密图片
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static string EnImage(Image img)
        {
            //编码图片
            var baseString = ImgHelper.ImageToBase64(img);
            //将图片字符串进行加密
            var enString = Encode(baseString);
            return enString;
        }

        /// <summary>
        /// 解码icon
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Icon DecIcon(string fileName)
        {
            //读取密文文件
            var inputText = FileHelper.ReadFileToStr(fileName);

            //解码并返回字符串
            var outputString = Decode(inputText);

            //编码还原
            var img = ImgHelper.Base64ToIcon(outputString);

            // Same pipeline as DecImage, ending in ImgHelper.Base64ToIcon.
            return img;
        }
        /// <summary>
        /// 加密icon
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static string EnImage(Icon img)
        {
            //编码图片
            var baseString = ImgHelper.IconToBase64(img);

            //将图片字符串进行加密
            var enString = Encode(baseString);
            // Icon overload of EnImage; DecIcon reverses it through Decode and Base64ToIcon.
            return enString;
        }
        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public static string FromBase64String(string inputText)
        {
            // Plain Base64 decoding with no key; the bytes are read as UTF-8, so this reverses
            // ToBase64String.
            byte[] outputb = Convert.FromBase64String(inputText);
            string orginStr = Encoding.UTF8.GetString(outputb);
            return orginStr;
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public static string ToBase64String(string inputText)
        {
            // Example: "ab" becomes UTF-8 bytes 0x61 0x62 and Base64 "YWI=".
            byte[] bytes = Encoding.UTF8.GetBytes(inputText);
            string str = Convert.ToBase64String(bytes);
            return str;
        }

        /// <summary>
        /// 用当前系统用户的数据保护加密（只有本机同一用户能解出）
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public static string ProtectText(string inputText)
        {
            // Entropy is null here, so UnprotectText must also pass null, which it does.
            byte[] bytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(inputText), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 解出 ProtectText 加密的文本，不是其结果（或本机当前用户解不出）时返回 null
        /// </summary>
        /// <param name="inputText"></param>
        /// <returns></returns>
        public static string UnprotectText(string inputText)
        {
            if (string.IsNullOrEmpty(inputText)) return null;
            try
            {
                // Both failures map to null: text that is not Base64 throws FormatException, and
                // data from another user, from another machine, or not made by Protect throws
                // CryptographicException.
                byte[] bytes = ProtectedData.Unprotect(Convert.FromBase64String(inputText), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(bytes);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// 使用AES 加密函数
        /// </summary>
        /// <param name="plainText">需要加密的文本</param>
        /// <returns></returns>
        public static string Encode(string plainText)
        {


            // The key is the first 16 uppercase hex characters of GetMd5Hash(Passowrd); as UTF-8
            // they are 16 bytes, a 128-bit AES key. The IV is a new 16-byte array that Decode
            // builds the same way, so both sides agree.
            using (var aes = Aes.Create())
            {
                // 获取密钥的 MD5 值
                var hash = GetMd5Hash(Passowrd).Substring(0, 16);

                //小于16的 字符集的 长度部位 16 会报错：指定的键对此算法无效
                aes.Key = Encoding.UTF8.GetBytes(hash);
                // 设置初始化向量
                aes.IV = new byte[16];

                // 创建加密器
                ICryptoTransform cryptoTransform = aes.CreateEncryptor(aes.Key, aes.IV);

                // 创建内存流用于保存加密后的数据
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // 创建加密流
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write))
                    {
                        // 将明文数据写入加密流
                        using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                        {
                            // Disposing the writer flushes it and closes the CryptoStream, which
                            // writes the final padded block. ToArray runs after these using
                            // blocks, so that block is included, and ToArray still works on the
                            // closed MemoryStream. An empty plainText writes nothing, giving a
                            // single 16-byte padding block of 24 Base64 characters.
                            streamWriter.Write(plainText);
                        }
                    }

                    // 将加密后的数据转换为 Base64 编码的字符串
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }
        }

        /// <summary>
        /// 使用AES 解码函数
        /// </summary>
        /// <param name="cipherText">需要解码的文本</param>
        /// <returns></returns>
        public static string Decode(string cipherText)
        {

            using (var aes = Aes.Create())
            {
                // 获取密钥的 MD5 值
                var hash = GetMd5Hash(Passowrd).Substring(0, 16);
                //小于16的 字符集的 长度部位 16 会报错：指定的键对此算法无效
                aes.Key = Encoding.UTF8.GetBytes(hash);
                // 设置初始化向量
                aes.IV = new byte[16];

                // 创建解密器
                ICryptoTransform cryptoTransform = aes.CreateDecryptor(aes.Key, aes.IV);

                // 创建内存流用于保存解密后的数据
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(cipherText)))
                {
                    // 创建解密流
                    using (CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Read))
                    {
                        // 从解密流中读取解密后的数据
                        using (StreamReader streamReader = new StreamReader(cryptoStream))
                        {
                            // StreamReader decodes as UTF-8 by default, matching StreamWriter's
                            // default in Encode. The input must be Base64 produced by Encode with
                            // the same Passowrd.
                            return streamReader.ReadToEnd();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// md5 32 字符 输出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                // 将字符串转换为字节数组
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);

                // 计算 MD5 哈希值
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // 将字节数组转换为字符串表示形式
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // "X2" gives two uppercase hex digits per byte, so 16 bytes become 32
                    // characters. The private MD5 helper lowercases its result, so the two differ
                    // in case for the same input.
                    sb.Append(hashBytes[i].ToString("X2"));
                }

                return sb.ToString();
            }
        }


        /// <summary>
        /// 256 位 输出
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Get256Hash(string input)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // 将字符串转换为字节数组
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);

                // 计算 256 位哈希值
                byte[] hashBytes = sha256.ComputeHash(inputBytes);

                // 将字节数组转换为字符串表示形式
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // The 32 hash bytes become 64 uppercase hex characters.
                    sb.Append(hashBytes[i].ToString("X2"));
                }

                return sb.ToString();
            }

        }
    }


}
