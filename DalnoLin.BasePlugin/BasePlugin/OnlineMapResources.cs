/*
 * Builds a menu tree of map-layer entries from the GIS data folder and hangs it under the plugin
 * page named "OnlineMapResourcesPlugin". LoadOnlineMapResources finds that page, then walks the
 * folder: each subdirectory becomes a drop-down through DirectoryButtonDropDown, which recurses
 * into nested folders, and each file becomes a button through FileButtonDropDown. GetDirectories
 * and GetFiles set the order, an optional sort.txt in a folder overrides it, and an optional
 * Layers.txt limits which files show.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Frame;


namespace DalnoLin.BasePlugin
{
    public class OnlineMapResources
    {
        private const string LayerConfigName = "Layers.txt";

        /// <summary>
        /// Does nothing if the page is not among the given pages, their children or their
        /// grandchildren.
        /// </summary>
        public static void LoadOnlineMapResources(List<IElement> listPages)
        {
            string pageName = "OnlineMapResourcesPlugin";

            // Only a match at the top level gets a new PluginGroup wrapper; a deeper match
            // receives the entries directly.
            IElement page = listPages.Where(o => o.Name == pageName).FirstOrDefault();
            if (page == null)
            {
                var ip0 = listPages.SelectMany(o => o.ChildElement);
                page = ip0.Where(o => o.Name == pageName).FirstOrDefault();
                if (page == null)
                {
                    var ip1 = ip0.SelectMany(o => o.ChildElement);
                    page = ip1.Where(o => o.Name == pageName).FirstOrDefault();
                    if (page == null)
                        return;
                }
            }
            else
            {
                PluginGroup pluginGroup = new PluginGroup() { ParentElement = page };
                pluginGroup.Name = "OnlineMapResourcesPluginGroup";
                pluginGroup.Caption = page.Caption;
                page.ChildElement.Add(pluginGroup);
                page = pluginGroup;
            }

            if (page != null)
            {
                if (Directory.Exists(ConfigPath.GISDataFilePath))
                {
                    List<string> dirInfoList = GetDirectories(ConfigPath.GISDataFilePath);
                    foreach (var dirInfo in dirInfoList)
                    {
                        if (!Directory.Exists(dirInfo))
                        {
                            continue;
                        }
                        // DirectoryButtonDropDown returns null for a folder with no subfolders and
                        // no files, and that result is added as it is.
                        page.ChildElement.Add(DirectoryButtonDropDown(dirInfo, page));
                    }

                    List<string> fs = GetFiles(ConfigPath.GISDataFilePath);
                    // When Layers.txt yields a non-empty list, only files whose name with
                    // extension appears in it get buttons; an empty or absent list lets every file
                    // through.
                    if (fs.Count > 0)
                    {
                        List<string> fileStrList = new List<string>();
                        string layerConfigPath = Path.Combine(ConfigPath.GISDataFilePath, LayerConfigName);
                        if (File.Exists(layerConfigPath))
                        {
                            fileStrList = JsonHelp.ReadText(layerConfigPath, Encoding.UTF8);
                        }


                        foreach (var fileInfo in fs)
                        {
                            if (fileStrList.Count > 0)
                            {
                                string fileName = Path.GetFileName(fileInfo);
                                if (!fileStrList.Contains(fileName))
                                    continue;
                            }

                            page.ChildElement.Add(FileButtonDropDown(fileInfo, page));
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Returns full subdirectory paths in the default string sort order. If sort.txt exists,
        /// the existing folders it names come first in its line order, followed by the rest in
        /// sorted order. For example, folders A, B and C with sort.txt lines "C" and "A" give C, A,
        /// B.
        /// </summary>
        private static List<string> GetDirectories(string dirPath)
        {
            List<string> files = Directory.GetDirectories(dirPath).ToList();
            files.Sort();
            string sortPath = Path.Combine(dirPath, "sort.txt");
            if (File.Exists(sortPath))
            {
                List<string> sortList = File.ReadAllLines(sortPath).ToList();
                List<string> newList = new List<string>();
                for (int i = 0; i < sortList.Count; i++)
                {
                    // Lines in sort.txt are file names relative to dirPath; lines naming no
                    // existing folder are dropped.
                    string file = Path.Combine(dirPath, sortList[i]);
                    if (Directory.Exists(file))
                        newList.Add(file);
                }

                for (int i = 0; i < files.Count; i++)
                {
                    string file = files[i];
                    if (Directory.Exists(file))
                        if (!sortList.Contains(Path.GetFileName(file)))
                            newList.Add(file);
                }
                files = newList;
            }
            return files;
        }
        /// <summary>
        /// Same ordering as GetDirectories but for files.
        /// </summary>
        private static List<string> GetFiles(string dirPath)
        {
            List<string> files = Directory.GetFiles(dirPath).ToList();
            files.Sort();
            string sortPath = Path.Combine(dirPath, "sort.txt");
            if (File.Exists(sortPath))
            {
                List<string> sortList = File.ReadAllLines(sortPath).ToList();
                List<string> newList = new List<string>();
                for (int i = 0; i < sortList.Count; i++)
                {
                    string file = Path.Combine(dirPath, sortList[i]);
                    if (File.Exists(file))
                        newList.Add(file);
                }

                for (int i = 0; i < files.Count; i++)
                {
                    string file = files[i];
                    if (File.Exists(file))
                        if (!object.Equals(file, sortPath))
                            if (!sortList.Contains(Path.GetFileName(file)))
                                newList.Add(file);
                }
                files = newList;
            }
            return files;
        }
        /// <summary>
        /// Returns null when the folder has neither subfolders nor files. A folder that holds only
        /// .png files still gets a drop-down, even though it has no buttons.
        /// </summary>
        private static PluginDropDown DirectoryButtonDropDown(string dirInfo, IElement xmlParent)
        {
            List<string> dirInfoList = GetDirectories(dirInfo);
            List<string> fileInfoList = GetFiles(dirInfo);
            if (dirInfoList.Count == 0 && fileInfoList.Count == 0)
                return null;

            PluginDropDown pluginDropDown = new PluginDropDown() { ParentElement = xmlParent };
            // The first .png in the folder becomes the drop-down icon.
            pluginDropDown.Image = Directory.GetFiles(dirInfo, "*.png").Length != 0 ? Directory.GetFiles(dirInfo, "*.png")[0] : null;
            pluginDropDown.style = "All";
            // GetFileNameWithoutExtension also cuts a dotted folder name, so "Roads.v2" shows as
            // "Roads".
            pluginDropDown.Caption = Path.GetFileNameWithoutExtension(dirInfo);
            pluginDropDown.Name = dirInfo;
            // From here on, file buttons and nested drop-downs attach to the new drop-down, not to
            // the caller's element.
            xmlParent = pluginDropDown;


            if (fileInfoList.Count > 0)
            {
                List<string> fileStrList = new List<string>();
                string layerConfigPath = Path.Combine(dirInfo, LayerConfigName);
                if (File.Exists(layerConfigPath))
                {
                    fileStrList = JsonHelp.ReadText(layerConfigPath, Encoding.UTF8);
                }

                foreach (var fileInfo in fileInfoList)
                {
                    if (fileStrList.Count > 0)
                    {
                        string fileName = Path.GetFileName(fileInfo);
                        if (!fileStrList.Contains(fileName))
                            continue;
                    }
                    // The check is case-sensitive, so a ".PNG" file still gets a button.
                    if (Path.GetExtension(fileInfo).Equals(".png"))
                        continue;
                    xmlParent.ChildElement.Add(FileButtonDropDown(fileInfo, xmlParent));
                }
            }

            if (dirInfoList.Count > 0)
            {
                foreach (var d in dirInfoList)
                {
                    if (Directory.Exists(d))
                    {
                        // Recursion ends at folders without subfolders. Nested empty folders yield
                        // null children as described above.
                        xmlParent.ChildElement.Add(DirectoryButtonDropDown(d, xmlParent));
                    }
                }
            }
            return pluginDropDown;
        }
        /// <summary>
        /// The caption drops the extension, and Name keeps the full file path. Every button gets
        /// the same ActionKey, so only Name tells the buttons apart.
        /// </summary>
        private static PluginButton FileButtonDropDown(string fileInfo, IElement parentElement)
        {
            PluginButton pluginButton = new PluginButton() { ParentElement = parentElement };
            pluginButton.style = "All";
            pluginButton.Caption = Path.GetFileNameWithoutExtension(fileInfo);
            pluginButton.Name = fileInfo;
            pluginButton.ActionKey = "DalnoLin.BasePlugin.CtrlActions.OnAddOnlineLayerCtrlAction";
            return pluginButton;
        }
    }
}
