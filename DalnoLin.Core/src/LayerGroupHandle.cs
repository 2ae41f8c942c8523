/*
 * Wraps a globe layer group as a folder node of the layer tree, backed by a workspace XML record
 * (a GlobeLayer, in practice a LayerFolder). The constructor sets XmlData and then relies on Init
 * to create the group through InitLayer, because _layerGroup, which it sets next, is made only
 * there. InitWorkFolder links the XML record under the XML folder of the parent node. Tree actions
 * map onto the group and the record: checking sets visibility, renaming sets Alias, removal
 * deletes child nodes and unlinks the record, and drags move the record to a new parent and call
 * Move on each child node. UpdateXmlData copies the group's state back into the record.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Core.WorkSpace;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    /// <summary>
    /// 自定义根图层处理类
    /// </summary>
    public class LayerGroupHandle : BaseHandle, ILayerHandle
    {
        /// <summary>
        /// Created only in InitLayer; Caption, Id, Name and UpdateXmlData read it without a null
        /// check.
        /// </summary>
        GSOLayerGroup _layerGroup;

        private List<string> _menuKey = new List<string>() { "LayerGroupMenuKey" };

        private string _floatMenuKey = "LayerGroupFloatMenuKey";


        /// <summary>
        /// XmlData is assigned before Init because InitLayer and InitWorkFolder both read it.
        /// </summary>
        public LayerGroupHandle(GlobeLayer globeLayer, SceneControl globe, ITree parentNode) : base(globe, parentNode)
        {
            XmlData = globeLayer;//XmlData 数据初始化
            Init(globeLayer.AppendNode);//构造 Layer ，初始化 Iodao 数据树图层 

            // The tree node is used without a null check, so it must exist after Init.
            if (XmlData.Visible)
                TreeListNode.SetChecked(CheckState.Checked); //节点复选框状态初始化
            else
                TreeListNode.SetChecked(CheckState.Unchecked);

            _layerGroup.Visible = XmlData.Visible;//为树节点复选框状态提供数据
        }
        /// <summary>
        /// 初始化树型控件节点
        /// </summary>
        public override void InitTreeNode()
        {
            base.InitTreeNode();

        }

        /// <summary>
        /// 初始化图层
        /// </summary>
        public override void InitLayer()
        {
            // Caption and Alias both start from the XML caption; a rename changes only Alias, and
            // UpdateXmlData writes Alias back as the XML caption.
            _layerGroup = new GSOLayerGroup()
            {
                Caption = XmlData.Caption,
                Alias = XmlData.Caption,

            };
        }

        /// <summary>
        /// 初始化工作空间XML
        /// </summary>
        public override void InitWorkFolder()
        {
            // Gives the record a back link to this handle.
            XmlData.LayerHandle = this;
            var _parent = _parentNode as ITreeNode;
            var _parentXMlData = _parent?.LayerHandle?.XmlData as LayerFolder;
            // Linking happens only when the parent node's record is a LayerFolder; otherwise the
            // record keeps no parent.
            if (_parentXMlData != null)
            {
                // The Contains check keeps the record from being added twice to the same parent.
                if (!_parentXMlData.LayerFolders.Contains(XmlData))
                {
                    _parentXMlData.LayerFolders.Add(XmlData as LayerFolder);
                }

                XmlData.ParentLayer = _parentXMlData;
            }
        }



        /// <summary>
        /// 节点标题
        /// </summary>
        public override string Caption
        {
            get
            {
                return _layerGroup.Caption;

            }
        }
        /// <summary>
        /// 图层节点的菜单
        /// </summary>
        public override List<string> MenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                // Writes the tree node before the field, without a null check.
                TreeListNode.MenuKey = value;
                _menuKey = value;
            }
        }

        /// <summary>
        /// 图层节点的菜单
        /// </summary>
        public override string FloatMenuKey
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
        /// <summary>
        /// 表格组，
        /// 示例：
        /// 单个组取值为：{groupTable}_Table1;
        /// 多个组取值为：{groupTable}_Table1~{groupTable}_Tables;
        /// </summary>
        public override string TableGroupKey { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        public override GlobeDataType DataType => GlobeDataType.LayerGroup;
        /// <summary>
        /// 图层节点的数据（球图层）
        /// </summary>
        public override object Data => _layerGroup;


        /// <summary>
        /// 图层节点的ID
        /// </summary>
        public override int Id => _layerGroup.ID;

        /// <summary>
        /// 图层图片的key名称和右键菜单的key
        /// </summary>
        public override string ImageKey
        {
            get
            {
                // The root folder is recognised by its caption and gets "图层"; every other group
                // gets "图层文件夹".
                if (XmlData.Caption == GarneVex.Instance.MainForm.WorkSpaceMgr.RootLayerCaption)
                {
                    return "图层";
                }
                return "图层文件夹";
            }
        }

        /// <summary>
        /// 图层名称
        /// </summary>
        public override string Name => _layerGroup.Name;
        /// <summary>
        /// 树型控件节点选中时的事件
        /// </summary>
        /// <param name="sender">事件的发送方</param>
        /// <param name="e">事件的参数</param>
        public override void TreeNodeAfterCheckCtrAction(object sender, TreeNodeArgs e)
        {
            var clickNode = e.Node as IControl;
            if (clickNode != null)
            {
                // An itemChecked of 0 hides the group; any other value shows it.
                if (_layerGroup != null)
                    _layerGroup.Visible = (clickNode.itemChecked == 0 ? false : true);
            }
        }

        /// <summary>
        /// 移除图层节点触发的事件
        /// </summary>
        /// <param name="sender">事件的发送方</param>
        /// <param name="e">事件的参数</param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public override bool TreeNodeRemoveCtrAction(object sender, TreeNodeArgs e)
        {
            // Returns false only when no group exists. Otherwise child nodes are removed first,
            // then the record leaves its parent's folder list; a record that is not a LayerFolder
            // is left alone, and true is returned in every case.
            if (_layerGroup == null)
            {
                return false;
            }
            else
            {
                if (this.XmlData != null)
                {
                    var group = this.XmlData as LayerFolder;

                    if (group != null)
                    {
                        DeleteChild();
                        XmlData?.ParentLayer?.LayerFolders?.Remove(group);
                    }
                }
                return true;

            }

        }

        private void DeleteChild()
        {
            if (TreeListNode.ChildNodes != null)
            {
                foreach (var item in TreeListNode.ChildNodes)
                {
                    item.Remove();
                }
            }

        }

        /// <summary>
        /// 更新Xml数据
        /// </summary>
        public override void UpdateXmlData()
        {

            // The index comes from the tree node, and the caption from Alias, so a rename reaches
            // the XML only through this method.
            if (XmlData == null)
            {
                return;
            }

            if (TreeListNode != null)
                XmlData.Index = TreeListNode.GetNodeIndex();
            XmlData.Id = _layerGroup.ID;
            XmlData.Caption = _layerGroup.Alias;
            XmlData.Visible = _layerGroup.Visible;
        }

        /// <summary>
        /// 节点拖放交互
        /// </summary>
        public override bool TreeListNodeMoveToCtrAction(object sender, TreeNodeArgs e)
        {
            // The target node becomes the new XML parent.
            UpdateXml(e.TargetNode.LayerHandle);

            return true;
        }

        /// <summary>
        /// The record is added to the new parent first, then removed from the old parent through
        /// ParentLayer, and only then does ParentLayer point to the new folder. If the new parent's
        /// record is not a LayerFolder, nothing changes.
        /// </summary>
        private void UpdateXml(ILayerHandle layerHandle)
        {
            {
                var globeLayer = XmlData;
                if (globeLayer != null)
                {
                    var group = layerHandle?.XmlData as LayerFolder;
                    if (group != null)
                    {
                        group?.LayerFolders.Add(globeLayer as LayerFolder);
                        globeLayer?.ParentLayer?.LayerFolders?.Remove(globeLayer as LayerFolder);
                        globeLayer.ParentLayer = group;
                    }
                }
            }
        }
        /// <summary>
        /// 重命名触发的事件
        /// </summary>
        /// <param name="sender">事件的发送方</param>
        /// <param name="e">事件的参数</param>
        public override void TreeListNodeRenameCtrAction(object sender, TreeNodeArgs e)
        {
            // Only Alias changes; an empty caption is ignored.
            var name = (e.Node as IControl)?.itemCaption;
            if (!string.IsNullOrEmpty(name))
                _layerGroup.Alias = name;
        }

        /// <summary>
        /// 添加分组
        /// </summary>
        /// <param name="caption">图层组名称</param>
        /// <param name="visible">是否可见</param>
        public override ILayerHandle AddGroup(string caption, bool visible = true)
        {
            // The new group is created under this handle through the globe control.
            var handle = GlobeControl.AddLayerGroupByHandle(caption, this, null);
            return handle;

        }

        /// <summary>
        /// The up, top, down and bottom commands keep the same parent, so they only call MoveGroup
        /// and leave the XML as it is.
        /// </summary>
        public override bool TreeNodeMoveUpCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            return true;
        }

        public override bool TreeNodeMoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            return true;
        }

        public override bool TreeNodeMoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            return true;

        }

        public override bool TreeNodeMoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            return true;
        }

        public override bool TreeListNodeMoveAfterToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            // A before-drop or after-drop makes the target's parent the new XML parent.
            UpdateXml(e.TargetNode.ParentTreeNode.LayerHandle);
            return true;
        }

        public override bool TreeListNodeMoveBeforeToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            UpdateXml(e.TargetNode.ParentTreeNode.LayerHandle);
            return true;
        }

        public override bool TreeListNodeMoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();

            // A drop as last child makes the target itself the new XML parent.
            UpdateXml(e.TargetNode.LayerHandle);

            return true;
        }

        public override bool TreeListNodeMoveCtrAction(object sender, TreeNodeArgs e)
        {
            MoveGroup();
            return true;
        }

        /// <summary>
        /// Calls Move on each direct child tree node so the children follow this node's new place.
        /// </summary>
        private void MoveGroup()
        {
            foreach (ITreeNode item in TreeListNode.ChildNodes)
            {
                item.Move();
            }
        }

        /// <summary>
        /// 删除树节点和图层
        /// </summary>
        public override void Remove()
        {
            // Does nothing when the handle has no tree node.
            if (this.TreeListNode != null)
            {
                TreeListNode?.Remove();

            }
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender">事件的发送方</param>
        /// <param name="e">事件的参数</param>
        public override void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {
            // Every group except the root folder can be renamed by double click.
            if (XmlData.Caption != GarneVex.Instance.MainForm.WorkSpaceMgr.RootLayerCaption)
                TreeListNode?.Rename();
        }


        /// <summary>
        /// Does nothing for a group.
        /// </summary>
        public override void FlyTo()
        {

        }
    }
}
