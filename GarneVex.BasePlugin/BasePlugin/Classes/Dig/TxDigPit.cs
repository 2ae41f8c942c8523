/*
 * Turns one polygon feature into an excavation pit: a scene Pit built from the polygon's outline
 * and a tree node under its owning TxDigCase. The pit's settings are stored in the feature's
 * Description as DigFeatureDescLab followed by JSON, and UpdateDesc rewrites them after changes.
 * Visibility works on two levels. The saved Checked flag drives the pit's Enabled state, while the
 * feature polygon itself is shown while the node is focused. PPtVisible overrides Enabled and
 * Recover restores it, neither touching the saved flag.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Drawing;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace GarneVex.BasePlugin.Classes.Dig
{
    public class TxDigPit : Pit, ITxNode
    {
        /// <summary>
        /// Settings parsed from the feature Description; ExcavationOnTerrain is not serialized and
        /// is refilled from the scheme.
        /// </summary>
        DigPitSet _digSet;
        string _floatMenuKey = "dig";
        string _menuKey = "dig";
        TxSceneControl _globeCtl { get => VelviVio.Instance.MainForm.GlobeControl; }
        /// <summary>
        /// The feature must have polygon geometry, because its outline hierarchy is passed to the
        /// base Pit before the body runs.
        /// </summary>
        public TxDigPit(DalnoLin.Data.Feature pitFeature, TxDigCase digCase) : base((pitFeature.Geometry as PolygonGeometry).Hierarchy)
        {
            // Gets a fresh GUID on each construction; the node caption comes from the feature's
            // Name instead.
            Name = Guid.NewGuid().ToString();
            PitFeature = pitFeature;//Feature关联
            PitFeature.Highlight = false;
            // The feature polygon starts hidden and unhighlighted; Focused shows it.
            PitFeature.Show = false;
            //样式
            TxPolygonStyle txPolygonStyle = new TxPolygonStyle();
            // A fixed style is applied on every construction, replacing whatever style the feature
            // had.
            pitFeature.Style = txPolygonStyle;
            //设置公共属性
            //面材料
            txPolygonStyle.PolygonSymbol.Material = new ColorMaterial() { Color = ColorTranslator.FromHtml("#FCD34D") };
            //面轮廓线
            txPolygonStyle.PolygonSymbol.OutLineSymbol.Width = 3;
            txPolygonStyle.PolygonSymbol.OutLineSymbol.Material = new ColorMaterial() { Color = ColorTranslator.FromHtml("#F59E0B") };


            //标签
            LineSymbol hintLine = new LineSymbol()
            {
                Width = 1,
                Material = new LineDashMaterial() { Color = ColorTranslator.FromHtml("#06B6D4"), DashLength = 4 }
            };
            // The label sits 50 pixels off its anchor with a background box and a dashed hint
            // line, and Avoidance is off.
            LabelSymbol labelSymbol = new LabelSymbol()
            {
                HorizontalOrigin = HorizontalOrigin.Center,
                VerticalOrigin = VerticalOrigin.Bottom,
                FontSize = 11,
                FontName = "黑体",
                FillColor = Color.Black,
                ShowBackGround = true,
                BackgroundColor = ColorTranslator.FromHtml("#CFFAFE"),
                PixelOffset = new PointF(0, -50),
                HintLineSymbol = hintLine,
                ShowHintLine = true,
                Avoidance = false,
            };
            txPolygonStyle.LabelSymbol = labelSymbol;

            // A Description without the marker prefix is not read; fresh default settings
            // overwrite it below.
            if (!string.IsNullOrEmpty(PitFeature.Description))
            {
                if (PitFeature.Description.StartsWith(TxDigManager.DigFeatureDescLab))
                {
                    // Replace strips every occurrence of the marker, leaving the JSON.
                    string json = PitFeature.Description.Replace(TxDigManager.DigFeatureDescLab, "");
                    _digSet = JsonHelp.JsonToObject<DigPitSet>(json);
                }
            }
            // Also reached when the JSON deserializes to null; the DigSet setter writes the
            // defaults with the marker.
            if (_digSet == null)
            {
                DigSet = new DigPitSet();
                UpdateDesc();
            }
            DigCase = digCase;
            // Set after loading because the flag is JsonIgnore; the scheme's value is the one
            // used.
            _digSet.ExcavationOnTerrain = digCase.DigCaseSet.ExcavationOnTerrain;

            //是否可见
            base.Enabled = DigSet.Checked;
            NodeId = Guid.NewGuid().ToString();
            // Derived from the same saved flag that set Enabled just above.
            TxCheckState = DigSet.Checked ? NodeCheckState.Checked : NodeCheckState.UnChecked;
            ParentNode = digCase;
            // TreeList is copied from the scheme at construction and not refreshed afterwards.
            TreeList = digCase.TreeList;
              
        }


        /// <summary>
        /// 挖坑Feature
        /// </summary>
        public DalnoLin.Data.Feature PitFeature { get; private set; }

        public TxDigCase DigCase { get; private set; }
        /// <summary>
        /// The getter creates defaults lazily without saving; the setter saves immediately.
        /// </summary>
        public DigPitSet DigSet
        {
            get
            {
                if (_digSet == null)
                {
                    _digSet = new DigPitSet();
                }
                return _digSet;
            }
            set
            {
                _digSet = value;
                UpdateDesc();
            }
        }


        /// <summary>
        /// 更新配置
        /// </summary>
        public void UpdateDesc()
        {
            // The marker prefix is what the constructor checks for when the feature is loaded
            // again.
            PitFeature.Description = TxDigManager.DigFeatureDescLab + JsonHelp.ObjectToJson(_digSet);
        }
        #region ITxNode
        public object TreeListNode { get; set; }

        public string NodeId { get; set; }

        public BindingList<ITxNode> TxNodes { get; set; }

        public string NodeCaption
        {
            get
            {
                return PitFeature.Name;
            }
            set
            {
                PitFeature.Name = value;
            }
        }

        public ITxTree TreeList { get; set; }

        public ITxNode ParentNode { get; set; }

        public string ImageKey
        {
            get
            {
                return TxDigManager.DigKey;
            }
        }

        /// <summary>
        /// Backed by DigSet.Checked, not a field. The setter changes the flag in memory only, so a
        /// change is persisted through UpdateDesc, as SetCheckState does.
        /// </summary>
        public NodeCheckState TxCheckState
        {
            get
            {
              return DigSet.Checked?  NodeCheckState.Checked: NodeCheckState.UnChecked;
            }
            set
            {
                if (value == NodeCheckState.UnChecked)
                {
                    DigSet.Checked = false;
                }
                else
                {
                    DigSet.Checked = true;
                }
            }
        }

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

        public int NodeIndex
        {
            get
            {
                return TreeList.GetTxNodeIndex(this);
            }
        }

        public ITxNode AddGroup(string name, bool isShow = true)
        {
            return null;
        }

        /// <summary>
        /// Pits do not expand, so double-click flies to the pit instead.
        /// </summary>
        public void DoubleClick()
        {
            Location();
        }

        public void Collapse()
        {
        }

        public bool GetExpandedStat()
        {
            return false;
        }

        public void Expend()
        {
        }

        /// <summary>
        /// The camera flies to the bounding region of the polygon's vertices.
        /// </summary>
        public void Location()
        {
            GeoPoint[] points = (PitFeature.Geometry as PolygonGeometry).Hierarchy.Positions;
            //获取边界框
            var region = BoundingRegion.FromPoints(points);
            _globeCtl.GlobeManipulator.FlyTo(region);
        }

        public void ProjectSave(bool isSaveAs)
        {
        }

        /// <summary>
        /// Delegates to the parent scheme, which removes this node from its list, its feature from
        /// the group and the pit from both scene collections.
        /// </summary>
        public void Remove()
        {
            ParentNode.RemoveChild(this);
        }

        public void RemoveChild(ITxNode txLayerBase)
        {
        }

        public void Rename()
        {
            TreeList.SetTxNodeRename(this);
        }

        /// <summary>
        /// Persists the flag and sets Enabled. The feature is shown and highlighted only when
        /// checked and this node is the tree's focused node; otherwise it is hidden.
        /// </summary>
        public void SetCheckState(NodeCheckState checkState)
        {
            TxCheckState = checkState;
            var checkFlag = checkState == NodeCheckState.UnChecked ? false : true;
            _digSet.Checked = checkFlag;
            UpdateDesc();
            Enabled = checkFlag;
            if (checkFlag&&Equals(TreeList.FocuseNode))
            {
                PitFeature.Highlight = true;
                PitFeature.Show = true;
            }
            else
            {
                PitFeature.Highlight = false;
                PitFeature.Show = false;
            }
        }

        public void SetTxNodeCaption(string caption)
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

        /// <summary>
        /// Focus shows the feature regardless of Checked; only SetCheckState hides it for unchecked
        /// pits.
        /// </summary>
        public void Focused()
        {
            PitFeature.Show = true;
        }

        public void LostFocused()
        {
            PitFeature.Show = false;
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
        /// Hides the feature and overrides Enabled with the flag, leaving the saved Checked
        /// unchanged so Recover can restore it.
        /// </summary>
        public void PPtVisible(bool flag)
        {
            PitFeature.Highlight = false;
            PitFeature.Show = false;
            Enabled = flag;
        }
        public void Recover()
        {
            Enabled = DigSet.Checked;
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
    /// Serialized after DigFeatureDescLab into the feature Description. Checked defaults to true,
    /// so a new pit starts enabled.
    /// </summary>
    public class DigPitSet
    {
        /// <summary>
        /// 是否显示体
        /// </summary>
        public bool BodyVisible { get; set; } = false;
      
        /// <summary>
        /// 是否显示底部碰撞
        /// </summary>
        public bool BottomVisible { get; set; } = false;

        /// <summary>
        /// 是否可见  隐藏后就是不透视图了 
        /// </summary>
        public bool Checked { get; set; } = true;

        /// <summary>
        /// 是否地表开挖
        /// </summary>
        [JsonIgnore]
        public bool ExcavationOnTerrain { get; set; } = true ;
    }
}
