/*
 * Base for feature style editors that collect edits and replay them on features. Each property
 * setter applies its value at once to the optional style feature _styleFt. It then stores a keyed
 * action in FeaureProtyName, and SetFeatureStyle runs every stored action on a given feature, so
 * only properties that were set get pushed. InitData fills the backing fields from a feature
 * without registering actions, SetValueNull empties those fields, and Clear drops the recorded
 * actions. Subclasses supply the feature type, the tab list and SetStyle.
 */
using System;
using System.Collections.Generic;
using DalnoLin.Data;

using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis;

using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.Class.FeatureStyle
{
    public abstract class BaseFeatureStyle
    {
        protected List<Feature> _fts;
        /// <summary>
        /// Feature that receives every set value immediately; when it is null, setters only record
        /// their actions.
        /// </summary>
        public Feature _styleFt;

        /// <summary>
        /// Property name to an action that writes that property onto a feature; there is one entry
        /// per name, because a later set replaces the earlier action.
        /// </summary>
        protected Dictionary<string, Action<Feature>> FeaureProtyName;

        public BaseFeatureStyle(List<Feature> fts, Feature styleFt=null)
        {
            FeaureProtyName = new Dictionary<string, Action<Feature>>();
            _styleFt = styleFt;
            _fts = fts;
            // styleFt?.Style?. yields null when the feature or its style is missing, and
            // TxLabelStyle is then built from that null.
            LabelSymbol = new TxLabelStyle(styleFt?.Style?.LabelSymbol);

        }

        #region 属性区
        /// <summary>
        /// 要素类型  鉴定由哪个类实现
        /// </summary>
        public abstract Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType FeatureType { get; }

        public virtual ISettingStylePnl QuickEffectPnl { get; }
        public virtual ISettingStylePnl QuickStylePnl { get; }

        /// <summary>
        /// 选项卡集合
        /// </summary>
        public abstract List<IStyleControl> TabList { get; }

        private HeightReference? _heightReference;
        /// <summary>
        /// 设置元素与地形的高度类型
        /// </summary>
        public HeightReference? HeightReference {
            get => _heightReference;

            set
            {
                _heightReference = value;
                // Written through the feature's Style object, unlike the distances below, which
                // sit on the feature itself.
                if (_styleFt != null) _styleFt.Style.HeightReference = _heightReference.Value;

                // The key is a literal that matches the property name; the action reads
                // HeightReference at replay time, so the latest set value is the one pushed.
                AddFeaureProty("HeightReference",(f)=>
                {
                    f.Style.HeightReference = HeightReference.Value;
                });
            }
        }

        private float? _maxDisplayDistance;
        /// <summary>
        /// 要素 可视化最远距离
        /// </summary>
        public float? MaxDisplayDistance { 
            get => _maxDisplayDistance;

            set
            {
                _maxDisplayDistance = value;
                if (_styleFt != null) _styleFt.MaxDisplayDistance = _maxDisplayDistance.Value;
                AddFeaureProty("MaxDisplayDistance", (f) =>
                {
                    f.MaxDisplayDistance = MaxDisplayDistance.Value;
                });
            }
        }

        private float? _minDisplayDistance;
        /// <summary>
        /// 要素 可视化最近距离
        /// </summary>
        public float? MinDisplayDistance 
        { 
            get => _minDisplayDistance;

            set
            {
                _minDisplayDistance = value;
                if (_styleFt != null) _styleFt.MinDisplayDistance = _minDisplayDistance.Value;
                AddFeaureProty("MinDisplayDistance", (f) =>
                {
                    f.MinDisplayDistance = MinDisplayDistance.Value;
                });
            }
        }

        private float? _geometryMaxDisplayDistance;

        /// <summary>
        /// 要素艺术效果（构造体） 可视化最远距离
        /// </summary>
        public float? GeometryMaxDisplayDistance { 
            get => _geometryMaxDisplayDistance;

            set
            {
                _geometryMaxDisplayDistance = value;
                // Targets the feature's Geometry, which carries its own distance range separate
                // from the feature-level one.
                if (_styleFt != null) _styleFt.Geometry.MaxDisplayDistance = _geometryMaxDisplayDistance.Value;
                AddFeaureProty("GeometryMaxDisplayDistance", (f) =>
                {
                    f.Geometry.MaxDisplayDistance = GeometryMaxDisplayDistance.Value;
                });
            }
        }

        private float? _geometryMinDisplayDistance;

        /// <summary>
        /// 要素艺术效果（构造体）可视化最近距离
        /// </summary>
        public float? GeometryMinDisplayDistance { 
            get => _geometryMinDisplayDistance;

            set
            {
                _geometryMinDisplayDistance = value;
                if (_styleFt != null) _styleFt.Geometry.MinDisplayDistance = _geometryMinDisplayDistance.Value;
                AddFeaureProty("GeometryMinDisplayDistance", (f) =>
                {
                    f.Geometry.MinDisplayDistance = GeometryMinDisplayDistance.Value;
                });
            }
        }
        public TxLabelStyle LabelSymbol { get; set; }
        #endregion
        #region 方法区
        /// <summary>
        /// 要素样式初始化
        /// </summary>
        public abstract void SetStyle();

        /// <summary>
        /// Clears whatever list the subclass getter returns; a null list is skipped.
        /// </summary>
        public virtual void DisposeTabControl()
        {
            TabList?.Clear();
        }
        /// <summary>
        /// 初始数据
        /// </summary>
        /// <param name="ft"></param>
        public virtual void InitData(Feature ft)
        {
            // A null feature leaves every field unchanged. HeightReference is not loaded here,
            // only the four distances.
            if (ft != null)
            {
                _maxDisplayDistance = ft.MaxDisplayDistance;
                _minDisplayDistance = ft.MinDisplayDistance;

                _geometryMaxDisplayDistance = ft.Geometry.MaxDisplayDistance;
                _geometryMinDisplayDistance = ft.Geometry.MinDisplayDistance;
            }
        }
        /// <summary>
        /// 如果要素为空时则清空基本要素相关数据
        /// </summary>
        public virtual void SetValueNull()
        {
            // Only backing fields are cleared; recorded actions and _styleFt stay as they are.
            _heightReference = null;

            _maxDisplayDistance = null;
            _minDisplayDistance = null;
            _geometryMinDisplayDistance = null;
            _geometryMaxDisplayDistance = null;
        }
        /// <summary>
        /// 释放内存
        /// </summary>
        public virtual void Clear()
        {
            // Drops the recorded edits, so SetFeatureStyle does nothing until a property is set
            // again; field values remain.
            FeaureProtyName.Clear();
        }
        /// <summary>
        /// 设置要素样式
        /// </summary>
        public virtual void SetFeatureStyle(Feature feature)
        {
            // Each action writes a single property, so the enumeration order of the dictionary
            // does not change the result.
            foreach (var item in FeaureProtyName)
            {
                item.Value.Invoke(feature);
            }
        }
        /// <summary>
        /// 添加要素集合项目
        /// </summary>
        /// <param name="key"></param>
        /// <param name="action"></param>
        public virtual void AddFeaureProty(string key, Action<Feature> action)
        {
            // Replace-or-add keeps one action per key; setting MaxDisplayDistance twice leaves a
            // single entry that reads the newest value.
            if (FeaureProtyName.ContainsKey(key))
                FeaureProtyName[key] = action;
            else
                FeaureProtyName.Add(key, action);
        }
        #endregion
    }
}
