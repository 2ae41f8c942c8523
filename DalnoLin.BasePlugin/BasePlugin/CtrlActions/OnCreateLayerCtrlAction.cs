/*
 * Creates a new, empty KML layer file in the folder beside the current workspace file and adds it
 * to the layer tree, ready to be renamed. Run picks a free file name with GetFileName and chooses
 * the parent node through GetLayerGroup, falling back to the tree root. It empties any file
 * already at that path, adds the file through DefaultDataHandle and saves it, then focuses the new
 * tree node and starts an in-place rename. Visible hides the command on the double-view tree root.
 */
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("创建图层", "创建KML.KMZ,SHP,LGD图层")]
    public class OnCreateLayerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {


                string workPath = Main.WorkSpaceMgr.WorkPath;
                // The folder is the workspace path without its extension, so D:\p\city.ext gives
                // D:\p\city.
                string workFolder = Path.Combine(Path.GetDirectoryName(workPath), Path.GetFileNameWithoutExtension(workPath));
                string name = "新建图层.kml";
                if (Directory.Exists(workFolder))
                {
                    DirectoryInfo direc = new DirectoryInfo(workFolder);
                    List<string> kmlFiles = direc.GetFiles("*.kml").Select(o => o.Name).ToList();
                    if (kmlFiles != null && kmlFiles.Count > 0)
                    {
                        name = GetFileName(1, name, kmlFiles);
                    }
                }
                string fileName = Path.Combine(workFolder, name);

                ITree pNode = null;
                if (data.Length > 0)
                {
                    //使用右键菜单创建图层
                    pNode = data[0] as ITree;
                }
                // A node passed in from a right-click menu is used first; otherwise the nearest
                // layer-group ancestor of the focused node is used.
                if (pNode == null)
                {
                    //使用主菜单创建图层：如果焦点节点是左键菜单定义图层组 使用焦点节点焦点节点，否则使用根节点
                    pNode = GetLayerGroup(TreeView.FocusNode) as ITree;
                    if (pNode == null)
                    {
                        pNode = TreeView.RootLayerNode as ITree;
                    }
                }
                if (File.Exists(fileName))
                {
                    // An existing file at that path is opened, emptied of features, saved and
                    // taken off the globe again, so the layer added next starts empty.
                    var layer = Globe.Globe.Layers.Add(fileName);
                    layer.RemoveAllFeature();
                    layer.Save();
                    Globe.Globe.Layers.Remove(layer);
                }
                var handle = Globe.AddData<DefaultDataHandle>(fileName, pNode, true, false);
                GSOLayer gsolayer = handle.Data as GSOLayer;
                if (gsolayer != null)
                {
                    string _ext = Path.GetExtension(fileName).ToLower();
                    // Only .shp paths get the two attribute fields, fid (Int32) and name (String),
                    // before the layer is saved.
                    if (_ext == ".shp")
                    {
                        GSOFieldAttr attr = new GSOFieldAttr();
                        attr.AllowNull = true;
                        attr.Name = "fid";
                        attr.Type = EnumFieldType.Int32;
                        (gsolayer.Dataset as GSOFeatureDataset).AddField(attr);

                        GSOFieldAttr name_attr = new GSOFieldAttr();
                        name_attr.AllowNull = true;
                        name_attr.Name = "name";
                        name_attr.Type = EnumFieldType.String;
                        (gsolayer.Dataset as GSOFeatureDataset).AddField(name_attr);
                    }
                    gsolayer.SaveAs(fileName);
                }
                // The new node becomes both DestLayerNode and the focused node, then enters rename
                // mode.
                TreeView.DestLayerNode = handle.TreeListNode;
                TreeView.FocusNode = handle.TreeListNode;
                handle.TreeListNode.Rename();
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Tries the given name, then "新建图层1.kml", "新建图层2.kml" and so on until a name is not in
        /// kmlFiles; if 新建图层.kml and 新建图层1.kml exist, it returns 新建图层2.kml.
        /// </summary>
        private string GetFileName(int index, string fileName, List<string> kmlFiles)
        {
            if (kmlFiles.Contains(fileName))
            {
                fileName = String.Format("新建图层{0}.kml", index);
                index++;
                return GetFileName(index, fileName, kmlFiles);
            }
            else
                return fileName;

        }

        /// <summary>
        /// Walks up from the given node to the first node whose handle is a LayerGroupHandle; a
        /// null start, or running out of parents, gives the root layer node.
        /// </summary>
        public ITreeNode GetLayerGroup(ITreeNode parentNode)
        {
            if (parentNode != null)
            {
                if (parentNode.LayerHandle is LayerGroupHandle)
                    return parentNode;
                else
                    return GetLayerGroup(parentNode.ParentTreeNode);
            }
            else
            {
                return TreeView.RootLayerNode;
            }
        }

        public override bool Visible()
        {
            // Hidden when launched from the double-view tree root; in every other case the base
            // rule decides.
            var control = this.ControlCall.data as IControl;
            if (control != null)
            {
                // 判断是否为双图矢量节点
                if (control.Equals(GarneVex.Instance.MainForm.DoubleTreeView?.RootLayerNode))
                {
                    return false;
                }
            }
            return base.Visible();
        }
    }
}
