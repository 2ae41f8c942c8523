/*
 * Serves as the base for every configuration node. Deserialization fills the properties marked
 * XmlAttribute, and subclass InitChildElement methods build the ParentElement and ChildElement
 * links. CreateControl turns a node into its UI control: ItemControl makes the control lazily
 * through the subclass's CreateItemControl, and CreateControl then copies caption, state, keys,
 * size and the node itself onto it under a static lock. AddElement attaches another node's control
 * beneath this one's, and GetItemStyles maps the style attribute to RibbonItemStyles values.
 */
using DevExpress.XtraBars.Ribbon;
using System.Collections.Generic;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    using DalnoLin.Controls.Entity.ImageIcon;
    using System;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// 配置节点基类
    /// </summary>
    [Serializable]
    public abstract class ElementBase : IElement
    {
        /// <summary>
        /// Defaults to true, as does Enable, so an element without the attribute is shown and
        /// enabled.
        /// </summary>
        [XmlAttribute]
        public bool Visible { get; set; } = true;

        [XmlAttribute]
        public bool Enable { get; set; } = true;

        /// <summary>
        /// Stays Unspecified unless the XML names a BarItemLocation value; CreateControl copies it
        /// to itemLocation.
        /// </summary>
        [XmlAttribute]
        public BarItemLocation Location { get; set; } = BarItemLocation.Unspecified;

        public ElementBase()
        {
            // Subclasses append to this list in InitChildElement and never clear it, so running
            // InitChildElement twice on one node adds each child again.
            ChildElement = new List<IElement>();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Caption { get; set; }

        [XmlAttribute]
        public int Index { get; set; }

        [XmlAttribute]
        public bool Checked { get; set; }

        [XmlAttribute]
        public bool CheckStyle { get; set; }

        [XmlAttribute]
        public bool BeginGroup { get; set; }

        [XmlAttribute]
        public string ActionKey { get; set; }

        [XmlAttribute]
        public string Assembly { get; set; }

        [XmlAttribute]
        public string ClassType { get; set; }

        [XmlAttribute]
        public string Args { get; set; }

        [XmlAttribute]
        public string Tip { get; set; }

        [XmlAttribute]
        public string ShortcutKey { get; set; }

        [XmlAttribute]
        public string TabKey { get; set; }

        [XmlAttribute]
        public string Image { get; set; }

        [XmlAttribute]
        public string GlobeImage { get; set; }

        [XmlAttribute]
        public string style { get; set; }

        private IControl _itemControl;

        [XmlIgnore]
        public IControl ItemControl
        {
            get
            {
                // When CreateItemControl returns null, as FrameElement's does, nothing is cached
                // and every read calls it again.
                if (_itemControl == null)
                {
                    _itemControl = CreateItemControl();
                }
                return _itemControl;
            }
            set
            {
                _itemControl = value;
            }
        }

        [XmlIgnore]
        public IElement ParentElement { get; set; }

        [XmlIgnore]
        public IList<IElement> ChildElement { get; set; }

        [XmlAttribute]
        public int Width { get; set; }

        [XmlAttribute]
        public int Height { get; set; }
        
        private string _xml;

        /// <summary>
        /// Not marked XmlIgnore, so XmlSerializer reads and writes it as an Xml child element.
        /// </summary>
        public string Xml
        {
            get
            {
                return _xml;
            }
            set
            {
                _xml = value;
            }
        }
        /// <summary>
        /// Cuts this node's fragment out of the parent's Xml. Among the elements named by this
        /// type's XmlRoot, it takes the only one, or else the last whose Name attribute equals
        /// Name. If the parent's Xml is empty, the type has no XmlRoot, or nothing matches, _xml
        /// keeps its value. ParentElement must be set before this runs.
        /// </summary>
        private void GetXmlByParentElement()
        {
            string xml = ParentElement.Xml;
            if (!string.IsNullOrEmpty(xml))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.LoadXml(xml);
                var elementKey = GetType().GetCustomAttribute<XmlRootAttribute>()?.ElementName;
                if (!string.IsNullOrEmpty(elementKey))
                {
                    XmlNodeList list = document.GetElementsByTagName(elementKey);
                    if (list.Count > 0)
                    {
                        if (list.Count > 1)
                        {
                            foreach (var item in list)
                            {
                                XmlElement element = (XmlElement)item;
                                var elementName = element.GetAttribute("Name");
                                if (!string.IsNullOrEmpty(elementName) && elementName.Equals(Name))
                                {
                                    _xml = element.OuterXml;
                                }
                            }
                        }
                        else
                        {
                            XmlElement element = (XmlElement)list[0];
                            _xml = element.OuterXml;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Sets the node's parent and builds its control. If a control results, it goes under this
        /// node's control (created lazily), is refreshed and is registered with the shared Instance
        /// through AddControl. The node itself is not added to ChildElement.
        /// </summary>
        public virtual void AddElement(IElement element)
        {
            if(element == null) return;
            element.ParentElement = this;
            var childControl = element.CreateControl();
            if (childControl != null)
            {
                ItemControl?.addChildItem(childControl);
                childControl.refreshStatus();
                GarneVex.Instance.AddControl(childControl);
            }
        }

        /// <summary>
        /// Static, so CreateControl runs one call at a time across all nodes of every type.
        /// </summary>
        private static object createControlLock = new object();

        public virtual IControl CreateControl()
        {
            lock (createControlLock)
            {
                // The getter has already tried to create the control, so this branch runs only
                // when CreateItemControl gave null, and it simply retries.
                if (ItemControl == null)
                {
                    ItemControl = CreateItemControl();
                }
                if (ItemControl != null)
                {
                    ItemControl.itemCaption = Caption;
                    ItemControl.itemVisible = Visible;
                    ItemControl.itemEnable = Enable;
                    ItemControl.itemBeginGroup = BeginGroup;
                    if (Checked)
                        ItemControl.itemChecked = System.Windows.Forms.CheckState.Checked;
                    else if (!Checked)
                        ItemControl.itemChecked = System.Windows.Forms.CheckState.Unchecked;
                    ItemControl.tip = Tip;
                    ItemControl.data = this;
                    ItemControl.Element = this;
                    // An unnamed node gets a new Guid string, so its controlKey changes on every
                    // CreateControl call.
                    ItemControl.controlKey = Name ?? Guid.NewGuid().ToString();
                    ItemControl.index = Index;
                    ItemControl.height = Height;
                    ItemControl.width = Width;
                    ItemControl.actionKey = ActionKey;
                    ItemControl.args = Args;
                    ItemControl.shortcutKey = ShortcutKey;
                    ItemControl.itemLocation = Location;
                    ItemControl.tabKey = TabKey;
                }
            }
            return ItemControl;
        }

        public RibbonItemStyles GetItemStyles()
        {
            // The style is lower-cased first: "Large" and "LARGE" both give Large, while null,
            // empty or unknown text such as "medium" falls through to Default.
            switch (style?.ToLower())
            {
                case "large":
                    return RibbonItemStyles.Large;
                case "smallwithtext":
                    return RibbonItemStyles.SmallWithText;
                case "smallwithouttext":
                    return RibbonItemStyles.SmallWithoutText;
                case "all":
                    return RibbonItemStyles.All;
            }
            return RibbonItemStyles.Default;
        }

        public virtual void InitChildElement()
        {
            if (ChildElement == null)
            {
                ChildElement = new List<IElement>();
            }
        }

        public abstract IControl CreateItemControl();
    }
}
