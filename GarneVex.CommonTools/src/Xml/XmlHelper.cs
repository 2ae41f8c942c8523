/*
 * Provides static XmlSerializer helpers that turn strings into objects, turn objects into strings
 * with or without the declaration and namespaces, load every matching file in a folder, and write
 * or read objects as files. The file writers and readers share one static ReaderWriterLockSlim:
 * within the process, a write excludes all other access while reads can overlap. String
 * deserializers swallow errors and return default. The file helpers print errors to the console
 * and return false or default, except the two-argument WriteXml, which throws IOException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace GarneVex.CommonTools.Xml
{
    /// <summary>
    /// XML 操作工具类
    /// <para>
    /// 文件名：XmlHelper.cs<br/>
    /// 描述：包含与XML操作相关的一些重要方法
    /// </para>
    /// </summary>
    public class XmlHelper
    {
        #region <<反序列化Xml为实体类>>

        /// <summary>
        /// 反序列化Xml为实体类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static T DeserializeFromXml<T>(string xml)
        {
            // Any failure, such as malformed XML or a type XmlSerializer cannot handle, returns
            // default(T): null for reference types and zero values for structs.
            try
            {
                using (StringReader sr = new StringReader(xml))
                {
                    // The XmlSerializer(Type) constructor reuses its generated serializer for a
                    // type, so only the first call per type pays the generation cost.
                    XmlSerializer xmldes = new XmlSerializer(typeof(T));
                    return (T)xmldes.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Non-generic form for types known only at run time; any failure returns null.
        /// </summary>
        public static object DeserializeFromXml(string xml, Type type)
        {
            try
            {
                using (StringReader sr = new StringReader(xml))
                {
                    XmlSerializer xmldes = new XmlSerializer(type);
                    object obj = xmldes.Deserialize(sr);
                    return obj;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region <<序列化实体类-根节点不带命名空间>>
        /// <summary>
        /// 序列化实体类-根节点不带命名空间
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string SerializerFromObject<T>(T obj)
        {
            //实例化一个命名空间-目的是为了抑制输出  
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops the serializer from emitting
            // the xmlns:xsi and xmlns:xsd declarations on the root.
            ns.Add("", "");
            string xml = string.Empty;
            //XmlSerializer工具序列化对象  
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (MemoryStream ms = new MemoryStream())
            {
                xmlSerializer.Serialize(ms, obj, ns);
                // The bytes are decoded as UTF-8 to match what the stream overload of Serialize
                // writes by default.
                xml = Encoding.UTF8.GetString(ms.ToArray());
            }
            return xml;
        }

        #endregion

        #region <<实体类序列化XML>>
        /// <summary>  
        /// 实体类序列化XML
        /// </summary>  
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">类型</param>  
        /// <param name="omitXmlDeclaration">是否去掉声明 false</param>
        /// <param name="omitXmlNamespaces">是否去掉xml默认命名空间 false</param>
        /// <returns>返回XML</returns>  
        public static string Serialize<T>(T obj, bool omitXmlDeclaration = false, bool omitXmlNamespaces = false)
        {
            // Writing to a StringBuilder makes the writer treat its output as UTF-16, so a kept
            // declaration reads encoding="utf-16".
            StringBuilder Xml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings //配置XmlWriterSettings
            {
                OmitXmlDeclaration = omitXmlDeclaration,
                ConformanceLevel = ConformanceLevel.Auto,
                Indent = true, NewLineOnAttributes = true,
                WriteEndDocumentOnClose = true
            };
            using (XmlWriter writer = XmlWriter.Create(Xml, settings))
            {
                //去掉xml默认的命名空间
                if (!omitXmlNamespaces)
                {
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    namespaces.Add("", "");
                    // obj.GetType() serializes the run-time type, so a derived object passed as T
                    // is written with its own members and root name; a null obj throws
                    // NullReferenceException.
                    XmlSerializer serializer = new XmlSerializer(obj.GetType());
                    serializer.Serialize(writer, obj, namespaces);
                }
                else
                {
                    XmlSerializer serializer = new XmlSerializer(obj.GetType());
                    serializer.Serialize(writer, obj);
                }
            }
            return Xml.ToString();
        }
        #endregion

        #region <<从指定Xml文件读取内容>>
        /// <summary>
        /// 从指定Xml文件读取内容
        /// </summary>
        /// <param name="fullPathName">Xml文件路劲</param>
        /// <param name="fileType">Xml文件后缀</param>
        /// <returns></returns>
        public List<string> ReadContent(string fullPathName, string fileType = "*.config")
        {
            // Throws when the folder does not exist; Directory.Exists returns false for a null or
            // empty path too.
            if (!Directory.Exists(fullPathName))
            {
                throw new Exception("fullPathName不能为空");
            }
            List<string> XmlStrs = new List<string>();
            //读取指定后缀的xml文件
            string[] allFiles = Directory.GetFiles(fullPathName, fileType, SearchOption.TopDirectoryOnly);
            foreach (string item in allFiles)
            {
                try
                {
                    var doc = new System.Xml.XmlDocument();
                    // One file that fails to load aborts the whole call with that exception, so no
                    // partial list is returned.
                    doc.Load(item);
                    XmlStrs.Add(doc.OuterXml);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return XmlStrs;
        }
        #endregion

        /// <summary>
        /// Xml文件读写器
        /// </summary>
        public static ReaderWriterLockSlim logWriteLock = new ReaderWriterLockSlim();

        #region <<将对象xml写入文件>>
        /// <summary>
        /// 将对象xml写入文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="filePath"></param>
        public static void WriteXml<T>(T obj, string filePath)
        {
            // Turns the false result into an IOException naming the path; the underlying exception
            // was only printed to the console.
            if (!WriteXml<T>(obj, filePath, System.Text.Encoding.UTF8))
                throw new IOException("写入Xml文件失败：" + filePath);
        }
        #endregion
        #region <<将对象xml写入文件>>
        /// <summary>
        /// 将对象xml写入文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="filePath"></param>
        /// <param name="encoding"></param>
        public static bool WriteXml<T>(T obj, string filePath, System.Text.Encoding encoding)
        {
            try
            {
                // The lock is taken inside the try, so the finally block releases it on every
                // path, including the early return for a blank path.
                logWriteLock.EnterWriteLock();
                if (string.IsNullOrWhiteSpace(filePath))
                    return false;
                // append is false, so any existing file content is replaced.
                using (var t = new StreamWriter(filePath, false, encoding))
                {
                    var serializer = new XmlSerializer(obj.GetType());
                    // Serializes the run-time type, as Serialize does.
                    serializer.Serialize(t, obj);
                }
                return true;
            }
            catch (Exception e)
            {
                Console.Write(e);
                return false;
            }
            finally
            {
                logWriteLock.ExitWriteLock();
            }
        }
        #endregion
        #region <<读取xml文件转换为对象>>
        /// <summary>
        /// 读取xml文件转换为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        public static T ReadXml<T>(string filePath)
        {
            return ReadXml<T>(filePath, System.Text.Encoding.UTF8);
        }
        #endregion
        #region <<读取xml文件转换为对象>>
        /// <summary>
        /// 读取xml文件转换为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        /// <param name="encoding"></param>
        public static T ReadXml<T>(string filePath, System.Text.Encoding encoding)
        {
            T obj = default(T);
            try
            {
                logWriteLock.EnterReadLock();
                // A missing file returns default(T) without printing anything.
                if (!File.Exists(filePath)) return obj;
                var serializer = new XmlSerializer(typeof(T));
                using (var t = new StreamReader(filePath, encoding))
                {
                    // Reads as typeof(T), so the file's root element must match T's XML root name;
                    // any error is printed and default(T) returned.
                    return (T)serializer.Deserialize(t);
                }
            }
            catch (Exception e)
            {
                Console.Write(e);
                return obj;
            }
            finally
            {
                logWriteLock.ExitReadLock();
            }
        }
        #endregion

    }
}
