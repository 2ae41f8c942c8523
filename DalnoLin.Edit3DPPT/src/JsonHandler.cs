/*
 * Reads and writes the page list as JSON with Json.NET: JsonToPageInfo loads a whole file into a
 * list of PageInfo, and PageInfoToJson writes such a list back as indented UTF-8 text.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace DalnoLin.Edit3DPPT
{
    /// <summary>
    /// json 操作类
    /// </summary>
    public class JsonHandler
    {
        /// <summary>
        /// json 转 PageInfo
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static List<PageInfo> JsonToPageInfo(string path)
        {
            // Any failure, from a missing file to malformed JSON, returns null instead of
            // throwing, so callers must check for null.
            try
            {
                string json;
                List<PageInfo> pages = new List<PageInfo>();
                StreamReader sr = new StreamReader(path, false);
                json = sr.ReadToEnd().ToString();
                sr.Close();

                pages = JsonConvert.DeserializeObject<List<PageInfo>>(json);
                return pages;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void PageInfoToJson(string path, List<PageInfo> pageInfos)
        {
            //将Model序列化为Json字符串
            string json = JsonConvert.SerializeObject(pageInfos, Formatting.Indented);
            // Unlike the reader, this does not catch write errors, so they reach the caller; an
            // existing file is overwritten.
            File.WriteAllText(path, json, System.Text.Encoding.UTF8);
        }
    }
}
