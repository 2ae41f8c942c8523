/*
 * Loads an XML document, picks a root node, and binds child nodes whose key attribute matches a
 * registered key to the XmlConfigNode entries in projectConfigs. Entries must be registered with
 * RegisterConfig before an open, because binding happens only during open. Each open raises
 * BeforeOpenXml, replaces the document, then InitXml hands every entry the root and document and
 * runs its function. GetXml has each entry update before returning the root's inner XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace GarneVex.CommonTools.Xml
{
    // 通过app.config的方式来手动管理配置信息
    public class XmlNodeMgr
    {
        public event EventHandler BeforeOpenXml;
        public XmlDocument XmlDoc { get; private set; }

        public XmlNode RootNode { get; private set; }

        public XmlNodeMgr()
        {
            XmlDoc = new XmlDocument();
        }

        private Dictionary<string, XmlConfigNode> projectConfigs = new Dictionary<string, XmlConfigNode>();
        public void RegisterConfig<T>(string key, Action<XmlConfigNode> action)
        {
            // A duplicate key is ignored, so the first registration's type and callback stay in
            // place.
            if (!projectConfigs.ContainsKey(key))
                projectConfigs.Add(key, new XmlConfigNode { ClassType = typeof(T), Key = key, Function = action });
        }

        /// <summary>
        /// Subscribers to BeforeOpenXml are notified before the document is replaced, so they can
        /// still read the old contents.
        /// </summary>
        public void OpenXml(string xml, string targetName, int index = 0)
        {
            BeforeOpenXml?.Invoke(this, new EventArgs());
            XmlDoc.LoadXml(xml);
            // Item returns null when fewer than index+1 elements have that name, for example index
            // 2 with two matches; InitXml then binds no nodes but still runs every callback.
            RootNode = XmlDoc.GetElementsByTagName(targetName).Item(index);
            InitXml();
        }

        public void OpenXml(string xml)
        {
            BeforeOpenXml?.Invoke(this, new EventArgs());
            XmlDoc.LoadXml(xml);
            // DocumentElement skips any XML declaration or comment before the root element.
            RootNode = XmlDoc.DocumentElement;
            InitXml();
        }

        public void OpenXmlUrl(string url, string targetName, int index = 0)
        {
            BeforeOpenXml?.Invoke(this, new EventArgs());
            XmlDoc.Load(url);
            RootNode = XmlDoc.GetElementsByTagName(targetName).Item(index);
            InitXml();
        }


        /// <summary>
        /// Unlike XmlConfigNodeMgr, only keys registered beforehand are bound, and every entry's
        /// function runs on each open whatever its ClassType.
        /// </summary>
        private void InitXml()
        {
            var nodes = RootNode?.ChildNodes;
            if (nodes != null)
            {
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];

                    // Text or comment children have null Attributes and are skipped.
                    string key = node.Attributes?["key"]?.Value;
                    if (!string.IsNullOrEmpty(key) && projectConfigs.ContainsKey(key))
                    {
                        // A later child with the same key overwrites this binding, and a binding
                        // from an earlier open stays if the new document lacks the key.
                        projectConfigs[key].Node = node;
                    }
                }
            }

            // 运行一次回调，加载配置
            foreach (var kv in projectConfigs)
            {
                XmlConfigNode item = kv.Value;
                item.ParentNode = RootNode;
                item.XmlDoc = XmlDoc;
                item.ExcuteFunction();
            }
        }

        public T GetRootEntity<T>()
        {
            // A failed deserialization also gives default(T), because XmlHelper catches it.
            if (RootNode != null) return XmlHelper.DeserializeFromXml<T>(RootNode.OuterXml);
            else return default(T);
        }

        public string GetXml()
        {
            //更新所有xml
            foreach (var kv in projectConfigs)
            {
                XmlConfigNode item = kv.Value;
                // All updates finish before the inner XML is read; the root element's own tag is
                // left out of the result.
                item.UpdateXml();
            }

            //获取根节点
            return RootNode.InnerXml;
        }
    }
}
