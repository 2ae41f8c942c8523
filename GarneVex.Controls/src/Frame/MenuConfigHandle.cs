/*
 * Loads the menu configuration from an XML file into a FrameElement and serves its ribbon,
 * context-menu and back-stage sections. The parameterless constructor reads the configured menu
 * path through the decrypting ReadConfig, while the path constructor reads the file as plain XML
 * through ReadConfigWithoutDec; both keep the path for Save and SaveWithoutDec. Loading takes the
 * second child node of the parsed document as the root and deserializes it. Any failure leaves the
 * loaded element null, and the Analysis methods then return empty sections instead.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Collections.Generic;
using GarneVex.CommonTools;
using GarneVex.CommonTools.DecEncry;
using GarneVex.CommonTools.StopWatch;
using GarneVex.CommonTools.Xml;
using GarneVex.Core;
using GarneVex.Frame.Entity.Config.Menu;

namespace GarneVex.Frame
{
    /// <summary>
    /// 菜单配置信息管理类
    /// </summary>
    public class MenuConfigHandle : IConfigHandle
    {
        /// <summary>
        /// 菜单配置信息根节点对象
        /// </summary>
        private FrameElement element;

        /// <summary>
        /// 菜单配置信息解析后的对象
        /// </summary>
        public IElement FrameConfig
        {
            get
            {

                // Null until a read succeeds; a failed or missing read keeps the previous value.
                return element;
            }
        }

        /// <summary>
        /// 菜单配置文件默认的路径
        /// </summary>
        private string defaultXmlPath = "";

        public MenuConfigHandle()
        {
            // The path is stored before reading, so Save writes back to the same file.
            string menuConfig =ConfigPath.ConifgMenuFilePath;
            this.defaultXmlPath = menuConfig;
            ReadConfig(menuConfig);
        }

        public MenuConfigHandle(string fullPathName)
        {
            this.defaultXmlPath = fullPathName;
            ReadConfigWithoutDec(fullPathName);
        }
        /// <summary>
        /// 读取带区配置并进行解析
        /// </summary>
        /// <param name="fullPathName">配置xml文件</param>
        public void ReadConfig(string fullPathName)
        {
            // A missing file is only logged at debug level, and element stays as it was, which is
            // null for a new handler.
            if (!File.Exists(fullPathName))
            {
                VelviVio.Instance.LogManager.Logger.Debug($"启动耗时-菜单配置不存在，{fullPathName}");
                return;
            }
            var logger = VelviVio.Instance.LogManager.Logger;
            // TimeFactory measures each phase, so the debug log records the read-decrypt-parse
            // time and the deserialization time separately.
            var t = TimeFactory.StartNew();
            XmlNode root = GetRootNode(fullPathName);   //获取菜单的根节点元素
            logger.Debug($"启动耗时-菜单GetRootNode(读文件+解密+LoadXml)，{t.GetMillisecondStop()}ms");
            if (root != null)
            {
                t = TimeFactory.StartNew();
                // The root XML length is logged together with the deserialization time; a null
                // OuterXml counts as 0.
                int xmlLength = root.OuterXml?.Length ?? 0;
                FrameElement frameElement = XmlHelper.DeserializeFromXml<FrameElement>(root.OuterXml);    //使用XmlHelper.DeserializeFromXml通过createNavigator()方式将其转化为PluginRibbon对象
                logger.Debug($"启动耗时-菜单反序列化(FrameElement)，{t.GetMillisecondStop()}ms，xml长度={xmlLength}");
                // A null deserialization result keeps the previous element.
                if (frameElement != null)
                {
                    element = frameElement;
                }
            }
        }
        /// <summary>
        /// 读取带区配置并进行解析
        /// </summary>
        /// <param name="fullPathName">配置xml文件</param>
        public void ReadConfigWithoutDec(string fullPathName)
        {
            // Follows the same flow as ReadConfig without decryption or timing logs; a missing
            // file is ignored silently.
            if (File.Exists(fullPathName))
            {
                XmlNode root = GetRootNodeWithoutDec(fullPathName);   //获取菜单的根节点元素
                if (root != null)
                {
                    FrameElement frameElement = XmlHelper.DeserializeFromXml<FrameElement>(root.OuterXml);    //使用XmlHelper.DeserializeFromXml通过createNavigator()方式将其转化为PluginRibbon对象
                    if (frameElement != null)
                    {
                        element = frameElement;
                    }

                }
            }
        }

        /// <summary>
        /// 分析Ribbon配置文件
        /// </summary>
        public IElement AnalysisRibbonConfig()
        {
            // A missing Ribbon section, or no loaded configuration, yields a new empty
            // PluginRibbon, so callers always get a non-null element.
            var ribbon = element?.Ribbon ??new PluginRibbon();
            {
                if (ribbon!=null)
                {
                    // InitChildElement makes sure the child list exists before callers add to it;
                    // ParentElement is then set even when element is null.
                    ribbon.InitChildElement();
                }
                ribbon.ParentElement = element;
                return ribbon;
            }
        }
        /// <summary>
        /// 合并相同的PluginPage
        /// </summary>
        /// <param name="tabs"></param>
        /// <returns></returns>
        private List<PluginPage> MergeIdenticalPluginPage(List<PluginPage> tabs)
        {
            List<PluginPage> pages = new List<PluginPage>();
            // Pages are visited from highest Index down, so among pages with the same Name the one
            // with the highest Index survives and the others' groups are appended to it; e.g.
            // A(2), B(1), A(0) yields A(2) holding both sets of A groups, then B. The surviving
            // input page objects are modified in place.
            foreach (var item in tabs.OrderByDescending(o => o.Index))
            {
                var page = pages.Where(o => o.Name == item.Name).FirstOrDefault();
                if (page == null)
                {
                    pages.Add(item);
                    continue;
                }
                page.Group.AddRange(item.Group);
            }
            MergeIdenticalPluginGroup(pages);
            return pages;
        }
        /// <summary>
        /// 合并相同的PluginGroup
        /// </summary>
        /// <param name="pages"></param>
        private void MergeIdenticalPluginGroup(List<PluginPage> pages)
        {
            foreach (var tab in pages)
            {
                List<PluginGroup> lists = new List<PluginGroup>();
                foreach (var group in tab.Group)
                {
                    // Within a page, the first group of each Name is kept, and later groups with
                    // that Name contribute only their DropDown and Button lists, which are
                    // appended to the kept group's lists, creating those lists first when they are
                    // null.
                    var item = lists.Where(o => o.Name == group.Name).FirstOrDefault();
                    if (item == null)
                    {
                        lists.Add(group);
                        continue;
                    }
                    if (group.DropDown != null)
                    {
                        if (item.DropDown == null)
                        {
                            item.DropDown = new List<PluginDropDown>();
                        }
                        item.DropDown.AddRange(group.DropDown);
                    }
                    if (group.Button != null)
                    {
                        if (item.Button == null)
                        {
                            item.Button = new List<PluginButton>();
                        }
                        item.Button.AddRange(group.Button);
                    }
                }
                // The merged list replaces the page's Group list, so the duplicate group objects
                // drop out of it.
                tab.Group = lists;
            }

        }
        /// <summary>
        /// 分析所有菜单项
        /// </summary>
        public IElement AnalysisMenuConfig()
        {
            // As with the ribbon, a missing ContextMenu becomes an empty one whose ParentElement
            // points at the loaded root.
            var menu = element?.ContextMenu ?? new ContextMenu();
            {
                if (menu!=null)
                {
                    menu.InitChildElement();
                }
                menu.ParentElement = element;
                return menu;
            }
        }
        /// <summary>
        /// 分析资源中心
        /// </summary>
        public IElement AnalysisBackStageConfig()
        {
            // BackStage gets the same fallback: a new empty section when it is absent.
            var bs = element?.BackStage ??new Entity.Config.BackStage.BackStage();
            {
                if (bs!=null)
                {
                    bs.InitChildElement();
                }
                bs.ParentElement = element;
                return bs;
            }
        }
        /// <summary>
        /// 获取配置的根节点元素
        /// 从此处进入加工厂，注意解密原始文本进行解析
        /// </summary>
        /// <param name="xmlFile">配置的XML文件的路径</param>
        /// <returns>返回配置的根节点元素</returns>
        private XmlNode GetRootNode(string xmlFile)
        {
            XmlNode root = null;
            try
            {
                //将文件放入xml doc对象内存中
                var logger = VelviVio.Instance.LogManager.Logger;
                Stopwatch sw = Stopwatch.StartNew();
                // The path goes through PathWrap.GetFullPathName before reading, and the file text
                // is passed to DecText before parsing.
                string menuConfigFile = PathWrap.GetFullPathName(xmlFile);
                string encXmlStr = FileHelper.ReadFileToStr(menuConfigFile);
                logger.Debug($"启动耗时-菜单读文件，{sw.ElapsedMilliseconds}ms，文件={menuConfigFile}，长度={encXmlStr?.Length ?? 0}");
                sw.Restart();
                string xmlStr = DecEncryHelp.DecText(encXmlStr);    //这里对配置文件进行了解密操作
                logger.Debug($"启动耗时-菜单解密，{sw.ElapsedMilliseconds}ms，解密后长度={xmlStr?.Length ?? 0}");
                sw.Restart();
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlStr);
                // Index 1 is taken as the root element, which relies on exactly one node, such as
                // the XML declaration, coming before it.
                root = xmlDoc.ChildNodes[1];
                logger.Debug($"启动耗时-菜单LoadXml，{sw.ElapsedMilliseconds}ms");
            }
            catch (Exception ex)
            {
                // Any exception while reading, decrypting or parsing is logged and becomes a null
                // root, so ReadConfig leaves element unchanged.
                VelviVio.Instance.LogManager.Logger.Error("读取菜单根节点有误", ex);

                root = null;
            }
            return root;
        }

        private XmlNode GetRootNodeWithoutDec(string xmlFile)
        {
            XmlNode root = null;
            try
            {
                //将文件放入xml doc对象内存中
                XmlDocument xmlDoc = new XmlDocument();
                string menuConfigFile = PathWrap.GetFullPathName(xmlFile);
                string xmlStr = FileHelper.ReadFileToStr(menuConfigFile);
                xmlDoc.LoadXml(xmlStr);
                root = xmlDoc.ChildNodes[1];
            }
            catch (Exception)
            {
                // Unlike GetRootNode, this method swallows failures without logging them.
                root = null;
            }
            return root;
        }

        public IElement AnalysisConfig()
        {
            // Returns the root itself, or null when nothing was loaded.
            return element;
        }

        public void Save()
        {
            // Serializes the whole root, passes it through EncodeText and overwrites the file at
            // the path given at construction; ReadConfig applies DecText when it reads such a
            // file.
            string xml = XmlHelper.SerializerFromObject<FrameElement>(element);
            string newXml = DecEncryHelp.EncodeText(xml);   //编码xml对象数据
            FileHelper.WriteStrToFile(defaultXmlPath, newXml);   //把新配置信息填入默认的菜单配置文件
        }

        public void SaveWithoutDec()
        {
            // Nothing is written when no configuration was loaded; otherwise the XML is written as
            // plain text, the form ReadConfigWithoutDec reads.
            if (element!=null)
            {
                string xml = XmlHelper.SerializerFromObject<FrameElement>(element);
                FileHelper.WriteStrToFile(defaultXmlPath, xml);
            }           
        }
    }
}
