/*
 * Wraps a feature folder as one group of dig pits and keeps the group's DigCaseSet as JSON in the
 * folder's Description, so the settings are stored with the folder. The constructor reads that
 * JSON back, or makes a new set with a fresh GUID, and copies the set's Id into the folder's Tag.
 * Visibility, point display, terrain correction, recover and clear pass through to each DigPit in
 * Digs. After changing a set property, Checked and SetExcavationOnTerrain call UpdateDesc to
 * rewrite the JSON. Moves reorder the folder inside the shared DigManager.DigLayer and save the
 * layer under its own name after each step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Globe;
using GeoScene.Data;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Classes
{
    public class DigCase : IDig
    {
        private DigCaseSet _digCaseSet;
        /// <summary>
        /// Read again on every access from the main form, so it follows whatever globe control the
        /// form currently holds.
        /// </summary>
        private GSOGlobeControl _globeCtl => GarneVex.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Every case shares this layer, so a move changes the order of all case folders in it.
        /// </summary>
        private GSOFeatureLayer Layer => DigManager.DigLayer;
        public TreeListNode Node { get; set; }
        public DigCase(GSOFeatureFolder featureFolder)
        {
            // Must be assigned first, because the DigCaseSet setter below writes into
            // FeatureFolder.Description and would hit a null folder otherwise.
            FeatureFolder = featureFolder;
            Digs = new List<DigPit>();
            if (!string.IsNullOrEmpty(FeatureFolder.Description))
            {
                this.DigCaseSet = JsonHelp.JsonToObject<DigCaseSet>(FeatureFolder.Description);
            }
            // Covers an empty Description and JSON that converts to null. Assigning the new set
            // through the property also writes its JSON back into the folder.
            if(this.DigCaseSet == null)
            {
                this.DigCaseSet = new DigCaseSet() { Id = Guid.NewGuid().ToString() };
            }
            // The folder's Tag holds the set's GUID string, which links the folder to its stored
            // settings.
            FeatureFolder.Tag = this.DigCaseSet.Id;
        }
        /// <summary>
        /// 类型键
        /// </summary>
        public string Key { get => "case"; }
        /// <summary>
        /// 挖坑要素集合（一般情况下只有一个要素）
        /// </summary>
        public List<DigPit> Digs { get; set; }
        /// <summary>
        /// 文件夹
        /// </summary>
        public GSOFeatureFolder FeatureFolder { get; set; }
        /// <summary>
        /// 集合名称
        /// </summary>
        public string Name
        {
            get => FeatureFolder.Name;
            set => FeatureFolder.Name = value;
        }
        /// <summary>
        /// 集合Id
        /// </summary>
        public int Id => FeatureFolder.ID;
        /// <summary>
        /// 挖坑集合设置
        /// </summary>
        public DigCaseSet DigCaseSet
        {
            // Replacing the whole set re-serializes it at once. Changing a property of the current
            // set does not, which is why callers follow such changes with UpdateDesc.
            get => _digCaseSet; set
            {
                _digCaseSet = value;
                FeatureFolder.Description = JsonHelp.ObjectToJson(value);
            }
        }
        /// <summary>
        /// 序列位置
        /// </summary>
        public int Index { get; set; }

        internal void Recover()
        {
            foreach (var dig in Digs)
            {
                dig.Recover();
            }
        }
        /// <summary>
        /// 启用图层
        /// </summary>
        /// <param name="flag"></param>
        public void Checked(bool flag)
        {
            this.DigCaseSet.Checked = flag;
            foreach (var dig in Digs)
            {
                dig.Checked(flag);
            }
            // Needed because setting Checked on the existing set bypasses the DigCaseSet setter,
            // so the stored JSON would otherwise keep the old value.
            UpdateDesc();
        }
        /// <summary>
        /// 显示节点坐标
        /// </summary>
        /// <param name="flag"></param>
        public void PPtVisible(bool flag)
        {
            foreach (var dig in Digs)
            {
                dig.PPtVisible(flag);
            }
        }
        /// <summary>
        /// 定位到挖坑
        /// </summary>
        public void Poition()
        {
            // With no pits the view does not move.
            if (Digs.Count > 0)
            {
                var polygons = Digs.Select(o => o.Feature.Geometry as GSOGeoPolygon3D);
                var points = new List<GSOPoint3d>();
                foreach (var geoPolygon3D in polygons)
                {
                    // Only ring 0 of each polygon is used. The points of all pits are merged into
                    // one polygon whose bounds become the flight target. Example: two pits with
                    // 4-point rings give one 8-point polygon covering both.
                    var ring = geoPolygon3D[0];
                    for (int i = 0; i < ring.Count; i++)
                    {
                        GSOPoint3d point = ring[i];
                        points.Add(point);
                    }
                }
                var ps = new GSOPoint3ds(points.ToArray());
                var geoPolygon = new GSOGeoPolygon3D(ps);
                _globeCtl.Globe.FlyToBounds(geoPolygon.Bounds);
            }
        }
        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="text"></param>
        public void SetName(string text)
        {
            // Same effect as the Name setter. The DigCaseSet JSON is not touched.
            FeatureFolder.Name = text;
        }
        /// <summary>
        /// 删除集合
        /// </summary>
        public void Delete()
        {
            // Besides clearing each pit, this deletes the folder and removes this case from
            // DigManager.DigCases; Clear below does only the first part.
            foreach (var item in Digs)
            {
                item.Clear();
            }
            Digs.Clear();
            FeatureFolder.Delete();
            DigManager.DigCases.Remove(this);
        }

        internal void Clear()
        {
            foreach (var item in Digs)
            {
                item.Clear();
            }
            Digs.Clear();
        }
        /// <summary>
        /// 使用地形修正
        /// </summary>
        public void SetExcavationOnTerrain()
        {
            // Toggles rather than sets, so two calls in a row restore the original value. The new
            // value is saved before it is pushed to each pit.
            this.DigCaseSet.ExcavationOnTerrain = !this.DigCaseSet.ExcavationOnTerrain;
            UpdateDesc();
            foreach (var item in Digs)
            {
                item.SetExcavationOnTerrain(this.DigCaseSet.ExcavationOnTerrain);
            }
            _globeCtl.Refresh();
        }
        /// <summary>
        /// 上移到头
        /// </summary>
        internal void MoveTop()
        {
            // Each move saves the whole layer right away, so the new order is written without a
            // separate save step.
            Layer.MoveTop(FeatureFolder);
            Layer.SaveAs(Layer.Name);
        }
        /// <summary>
        /// 上移
        /// </summary>
        internal void MoveUp()
        {
            Layer.MoveUp(FeatureFolder);
            Layer.SaveAs(Layer.Name);
        }
        /// <summary>
        /// 下移
        /// </summary>
        internal void MoveDown()
        {
            Layer.MoveDown(FeatureFolder);
            Layer.SaveAs(Layer.Name);
        }
        /// <summary>
        /// 下移到底部
        /// </summary>
        internal void MoveBottom()
        {
            Layer.MoveBottom(FeatureFolder);
            Layer.SaveAs(Layer.Name);
        }
        /// <summary>
        /// 记录节点的序号
        /// </summary>
        internal void SetIndex()
        {
            // Node must be assigned before this is called. The index is the node's position among
            // its siblings in the tree list.
            this.Index = this.Node.TreeList.GetNodeIndex(this.Node);
        }

        public void UpdateDesc()
        {
            // Writes the current set as it is now, including changes made directly to its
            // properties.
            this.FeatureFolder.Description = JsonHelp.ObjectToJson(_digCaseSet);
        }
    }
}
