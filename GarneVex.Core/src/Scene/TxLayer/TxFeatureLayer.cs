/*
 * Tree node for a vector feature layer: it wraps a FeatureLayer held in TxLayer and mirrors the
 * layer's Root FeatureGroup as child TxFeature and TxFeatureGroup nodes in TxNodes. InitTxLayer
 * loads the file from DataPath and builds the child nodes recursively with AddChildFeature. The
 * add and insert methods place a node in TxNodes and tell TreeList its index and parent state.
 * They also put the model object into FteLayer.Root unless isAddtoLayer is false. The remove
 * methods undo both sides and delete cached attachment files. Renaming moves the file on disk and
 * reloads it through SceneCtl.AddData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Path = System.IO.Path;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.CommonTools;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// 要素图层
    /// </summary>
    public class TxFeatureLayer : TxLayerBase, ITxNode
    {


        /// <summary>
        /// TxNodes starts as an empty list so InitTxLayer and the add methods always have a list to
        /// fill.
        /// </summary>
        public TxFeatureLayer()
        {
            this.TxNodes = new BindingList<ITxNode>();
        }

        /// <summary>
        /// Null whenever TxLayer is missing or is not a FeatureLayer; members below that reach
        /// FteLayer.Root expect a loaded layer.
        /// </summary>
        [XmlIgnore]
        public FeatureLayer FteLayer => this.TxLayer as FeatureLayer;

        [XmlIgnore]
        public override NodeType TxNodeType => NodeType.FeatureLayer;


        /// <summary>
        /// Not serialized; InitTxLayer and AddChildFeature set it from Visible or from the
        /// children's states.
        /// </summary>
        [XmlIgnore]
        public override NodeCheckState TxCheckState
        {
            get;set;
        }

        [XmlIgnore]
        public string LabelTextField
        {
            // Each read parses the layer's user-defined JSON again and yields null when there is
            // none.
            get
            {
                FeatureLayerUserDefInfo featureLayerUserDefInfo =  FeatureLayerMethEx.GetUserDefineInfo(FteLayer);
                return featureLayerUserDefInfo?.LabelTextField;             
            }
            // When no stored info exists a new object is made for this layer, so setting the field
            // always ends in a Save.
            set
            {
                FeatureLayerUserDefInfo featureLayerUserDefInfo = FeatureLayerMethEx.GetUserDefineInfo(FteLayer);
                if (featureLayerUserDefInfo == null)
                {
                    featureLayerUserDefInfo = new FeatureLayerUserDefInfo(FteLayer);
                }
                featureLayerUserDefInfo.LabelTextField = value;
                featureLayerUserDefInfo.Save();
            }
        }

        protected override void InitTxLayer()
        {
            // The delegate leaves TxLayer null when the file gives a FeatureLayer that is not
            // Valid, and marks a valid layer editable and selectable.
            Main.InvokeTask(() =>
            {
                Main.Info("初始化图层：" + this.DataPath);
                FeatureLayer featureLayer = new FeatureLayer(this.DataPath);
                if (!featureLayer.Valid)
                {
                    Main.Error("初始化图层失败：" + this.DataPath);
                    this.TxLayer = null;
                }
                else
                {
                    this.TxLayer = featureLayer;

                    Main.Info("初始化图层成功：" + this.DataPath);
                    
                    this.TxLayer.Editable = true;
                    this.TxLayer.Selectable = true;
                }
            });
            // After a failed load the node keeps no children and its check state is left
            // unchanged.
            if (this.TxLayer == null)
                return;
            FeatureGroup root = FteLayer.Root;
            // With members present, the children are built first so that SetTxNodeState can derive
            // this node's check state from them; a hidden layer is simply unchecked.
            if (root.Length > 0)
            {
                AddChildFeature(root, this);
                if (Visible)
                    this.TreeList.SetTxNodeState(this);
                else
                    this.TxCheckState = NodeCheckState.Unchecked;
            }
            else
            {
                // An empty layer has no children to derive from, so its state follows Visible
                // directly.
                this.TxCheckState = (Visible ? NodeCheckState.Checked : NodeCheckState.Unchecked);
            }
        }        

        /// <summary>
        /// Only an online base map kept in the project is copied, and only during Save As;
        /// base.ProjectSave then runs in every case and sees any updated DataPath.
        /// </summary>
        public override void ProjectSave(bool isSaveAs)
        {
            //工程另存为时，把内置的在线底图图层保存到新工程的"在线底图"文件夹下
            if (this.IsOnlineMapInPrj)
            {
                var localPath = this.DataPath;
                if (isSaveAs)
                {
                    var workDir = Path.GetDirectoryName(Main.WorkSpaceMgr.WorkPath);
                    if (!Directory.Exists(workDir))
                    {
                        Directory.CreateDirectory(workDir);
                    }

                    // Example: for workspace file proj.x in folder W, the layer goes to
                    // W\proj\在线底图\ plus the current DataPath file name.
                    var targetPath = Path.Combine(workDir, Path.GetFileNameWithoutExtension(Main.WorkSpaceMgr.WorkPath));
                    if (!Directory.Exists(targetPath))
                    {
                        Directory.CreateDirectory(targetPath);
                    }

                    localPath = Path.Combine(targetPath, "在线底图", Path.GetFileName(this.DataPath));
                    // DataPath is changed only after SaveAs succeeds, so a failed SaveAs keeps the
                    // old path in place.
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                    var save = this.FteLayer.SaveAs(localPath);
                    if (save)
                    {
                        this.DataPath = localPath;
                        Main.Info("内置在线tpkg图层保存成功SaveAs");
                    }
                    else
                    {
                        Main.Error("内置在线tpkg图层保存失败SaveAs：" + localPath);
                    }
                }
            }
            base.ProjectSave(isSaveAs);
        }


        /// <summary>
        /// Walks one FeatureGroup and creates a child node for each entry: a Feature becomes a
        /// TxFeature, a Group becomes a TxFeatureGroup, and other types are skipped. Every new node
        /// shares this layer's TreeList and TxLayer and is unchecked when the layer is hidden.
        /// </summary>
        private void AddChildFeature(FeatureGroup fs,ITxNode parentNode)
        {

            foreach (DalnoLin.Data.Feature feature in fs)
            {
                try
                {
                    // Null entries are skipped without logging.
                    if (feature == null)
                    {
                        continue;
                    }

                    if (feature.Type == FeatureType.Feature)
                    {
                        TxFeature txF = new TxFeature(feature);
                        txF.TreeList = this.TreeList;
                        txF.ParentNode = parentNode;
                        txF.TxLayer = this.TxLayer;
                        if (!Visible)
                            txF.TxCheckState = NodeCheckState.Unchecked;
                        parentNode.TxNodes.Add(txF);
                    }
                    else if (feature.Type == FeatureType.Group)
                    {
                        TxFeatureGroup group = new TxFeatureGroup(feature as FeatureGroup);
                        group.TreeList = this.TreeList;
                        group.ParentNode = parentNode;
                        group.TxLayer = this.TxLayer;
                        if (!Visible)
                            group.TxCheckState = NodeCheckState.Unchecked;
                        parentNode.TxNodes.Add(group);
                        // Non-empty groups recurse first, then get their check state set from the
                        // children just added; empty groups keep their default state.
                        if (feature is FeatureGroup featureGroup && featureGroup.Length > 0)
                        {
                            AddChildFeature(featureGroup, group);
                            this.TreeList.SetTxNodeState(group);
                        }
                    }

                }
                catch(Exception ex)
                {
                    // A failure on one entry is logged with its name, and the loop moves on to the
                    // next entry.
                    VelviVio.Instance.LogManager.Logger.Error("添加要素异常" + feature.Name, ex);
                }
             
            }

        }

        /// <summary>
        /// 图层的缓存目录
        /// </summary>
        private string LayerCachPath
        {
            get
            {
                // Example: a layer Url ending in roads.tpkg gives the folder roads under the
                // attachment cache path. Reading this needs a non-null TxLayer.
                return Path.Combine(ConfigPath.ConifgAttachmentCachePath, Path.GetFileNameWithoutExtension(this.TxLayer.Url));
            }
        }

        /// <summary>
        /// The base class removes the node first; only Feature and FeatureGroup nodes then have
        /// their cache files and model objects removed here.
        /// </summary>
        public override void RemoveChild(ITxNode txNode)
        {
            base.RemoveChild(txNode);

            //Remove child feature
            if (txNode.TxNodeType == NodeType.Feature)
            {
                TxFeature txF = txNode as TxFeature;
                if (txF != null)
                {
                    // Cache files are deleted before the model removal, so they are gone even when
                    // Root.Remove reports failure.
                    Tools.RemoveFeatureCachFile(LayerCachPath, txF.Fture);
                    bool result = FteLayer.Root.Remove(txF.Fture);
                    if (!result)
                    {
                        VelviVio.Instance.MainForm.BeginInvokeTask(() =>
                        {
                            System.Windows.Forms.MessageBox.Show("要素" + txF.Caption + "删除失败");
                        });
                    }
                }
            }
            else if (txNode.TxNodeType == NodeType.FeatureGroup)
            {
                TxFeatureGroup txF = txNode as TxFeatureGroup;
                if (txF != null)
                {
                    Tools.RemoveFeatureCachFile(LayerCachPath, txF.Group);

                    bool result = FteLayer.Root.Remove(txF.Group);
                    if (!result)
                    {
                        VelviVio.Instance.MainForm.BeginInvokeTask(() =>
                        {
                            System.Windows.Forms.MessageBox.Show("要素" + txF.Caption + "删除失败");
                        });
                    }
                }
            }




        }

        /// <summary>
        /// Empties the whole layer. Highlights, the cache folder, the model root and the child
        /// nodes are cleared in that order. Then the now empty layer is saved and the parent's
        /// check state is refreshed.
        /// </summary>
        public void RemoveAll()
        {
            //移除相关的高亮显示
            this.TreeList?.ClearScopeHighlights(this);
            //删除缓存文件
            Tools.RemoveLayerCachFile(LayerCachPath);
            FteLayer.Root.RemoveAll();
            this.TxNodes.Clear();
            //如果是当前图层直接移除，需要保存图层
            FteLayer.Save();
            this.TreeList.SetTxParentNodeState(this);
        }

        /// <summary>
        /// 从目的图层指向里面移除
        /// </summary>
        public override void Remove()
        {
            // If this layer is the current destination for new data, the destination falls back to
            // Favorites before the node goes away.
            if (this.Equals(this.TreeList.DestLayerNode))
                this.TreeList.DestLayerNode = this.TreeList.Favorites;
            // LayerCachPath reads TxLayer.Url, so the cache is only touched for a loaded layer.
            if (this.TxLayer != null)
                Tools.RemoveLayerCachFile(LayerCachPath);
            base.Remove();
        }

        /// <summary>
        /// FeatureGroup 增加Group(隐藏航迹时)
        /// </summary>
        /// <param name="group"></param>
        /// <param name="isShow"></param>
        public override void AddGroup(TxFeatureGroup group, bool isShow = true)
        {
            // Attaches an existing group: it goes to the top of TxNodes at index 0, while
            // group.Group is appended to the end of Root.
            group.ParentNode = this;
            group.TreeList = this.TreeList;
            group.TxLayer = this.TxLayer;
            group.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.Unchecked);
            // SetTxNodeIndex is only called when inserting into a non-empty list; into an empty
            // list the group is just added.
            if (this.TxNodes.Count > 0)
            {
                this.TxNodes.Insert(0, group);
                this.TreeList.SetTxNodeIndex(group, 0);
            }
            else
            {
                this.TxNodes.Add(group);
            }
            FteLayer.Root.Add(group.Group);
            this.TreeList.SetTxParentNodeState(this);
        }


        /// <summary>
        /// 新建航迹时增加，即新建FG
        /// </summary>
        /// <param name="name"></param>
        /// <param name="isShow"></param>
        /// <returns></returns>
        public override ITxNode AddGroup(string name, bool isShow = true)
        {
            // Creates a new empty FeatureGroup; the tree node's Caption and the model group's Name
            // both get name, and the node goes to the top like the overload above.
            FeatureGroup root = new FeatureGroup();
            TxFeatureGroup txGroup = new TxFeatureGroup(root);
            root.Name = name;
            txGroup.Caption = name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;
            txGroup.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.Unchecked);
            if (this.TxNodes.Count > 0)
            {
                this.TxNodes.Insert(0, txGroup);
                this.TreeList.SetTxNodeIndex(txGroup, 0);
            }
            else
            {
                this.TxNodes.Add(txGroup);
            }
            FteLayer.Root.Add(root);
            this.TreeList.SetTxParentNodeState(this);

            return txGroup;
        }


        /// <summary>
        /// Example: with 3 children, insertIndex 1 puts the group second, while insertIndex 3 or
        /// more appends it. In both cases the model group is appended to the end of Root.
        /// </summary>
        public ITxNode InsertGroup(string name,int insertIndex, bool isShow = true)
        {
            FeatureGroup root = new FeatureGroup();
            TxFeatureGroup txGroup = new TxFeatureGroup(root);
            root.Name = name;
            txGroup.Caption = name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;
            txGroup.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.Unchecked);
            if (this.TxNodes.Count > 0 && insertIndex < this.TxNodes.Count)
            {
                this.TxNodes.Insert(insertIndex, txGroup);
                this.TreeList.SetTxNodeIndex(txGroup, insertIndex);
            }
            else
            {
                this.TxNodes.Add(txGroup);
            }
            FteLayer.Root.Add(root);
            this.TreeList.SetTxParentNodeState(this);
            this.TreeList.RePositionFocuseTool();

            return txGroup;
        }
        /// <summary>
        /// 视频和其余子类still.touse（添加成果时增加,包含kml）
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="isOverWriteName"></param>
        /// <returns></returns>
        public override ITxNode AddFeature(DalnoLin.Data.Feature feature, bool isOverWriteName,bool isAddtoLayer=true)
        {

            // With isOverWriteName, the feature gets a numeric suffix one above the count from
            // GetFeatureNameNumFromSameType, or 1 when that count is zero or less. Example: Point
            // with a count of 2 becomes Point3; with 0 it becomes Point1.
            if (isOverWriteName)
            {
                int number = Tools.GetFeatureNameNumFromSameType(FteLayer.Root, feature);
                string num = number > 0 ? (number + 1).ToString() : "1";
                string name = feature.Name + num;
                feature.Name = name;
            }



            // The rename happens before the node is made, so Caption shows the final name.
            TxFeature txFeature = new TxFeature(feature);
            txFeature.Caption = feature.Name;
            txFeature.ParentNode = this;
            txFeature.TreeList = this.TreeList;
            txFeature.TxLayer = this.TxLayer;
            if (this.TxNodes.Count > 0)
            {
                this.TxNodes.Insert(0, txFeature);
                this.TreeList.SetTxNodeIndex(txFeature, 0);
            }
            else
            {
                this.TxNodes.Add(txFeature);

            }


            // With isAddtoLayer false, the node appears in the tree but the feature is not put
            // into Root.
            if (isAddtoLayer)
            {
                FteLayer.Root.Add(feature);
            }

            //已经增加到Layer上，编辑结束后保存
            feature.SetDefaultNameFieldValue();
            this.TreeList.RePositionFocuseTool();
            this.TreeList.SetTxParentNodeState(this);

            // Focus moves to this layer node, not to the new feature node.
            this.TreeList.FocuseNode = this;

            return txFeature;
        }


        /// <summary>
        /// 航迹里面实测数据的添加(feature含成果数据)，刷新结点缩放
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public override ITxNode AddFeature(DalnoLin.Data.Feature feature)
        {

            // This overload always renames with the same suffix rule, always adds the feature to
            // Root, and leaves FocuseNode unchanged.
            int number = Tools.GetFeatureNameNumFromSameType(FteLayer.Root, feature);
            string num = number > 0 ? (number + 1).ToString() : "1";
            string name = feature.Name + num;
            feature.Name = name;


            TxFeature txFeature = new TxFeature(feature);
            txFeature.Caption = feature.Name;
            txFeature.ParentNode = this;
            txFeature.TreeList = this.TreeList;
            txFeature.TxLayer = this.TxLayer;
            if (this.TxNodes.Count > 0)
            {
                this.TxNodes.Insert(0, txFeature);
                this.TreeList.SetTxNodeIndex(txFeature, 0);
            }
            else
            {
                this.TxNodes.Add(txFeature);
            }
            //已经增加到Layer上，编辑结束后保存
            FteLayer.Root.Add(feature);
            feature.SetDefaultNameFieldValue();
            this.TreeList.RePositionFocuseTool();
            this.TreeList.SetTxParentNodeState(this);
            return txFeature;
        }








        ///<summary>
        /// 插入添加里面的Feature
        /// </summary>
        /// <param name="feature"></param>
        public ITxNode InserFeature(DalnoLin.Data.Feature feature, int insertIndex, bool isOverWriteName,bool isAddtoLayer=true)
        {
            if (isOverWriteName)
            {
                int number = Tools.GetFeatureNameNumFromSameType(FteLayer.Root, feature);
                string num = number > 0 ? (number + 1).ToString() : "1";
                string name = feature.Name + num;
                feature.Name = name;
            }

            TxFeature txFeature = new TxFeature(feature);
            txFeature.Caption = feature.Name;
            txFeature.ParentNode = this;
            txFeature.TreeList = this.TreeList;
            txFeature.TxLayer = this.TxLayer;
            // Same index rule as InsertGroup: an index at or past the end, or an empty list,
            // appends. Root.Add, when it runs, appends regardless of the index.
            if (this.TxNodes.Count > 0 && insertIndex < this.TxNodes.Count)
            {
                this.TxNodes.Insert(insertIndex, txFeature);
                this.TreeList.SetTxNodeIndex(txFeature, insertIndex);
            }
            else
            {
                this.TxNodes.Add(txFeature);

            }
            if (isAddtoLayer)
                FteLayer.Root.Add(feature);

            //已经增加到Layer上，编辑结束后保存
            feature.SetDefaultNameFieldValue();
            this.TreeList.RePositionFocuseTool();
            this.TreeList.SetTxParentNodeState(this);
            this.TreeList.FocuseNode = this;
            return txFeature;
        }


        public override void SysDataTodNodeStat()
        {
            // After the base sync, Root.Show is copied from the layer's Show so the feature tree
            // follows the layer's visibility.
            base.SysDataTodNodeStat();
            if (this.TxLayer != null)
            {
                this.FteLayer.Root.Show = this.TxLayer.Show;
            }
        }

        public override void SaveLayer()
        {
            // Writes the FeatureLayer through its own Save and needs a loaded layer.
            this.FteLayer.Save();
        }

        /// <summary>
        /// 航迹或feature FG颜色复选框伴随FL，para默认指的是lcad
        /// </summary>
        /// <param name="checkState"></param>
        public override void SetCheckState(NodeCheckState checkState)
        {
            base.SetCheckState(checkState);

            // FteLayer is TxLayer cast, so when it is non-null TxLayer is the same object;
            // Root.Show then mirrors its Show after the base state change.
            if (this.FteLayer != null)
            {
                this.FteLayer.Root.Show = this.TxLayer.Show;
            }
        }

        /// <summary>
        /// 重命名图层
        /// </summary>
        public override void Rename()
        {
            // Opens the tree's rename editing for this node; SetTxNodeCaption calls it again to
            // reopen editing after a rejected name.
            this.TreeList.SetTxNodeRename(this);
        }

        /// <summary>
        /// 重命名图层的标签
        /// </summary>
        /// <param name="caption"></param>
        public override void SetTxNodeCaption(string caption)
        {
            // An unchanged caption does nothing. Otherwise the name is checked in this order: not
            // empty, .tpkg suffix added, none of the listed special characters, no existing file
            // of that name beside the current one. Each rejection warns through the main form and
            // reopens rename editing.
            if (caption != Caption)
            {
                // 确保 caption 不为空
                if (string.IsNullOrEmpty(caption))
                {
                    Main.BeginInvokeTask(delegate 
                    {
                        VelviVio.Instance.MainForm.MessageBox("文件名称不能为空，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Rename();
                    });
                    
                    return;
                }

                // 如果不以 .tpkg 结尾，强制添加后缀
                if (!caption.EndsWith(".tpkg"))
                {
                    // The suffix test is case-sensitive. Example: with Caption roads.tpkg, typing
                    // roads gives roads.tpkg, which equals the old name, so nothing happens.
                    string withExt = caption + ".tpkg";
                    if (withExt == Caption)
                        return; // 跟原先名字相同，就不改名了
                    caption = withExt;
                }

                //特殊字符检查
                bool hasNoSpecialCharacters = ContainsSpecialCharacters(caption);
                // ContainsSpecialCharacters returns true when none of its characters occur, so
                // false here means a character was found.
                if (hasNoSpecialCharacters == false)
                {
                    Main.BeginInvokeTask(delegate
                    {
                        VelviVio.Instance.MainForm.MessageBox("文件名称不能包含特殊字符，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Rename();
                    });
                    return;
                }

                //取得原数据的文件路径
                string txLayerPath = this.FteLayer.Url;
                //获取原文件的文件夹路径
                string combinetPath = Path.Combine(Path.GetDirectoryName(txLayerPath), caption);

                // 如果同名文件已存在
                if (File.Exists(combinetPath))
                {
                    Main.BeginInvokeTask(delegate
                    {
                        VelviVio.Instance.MainForm.MessageBox("文件已存在，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.Rename();
                    });
                    return;
                }

                //先移除当前Tx结点
                this.Remove();

                //重命名原路径的文件名称
                File.Move(txLayerPath, combinetPath);
                //让界面指向目的TxNode
                TxFeatureLayer txNode = SceneCtl.AddData(combinetPath, this.ParentNode) as TxFeatureLayer;
                // By here this node has been removed from the tree, which also deletes its cache
                // folder and may reset the destination, and the file has been moved. The reloaded
                // node, when it comes back as a TxFeatureLayer, becomes both the focus and the
                // destination.
                if (txNode != null)
                {
                    this.TreeList.FocuseNode = txNode;
                    this.TreeList.DestLayerNode = txNode;
                }
            }

        }
        /// <summary>
        /// 判断是否包含特殊字符
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual bool ContainsSpecialCharacters(string input)
        {
            // Each entry is a plain substring test on the whole name, and the list includes both
            // path separators.
            List<string> list = new List<string>() { "#", "$", "^", "*", "+", "?", "&", "\\", "%", "=", "!", "/" };
            foreach (string s in list)
            {
                if (input.Contains(s))
                {
                    // Example: a#b.tpkg returns false at the first hit on #. The method is
                    // virtual, so a subclass can change the set.
                    return false;
                }
            }
            // If we don't find any special characters
            return true;
        }
    }







}
