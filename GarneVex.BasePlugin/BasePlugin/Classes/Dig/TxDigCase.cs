/*
 * Represents one excavation scheme as a tree node. The scheme is backed by a feature group in the
 * dig layer, and the group's polygon features appear as TxDigPit children. The scheme's settings
 * are kept as JSON in the group's Description. They are read once in the constructor and rewritten
 * by UpdateDesc after each change. Pits live in two scene collections on the globe control: the
 * model collection always, and the terrain collection only while terrain excavation is on. The add
 * and remove paths keep those collections, the child list and the feature group in step.
 * DigCaseSet at the end is the serialized settings shape.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace GarneVex.BasePlugin.Classes.Dig
{
    public class TxDigCase : ITxNode
    {
        /// <summary>
        /// Parsed settings of this scheme, mirrored into FeatureFolder.Description as JSON; a
        /// change that is not followed by UpdateDesc is not stored in the group.
        /// </summary>
        DigCaseSet _digCaseSet;
        /// <summary>
        /// Resolved through the main form on every access, so it is never held between calls.
        /// </summary>
        TxSceneControl _globeCtl { get => VelviVio.Instance.MainForm.GlobeControl; }

        /// <summary>
        /// Backing values for FloatMenuKey and StripMenuKey; both start as the same text as
        /// TxDigManager.DigCaseKey and can be replaced through the property setters.
        /// </summary>
        string _floatMenuKey = "case";
        string _menuKey = "case";
        public TxDigCase(DalnoLin.Data.FeatureGroup featureFolder)
        {
            FeatureFolder = featureFolder;
            NodeId = Guid.NewGuid().ToString();
            TxNodes = new BindingList<ITxNode>(); 
            // Settings are restored from the group's Description when present; an empty
            // Description is treated as a new scheme.
            if (!string.IsNullOrEmpty(FeatureFolder.Description))
            { 
                _digCaseSet = JsonHelp.JsonToObject<DigCaseSet>(FeatureFolder.Description);
            }
            // Reached both for an empty Description and for JSON that deserializes to null: a
            // fresh settings object with a new Id is created and written back at once, so the
            // group carries settings from then on.
            if (_digCaseSet == null)
            {
                _digCaseSet = new DigCaseSet() { Id = Guid.NewGuid().ToString() };
                UpdateDesc();
            }
            // The initial check state comes from the saved Checked flag, which is true for a new
            // scheme.
            TxCheckState = _digCaseSet.Checked ? NodeCheckState.Checked : NodeCheckState.UnChecked;
        }

        /// <summary>
        /// 方案关联参数
        /// </summary>
        public DalnoLin.Data.FeatureGroup FeatureFolder { get; private set; }
        /// <summary>
        /// The getter lazily creates settings with a new Id if none exist but does not persist
        /// them; the setter replaces the settings and serializes them into the Description
        /// immediately.
        /// </summary>
        public DigCaseSet DigCaseSet
        {
            get
            {
                if (_digCaseSet == null)
                {
                    _digCaseSet = new DigCaseSet();
                    _digCaseSet.Id = Guid.NewGuid().ToString();
                }
                return _digCaseSet;
            }
            set
            {
                _digCaseSet = value;
                FeatureFolder.Description = JsonHelp.ObjectToJson(value);
            }
        }

        /// <summary>
        /// 地表开挖
        /// </summary>
        public void SetExcavationOnTerrain()
        {
            // Toggles rather than sets, so two calls return to the original state; the new value
            // is persisted before the children are updated.
            DigCaseSet.ExcavationOnTerrain = !DigCaseSet.ExcavationOnTerrain;
            UpdateDesc();
            foreach (var item in TxNodes)
            {
                if (item is TxDigPit txDigPit)
                {
                    // Pits do not persist this flag (it is JsonIgnore in DigPitSet), so the
                    // scheme's value is pushed to each child here.
                    txDigPit.DigSet.ExcavationOnTerrain = DigCaseSet.ExcavationOnTerrain;
                    if (txDigPit.DigSet.ExcavationOnTerrain)
                    {
                        // Looked up by Id before adding, so a pit already in the terrain
                        // collection is not added twice.
                        Pit pit = _globeCtl.PitCollectionOnTerrain.GetPitById(txDigPit.Id);
                        //检查它是否已存在
                        if (pit == null)
                            _globeCtl.PitCollectionOnTerrain.AddPit(txDigPit);
                    }
                    else
                    {
                        // Removing only when found leaves pits that were never in the terrain
                        // collection untouched.
                        Pit pit = _globeCtl.PitCollectionOnTerrain.GetPitById(txDigPit.Id);
                        if (pit != null)
                            _globeCtl.PitCollectionOnTerrain.RemovePit(pit);
                    }
                }
            }
        }
        /// <summary>
        /// 加入开挖
        /// </summary>
        public TxDigPit AddDigPit(DalnoLin.Data.Feature ft, bool isOverWriteName = true)
        {
            // Example: with children named DigName+1 and DigName+2, GetName yields DigName+3;
            // passing false keeps the feature's own name, as imported features do.
            if (isOverWriteName)
                ft.Name = TxDigManager.GetName(TxDigManager.DigName, TxNodes.Select(o => o.NodeCaption).ToList());
            TxDigPit pit = new TxDigPit(ft, this);
            // New pits go to the top of both the child list and the tree, so repeated adds appear
            // in reverse order of insertion.
            TxNodes.Insert(0, pit);
            TreeList.SetTxNodeIndex(pit, 0);
            // The feature joins the scheme's group, which is how it ends up in the dig layer file.
            FeatureFolder.Add(ft);
            //地表模式加入
            _globeCtl.PitCollectionOnModel.AddPit(pit);
            // The pit constructor copied ExcavationOnTerrain from this scheme, so this follows the
            // scheme's current terrain setting.
            if (pit.DigSet.ExcavationOnTerrain)
            {
                _globeCtl.PitCollectionOnTerrain.AddPit(pit); 
            }
            // Refreshes this scheme node's state in the tree, then has the tree reposition its
            // focus tool after the insert.
            TreeList.SetTxNodeState(this);
            TreeList.RePositionFocuseTool();
            return pit;
        }
        /// <summary>
        /// 更新配置
        /// </summary>
        public void UpdateDesc()
        {
            // Serializes the backing field into the group's Description, the only place the scheme
            // settings are stored.
            FeatureFolder.Description = JsonHelp.ObjectToJson(_digCaseSet);
        }

        #region ITxNode
        public object TreeListNode { get; set; }

        public string NodeId { get; set; }

        public BindingList<ITxNode> TxNodes { get; set; }

        /// <summary>
        /// The caption is the feature group's name, so renaming the node renames the saved group.
        /// </summary>
        public string NodeCaption
        {
            get
            {
                return FeatureFolder.Name;
            }
            set
            {
                FeatureFolder.Name = value;
            }
        }

        public ITxTree TreeList { get; set; }

        public ITxNode ParentNode { get; set; }

        public string ImageKey
        {
            get
            {
                return "case";
            }
        }

        public NodeCheckState TxCheckState { get; set; }

        public NodeType TxNodeType
        {
            get
            {
                return NodeType.None;
            }
        }

        public Layer TxLayer { get; set; }

        public string FloatMenuKey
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

        public string StripMenuKey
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

        public bool AppendSuccess { get; set; }

        public string AppendErrorMsg { get; set; }

        /// <summary>
        /// The position is asked of the tree on each read, not stored on the node.
        /// </summary>
        public int NodeIndex
        {
            get
            {
                return TreeList.GetTxNodeIndex(this);
            }
        }

        /// <summary>
        /// Double-click toggles expansion of the scheme node.
        /// </summary>
        public void DoubleClick()
        {
            if (GetExpandedStat())
                Collapse();
            else
                Expend();
        }

        public void Collapse()
        {
            TreeList.Collapse(this);
        }

        public bool GetExpandedStat()
        {
            return TreeList.GetExpandedStat(this);
        }

        public void Expend()
        {
            TreeList.Expend(this);
        }

        /// <summary>
        /// Scene pits are removed first, while the child list is still filled. Then the feature
        /// group is deleted and the scheme leaves TxDigManager.DigCases.
        /// </summary>
        public void Remove()
        {
            ClearScenePit();
            FeatureMethEx.Delete(FeatureFolder);
            TxDigManager.DigCases.Remove(this);
        }

        /// <summary>
        /// Empties the scheme but keeps it. Scene pits go first, then each pit's feature is taken
        /// out of the group. The child list is cleared only after both loops that walk it, and
        /// every child is expected to be a TxDigPit.
        /// </summary>
        public void Clear()
        {
            ClearScenePit();
            foreach (var item in TxNodes)
            {
                TxDigPit pit = item as TxDigPit;
                FeatureFolder.Remove(pit.PitFeature);
            }
            TxNodes.Clear();
        }
        /// <summary>
        /// Removes the pit from the model and terrain collections. Each collection is first checked
        /// by Id, so a pit missing from either one is skipped there.
        /// </summary>
        private void RemovePit(TxDigPit pit)
        {
            Pit scenePit = _globeCtl.PitCollectionOnModel.GetPitById(pit.Id);
            if (scenePit != null)
                _globeCtl.PitCollectionOnModel.RemovePit(pit);
            scenePit = _globeCtl.PitCollectionOnTerrain.GetPitById(pit.Id);
            if (scenePit != null)
                _globeCtl.PitCollectionOnTerrain.RemovePit(pit);
        }

        /// <summary>
        /// 片下去除坑位
        /// </summary>
        private void ClearScenePit()
        {
            // Only the scene side is touched here; features and the child list stay as they are.
            foreach (var item in TxNodes)
            {
                TxDigPit pit = item as TxDigPit;

                RemovePit(pit);
            }
        }

        /// <summary>
        /// The node leaves the child list, its feature leaves the group, and the pit leaves both
        /// scene collections, so TxDigPit.Remove needs nothing more.
        /// </summary>
        public void RemoveChild(ITxNode txNode)
        {
            TxNodes.Remove(txNode);
            TxDigPit pit = txNode as TxDigPit;
            //删除Feature
            FeatureFolder.Remove(pit.PitFeature);
            //删除场景内坑
            RemovePit(pit);
        }

        public void Rename()
        {
            TreeList.SetTxNodeRename(this);
        }

        public void SetCheckState(NodeCheckState checkState)
        {
            // Any state other than UnChecked counts as visible. The flag is persisted, so the
            // scheme reloads in the same state; child pits are not changed here.
            DigCaseSet.Checked = checkState == NodeCheckState.UnChecked ? false : true;
            TxCheckState = checkState;
            UpdateDesc();
        }

        public void SetTxNodeCaption(string caption)
        {
        }

        public ITxNode AddGroup(string name, bool isShow = true)
        {
            return null;
        }

        /// <summary>
        /// Flies the camera to one bounding region built from the vertices of all pit polygons;
        /// with no children it does nothing.
        /// </summary>
        public void Location()
        {
            if (TxNodes.Count > 0)
            {
                List<GeoPoint> geoPoints = new List<GeoPoint>();
                // The loop casts each child to TxDigPit and each geometry to PolygonGeometry, so
                // every child must be a polygon pit.
                foreach (TxDigPit item in TxNodes)
                {
                    GeoPoint[] points = (item.PitFeature.Geometry as PolygonGeometry).Hierarchy.Positions;
                    geoPoints.AddRange(points);
                }
                //获取边界框
                var region = BoundingRegion.FromPoints(geoPoints.ToArray()); 
                _globeCtl.GlobeManipulator.FlyTo(region);
            } 
        }

        public void ProjectSave(bool isSaveAs)
        {
        }

        public void MoveTop()
        {
        }

        public void MoveUp()
        {
        }

        public void MoveUpTo(int index)
        {
        }

        public void MoveDownTo(int index)
        {
        }

        public ITxNode InsertGroup(string name, int insertIndex, bool isShow = true)
        {
            return null;
        }

        public ITxNode InserFeature(DalnoLin.Data.Feature feature, int insertIndex, bool isOverWriteName, bool isAddtoLayer = true)
        {
            return null;
        }

        public void MoveDown()
        {
        }

        public void MoveBottom()
        {
        }

        public void Focused()
        {
        }

        public void LostFocused()
        {
        }

        public ITxNode AddFeature(DalnoLin.Data.Feature feature)
        {
            return null;
        }

        public bool GetCheckStat()
        {
            return false;
        }

        public void SysDataTodNodeStat()
        {
        }
        /// <summary>
        /// Forwards to each pit, which hides its feature and sets its enabled state to the flag
        /// without touching saved settings; Recover undoes this.
        /// </summary>
        public void PPtVisible(bool flag)
        {
            foreach (TxDigPit txDigPit in TxNodes)
            {
                txDigPit.PPtVisible(flag);
            } 
        }

        /// <summary>
        /// Restores each pit's enabled state from its own saved Checked flag.
        /// </summary>
        public void Recover()
        {
            foreach (TxDigPit txDigPit in TxNodes)
            {
                txDigPit.Recover();
            }
        }

        public void SaveLayer()
        {
            
        }

        public ITxNode AddFeature(DalnoLin.Data.Feature feature, bool isOverWriteName, bool isAddtoLayer = true)
        {
            return null;
        }

        public void AddGroup(TxFeatureGroup group, bool isShow = true)
        {
        }

        public void RefreshNode()
        {
        }
        #endregion
    }

    /// <summary>
    /// Serialized as JSON into the scheme group's Description. A new scheme starts visible with
    /// terrain excavation on, and TxDigCase assigns Id when it creates the settings.
    /// </summary>
    public class DigCaseSet
    {
        /// <summary>
        /// 版本
        /// </summary>
        public int Version { get; set; } = 1;
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool Checked { get; set; } = true;

        /// <summary>
        /// 是否地表开挖
        /// </summary>
        public bool ExcavationOnTerrain { get; set; } = true;
        /// <summary>
        /// 唯一Key
        /// </summary>
        public string Id { get; set; }
    }
}
