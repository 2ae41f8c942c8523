/*
 * Ties one terrain entry of the workspace XML to a terrain loaded on the globe and to its node in
 * the layer tree. The constructor stores the XML entry, runs the base initialisation with the
 * entry's AppendNode, pushes the stored visibility to the tree node and then writes the live
 * terrain's id, caption and relative path back into the entry. Tree events drive the globe:
 * checking toggles visibility, double click flies to the terrain, and moves reorder the globe's
 * terrain group through MoveTerrain while UpdateXml moves the XML entry between LayerFolder
 * objects. Removal takes the entry out of its folder, the terrain off the globe and its dataset
 * out of its data source.
 */
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.Core
{
    /// <summary>
    /// 地形处理
    /// </summary>
    public class TerrainHandle : BaseHandle, ILayerHandle
    {
        /// <summary>
        /// Null until InitLayer loads a file, and stays null when DataPath is empty or the globe
        /// returns no terrain.
        /// </summary>
        public GSOTerrain _terrain;
        private List<string> _menuKey = new List<string>() { "TerrainMenuKey" };
        private string _floatMenuKey = "TerrainFloatMenuKey";

        public TerrainHandle(GlobeLayer globeLayer, SceneControl globe, ITree parentNode) : base(globe, parentNode)
        {
            // XmlData is set before Init so the base initialisation and the later steps read this
            // entry; attributes and the XML update then run in that order.
            XmlData = globeLayer;
            Init(globeLayer.AppendNode);
            SetTerrainAttr();
            UpdateXmlData();
        }

        public override void InitTreeNode()
        {
            base.InitTreeNode();
        }



        public override void InitLayer()
        {
            // The path is read only when the entry is a Terrain; otherwise it is null and nothing
            // is loaded.
            string filePath = (XmlData as Terrain)?.DataPath;
            if (!string.IsNullOrEmpty(filePath))
            {
                _terrain = GlobeControl.Globe.Terrains.Add(filePath);
                if (_terrain != null)
                {
                    // Cells equal to NodataValue, here 0, are treated as having no data.
                    _terrain.NodataValue = 0;
                }
                // Flies to the terrain only when the entry's FlyTo flag is set.
                if (_terrain != null && XmlData.FlyTo)
                    GlobeControl.Globe.FlyToTerrain(_terrain);

            }

        }

        public override void FlyTo()
        {
            GlobeControl.Globe.FlyToTerrain(_terrain);
        }

        public override void InitWorkFolder()
        {
            // Links the entry to this handle and registers it with the parent folder; the Contains
            // check keeps it from being listed twice if this runs again.
            XmlData.LayerHandle = this;
            var p = (_parentNode as ITreeNode)?.LayerHandle?.XmlData as LayerFolder;
            if (p != null)
            {
                if (!p.Terrains.Contains(XmlData))
                {
                    p.Terrains.Add(XmlData as Terrain);
                }
                XmlData.ParentLayer = p;
            }
        }


        public override string Caption
        {
            get
            {
                // File name without its directory; null when no terrain is loaded.
                return Path.GetFileName(_terrain?.Name);
            }
        }

        public override List<string> MenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
                // The setter also pushes the keys to the tree node.
                TreeListNode.MenuKey = value;
            }
        }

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

        public override string TableGroupKey { get; set; }
        public override GlobeDataType DataType {
            get
            {
                return GlobeDataType.Terrain;
            }
        }
        public override object Data
        {
            get
            {
                return _terrain;
            }
        }

        public override int Id
        {
            get
            {
                return _terrain.ID;
            }
        }

        public override string ImageKey
        {
            get
            {
                return "地形图层";
            }
        }

        public override string Name
        {
            get
            {
                return _terrain.Name;
            }
        }
        public override int GlobeIndex
        {
            get
            {
                // Position of this terrain within the globe's terrain group, used by
                // GetTargetIndex when other terrains are moved.
                return GlobeControl.Globe.Terrains.GetIndexInGroup(_terrain);
            }
        }

        public override void TreeNodeAfterCheckCtrAction(object sender, TreeNodeArgs e)
        {
            var node = e.Node as IControl;
            if (node != null)
            {
                // A non-zero itemChecked shows the terrain, zero hides it.
                _terrain.Visible = (uint)node.itemChecked != 0;
                GlobeControl.Refresh();
            }
        }

        public override void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {
            GlobeControl.Globe.FlyToTerrain(_terrain);
        }

        public override bool TreeNodeMoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            // The move up, down, top and bottom actions only reorder the globe; the entry's parent
            // folder is not changed.
            MoveTerrain(e.UpperNodes);
            return true;
        }

        public override bool TreeNodeMoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTerrain(e.UpperNodes);
            return true;
        }
        public override bool TreeNodeMoveUpCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTerrain(e.UpperNodes);
            return true;
        }

        public override bool TreeNodeMoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTerrain(e.UpperNodes);
            return true;
        }

        public override bool TreeNodeRemoveCtrAction(object sender, TreeNodeArgs e)
        {
            // Returns false with nothing removed when no terrain is loaded.
            if (_terrain == null)
            {
                return false;
            }
            (XmlData as Terrain)?.ParentLayer?.Terrains?.Remove(XmlData as Terrain);
            // The data source and dataset are read before the terrain leaves the globe, and the
            // dataset is then removed from that source.
            var source = _terrain.Dataset.DataSource;
            var dataset = _terrain.Dataset;
            GlobeControl.Globe.Terrains.Remove(_terrain);
            source.RemoveDataset(dataset);
            return true;
        }


        private void SetTerrainAttr()
        {
            // A hidden entry whose terrain failed to load only updates the tree node.
            if (!XmlData.Visible)
            {
                if (_terrain != null)
                    _terrain.Visible = false;
                TreeListNode?.SetChecked(CheckState.Unchecked);
            }
            else
            {
                TreeListNode?.SetChecked(CheckState.Checked);
            }
            TreeListNode?.RefreshNodeCheckStat();
        }

        public override void UpdateXmlData()
        {
            // Nothing is written when no terrain is loaded, so the entry keeps its stored values.
            if (_terrain == null)
                return;
            if (XmlData == null)
            {
                return;
            }
            if (TreeListNode != null)
            {
                // Index and visibility are taken from the tree node when one exists.
                XmlData.Index = TreeListNode.GetNodeIndex();
                XmlData.Visible = (uint)(TreeListNode as IControl).itemChecked != 0;
            }
            var terrain = XmlData as Terrain;
            terrain.Id = _terrain.ID;
            terrain.Caption = _terrain.Caption;
            // DataPath is stored relative to the directory of the workspace file and left
            // unchanged when there is no workspace path.
            if (!string.IsNullOrEmpty(GarneVex.Instance.MainForm?.WorkSpaceMgr?.RealWorkPath))
                terrain.DataPath = ConfigPath.GetRelativePath(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.RealWorkPath),
                _terrain.Name);

        }

        public override bool TreeListNodeMoveToCtrAction(object sender, TreeNodeArgs e)
        {
            if (e.TargetNode == null)
            {
                return false;
            }
            // Moves only the XML entry under the target's folder; the globe order is untouched.
            return UpdateXml(e.TargetNode.LayerHandle); ;
        }

        public override ILayerHandle AddGroup(string caption, bool visible = true)
        {
            // Delegates to the parent node's handle, so the group is created by that handle, not
            // by this terrain.
            return TreeListNode.ParentTreeNode.LayerHandle.AddGroup(caption, visible);
        }

        public override bool GetCanDragEnable(ILayerHandle layerHandle)
        {
            // Returns false for any handle passed in.
            return false;
        }

        public override bool TreeListNodeMoveAfterToCtrAction(object sender, TreeNodeArgs e)
        {
            // Before and after moves reorder the globe, then file the entry under the target's
            // parent folder.
            MoveTerrain(e.UpperNodes);
            if (e.TargetNode != null)
                UpdateXml(e.TargetNode.ParentTreeNode.LayerHandle);
            return true;
        }

        public override bool TreeListNodeMoveBeforeToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTerrain(e.UpperNodes);
            if (e.TargetNode != null)
                UpdateXml(e.TargetNode.ParentTreeNode.LayerHandle);
            return true;
        }

        public override bool TreeListNodeMoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
            // Moving as last child files the entry under the target node's own folder.
            MoveTerrain(e.UpperNodes);
            if (e.TargetNode != null)
                UpdateXml(e.TargetNode.LayerHandle);
            return true;
        }
        private bool UpdateXml(ILayerHandle layerHandle)
        {
            // The entry moves only when the target's XML is a LayerFolder: it leaves the old
            // parent's list, joins the target's and takes it as ParentLayer. The result is always
            // true.
            var curNode = XmlData;
            if (curNode != null)
            {
                var targetNode = layerHandle?.XmlData as LayerFolder;
                if (targetNode != null)
                {
                    var parentNode = curNode?.ParentLayer;
                    parentNode?.Terrains?.Remove(curNode as Terrain);
                    targetNode?.Terrains.Add(curNode as Terrain);
                    curNode.ParentLayer = targetNode;
                }
            }
            return true;
        }
        public override bool TreeListNodeMoveCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTerrain(e.UpperNodes);
            return true;
        }
        private void MoveTerrain(List<ITreeNode> upperNodes)
        {
            // Example: with this terrain at index 1 and the last terrain above the drop point at
            // index 3, the target is 4, reduced to 3 because removing index 1 shifts later ones
            // down, so MoveTo(1, 3) runs; equal indexes cause no move.
            int curIndex = GlobeControl.Globe.Terrains.GetIndexInGroup(_terrain);
            int targetIndex = GetTargetIndex(upperNodes);
            if (curIndex < targetIndex)
            {
                targetIndex--;
            }
            if (curIndex != targetIndex)
                GlobeControl.Globe.Terrains.MoveTo(curIndex, targetIndex);
        }
        private int GetTargetIndex(List<ITreeNode> upperNodes)
        {
            //在图层树上然也可能混合了图层组，图层组是地球对象组，需先获取树上图层组的数量，然后目标定位为各种图层的索引和
            var layerNodes = upperNodes.Select(o => o.LayerHandle).Where(o => o.DataType == GlobeDataType.Terrain);
            var target = layerNodes.LastOrDefault();
            // Index just after the last terrain above, or 0 when there is none.
            return target == null ? 0 : target.GlobeIndex + 1;
        }

        public override void Remove()
        {
            // With a tree node present the removal goes through the tree; without one the terrain
            // is removed from the globe directly.
            if (TreeListNode != null)
            {
                TreeListNode?.Remove();
            }
            else
            {
                if (_terrain != null)
                    GlobeControl.Globe.Terrains.Remove(_terrain);
            }
        }
    }
}
