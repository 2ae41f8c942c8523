/*
 * Reads and writes objects as UTF-8 JSON files through Newtonsoft.Json, optionally passing the
 * text through DecEncryHelp, and reads and writes plain text files as lists of lines. The read
 * methods load the whole file into one string and hand it to JsonToObject, which turns empty or
 * unparsable text into default(T). The write methods delete any existing file, create a missing
 * parent directory, serialize with ObjectToJson and write the bytes. Most methods catch every
 * exception and report failure only as default(T), false or a partial list; ReadjsonDec and
 * JsonExt.ToJson let exceptions reach the caller. JsonExt offers similar conversions as extension
 * methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using GarneVex.CommonTools.DecEncry;

namespace GarneVex.CommonTools
{
    /// <summary>
    /// 为了兼容.net2.0
    /// </summary>
    public class JsonHelp
    {
        static JsonHelp()
        {
        }

        /// <summary>
        /// A missing file leaves the text empty, so JsonToObject returns default(T) without
        /// parsing; read errors also yield default(T), so the caller cannot tell a missing file
        /// from an unreadable or malformed one.
        /// </summary>
        public static T Readjson<T>(string jsonfile)
        {
            try
            {
                String jsons = "";
                if (File.Exists(jsonfile))
                {
                    using (FileStream file = File.OpenRead(jsonfile))
                    {
                        // The buffer is sized to the whole file, so the entire file is held in
                        // memory before decoding.
                        byte[] bytes = new byte[file.Length];
                        file.Read(bytes, 0, bytes.Length);
                        jsons = Encoding.UTF8.GetString(bytes);
                    }
                }
                T jsondata = JsonToObject<T>(jsons);
                return jsondata;
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Parses the text as plain JSON first and tries DecEncryHelp.DecText only when that yields
        /// null on non-empty text, so it accepts files from both Writejson and WritejsonEnc. There
        /// is no try block, so exceptions from file access or decryption propagate.
        /// </summary>
        public static T ReadjsonDec<T>(string jsonfile)
        {
            String jsons = "";
            if (File.Exists(jsonfile))
            {
                using (FileStream file = File.OpenRead(jsonfile))
                {
                    byte[] bytes = new byte[file.Length];
                    file.Read(bytes, 0, bytes.Length);
                    jsons = Encoding.UTF8.GetString(bytes);
                }
            }
            T jsondata = JsonToObject<T>(jsons);
            // For a non-nullable value type T, jsondata is never null, so the decryption step only
            // runs for reference or nullable types.
            if (null == jsondata && !string.IsNullOrEmpty(jsons))
            {
                var decText = DecEncryHelp.DecText(jsons);
                jsondata = JsonToObject<T>(decText);
            }
            return jsondata;
        }

        /// <summary>
        /// Returns true only when every step succeeds. The old file is deleted first, so a later
        /// failure leaves no file; for example, a null obj makes ObjectToJson return null, GetBytes
        /// then throws, and the method returns false after the deletion.
        /// </summary>
        public static bool Writejson(object obj, string jsonfile)
        {
            try
            {
                if (File.Exists(jsonfile))
                {
                    File.Delete(jsonfile);
                }
                // Takes everything up to the last separator; Replace removes every occurrence of
                // the file name, not only the trailing one.
                string filepath = jsonfile.Replace(jsonfile.Substring(jsonfile.LastIndexOfAny(new[] { '\\', '/' }) + 1), "");
                // For a bare name such as "a.json", LastIndexOfAny returns -1, Substring(0) is the
                // whole name, filepath becomes empty, and no directory is created, so the file
                // lands in the current directory.
                if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                string json = ObjectToJson(obj);
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                //创建一个新文件
                using (FileStream file = File.Create(jsonfile))
                {
                    //写数据到新创建的文件
                    file.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same sequence as Writejson, except the serialized text goes through
        /// DecEncryHelp.EncodeText before UTF-8 encoding; ReadjsonDec is the matching reader.
        /// </summary>
        public static bool WritejsonEnc(object obj, string jsonfile)
        {
            try
            {
                if (File.Exists(jsonfile))
                {
                    File.Delete(jsonfile);
                }
                string filepath = jsonfile.Replace(jsonfile.Substring(jsonfile.LastIndexOfAny(new[] { '\\', '/' }) + 1), "");
                if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                string json = ObjectToJson(obj);
                string encText = DecEncryHelp.EncodeText(json);
                byte[] bytes = Encoding.UTF8.GetBytes(encText);
                //创建一个新文件
                using (FileStream file = File.Create(jsonfile))
                {
                    //写数据到新创建的文件
                    file.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes each string on its own line using Encoding.Default. A null list throws inside the
        /// loop after File.Create, leaving an empty file and returning false.
        /// </summary>
        public static bool WriteText(List<string> txts, string jsonfile)
        {
            try
            {
                if (File.Exists(jsonfile))
                {
                    File.Delete(jsonfile);
                }
                // Path.GetDirectoryName returns an empty string for a bare file name, which skips
                // directory creation.
                string filepath = Path.GetDirectoryName(jsonfile);
                if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                using (FileStream fs = File.Create(jsonfile))
                {
                    // Disposing the writer flushes it and closes the underlying file stream.
                    using (var stream = new StreamWriter(fs, Encoding.Default))
                    {
                        foreach (var item in txts)
                        {
                            stream.WriteLine(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty list for a missing file; on a read error it returns the lines collected
        /// so far. It reads with Encoding.Default, the same encoding WriteText uses.
        /// </summary>
        public static List<string> ReadText(string jsonfile)
        {
            List<string> rets = new List<string>();
            try
            {
                if (File.Exists(jsonfile))
                {
                    using (StreamReader stream = new StreamReader(jsonfile, Encoding.Default))
                    {
                        // Peek returns -1 at the end of the stream, which ends the loop.
                        while (stream.Peek() > 0)
                        {
                            string txt = stream.ReadLine();
                            rets.Add(txt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return rets;
            }
            return rets;
        }

        /// <summary>
        /// Same as the other overload but decodes with the caller's encoding, which must match how
        /// the file was written.
        /// </summary>
        public static List<string> ReadText(string jsonfile, Encoding encoding)
        {
            List<string> rets = new List<string>();
            try
            {
                if (File.Exists(jsonfile))
                {
                    using (StreamReader stream = new StreamReader(jsonfile, encoding))
                    {
                        while (stream.Peek() > 0)
                        {
                            string txt = stream.ReadLine();
                            rets.Add(txt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return rets;
            }
            return rets;
        }

        /// <summary>
        /// Null or empty text returns default(T) without calling the deserializer, and any parse
        /// error also returns default(T), which for a value type is its zero value.
        /// </summary>
        public static T JsonToObject<T>(string json)
        {
            try
            {
                if (String.IsNullOrEmpty(json))
                    return default(T);
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception e1)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Returns null both for a null obj and for a serialization failure, so callers that encode
        /// the result must be ready for null.
        /// </summary>
        public static string ObjectToJson(object obj)
        {
            try
            {
                if (obj == null) return null;
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception e1)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Extension forms of the conversions: ToJson does not catch serialization exceptions, while
    /// ToObject turns any exception into default(T).
    /// </summary>
    public static class JsonExt
    {
        public static string ToJson(this object o)
        {
            if (o == null) return null;
            return JsonConvert.SerializeObject(o);
        }

        public static T ToObject<T>(this string input)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(input);
            }
            catch (Exception ex)
            {
                return default(T);
            }
        }
    }
}
