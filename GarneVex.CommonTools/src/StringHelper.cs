/*
 * Static string helpers: comparison with optional case folding, TypeConverter parsing,
 * fixed-decimal number formatting, and null-preserving conversions to text. They also cover
 * width-limited truncation, UTF-8 Base64 round trips, dictionary-to-JObject conversion and AES
 * decryption. Decryption builds its key and IV from resource strings through FormatByte, which in
 * turn uses the Base64 extension. FormatString counts one unit per character below 255 and two
 * otherwise, while ToBytelimitedStr counts real UTF-8 bytes.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GarneVex.CommonTools.Properties;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 字符串辅助类
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// 字符串判断（指定是否忽略大小写）
        /// </summary>
        /// <param name="strSource"></param>
        /// <param name="strTarget"></param>
        /// <param name="isIgnoreCase"></param>
        /// <returns></returns>
        public static bool CompareTo(this string strSource, string strTarget, bool isIgnoreCase)
        {
            // A null strSource always throws. A null strTarget throws when case is ignored but
            // simply gives false in the exact branch.
            bool res = false;
            if (isIgnoreCase)
            {
                // ToLower follows the current culture, so the case-insensitive result can differ
                // between cultures for some letters.
                res = (strSource.ToLower().Equals(strTarget.ToLower()));
            }
            else
            {
                res = (strSource.Equals(strTarget));
            }
            return res;
        }

        /// <summary>  
        /// T类型的字符串转对象  
        /// </summary>  
        /// <param name="item"></param>  
        /// <returns></returns>  
        public static T ConvertFromString<T>(this string item)
        {
            if (!string.IsNullOrEmpty(item))
            {
                // Uses the converter registered for T. Null or empty text gives default(T), such
                // as 0 for int, and unparsable text throws from the converter.
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
                return (T)converter.ConvertFromString(item);
            }
            return default(T);
        }

        /// <summary>
        /// 以6位小数为单位
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string ToFormatSecond(this double item)
        {
            // Fixed-point with 6 decimals in the current culture, so 1.5 gives "1.500000".
            return item.ToString("f6");
        }

        /// <summary>
        /// 以8位小数为单位
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string ToFormatMinute(this double item)
        {
            // Fixed-point with 8 decimals: 0.25 gives "0.25000000".
            return item.ToString("f8");
        }

        /// <summary>
        /// 以9位小数为单位
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string ToFormatDegree(this double item)
        {
            // Fixed-point with 9 decimals, rounded at the ninth digit.
            return item.ToString("f9");
        }

        /// <summary>
        /// 以3位小数为单位
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string ToFormatMetre(this double item)
        {
            // Fixed-point with 3 decimals, rounded: 12.34567 gives "12.346".
            return item.ToString("f3");
        }

        /// <summary>
        /// 时间转字符串
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string DTConvertToStr(DateTime? dateTime, string format)
        {
            string result = null;
            // A null value gives null, not an empty string. Otherwise the value is formatted with
            // the given pattern.
            if (dateTime != null)
            {
                result = dateTime?.ToString(format);
            }
            return result;
        }

        /// <summary>
        /// 浮点型转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string DoubConvertToStr(double? value, string format)
        {
            // A null value gives null, and any other value uses the given numeric format string.
            string result = null;
            if (value != null)
            {
                result = value?.ToString(format);
            }
            return result;
        }

        /// <summary>
        /// 整型转字符串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string IntConvertToStr(int? value)
        {
            // A null value gives null, and any other value is formatted with the default format of
            // the current culture.
            string result = null;
            if (value != null)
            {
                result = value?.ToString();
            }
            return result;
        }

        /// <summary>
        /// 根据长度对字符串进行截取
        /// </summary>
        /// <param name="str"></param>
        /// <param name="limitLength"></param>
        /// <param name="isCenterEllipsis"></param>
        /// <returns></returns>
        public static string FormatString(string str, int limitLength, bool isCenterEllipsis)
        {
            // Whether to cut is decided by the byte count under Encoding.Default, and a null str
            // throws there. The cut itself counts one unit per char below 255 and two for any
            // other char.
            StringBuilder sb = new StringBuilder();
            //判断字符串长度
            int byteLength = Encoding.Default.GetByteCount(str);//获取的是按照Default编码方式的字符串长度
            //转成数组
            char[] c = str.ToCharArray();
            //开始判断
            if (byteLength > limitLength)
            {
                // Running width of the characters kept so far, reused for the head and then for
                // the tail.
                int strLength = 0;//新字符串的长度     
                if (isCenterEllipsis)
                {
                    //拼接前半部分
                    int halfLength = limitLength / 2 - 1;
                    // The head keeps chars until its width reaches limitLength/2 − 1. Because the
                    // check runs before adding, a two-unit char can take it one unit over. With
                    // limit 10 the head width is 4.
                    for (int i = 0; i < c.Length; i++)
                    {
                        //标记为符合数组长度
                        if (strLength >= halfLength)
                        {
                            break;
                        }

                        //如果字符码小于255
                        if (c[i] < 255)
                        {
                            //占一个字节，凡是汉字，或全角字符都是占两个字节
                            strLength += 1;
                        }
                        else
                        {
                            strLength += 2;
                        }
                        //将字符添加，放在数组中，循环添加
                        sb.Append(c[i]);
                    }
                    sb.Append("...");

                    //拼接后半部分
                    int newHalfLength = limitLength - halfLength;
                    // The width is reset so the tail is measured on its own.
                    strLength = 0;
                    List<string> listChar = new List<string>();
                    // The tail is collected from the end until its width reaches limitLength −
                    // halfLength, then the loop below reverses it into reading order. Example:
                    // "abcdefghijklmno" with limit 10 gives head "abcd", tail "jklmno" and the
                    // result "abcd...jklmno".
                    for (int i = c.Length - 1; i >= 0; i--)
                    {
                        if (strLength >= newHalfLength)
                        {
                            break;
                        }
                        if (c[i] < 255)
                        {
                            //0<的ASCII码值<=255
                            strLength += 1;
                        }
                        else
                        {
                            strLength += 2;
                        }
                        listChar.Add(c[i] + "");
                    }
                    for (int i = listChar.Count - 1; i >= 0; i--)
                    {
                        sb.Append(listChar[i]);
                    }
                }
                else
                {
                    // The end-ellipsis mode keeps chars until their width reaches limitLength − 3
                    // and then appends "...". Example: "abcdefghijklmno" with limit 10 keeps
                    // "abcdefg" and returns "abcdefg...".
                    for (int i = 0; i < c.Length; i++)
                    {
                        //在标记的范围内变更
                        if (strLength >= (limitLength - 3))
                        {
                            break;
                        }
                        //如果字符码小于255
                        if (c[i] < 255)
                        {
                            //占一个字节，凡是汉字，或全角字符都是占两个字节
                            strLength += 1;
                        }
                        else
                        {
                            strLength += 2;
                        }
                        //将字符添加，放在数组中，循环添加
                        sb.Append(c[i]);
                    }
                    //在最后添加"..."表示此字符为一个省略句
                    sb.Append("...");
                }
            }
            else//判断结束，回复
            {
                // A string within the limit comes back unchanged.
                sb.Append(str);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 字符串转base64
        /// </summary>
        /// <param name="str"></param>
        public static string ToBase64(string str)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(str)) return str;
            // Encodes the UTF-8 bytes, so Base64ToString gives back the original text.
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            str = Convert.ToBase64String(bytes);
            return str;
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="base64String"></param>
        /// <returns></returns>
        public static string Base64ToString(string base64String)
        {
            // Invalid Base64 throws FormatException, and null throws ArgumentNullException. Bytes
            // that are not valid UTF-8 decode to replacement characters.
            byte[] arr = Convert.FromBase64String(base64String);
            string result = Encoding.UTF8.GetString(arr);
            return result;
        }

        /// <summary>
        /// 将字典转换为Json对象
        /// </summary>
        /// <param name="dictionary"></param>
        /// <returns></returns>
        public static JObject DictionaryToJsonStr(Dictionary<string, string> dictionary)
        {
            // An empty dictionary gives null instead of an empty object, and a null dictionary
            // throws.
            if (dictionary.Count == 0) return null;
            JObject json = new JObject();
            for (int i = 0; i < dictionary.Count; i++)
            {
                // Each pass lists the dictionary and takes entry i, so properties are added in the
                // dictionary's enumeration order. Dictionary keys are unique, so no property
                // overwrites another.
                json[dictionary.ToList()[i].Key] = dictionary.ToList()[i].Value;
            }
            return json;
        }

        /// <summary> 
        /// ValueBase64解密
        /// </summary> 
        /// <param name="value">要解密的字符串</param> 
        /// <returns>解密后的字符串</returns> 
        public static string UnAesStr(this string value)
        {
            // The key and IV strings come from the project resources. FormatByte turns each into
            // 16 bytes, giving a 128-bit key and a 128-bit IV.
            string strKey = Resource.KeyVal;
            string iv = Resource.ivVal;
            Encoding encoding = Encoding.UTF8;
            byte[] key = FormatByte(strKey, encoding);
            byte[] ivByte = FormatByte(iv, encoding);
            // value must be Base64 ciphertext, and invalid text throws FormatException before any
            // decryption starts.
            byte[] byValue = Convert.FromBase64String(value);
            string str;
            // Rijndael.Create defaults to CBC mode with PKCS7 padding, so a wrong key or damaged
            // ciphertext usually makes FlushFinalBlock throw CryptographicException.
            var Aes = Rijndael.Create();
            using (var mStream = new System.IO.MemoryStream())
            {
                using (var cStream = new CryptoStream(mStream, Aes.CreateDecryptor(key, ivByte), CryptoStreamMode.Write))
                {
                    cStream.Write(byValue, 0, byValue.Length);
                    // FlushFinalBlock must run before mStream is read, because the last block is
                    // only written, with its padding removed, at this point.
                    cStream.FlushFinalBlock();
                    // The decrypted bytes are read as UTF-8 text.
                    str = encoding.GetString(mStream.ToArray());
                }
            }
            Aes.Clear();
            return str;
        }

        /// <summary>
        /// Base64字符串规范
        /// </summary>
        /// <param name="strVal"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private static byte[] FormatByte(this string strVal, Encoding encoding)
        {
            // The string is Base64-encoded, cut to its first 16 characters and upper-cased. Base64
            // output is ASCII, so the result is exactly 16 bytes. Input whose UTF-8 form is under
            // 10 bytes encodes to fewer than 16 characters and makes Substring throw
            // ArgumentOutOfRangeException.
            return encoding.GetBytes((strVal.Base64()).Substring(0, 16).ToUpper());
        }

        /// <summary>
        /// 字符串transBase64
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Base64(this string value)
        {
            // Gives the same UTF-8 Base64 text as ToBase64, but a null value throws instead of
            // being returned.
            byte[] transBytes = Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(transBytes, 0, transBytes.Length);
        }

        /// <summary>
        /// 文本按字节数进行截取
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string ToBytelimitedStr(this string value, int length)
        {
            // Null or empty text, or a limit of 0 or less, gives an empty string.
            if (string.IsNullOrEmpty(value) || length <= 0)
                return string.Empty;

            var byteCount = 0;
            var subStrLength = 0;
            foreach (var c in value)
            {
                // Each char is measured on its own. ASCII counts 1 byte and most CJK chars 3, and
                // each half of a surrogate pair also counts 3 because it is encoded alone as a
                // replacement char.
                var currentCharByteCount = Encoding.UTF8.GetByteCount(new[] { c });
                // Stops at the first char that would pass the limit, so the kept prefix never
                // exceeds length by this measure. For example, "a中b" with length 3 gives "a",
                // because 1 + 3 > 3.
                if (byteCount + currentCharByteCount > length)
                    break;
                byteCount += currentCharByteCount;
                subStrLength++;
            }

            return value.Substring(0, subStrLength);
        }
    }
}
