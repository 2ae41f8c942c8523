/*
 * Wraps one polygon Feature as a flatten region. The constructor builds a FlattenRegion from the
 * polygon's hierarchy, hides the feature and gives it a label style. FlattenManager later fills
 * FlattenRegions, FlattenInfos and FlattenManager, and Delete uses them to detach this entry from
 * the region collection, the shared list and the feature layer. Name and Update keep the feature
 * and its region in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.FeatureStyle;

namespace GarneVex.Core.Classes.Flatten
{
    /// <summary>
    /// 融合对象信息
    /// </summary>
    public class FlattenInfo
    {
        public FlattenInfo(Feature f)
        {
            // The explicit cast throws InvalidCastException when the feature's geometry is not a
            // PolygonGeometry, so only polygon features can be passed in.
            PolygonHierarchy hierarchy = ((PolygonGeometry)(f.Geometry)).Hierarchy;
            Flatten = new FlattenRegion(hierarchy)
            {
                Enabled = true,
                Name = f.Name
            };

            f.Show = false;

            //默认样式：
            TxPolygonStyle fScheme = new TxPolygonStyle();
            f.Style = fScheme;
            fScheme.HeightReference = HeightReference.None;

            fScheme.LabelSymbol = new TxLabelSymbolStyle(true);
            fScheme.LabelSymbol.FillColor = System.Drawing.Color.FromArgb(38, 38, 38);
            fScheme.LabelSymbol.BackgroundColor = System.Drawing.Color.FromArgb(247, 150, 70);
            LineSymbol hintLine = new LineSymbol()
            {
                Width = 1,
                Material = new LineDashMaterial()
                {
                    Color = System.Drawing.Color.FromArgb(247, 150, 70),
                    DashLength = 4,

                }
            };
            fScheme.LabelSymbol.HintLineSymbol = hintLine;
            fScheme.LabelSymbol.FontSize = 11;

            this.Fture = f;
        }


        public FlattenRegionCollection FlattenRegions { get; set; }

        public FlattenRegion Flatten { get; set; }

        public List<FlattenInfo> FlattenInfos { get; set; }

        public Feature Fture { get; set; }

        /// <summary>
        /// Setting Name writes both the feature and its region, so the two names stay equal.
        /// </summary>
        public string Name
        {
            get
            {
                return Fture.Name;
            }
            set
            {
                Fture.Name = value;
                Flatten.Name = value;
            }
        }

        public FlattenManager FlattenManager {  get; set; }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            if (FlattenRegions != null)
                FlattenRegions.RemoveFlattenRegion(Flatten);

            if (FlattenInfos != null && FlattenInfos.Contains(this))
                FlattenInfos.Remove(this);


            // Reading FlattenFeatureLayer creates the layer and adds it to the scene when none
            // exists yet. The feature is removed only when the layer root holds one with the same
            // Id.
            if (FlattenManager?.FlattenFeatureLayer != null)
            {
                DalnoLin.Data.Feature featureInLayer = FlattenManager.FlattenFeatureLayer.Root.GetById(Fture.Id);
                if (featureInLayer != null)
                    FlattenManager.FlattenFeatureLayer.Root.Remove(Fture);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            // Re-reads the hierarchy from the feature's current geometry into the region. Like the
            // constructor, this cast requires a PolygonGeometry.
            Flatten.Hierarchy = ((PolygonGeometry)(Fture.Geometry)).Hierarchy;
        }
    }
}
