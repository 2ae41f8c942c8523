/*
 * Reads a file as GB18030 text, replaces every ampersand with the &amp; entity, and parses the
 * result into an XDocument.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Linq;

namespace GarneVex.CommonTools.Xml
{
    public static class XmlDocumentHelper
    {
        public static XDocument LoadInvalidXml(string filePath)
        {
            // 指定 GB18030 编码读取（兼容中文）
            var content = File.ReadAllText(filePath, Encoding.GetEncoding("GB18030"));

            // 修复特殊字符
            content = FixXmlAmpersand(content);         // 修复 & 符号

            // 解析修复后的内容
            return XDocument.Parse(content);
        }

        /// <summary>
        /// 将 & 替换为 &amp;（XML 标准）
        /// </summary>
        private static string FixXmlAmpersand(string xml)
        {
            // String.Replace changes every occurrence, so "A & B" becomes "A &amp; B".
            return xml.Replace("&", "&amp;");
        }
    }
}
