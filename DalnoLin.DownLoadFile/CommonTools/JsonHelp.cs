/*
 * Static helpers that save and load objects as UTF-8 JSON files through Newtonsoft.Json, and save
 * and load lists of lines as text files in the system default encoding. Readjson reads a file's
 * bytes and passes the text to JsonToObject, while Writejson serializes through ObjectToJson
 * before writing. Both writers delete any existing target first, create a missing parent
 * directory, and report an exception as false rather than throwing.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DalnoLin.CommonTools
{
    public class JsonHelp
    {
        /// <summary>
        /// Json文件读取
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonfile"></param>
        /// <returns></returns>
        public static T Readjson<T>(string jsonfile)
        {
            string jsondata = "";
            // A missing file leaves jsondata empty, so the result is default(T), such as null for
            // a class or 0 for int.
            if (File.Exists(jsonfile))
            {
                using (FileStream fs = File.OpenRead(jsonfile))
                {
                    // The whole file goes into one buffer sized to the stream length, then is
                    // decoded as UTF-8.
                    byte[] data = new byte[fs.Length];
                    fs.Read(data, 0, data.Length);
                    jsondata = Encoding.UTF8.GetString(data);
                }
            }
            return JsonToObject<T>(jsondata);
        }

        /// <summary>
        /// Json文件输出
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="jsonfile"></param>
        /// <returns></returns>
        public static bool Writejson(object obj, string jsonfile)
        {
            try
            {
                // The old file is removed before the directory check and serialization, so a later
                // failure leaves no file at all.
                if (File.Exists(jsonfile))
                {
                    File.Delete(jsonfile);
                }

                // The folder part is found by cutting everything after the last slash or
                // backslash: for "out/cfg.json", LastIndexOfAny gives 3, Substring(4) is
                // "cfg.json", and the result is "out/". A bare "cfg.json" gives index -1 + 1 = 0
                // and an empty path, so no folder is created.
                string filepath = jsonfile.Replace(jsonfile.Substring(jsonfile.LastIndexOfAny(new[] { '\\', '/' }) + 1), "");
                if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                // A null obj yields a null string, so GetBytes throws and the method returns
                // false.
                var str = ObjectToJson(obj);
                byte[] buffer = Encoding.UTF8.GetBytes(str);
                using (FileStream fs = File.Create(jsonfile))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 写入txt文件
        /// </summary>
        /// <param name="txts"></param>
        /// <param name="jsonfile"></param>
        /// <returns></returns>
        public static bool WriteText(List<string> txts, string jsonfile)
        {
            try
            {
                if (File.Exists(jsonfile))
                {
                    File.Delete(jsonfile);
                }

                // A bare file name gives an empty directory name, which skips directory creation.
                string filepath = Path.GetDirectoryName(jsonfile);
                if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                using (FileStream fs = File.Create(jsonfile))
                {
                    // ReadText uses the same Encoding.Default, so lines written here read back
                    // with the same decoding.
                    using (StreamWriter writer = new StreamWriter(fs, Encoding.Default))
                    {
                        foreach (var text in txts)
                        {
                            writer.WriteLine(text);
                        }
                    }

                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 读取Text文件
        /// </summary>
        /// <param name="jsonfile"></param>
        /// <returns></returns>
        public static List<string> ReadText(string jsonfile)
        {
            List<string> texts = new List<string>();
            try
            {
                if (File.Exists(jsonfile))
                {
                    using (StreamReader reader = new StreamReader(jsonfile, Encoding.Default))
                    {
                        // Peek returns -1 at the end of the stream, which ends the loop.
                        while (reader.Peek() > 0)
                        {
                            var text = reader.ReadLine();
                            texts.Add(text);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // On a read error, any lines already collected are returned instead of an
                // exception.
                return texts;
            }

            return texts;
        }

        /// <summary>
        /// json文本转对象,要转换的对象类型
        /// </summary>
        public static T JsonToObject<T>(String json)
        {
            // Null or empty text returns default(T) without calling the deserializer.
            if (string.IsNullOrEmpty(json))
            {
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(json);
        }

        /// <summary>
        /// 对象转json文本
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJson(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            return JsonConvert.SerializeObject(obj);
        }
    }
}
