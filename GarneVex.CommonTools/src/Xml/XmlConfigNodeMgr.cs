/*
 * Manages one XmlDocument and a dictionary of XmlConfigNode entries keyed by string. Callers
 * register keys with a type and optional callback, then Open (from the file at Path or from an XML
 * string), Create or CreateCache fills the document. Open indexes every child of the chosen root
 * element that has a "key" attribute. After each load, every entry receives the root and the
 * document, and entries with a type run their callback. Save first asks every entry to write
 * itself back into the document, then writes the document out.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GarneVex.CommonTools.Xml
{
    public class XmlConfigNodeMgr
    {
        /// <summary>
        /// Entries survive across Open and Create calls; ResetRegisterNode clears their document,
        /// config and node but keeps the key, type and callback.
        /// </summary>
        private Dictionary<string, XmlConfigNode> projectConfigs = new Dictionary<string, XmlConfigNode>();

        public string Path { get; set; }
        /// <summary>
        /// The element that holds the config nodes; it is null when Open finds no element named
        /// RootName at the requested index.
        /// </summary>
        public XmlNode _rootNode { get; private set; }

        public XmlDocument xml = new XmlDocument();

        public string RootName { get; set; }
        public string Version { get; set; }

        public string Encoding { get; set; }

        public XmlConfigNodeMgr(string path, string rootName, string version, string encoding)
        {
            this.RootName = rootName;
            this.Version = version;
            this.Encoding = encoding;
            this.Path = path;
        }

        public XmlConfigNodeMgr()
        {
        }

        /// <summary>
        /// Loads into a separate local document, so a trial load does not disturb the loaded one;
        /// any load or parse error yields false.
        /// </summary>
        public bool CanLoad(string url)
        {
            try
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(url);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// index counts elements named RootName from 0; an out-of-range index makes Item return
        /// null, so InitConfig finds no children and only the callbacks run.
        /// </summary>
        public void Open(int index)
        {
            ResetRegisterNode();
            xml.Load(Path);
            // GetElementsByTagName searches the whole document, so nested elements with the same
            // name are counted too.
            _rootNode = xml.GetElementsByTagName(RootName).Item(index);
            InitConfig();
        }
        public void Open(string xmlStr)
        {
            ResetRegisterNode();
            xml.LoadXml(xmlStr);
            _rootNode = xml.GetElementsByTagName(RootName).Item(0);
            InitConfig();
        }

        public T GetRootEntity<T>()
        {
            if (_rootNode != null) return XmlHelper.DeserializeFromXml<T>(_rootNode.OuterXml);
            else return default(T);
        }

        private void InitConfig()
        {
            var nodes = _rootNode?.ChildNodes;
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];

                    // Children without a "key" attribute are skipped, including text and comment
                    // nodes, whose Attributes is null.
                    string key = node.Attributes?["key"]?.Value;
                    if (!string.IsNullOrEmpty(key))
                    {
                        // When the file repeats a key, the later node replaces the earlier one.
                        // Keys that were never registered get an entry with no type, which
                        // ExecuteCallBack skips but GetXmlConfig can still return.
                        if (projectConfigs.ContainsKey(key))
                            projectConfigs[key].Node = node;
                        else
                        {
                            projectConfigs.Add(key, new XmlConfigNode { Node = node });
                        }
                    }
                }
            }

            ExecuteCallBack();
        }

        public void Create()
        {
            // Creates or empties the file at Path; the new document only reaches disk when Save is
            // called.
            System.IO.File.Create(Path).Close();
            // Clearing the document first matters, because appending a second declaration or root
            // element to an XmlDocument throws.
            ResetRegisterNode();
            XmlDeclaration xmldecl = xml.CreateXmlDeclaration(Version, Encoding, "");
            xml.AppendChild(xmldecl);

            XmlNode root = xml.CreateNode(XmlNodeType.Element, RootName, "");
            _rootNode = root;
            xml.AppendChild(root);
            ExecuteCallBack();
        }

        /// <summary>
        /// Does the same as Create without touching the file system.
        /// </summary>
        public void CreateCache()
        {
            ResetRegisterNode();
            XmlDeclaration xmldecl = xml.CreateXmlDeclaration(Version, Encoding, "");
            xml.AppendChild(xmldecl);

            XmlNode root = xml.CreateNode(XmlNodeType.Element, RootName, "");
            _rootNode = root;
            xml.AppendChild(root);
            ExecuteCallBack();
        }

        private void ExecuteCallBack()
        {
            // 运行一次回调，加载配置
            foreach (var kv in projectConfigs)
            {
                XmlConfigNode item = kv.Value;
                item.ParentNode = _rootNode;
                item.XmlDoc = xml;
                if (item.ClassType != null)
                    item.ExcuteFunction();
            }
        }
        private void ResetRegisterNode()
        {
            xml.RemoveAll();
            foreach (var kv in projectConfigs)
            {
                XmlConfigNode item = kv.Value;
                // _rootNode still holds the previous root at this point; ExecuteCallBack assigns
                // the new one after loading.
                item.ParentNode = _rootNode;
                item.XmlDoc = null;
                item.Config = null;
                item.Node = null;
            }
        }

        // 这里需要提供配置的实体类型，以及key，key为配置节点的值，可以通过这个值来查询配置信息
        // 如果不注册配置信息，那么将不能通过下面的方式获取外部定义的属性
        public void RegisterConfig<T>(string key, Action<XmlConfigNode> action = null)
        {
            // A key that is already present, whether registered earlier or found by Open, is left
            // unchanged, so a later registration's type and callback are ignored.
            if (!projectConfigs.ContainsKey(key))
                projectConfigs.Add(key, new XmlConfigNode { ClassType = typeof(T), Key = key, Function = action });
        }

        // 自动以类名作为key注册
        public void RegisterConfig<T>(Action<XmlConfigNode> action = null)
        {
            // Uses the simple type name without its namespace, so same-named types from different
            // namespaces share one key.
            string key = typeof(T).Name;
            if (!projectConfigs.ContainsKey(key))
                projectConfigs.Add(key, new XmlConfigNode { ClassType = typeof(T), Key = key, Function = action });
        }

        public T GetXmlConfig<T>(string key)
        {
            if (projectConfigs.ContainsKey(key))
            {
                var item = projectConfigs[key];
                var config = item.Config;

                // 如果首次加载没有加载Class
                if (config == null)
                {
                    // ClassType is overwritten with T before GetObj is called, so an entry found
                    // only in the file can be read as the requested type.
                    item.ClassType = typeof(T);
                    config = item.GetObj();
                }

                // Returns default(T) when the key is missing or the object is not a T.
                if (config is T obj)
                    return obj;
                else
                    return default(T);
            }
            else
                return default(T);
        }

        public XmlConfigNode GetXmlConfig(string key)
        {
            if (projectConfigs.ContainsKey(key))
            {
                return projectConfigs[key];
            }
            else
                return null;
        }
        /// <summary>
        /// 保存配置信息到最初打开的文件
        /// </summary>
        public void Save()
        {
            UpdateXml();
            // GetDirectoryName returns an empty string for a bare file name, so that case skips
            // directory creation and saves relative to the working directory.
            var xmlDir = System.IO.Path.GetDirectoryName(Path);
            if (!string.IsNullOrEmpty(xmlDir) && !System.IO.Directory.Exists(xmlDir))
            {
                System.IO.Directory.CreateDirectory(xmlDir);
            }
            xml.Save(Path);
        }
        /// <summary>
        /// 自定义路径保存
        /// </summary>
        /// <param name="url"></param>
        public void Save(string url)
        {
            // Creates or empties the file before writing; unlike Save(), it does not create a
            // missing parent directory, so File.Create throws in that case.
            System.IO.File.Create(url).Close();
            UpdateXml();
            xml.Save(url);
        }
        /// <summary>
        /// Public so callers can push every entry into the document without saving, for example
        /// before reading xml.OuterXml.
        /// </summary>
        public void UpdateXml()
        {
            foreach (var kv in projectConfigs)
            {
                XmlConfigNode item = kv.Value;
                item.UpdateXml();
            }
        }
    }
}
