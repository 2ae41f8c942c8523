/*
 * Base for the layer nodes of the layer tree: it ties a tree node (ITxNode) to an engine Layer in
 * the scene and to the fields kept in the project (ITpz). A subclass builds its Layer in
 * InitTxLayer; AddToGlobe resolves DataPath, calls it, then adds the Layer to SceneCtl.Scene
 * through Main.InvokeTask and records the outcome in AppendSuccess and AppendErrorMsg. Tree
 * actions such as expand, move and remove are handed to TreeList, and the Move methods then call
 * MoveLayer so the scene's layer order follows the tree. ProjectSave stores DataPath relative to
 * the workspace, and AddToGlobe turns it back into a full path using TpzPath.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using Path = System.IO.Path;
using System.Linq;
using System.Xml.Serialization;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using DalnoLin.DataProcessingBuilder;

namespace GarneVex.Core.Scene.TxLayer
{
    public abstract class TxLayerBase : ITxNode, ITpz
    {
        public TxLayerBase()
        {
            // Each instance gets a new NodeId and a logger named after its concrete type.
            NodeId = Guid.NewGuid().ToString();
            bu = VelviVio.Instance.LogManager.CreateLog(GetType());
        }
        protected ILog bu;
        /// <summary>
        /// Taken from the main form's globe control when the node is constructed;
        /// TxLayerGroup.AddChildNode overwrites it with the group's own value.
        /// </summary>
        [XmlIgnore]
        public TxSceneControl SceneCtl { get; set; } = VelviVio.Instance.MainForm.GlobeControl;
        
        /// <summary>
        /// 设置为true时另存工程会将底图复制到工程目录中
        /// </summary>
        public bool IsOnlineMapInPrj { get; set; } = false;
        /// <summary>
        /// 主窗体
        /// </summary>
        protected IFormMain Main
        {
            get
            {
                return VelviVio.Instance.MainForm;
            }
        }
        /// <summary>
        /// 本机图层
        /// </summary>
        [XmlIgnore]
        public Layer TxLayer { get; set; }

        /// <summary>
        /// Must set TxLayer from DataPath; AddToGlobe calls it after DataPath is resolved, reports
        /// any exception thrown here as a load failure, and also treats a TxLayer left null as a
        /// failure.
        /// </summary>
        protected abstract void InitTxLayer();

        /// <summary>
        /// 初始化图层并添加到地球
        /// </summary>
        public virtual void AddToGlobe()
        {
            // A relative DataPath, as ProjectSave writes it, is resolved against the folder of
            // TpzPath.
            if (!Path.IsPathRooted(DataPath) && !string.IsNullOrEmpty(DataPath))
            {
                DataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(TpzPath), DataPath);
            }
            // Paths into the bundled map resource folders are redirected to the first file in
            // ConfigPath.OldGISDataFilePath whose path contains the file name cut at its first
            // '-'. Example: a DataPath ending in 'Resources\\GisLayer\\img-2.xml' gives 'img', and
            // the first listed file containing 'img' becomes DataPath; with no match DataPath
            // stays as it was.
            if (DataPath.Contains("Resources\\GisLayer") || DataPath.Contains("资源文件\\在线地图"))
            {
                string fileName = Path.GetFileNameWithoutExtension(DataPath);
                string gisDataPath = ConfigPath.OldGISDataFilePath;
                string[] files = Directory.GetFiles(gisDataPath);
                if (fileName.Contains("-"))
                {
                    fileName = fileName.Split('-')[0];
                }
                foreach (string file in files)
                {
                    if (file.Contains(fileName) && File.Exists(file))
                    {
                        DataPath = file;
                        break;
                    }
                }
            }
            // Id and Caption are filled only when empty, so values loaded from the project are
            // kept; Caption defaults to the file name without extension.
            if (string.IsNullOrEmpty(Id)) Id = Guid.NewGuid().ToString();
            if (string.IsNullOrEmpty(Caption)) Caption = Path.GetFileNameWithoutExtension(DataPath);
            if (File.Exists(DataPath))
            {
                try
                {
                    bu.Info($"初始化图层InitTxLayer{DataPath}");
                    InitTxLayer();
                    bu.Info($"初始化图层InitTxLayer结束{DataPath}");
                    // With no SceneCtl nothing is added and AppendSuccess keeps whatever value it
                    // had.
                    if (SceneCtl != null)
                    {
                        if (TxLayer != null)
                        {
                            // The scene add runs inside the delegate given to Main.InvokeTask, so
                            // AppendSuccess and AppendErrorMsg for this path are set only once
                            // that delegate runs.
                            Main.InvokeTask(new Action(() =>
                            {
                                // A fresh Guid name keeps the engine layer distinct in the scene;
                                // LayerMethEx.GetNode finds the tree node again by this name.
                                TxLayer.Name = Guid.NewGuid().ToString();
                                bu.Info($"添加图层Layers.Add{DataPath}");
                                bool added = SceneCtl.Scene.Layers.Add(TxLayer);
                                bu.Info($"添加图层Layers.Add结束{DataPath}");
                                if (added)
                                {
                                    TxLayer.Show = Visible;
                                    AppendSuccess = true;
                                }
                                else
                                {
                                    AppendSuccess = false;
                                    AppendErrorMsg = DataPath + ",加载失败！请在【帮助】模块联系我们。";
                                }
                            }));
                        }
                        else
                        {
                            AppendSuccess = false;
                            AppendErrorMsg = DataPath + ",加载失败！请在【帮助】模块联系我们。";
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from InitTxLayer or the add call ends in the same load-failure
                    // message.
                    AppendSuccess = false;
                    AppendErrorMsg = DataPath + ",加载失败！请在【帮助】模块联系我们。";
                }
            }
            else
            {
                AppendSuccess = false;
                AppendErrorMsg = DataPath + ",文件不存在！";
            }
            // The groups above are worked out again from their children, as a check change does;
            // on a project load this is what sets them from the loaded layers.
            TreeList?.SetTxParentNodeState(ParentNode);
        }

        /// <summary>
        /// 保存到文件系统
        /// </summary>
        public virtual void ProjectSave(bool isSaveAs)
        {
            // The current tree position is stored in Index; TxLayerGroup.InitTxNodes orders
            // children by it when a project is loaded.
            Index = TreeList.GetTxNodeIndex(this);
            if (TxNodeType == NodeType.LayerGroup || TxNodeType == NodeType.RootGroup)
            {
                if (TxNodes != null)
                {
                    foreach (ITxNode node in TxNodes)
                    {
                        node.ProjectSave(isSaveAs);
                    }
                }
            }
            // DataPath is rewritten in place relative to the workspace folder, so after a save the
            // node holds the relative form until AddToGlobe resolves it again.
            if (Path.IsPathRooted(DataPath))
            {
                DataPath = ConfigPath.GetRelativePath(Path.GetDirectoryName(VelviVio.Instance.MainForm.WorkSpaceMgr.WorkPath), DataPath);
            }
        }

        #region ITxNode接口
        [XmlIgnore]
        public abstract NodeType TxNodeType { get; }
        [XmlIgnore]
        public string NodeId { get; set; }
        [XmlIgnore]
        public object TreeListNode { get; set; }
        [XmlIgnore]
        public virtual string ImageKey
        {
            get
            {
                // The file extension without its dot is the icon key, e.g. 'a.tif' gives 'tif'; a
                // DataPath with no extension falls back to the imagery layer key.
                string ext = Path.GetExtension(this.DataPath);
                if (!string.IsNullOrEmpty(ext))
                {
                    var imageKey = ext.Replace(".", "");//图层
                    return imageKey;//"影像图层";
                }
                else
                    return LayerImage.影像图层key;
            }
        }

        string _menuKey = "LayerMenuKey";
        string _floatMenuKey = "LayerFloatMenuKey";

        [XmlIgnore]
        public virtual string StripMenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
            }
        }
        [XmlIgnore]
        public virtual string FloatMenuKey
        {
            get
            {
                return _floatMenuKey;
            }
            set
            {
                _floatMenuKey = value;
            }
        }
        [XmlIgnore]
        public ITxTree TreeList { get; set; }
        [XmlIgnore]
        public ITxNode ParentNode { get; set; }
        [XmlIgnore]
        public BindingList<ITxNode> TxNodes { get; set; }
        [XmlIgnore]
        public bool AppendSuccess { get; set; }
        [XmlIgnore]
        public string AppendErrorMsg { get; set; }
        private NodeCheckState _txcheckState;
        [XmlIgnore]
        public virtual NodeCheckState TxCheckState
        {
            get
            {
                // The getter derives the state from Visible every time and overwrites the field,
                // so a value assigned through the setter is not what it returns; SetCheckState
                // changes Visible to move it.
                if (Visible)
                {
                    _txcheckState = NodeCheckState.Checked;
                }
                else
                    _txcheckState = NodeCheckState.Unchecked;
                return _txcheckState;
            }
            set
            {
                _txcheckState = value;
            }
        }

        [XmlIgnore]
        public virtual string NodeCaption
        {
            get
            {
                return this.Caption;
            }
            set
            {
                // SetTxNodeCaption is empty in this class, so a caption change takes effect only
                // where a subclass overrides it, as TxLayerGroup does.
                SetTxNodeCaption(value);
            }
        }
        [XmlIgnore]
        public int NodeIndex
        {
            get
            {
                return TreeList.GetTxNodeIndex(this);
            }
        }

        public virtual void SysDataTodNodeStat()
        {
            // Copies the tree's check mark onto the engine layer's Show flag; does nothing before
            // the layer exists.
            if (TxLayer != null)
            {
                bool data = GetCheckStat();
                TxLayer.Show = data;
            }
        }
        /// <summary>
        /// 获取本节点是否被选中
        /// </summary>
        public bool GetCheckStat()
        {
            return TreeList.GetCheckStat(this);
        }
        public void Expend()
        {
            TreeList.Expend(this);
        }
        public void Collapse()
        {
            TreeList.Collapse(this);
        }
        public void ExpendAll()
        {
            TreeList.ExpendAll(this);
        }

        public void RefreshNode()
        {
            TreeList?.RefreshNode(this);
        }
        public void CollapseAll()
        {
            TreeList.CollapseAll(this);
        }
        public bool GetExpandedStat()
        {
            return TreeList.GetExpandedStat(this);
        }
        public virtual void SetCheckState(NodeCheckState checkState)
        {
            // Any state other than Unchecked counts as visible; Visible, the engine layer's Show
            // and the workspace's edited status are updated together.
            Visible = checkState == NodeCheckState.Unchecked ? false : true;
            if (TxLayer != null) TxLayer.Show = Visible;
            TxCheckState = checkState;
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
        }
        public virtual void Location()
        {
            if (TxLayer != null) SceneCtl.GlobeManipulator.FlyTo(TxLayer);
        }

        public ITxNode InsertGroup(string name, int insertIndex, bool isShow = true)
        {
            return null;
        }
        public virtual ITxNode AddGroup(string name, bool isShow = true)
        {
            return null;
        }

        public virtual void AddGroup(TxFeatureGroup group, bool isShow = true)
        {

        }
        public virtual void SetTxNodeCaption(string caption)
        {
        }
        public virtual void DoubleClick()
        {
            Location();
        }
        public virtual void Rename()
        {

        }
        public virtual void Remove()
        {
            // Order matters: the node leaves its parent first, then its layer is removed from the
            // scene and only after that disposed, and finally the tree is told and focus is moved
            // on.
            ParentNode?.RemoveChild(this);
            if (TxLayer != null)
            {
                bu.Info($"移除图层{this.DataPath}");
                bool res = SceneCtl.Scene.Layers.Remove(TxLayer);
                bu.Info($"移除图层{this.DataPath}结束");
                TxLayer.Dispose();
            }
            TreeList.OnAfterRemoveLayerTxNode(this);
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            TreeList.RePositionFocuseTool();//焦点移位
        }

        public virtual void RemoveChild(ITxNode node)
        {
            // A node not in TxNodes is ignored; after a real removal TreeList works out this
            // node's state again from what remains.
            if (TxNodes.Contains(node))
            {
                TxNodes.Remove(node);
                TreeList.SetTxParentNodeState(this);
            }
        }

        public void MoveTop()
        {
            // Each move reorders the tree first, and MoveLayer then reads that new order to place
            // the engine layer.
            TreeList.MoveTop(this);
            MoveLayer();

        }
        public void MoveUp()
        {
            TreeList.MoveUp(this);
            MoveLayer();
        }
        public void MoveDown()
        {
            TreeList.MoveDown(this);
            MoveLayer();

        }
        public void MoveBottom()
        {
            TreeList.MoveBottom(this);
            MoveLayer();
        }

        /// <summary>
        /// 设置图层的地球图层位置
        /// </summary>
        public virtual void MoveLayer()
        {
            // The layer goes right after the last layer node above it in the tree. The target is
            // that node's scene index, plus one when this layer currently sits later in the list:
            // predecessor at 0 and self at 2 gives 1, predecessor at 2 and self at 0 gives 2. With
            // no layer node above, the target is 0.
            ITxNode node = GetUpperLastLayerNode();
            int txLayerIndex = 0;
            if (node != null)
            {
                Layer layer = node.TxLayer;
                txLayerIndex = SceneCtl.Scene.Layers.IndexOf(layer);
                int index = SceneCtl.Scene.Layers.IndexOf(TxLayer);
                if (index > txLayerIndex)
                {
                    //如果是下面的图层
                    txLayerIndex++;
                }
            }
            SceneCtl.Scene.Layers.Move(this.TxLayer, txLayerIndex);
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
        }
        //遍历 得到本节点前面的最后一个图层节点
        bool contineRecursion = true;
        ITxNode GetUpperLastLayerNode()
        {
            // Clears the shared stop flag before each search; the last entry found is the nearest
            // layer node above this one, or null.
            contineRecursion = true;
            var allLayer = GetAllUpLayerNode(Main.TreeView.LayerGroup);
            ITxNode node = allLayer.LastOrDefault();
            return node;
        }
        List<ITxNode> GetAllUpLayerNode(ITxNode root)
        {
            List<ITxNode> list = new List<ITxNode>();
            // Walks children in NodeIndex order, collecting nodes that have a TxLayer and
            // recursing into LayerGroup nodes. Reaching this node clears contineRecursion, which
            // stops the loop here and in every enclosing call as the recursion unwinds, so only
            // nodes above this one are returned.
            foreach (var item in root.TxNodes.OrderBy(o => o.NodeIndex))
            {
                if (!contineRecursion) { break; }
                if (this == item)
                {
                    contineRecursion = false;
                    break;
                }
                if (item.TxLayer != null)
                {
                    list.Add(item);
                }
                if (item.TxNodeType == NodeType.LayerGroup)
                {
                    List<ITxNode> temp = GetAllUpLayerNode(item);
                    list.AddRange(temp);
                }
            }
            return list;
        }

        public void Focused()
        {

        }
        public void LostFocused()
        {

        }

        public virtual ITxNode AddFeature(Feature feature)
        {
            return null;
        }
        public virtual void SaveLayer()
        {

        }
        public virtual ITxNode AddFeature(Feature feature, bool isOverWriteName, bool isAddtoLayer = true)
        {
            return null;
        }

        public ITxNode InserFeature(Feature feature, int insertIndex, bool isOverWriteName, bool isAddtoLayer = true)
        {
            return null;
        }
        #endregion

        #region ITpz接口
        /// <summary>
        /// Caption, Id, Index, DataPath and Visible are written to the project; TpzPath is not
        /// serialized and gives the folder a relative DataPath is resolved against.
        /// </summary>
        public string Caption { get; set; }
        public string Id { get; set; }
        public int Index { get; set; }
        public string DataPath { get; set; }
        public bool Visible { get; set; }
        [XmlIgnore]
        public string TpzPath { get; set; }
        #endregion

        public void MoveUpTo(int index)
        {
        }
        public void MoveDownTo(int index)
        {

        }
       
    }
}
