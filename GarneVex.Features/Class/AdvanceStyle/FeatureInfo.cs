/*
 * Wraps a feature being vectorized, using the CurFeature and OldFeature held by BaseFeatureInfo.
 * It exposes the current geometry type and label symbol, restores the current feature from the old
 * one, and re-copies the current feature from a clone of itself. It also stores a kind string in
 * the feature's user-defined info.
 */
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using System;

namespace GarneVex.Features.Class.AdvanceStyle
{
    /// <summary>
    /// 要矢量化的图层要素信息,方便进行矢量化时显示和底层数据交互
    /// </summary>
    public class FeatureInfo : BaseFeatureInfo
    {
        public FeatureInfo(Feature feature) : base(feature)
        {
            // FeatureLabel stays null when the feature has no style.
            if (feature.Style != null)
                FeatureLabel = feature.Style.LabelSymbol;
        }

        public GeometryType GeometryType => this.CurFeature.Geometry.Type;

        public LabelSymbol FeatureLabel { get; set; }

        /// <summary>
        /// 从【OldFeature】中恢复要素初始数据
        /// </summary>
        public void Recover()
        {
            this.CurFeature.Copy(this.OldFeature);
        }

        public void Refresh()
        {
            Feature oldFeature = this.CurFeature.Clone();
            this.CurFeature.Copy(oldFeature);
        }

        public void SetKind(string kind)
        {
            var userDefineInfo = CurFeature.GetUserDefineInfo();
            userDefineInfo.FeatureKind = kind;
            CurFeature.SaveUserDefineInfo(userDefineInfo);
        }
    }
}
