/*
 * Describes one configurable UI item (caption, state, VIP level, shortcuts, icons, size) read from
 * XML attributes, and turns it into a control. Subclasses supply CreateItemControl. The
 * ItemControl property creates that control lazily and caches it, and CreateControl copies every
 * configured value onto it under a shared lock. AddElement makes this element the parent of a
 * child, builds the child's control, nests it under this element's control and hands it to
 * VelviVio.Instance for display. Clone rebuilds an element of the same runtime type with its
 * configured values and a recursively cloned child tree, each child pointing back to the new
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.XtraBars.Ribbon;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    /// <summary>
    /// The runtime links (cached control, parent, children) are marked XmlIgnore, so only the
    /// configured values take part in XML serialization.
    /// </summary>
    public abstract class ElementBase : IElement
    {
        /// <summary>
        /// 创建项目对应的控件
        /// </summary>
        public abstract IControl CreateItemControl();

        /// <summary>
        /// An attribute absent from the XML leaves the default of true, so items are shown and
        /// enabled unless the configuration says otherwise.
        /// </summary>
        [XmlAttribute]
        public Boolean Visible { get; set; } = true;

        [XmlAttribute]
        public Boolean Enable { get; set; } = true;

        /// <summary>
        /// Location falls back to Other when the attribute is missing.
        /// </summary>
        [XmlAttribute]
        public BarItemLocation Location { get; set; } = BarItemLocation.Other;

        public ElementBase()
        {
            // ChildElement is XmlIgnore, so deserialization never replaces this list, and Clone
            // can add to the new instance's list at once.
            ChildElement = new List<IElement>();
        }

        /// <summary>
        ///项目的唯一名称
        /// </summary>
        [XmlAttribute]
        public String Name { get; set; }

        /// <summary>
        /// 设置或返回可文本项目的标题。
        /// </summary>
        [XmlAttribute]
        public String Caption { get; set; }

        /// <summary>
        /// 获取或设置命令在其容器中的从零开始的索引。
        /// </summary>
        [XmlAttribute]
        public int Index { get; set; }

        /// <summary>
        /// 当命令代表一个切换执行特定护理进行定义。表示切换按钮的选中或未选中的状态。
        /// </summary>
        [XmlAttribute]
        public Boolean Checked { get; set; }

        /// <summary>
        /// 如果为true，命令表示切换按钮;如果值为false，则命令代表一个按钮。
        /// CommandAttribute.Checked 属性指定是否按下了切换按钮。
        /// </summary>
        [XmlAttribute]
        public Boolean CheckStyle { get; set; }

        /// <summary>
        /// 如果为true，工具栏上就会启动新的一组命令。当添加到工具栏会插入一个分隔符
        /// </summary>
        [XmlAttribute]
        public Boolean BeginGroup { get; set; }

        /// <summary>
        /// 工具命令唯一标识
        /// </summary>
        [XmlAttribute]
        public string ActionKey { get; set; }
		
		/// <summary>
        /// vip类型
        /// </summary>
        [XmlAttribute]
        public string VipType { get; set; }  

        /// <summary>
        /// vip提升信息
        /// </summary>
        [XmlAttribute]
        public string VipMessage { get; set; }


        /// <summary>
        /// Passed unchanged to the control as BuyVipBuriedCode in CreateControl.
        /// </summary>
        [XmlAttribute]
        public string BuyVipBuriedCode { get; set; }

        /// <summary>
        /// 插件dll完整路径
        /// </summary>
        [XmlAttribute]
        public String Assembly { get; set; }

        /// <summary>
        /// 继承ITool接口的类名
        /// </summary>
        [XmlAttribute]
        public string ClassType { get; set; }

        /// <summary>
        /// 传入插件执行入口类中execute()的参数
        /// </summary>
        [XmlAttribute]
        public String Args { get; set; }

        /// <summary>
        /// 获取或当鼠标它们悬停在项目上显示设置框。
        /// </summary>
        [XmlAttribute]
        public String Tip { get; set; }

        /// <summary>
        /// 申报命令的快捷方式
        /// </summary>
        [XmlAttribute]
        public String ShortcutKey { get; set; }

        /// <summary>
        /// 选项卡快捷键
        /// </summary>
        [XmlAttribute]
        public String TabKey { get; set; }

        /// <summary>
        /// 图标（激活）
        /// </summary>
        [XmlAttribute]
        public String ImageEnable { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        [XmlAttribute]
        public String Image { get; set; }

        /// <summary>
        /// 图标（小地球资源市场）
        /// </summary>
        [XmlAttribute]
        public String GlobeImage { get; set; }

        /// <summary>
        /// 图标排列方式
        /// </summary>
        [XmlAttribute]
        public string style { get; set; }



        /// <summary>
        /// 控件
        /// </summary>
        [XmlIgnore]
        private IControl _itemControl;

        /// <summary>
        /// 控件
        /// </summary>
        [XmlIgnore]
        public IControl ItemControl
        {
            // The first read creates the control through the subclass's CreateItemControl and
            // caches it; if that returns null, every later read calls CreateItemControl again.
            get
            {
                if (_itemControl == null)
                {
                    _itemControl = CreateItemControl();
                }

                return _itemControl;
            }
            // Assigning null clears the cache, so the next read creates a fresh control.
            set
            {
                _itemControl = value;
            }
        }

        /// <summary>
        /// 父元素
        /// </summary>
        [XmlIgnore]
        public IElement ParentElement { get; set; }

        /// <summary>
        /// 子元素
        /// </summary>
        [XmlIgnore]
        public IList<IElement> ChildElement { get; set; }

        /// <summary>
        /// 项目宽度
        /// </summary>
        [XmlAttribute]
        public int Width { get; set; }

        /// <summary>
        /// 项目高度
        /// </summary>
        [XmlAttribute]
        public int Height { get; set; }

        /// <summary>
        /// 节点的XML对象
        /// </summary>
        private string _xml;
        /// <summary>
        /// Xml is a plain stored string; GetXmlByParentElement fills it from the parent's XML, or a
        /// caller sets it directly.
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
        /// 根据父节点获取节点xml
        /// </summary>
        private void GetXmlByParentElement()
        {
            // ParentElement must be set before this runs, or this line throws; an empty parent XML
            // leaves _xml unchanged.
            var parentXml = this.ParentElement.Xml;
            if (!string.IsNullOrEmpty(parentXml))
            {
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.LoadXml(parentXml);
                // The tag to search for comes from the XmlRoot attribute on the runtime type; a
                // subclass without that attribute leaves _xml unchanged.
                string Root = this.GetType().GetCustomAttribute<XmlRootAttribute>()?.ElementName;

                if (!string.IsNullOrEmpty(Root))
                {
                    System.Xml.XmlNodeList xmlNodeList = xml.GetElementsByTagName(Root);

                    if (xmlNodeList.Count > 0)
                    {
                        // With several nodes of the tag, the one whose Name attribute equals this
                        // Name is used; if several match, the last in document order wins, and if
                        // none match, _xml keeps its old value.
                        if (xmlNodeList.Count > 1)
                        {

                            foreach (var item in xmlNodeList)
                            {
                                var node = (System.Xml.XmlElement)item;

                                var name = node.GetAttribute("Name");

                                if (!string.IsNullOrEmpty(name) && name.Equals(this.Name))
                                {
                                    _xml = node.OuterXml;
                                }
                            }

                        }
                        else
                        {
                            // A single node of the tag is taken without checking its Name
                            // attribute.
                            System.Xml.XmlElement node = (System.Xml.XmlElement)xmlNodeList[0];
                            _xml = node.OuterXml;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 添加子项目
        /// </summary>
        /// <param name="element">子项目</param>
        public virtual void AddElement(IElement element)
        {
            // A null child is ignored; the element is not appended to ChildElement here, so
            // callers maintain that list themselves.
            if (element == null)
                return;
            //添加父项目应用
            element.ParentElement = this;

            //创建子节点控件
            IControl childControl = element.CreateControl();
            // A child whose CreateControl returns null, such as a FrameElement, gets its parent
            // set but is neither nested nor displayed.
            if (childControl != null)
            {
                //将子节点控件逻辑排布上对应的父节点
                this.ItemControl?.addChildItem(childControl);
                //将子节点控件渲染上UI界面
                VelviVio.Instance.AddControl(childControl);
            }
        }

        /// <summary>
        /// Static, so one lock serializes CreateControl across all element instances and types.
        /// </summary>
        static object obj = new object();

        /// <summary>
        ///根据配置创建控件
        /// </summary>
        /// <returns></returns>
        public virtual IControl CreateControl()
        {
            lock (obj)
            {
                // Reading ItemControl already performs the lazy creation, so this branch repeats
                // CreateItemControl only when the first call gave null; a null result skips all
                // copying and the method returns null.
                if (this.ItemControl == null)
                {
                    this.ItemControl = CreateItemControl();
                }

                if (this.ItemControl != null)
                {
                    // Values are copied on every call, so calling CreateControl again after
                    // changing properties refreshes the same cached control instead of making a
                    // new one.
                    this.ItemControl.itemCaption = Caption; //进行标题赋值
                    this.ItemControl.itemVisible = Visible; //控件显示隐藏赋值
                    this.ItemControl.itemEnable = Enable; //控件可用与不可用赋值
                    this.ItemControl.itemBeginGroup = BeginGroup; //进行分割线赋值
                    //进行是否选中赋值
                        if (Checked)
                            this.ItemControl.itemChecked = CheckState.Checked;
                        else if(!Checked)
                            this.ItemControl.itemChecked = CheckState.Unchecked;

                    this.ItemControl.tip = Tip; //进行提示语赋值
                    // The control holds this element both as data and as Element, so its handlers
                    // can read any configured value.
                    this.ItemControl.data = this; //父级绑定所有数据
                    this.ItemControl.Element = this;
                    // An unnamed element gets a new GUID key on every call, so its key changes
                    // each time CreateControl runs.
                    this.ItemControl.controlKey = Name ?? Guid.NewGuid().ToString();
                    this.ItemControl.index = Index;
                    this.ItemControl.height = Height;
                    this.ItemControl.width = Width;
                    this.ItemControl.actionKey = ActionKey;
                    // The VIP string is converted through GetVip; an unknown or missing value
                    // leaves the control's VipType null.
                    this.ItemControl.VipType = GetVip(VipType);
                    this.ItemControl.args = Args;
                    this.ItemControl.shortcutKey = ShortcutKey;
                    this.ItemControl.itemLocation = this.Location; //该控件位置
                    this.ItemControl.tabKey = TabKey; //tab页快捷键
                    this.ItemControl.VipMessage = VipMessage;
                    this.ItemControl.BuyVipBuriedCode = BuyVipBuriedCode;
                }



            }
            return this.ItemControl;
        }

        /// <summary>
        /// 获取Vip类型
        /// </summary>
        /// <param name="vipType"></param>
        /// <returns></returns>
        private EnumVipType? GetVip(string vipType)
        {
            // Maps the exact strings "0" to "4" onto Member through VipIV, e.g. "2" gives VipII;
            // null, empty or any other text, including " 2", gives null.
            switch (vipType)
            {
                case "0":
                    return EnumVipType.Member;

                case "1":
                    return EnumVipType.VipI;

                case "2":
                    return EnumVipType.VipII;

                case "3":
                    return EnumVipType.VipIII;

                case "4":
                    return EnumVipType.VipIV;

                default:
                    return null;
            }
        }

        public RibbonItemStyles GetItemStyles()
        {
            // Matching ignores case through ToLower, so "Large" or "LARGE" gives Large; a null or
            // unrecognised style gives Default.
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

                default:
                    return RibbonItemStyles.Default;
            }
        }

        /// <summary>
        /// 初始化左右元素
        /// </summary>
        public virtual void InitChildElement()
        {
            // Gives an element whose ChildElement was set to null an empty list; an existing list
            // is kept with its items.
            if (ChildElement == null)
            {
                ChildElement = new List<IElement>();
            }
        }

        /// <summary>
        /// 克隆自身
        /// </summary>
        /// <returns></returns>
        public virtual IElement Clone()
        {
            // Requires a public parameterless constructor on the runtime type; that constructor
            // also supplies the empty ChildElement list filled below.
            ElementBase item = Activator.CreateInstance(this.GetType()) as ElementBase;

            // Only the properties assigned below are copied; the cached control, Xml and
            // ParentElement start fresh on the clone.
            item.ActionKey = this.ActionKey;
            item.Args = this.Args;
            item.Assembly = this.Assembly;
            item.BeginGroup = this.BeginGroup;

            item.Caption = this.Caption;
            item.Checked = this.Checked;
            item.CheckStyle = this.CheckStyle;
            item.ClassType = this.ClassType;
            item.Visible = this.Visible;
            item.Enable = this.Enable;
            item.ImageEnable = this.ImageEnable;
            item.Image = this.Image;
            item.Location = this.Location;
            item.Name = this.Name;
            item.Width = this.Width;
            item.Height = this.Height;
            item.Index = this.Index;
            item.ShortcutKey = this.ShortcutKey;
            item.style = this.style;
            item.TabKey = this.TabKey;
            item.Tip = this.Tip;

            // Throws if ChildElement is null; each child's own Clone result is re-parented to the
            // new item and added to its list.
            foreach (var child in this.ChildElement)
            {
                var childItem = child.Clone();

                

                childItem.ParentElement = item;
                item.ChildElement.Add(childItem);
            }

            return item;
        }
    }
}
