/*
 * Loads the frame configuration file into a FrameElement, hands out its sections as initialised
 * element trees, and writes it back. The parameterless constructor reads the default menu path
 * with ReadConfig, which passes the file text through DecEncryHelp.DecText before parsing. The
 * path constructor uses ReadConfigWithoutDec on plain XML. Both constructors keep the path for
 * Save, which encodes with DecEncryHelp.EncodeText, and for SaveWithoutDec, which writes plain
 * XML. Each Analysis method returns one section with its ChildElement tree built and its
 * ParentElement set to the root.
 */
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GarneVex.CommonTools.DecEncry;
using GarneVex.CommonTools.Xml;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Frame.Entity.Config.BackStage;
using DalnoLin.Frame.Entity.Config.HudQuickBar;
using DalnoLin.Frame.Entity.Config.Menu;
using DalnoLin.Controls.Entity.ImageIcon;
using GarneVex.CommonTools;
using NLog;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 菜单栏配置处理类
    /// </summary>
    public class MenuConfigHandle : IConfigHandle
    {
        /// <summary>
        /// Null until a read succeeds; a failed read leaves any earlier value in place.
        /// </summary>
        FrameElement element;

        /// <summary>
        /// 框架配置
        /// </summary>
        public IElement FrameConfig { get { return element; } }

        /// <summary>
        /// Target of both save methods; only the constructors set it, so later ReadConfig calls
        /// with other paths do not change where Save writes.
        /// </summary>
        private string defaultXmlPath = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public MenuConfigHandle()
        {
            var path = ConfigPath.ConifgMenuFilePath;
            defaultXmlPath = path;
            ReadConfig(path);
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public MenuConfigHandle(string fullPathName)
        {
            defaultXmlPath = fullPathName;
            ReadConfigWithoutDec(fullPathName);
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="fullPathName">配置文件(绝对路径)</param>
        public void ReadConfig(string fullPathName)
        {
            // A missing file, an unreadable root or a null deserialization result all leave
            // element unchanged.
            if (System.IO.File.Exists(fullPathName))
            {
                var rootNodr = GetRootNode(fullPathName);
                if (rootNodr != null)
                {
                    var temp = XmlHelper.DeserializeFromXml<FrameElement>(rootNodr.OuterXml);
                    if (temp != null)
                    {
                        element = temp;
                    }
                }
            }
        }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        /// <param name="fullPathName">配置文件(绝对路径)</param>
        public void ReadConfigWithoutDec(string fullPathName)
        {
            if (System.IO.File.Exists(fullPathName))
            {
                var rootNodr = GetRootNodeWithoutDec(fullPathName);
                if (rootNodr != null)
                {
                    var temp = XmlHelper.DeserializeFromXml<FrameElement>(rootNodr.OuterXml);
                    if (temp != null)
                    {
                        element = temp;
                    }
                }
            }
        }
        /// <summary>
        /// 解析ribbon节点
        /// </summary>
        public IElement AnalysisRibbonConfig()
        {
            // Without a loaded configuration or a Ribbon section, an empty PluginRibbon is
            // returned whose ParentElement is null.
            PluginRibbon Ribbon = element?.Ribbon ?? new PluginRibbon();
            Ribbon?.InitChildElement();
            Ribbon.ParentElement = element;
            return Ribbon;
        }
        /// <summary>
        /// tab下属group合并
        /// </summary>
        /// <param name="tabs"></param>
        private List<PluginPage> MergeIdenticalPluginPage(List<PluginPage> tabs)
        {
            var modules = new List<PluginPage>();
            // Walks pages from the highest Index down and keeps the first page seen for each Name,
            // appending the Group lists of later same-named pages to it. For pages A(Index 1),
            // B(2), A(3), the result is A(3) then B(2), with A(3)'s groups followed by A(1)'s.
            foreach (var item in tabs.OrderByDescending(o => o.Index))
            {
                var module = modules.Where(o => o.Name == item.Name).FirstOrDefault();
                if (module == null)
                {
                    modules.Add(item);
                }
                else
                {
                    module.Group.AddRange(item.Group);
                }
            }
            MergeIdenticalPluginGroup(modules);
            return modules;
        }
        /// <summary>
        /// 同tab下重名组合并
        /// </summary>
        private void MergeIdenticalPluginGroup(List<PluginPage> pages)
        {

            // Within each page, groups sharing a Name collapse into the first one. The later
            // groups' DropDown and Button lists are appended to it, creating its lists when they
            // are null, and page.Group is replaced by the first occurrences in their original
            // order. The PluginGroup objects passed in are changed in place.
            foreach (var page in pages)
            {
                var groups = new List<PluginGroup>();
                foreach (var group in page.Group)
                {
                    var module = groups.Where(o => o.Name == group.Name).FirstOrDefault();
                    if (module == null)
                    {
                        module = group;
                        groups.Add(module);
                    }
                    else
                    {
                        if (group.DropDown != null)
                        {
                            if (module.DropDown == null)
                                module.DropDown = new List<PluginDropDown>();
                            module.DropDown.AddRange(group.DropDown);
                        }
                        if (group.Button != null)
                        {
                            if (module.Button == null)
                                module.Button = new List<PluginButton>();
                            module.Button.AddRange(group.Button);
                        }
                    }
                }
                page.Group = groups;
            }
        }
        /// <summary>
        /// 解析右键菜单节点
        /// </summary>
        public IElement AnalysisMenuConfig()
        {
            // Each call runs InitChildElement on the same object, so calling this again appends
            // the context-menu children to ChildElement once more.
            var ContextMenu = element?.ContextMenu ?? new ContextMenu();
            ContextMenu.InitChildElement();
            ContextMenu.ParentElement = element;
            return ContextMenu;
        }
        /// <summary>
        /// 解析右侧导航栏
        /// </summary>
        public IElement AnalysisTabConfig()
        {
            var result = element?.TabManager ?? new TabManager();
            result.InitChildElement();
            result.ParentElement = element;
            return result;
        }
        
        /// <summary>
        /// 解析快捷工具栏
        /// </summary>
        public IElement AnalysisHudQuickBarConfig()
        {
            var hud = element?.HudQuickBar ?? new HudQuickBar();
            hud.InitChildElement();
            hud.ParentElement = element;
            return hud;
        }

        /// <summary>
        /// 解析应用菜单
        /// </summary>
        public IElement AnalysisBackStageConfig()
        {
            var result = element?.BackStage ?? new BackStage();
            result?.InitChildElement();
            result.ParentElement = element;
            return result;
        }
        /// <summary>
        /// 获取xml配置节点
        /// </summary>
        /// <param name="xmlFile"></param>
        private XmlNode GetRootNode(string xmlFile)
        {
            XmlNode root = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // Clearing XmlResolver stops the document from fetching external DTDs or entities
                // while loading.
                doc.XmlResolver = null;
                var fullPath = PathWrap.GetFullPathName(xmlFile);
                var content = FileHelper.ReadFileToStr(fullPath);
                var decText = DecEncryHelp.DecText(content);
                doc.LoadXml(decText);
                // Takes the second top-level node, which is the root element when exactly one
                // node, such as an XML declaration, precedes it.
                root = doc.ChildNodes[1];
            }
            catch (Exception ex)
            {
                // Any failure in reading, transforming or parsing is logged through the shared
                // logger and reported as a null root.
                GarneVex.Instance.LogManager.Logger.Error("读取菜单根节点有误", ex);
                root = null;
            }
            return root;
        }


        /// <summary>
        /// 获取xml配置节点
        /// </summary>
        /// <param name="xmlFile"></param>
        private XmlNode GetRootNodeWithoutDec(string xmlFile)
        {
            XmlNode root = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                var fullPath = PathWrap.GetFullPathName(xmlFile);
                var content = FileHelper.ReadFileToStr(fullPath);
                doc.LoadXml(content);
                root = doc.ChildNodes[1];
            }
            catch (Exception)
            {
                // Unlike GetRootNode, failures here are not logged.
                root = null;
            }
            return root;
        }
        /// <summary>
        /// 获取框架配置
        /// </summary>
        public IElement AnalysisConfig()
        {
            // Returns the root itself with no InitChildElement call; it is null when nothing
            // loaded.
            return element;
        }
        /// <summary>
        /// 加密保存配置
        /// </summary>
        public void Save()
        {
            // Serializes the whole FrameElement, including any sections callers have changed, and
            // overwrites the file at defaultXmlPath.
            var xml = XmlHelper.SerializerFromObject(element);
            var encText = DecEncryHelp.EncodeText(xml);
            FileHelper.WriteStrToFile(defaultXmlPath, encText);
        }
        /// <summary>
        /// 不加密保存配置
        /// </summary>
        public void SaveWithoutDec()
        {
            // Does nothing when no configuration was loaded, so this method never writes an empty
            // file.
            if (element != null)
            {
                var xml = XmlHelper.SerializerFromObject(element);
                FileHelper.WriteStrToFile(defaultXmlPath, xml);
            }
        }
    }
}
