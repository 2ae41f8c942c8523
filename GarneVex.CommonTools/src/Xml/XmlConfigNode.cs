/*
 * Binds one keyed element of an XmlDocument to a configuration object whose type is only known at
 * runtime. GetObj deserializes the element into Config, or, when there is no element yet, creates
 * one under ParentNode and tags it with a key attribute. UpdateXml goes the other way, serializing
 * Config back into the element's content. ExcuteFunction loads the object before calling the bound
 * callback, and GetConfig<T> returns Config typed.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GarneVex.CommonTools.Xml
{
    /// <summary>
    /// XML的配置对象
    /// </summary>
    public class XmlConfigNode
    {
        public XmlConfigNode()
        {

        }

        /// <summary>
        /// KEY
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 配置对象
        /// </summary>
        public dynamic Config { get; set; }


        /// <summary>
        /// 对象节点
        /// </summary>
        public XmlNode Node { get; set; }
        /// <summary>
        /// 父节点
        /// </summary>
        public XmlNode ParentNode { get; set; }

        /// <summary>
        /// XmlDocument
        /// </summary>
        public XmlDocument XmlDoc { get; set; }

        /// <summary>
        /// 配置对象类型
        /// </summary>
        public Type ClassType { get; set; }

        /// <summary>
        /// 执行方法
        /// </summary>
        public Action<XmlConfigNode> Function { get; set; }

        /// <summary>
        /// 获取配置对象转换为对应类型
        /// </summary>
        /// <returns></returns>
        public object GetObj()
        {
            try
            {
                // With an existing node, Config is rebuilt from its full outer XML as ClassType;
                // without one, a node is created and Config is left as it was, so it may still be
                // null.
                if (Node != null)
                    Config = XmlHelper.DeserializeFromXml(Node.OuterXml, this.ClassType);
                else if (Node == null)
                    AppendNode();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Config;
        }


        /// <summary>
        /// 更新XML
        /// </summary>
        public void UpdateXml()
        {
            try
            {
                //更新配置节点
                if (Config != null)
                {
                    string outer = "";
                    // The serialized text is reparsed so only the content inside its first child
                    // can be copied, leaving the existing element and its key attribute in place.
                    var configStr = XmlHelper.Serialize(Config, true, false);
                    if (!string.IsNullOrEmpty(configStr))
                    {
                        XmlDocument configDoc = new XmlDocument();
                        configDoc.LoadXml(configStr);
                        if (configDoc.ChildNodes.Count > 0)
                        {
                            var tmpNode = configDoc.ChildNodes[0];
                            outer = tmpNode.InnerXml;
                        }
                    }
                    // Node must be set here whenever Config is non-null; if serialization produced
                    // nothing, outer stays empty and the element's content is cleared.
                    Node.InnerXml = outer;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加节点
        /// </summary>
        private void AppendNode()
        {
            // The element name comes from the XmlRoot attribute when the type has one, otherwise
            // the class name, so the node matches what deserialization expects; XmlDoc, ClassType
            // and ParentNode must all be set.
            var nodeName = ClassType.Name;

            var rootAttr = Attribute.GetCustomAttribute(ClassType, typeof(XmlRootAttribute)) as XmlRootAttribute;
            if (rootAttr != null)
            {
                nodeName = rootAttr.ElementName;
            }

            XmlNode configNode = XmlDoc.CreateNode(XmlNodeType.Element, nodeName, "");
            this.Node = InitNode(configNode);
            ParentNode.AppendChild(Node);
        }

        /// <summary>
        /// 对节点进行设置
        /// </summary>
        /// <param name="xmlNode"></param>
        public XmlNode InitNode(XmlNode xmlNode)
        {
            this.Node = xmlNode;
            //配置节点设置key属性
            XmlElement configElement = (XmlElement)Node;
            // The key attribute is how this node is told apart from sibling configuration elements
            // sharing the same name.
            configElement.SetAttribute("key", Key); //在配置节点上设置key的属性
            return Node;
        }

        /// <summary>
        /// 执行绑定方法
        /// </summary>
        /// <exception cref="Exception"></exception>
        public void ExcuteFunction()
        {
            try
            {
                // Loading first means the callback sees a populated Config and an attached Node.
                this.GetObj();
                Function?.Invoke(this);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// 泛型获取对应类型的配置对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetConfig<T>()
        {
            // A null Config or one of another type is replaced by a new instance from T's
            // parameterless constructor, so a previously loaded object of a different type is
            // discarded.
            if (Config == null || !(Config is T))
            {
                Config = (T)Activator.CreateInstance(typeof(T));
                return (T)Config;
            }
            else
            {
                return (T)Config;
            }
        }

    }
}
