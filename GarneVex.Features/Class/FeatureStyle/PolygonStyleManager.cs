/*
 * Keeps one editable set of polygon style values and applies it to a list of features. The
 * constructor wraps the polygon and extrusion symbols of an optional sample feature. InitData
 * loads values from a feature, SetValueNull clears them, and SetStyle writes the wrapped symbols
 * into each feature's PolygonStyle. The breathing settings are kept here rather than in a symbol
 * wrapper: each setter changes the sample feature at once and passes AddFeaureProty a delegate
 * that makes the same change to any feature it is given. The tab controls and the two quick panels
 * are created on first use, and each gets this manager.
 */
using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;


namespace GarneVex.Features.Class.FeatureStyle
{
    /// <summary>
    /// 面要素样式管理
    /// </summary>
    public class PolygonStyleManager : BaseFeatureStyle
    {
        /// <summary>
        /// Fixed to Polygon for every instance.
        /// </summary>
        public override GarneVex.Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType FeatureType => Core.Scene.FeatureAnalysis.UserDefine.TxFeatureType.Polygon;
        private System.Collections.Generic.List<GarneVex.Features.Class.FeatureStyleCtrlManager.IStyleControl> tabList;
        public override System.Collections.Generic.List<GarneVex.Features.Class.FeatureStyleCtrlManager.IStyleControl> TabList
        {
            get
            {
                // The list is rebuilt when it is null or empty, so emptying it forces four new
                // controls, each constructed with this manager; otherwise the same instances are
                // returned on every read.
                if (tabList == null || tabList.Count == 0)
                    tabList = new System.Collections.Generic.List<GarneVex.Features.Class.FeatureStyleCtrlManager.IStyleControl>() {
                            new Features.UserControl.FeatureStyleControl.Polygon.TxPolygonStylePage(this),
                            new Features.UserControl.FeatureStyleControl.Label.TxLabelSet(this),
                            new Features.UserControl.FeatureStyleControl.Polygon.TxPolygonStrech(this),
                            new Features.UserControl.FeatureStyleControl.Polygon.TxPolygonEffects(this)
                      };
                return tabList;
            }
        }


        #region 快速设置
        private GarneVex.Features.Class.FeatureStyleCtrlManager.ISettingStylePnl _quickStylePnl;
        public override GarneVex.Features.Class.FeatureStyleCtrlManager.ISettingStylePnl QuickStylePnl
        {
            get
            {
                // Created on the first read and reused afterwards; the panel is constructed with
                // this manager.
                if (_quickStylePnl == null)
                    _quickStylePnl = new Features.UserControl.AdvancedStyle.TxPolygonQuickSetting(this);
                return _quickStylePnl;
            }
        }
        #endregion

        #region 快速设置-特效
        private GarneVex.Features.Class.FeatureStyleCtrlManager.ISettingStylePnl _quickEffectPnl;
        /// <summary>
        /// 快速设置——特效样式设置面板
        /// </summary>
        public override GarneVex.Features.Class.FeatureStyleCtrlManager.ISettingStylePnl QuickEffectPnl
        {
            get
            {
                // Same lazy creation as QuickStylePnl, with its own backing field.
                if (_quickEffectPnl == null)
                    _quickEffectPnl = new Features.UserControl.FeatureStyleControl.Polygon.TxPolygonEffectSetting(this);
                return _quickEffectPnl;
            }
        }
        #endregion


        /// <summary>
        /// Style of the sample feature; null when no sample feature is passed or its style is not a
        /// PolygonStyle.
        /// </summary>
        private PolygonStyle polygonStyle;
        /// <summary>
        /// 实体样式
        /// </summary>
        public TxPolygonSymbol PolygonSymbol { get; set; }

        /// <summary>
        /// 拉伸物体样式
        /// </summary>
        public PolygonExtrusionSymbol ExtrusionSymbol { get; set; }
        public PolygonStyleManager(System.Collections.Generic.List<DalnoLin.Data.Feature> fts, DalnoLin.Data.Feature styleFt = null) : base(fts, styleFt)
        {
            polygonStyle = styleFt?.Style as PolygonStyle;
            // Both wrappers are always created, even when polygonStyle is null (they then receive
            // a null symbol), so PolygonSymbol and ExtrusionSymbol are non-null after
            // construction.
            PolygonSymbol = new TxPolygonSymbol(polygonStyle?.PolygonSymbol);
            ExtrusionSymbol = new PolygonExtrusionSymbol(polygonStyle?.ExtrusionSymbol);
        }

        /// <summary>
        /// Null until a setter or InitData gives a value; InitData writes this field directly, so
        /// loading does not run the setter.
        /// </summary>
        private bool? _isBreath;
        public bool? IsBreath
        {
            get { return _isBreath; }
            set
            {
                _isBreath = value;
                // The change is applied to the sample feature straight away, and the same change
                // is handed to AddFeaureProty as a delegate under the key IsBreath.
                if (_styleFt != null) SetBreathEnable(_styleFt);
                AddFeaureProty("IsBreath", (f) => { SetBreathEnable(f); });
            }
        }
        /// <summary>
        /// Sets the breathing flag and rate on the polygon material and, where present, on its
        /// outline, on the extrusion tail and body, and on their outlines. Nothing is changed
        /// unless the top-level polygon material exists, even when extrusion parts have materials
        /// of their own.
        /// </summary>
        private void SetBreathEnable(Feature f)
        {
            var ps = f.Style as PolygonStyle;
            if (ps != null && ps.PolygonSymbol?.Material != null)
            {

                // The rate comes from the top-level material only and is copied to every part. A
                // nonzero stored rate is kept; otherwise BreathRate is used, and 60 when that is
                // null. A stored 0 with BreathRate 30 gives 30, a stored 0 with BreathRate null
                // gives 60, and a stored 45 stays 45.
                var rate = ps.PolygonSymbol.Material.BreathingRate != 0 ? ps.PolygonSymbol.Material.BreathingRate : BreathRate ?? 60;
                // Reads IsBreath.Value, so IsBreath must hold a value when this runs.
                ps.PolygonSymbol.Material.EnableBreathing = IsBreath.Value;
                ps.PolygonSymbol.Material.BreathingRate = rate;
                if (ps.PolygonSymbol.OutLineSymbol?.Material != null)
                {
                    ps.PolygonSymbol.OutLineSymbol.Material.EnableBreathing = IsBreath.Value;
                    ps.PolygonSymbol.OutLineSymbol.Material.BreathingRate = rate;
                }
                // The as cast gives null for tail symbols of any other type, and those parts are
                // skipped; the body below is handled the same way.
                var tail = ps.ExtrusionSymbol?.TailSymbol as PolygonSymbol;
                if (tail?.Material != null)
                {
                    tail.Material.EnableBreathing = IsBreath.Value;
                    tail.Material.BreathingRate = rate;
                }
                if (tail?.OutLineSymbol?.Material != null)
                {
                    tail.OutLineSymbol.Material.EnableBreathing = IsBreath.Value;
                    tail.OutLineSymbol.Material.BreathingRate = rate;
                }
                var body = ps.ExtrusionSymbol?.BodySymbol as PolygonSymbol;
                if (body?.Material != null)
                {
                    body.Material.EnableBreathing = IsBreath.Value;
                    body.Material.BreathingRate = rate;
                }
                if (body?.OutLineSymbol?.Material != null)
                {
                    body.OutLineSymbol.Material.EnableBreathing = IsBreath.Value;
                    body.OutLineSymbol.Material.BreathingRate = rate;
                }
            }

        }
        private float? _breathRate;
        public float? BreathRate
        {
            get { return _breathRate; }
            set
            {
                _breathRate = value;
                // Like IsBreath: applied to the sample feature at once and passed to
                // AddFeaureProty under the key BreathRate.
                if (_styleFt != null) SetBreathRate(_styleFt);
                AddFeaureProty("BreathRate", (f) => { SetBreathRate(f); });
            }
        }
        /// <summary>
        /// Writes BreathRate to the same materials as SetBreathEnable, under the same condition on
        /// the top-level polygon material, and leaves the breathing flag unchanged.
        /// </summary>
        private void SetBreathRate(Feature f)
        {
            var ps = f.Style as PolygonStyle;
            if (ps != null && ps.PolygonSymbol?.Material != null)
            {
                ps.PolygonSymbol.Material.BreathingRate = (float)BreathRate.Value;
                if (ps.PolygonSymbol.OutLineSymbol?.Material != null)
                {
                    ps.PolygonSymbol.OutLineSymbol.Material.BreathingRate = (float)BreathRate.Value;
                }
                var tail = ps.ExtrusionSymbol?.TailSymbol as PolygonSymbol;
                if (tail?.Material != null)
                {
                    tail.Material.BreathingRate = (float)BreathRate.Value;
                }
                if (tail?.OutLineSymbol?.Material != null)
                {
                    tail.OutLineSymbol.Material.BreathingRate = (float)BreathRate.Value;
                }
                var body = ps.ExtrusionSymbol?.BodySymbol as PolygonSymbol;
                if (body?.Material != null)
                {
                    body.Material.BreathingRate = (float)BreathRate.Value;
                }
                if (body?.OutLineSymbol?.Material != null)
                {
                    body.OutLineSymbol.Material.BreathingRate = (float)BreathRate.Value;
                }
            }

        }
       
        /// <summary>
        /// For each feature, SetFeatureStyle runs first. Each missing label, polygon or extrusion
        /// symbol is then created disabled, so SetSymbolStyle always gets a symbol to write into.
        /// </summary>
        public override void SetStyle()
        {
            foreach (var ft in _fts)
            {
                SetFeatureStyle(ft);
                var fieldStyle = ft.Style as PolygonStyle;
                fieldStyle.LabelSymbol = fieldStyle.LabelSymbol ?? new LabelSymbol() { Enabled = false };
                this.LabelSymbol.SetSymbolStyle(fieldStyle.LabelSymbol);
                fieldStyle.PolygonSymbol = fieldStyle.PolygonSymbol ?? new PolygonSymbol() { Enabled = false };
                this.PolygonSymbol.SetSymbolStyle(fieldStyle.PolygonSymbol);
                fieldStyle.ExtrusionSymbol = fieldStyle.ExtrusionSymbol ?? new ExtrusionSymbol() { Enabled = false };
                this.ExtrusionSymbol.SetSymbolStyle(fieldStyle.ExtrusionSymbol);
            }
        }

        public override void InitData(Feature ft)
        {
            base.InitData(ft);
            var p = ft.Style as PolygonStyle;
            // Breathing values are read only from the top-level polygon material; when it is
            // missing, the previous _breathRate and _isBreath stay as they were. The fields are
            // set directly, so nothing is applied to features or passed to AddFeaureProty.
            if (p?.PolygonSymbol?.Material != null)
            {
                _breathRate = p.PolygonSymbol.Material.BreathingRate;
                _isBreath = p.PolygonSymbol.Material.EnableBreathing;
            }

            // Each wrapper loads its own part of the style.
            this.PolygonSymbol?.InitData(p.PolygonSymbol);
            this.ExtrusionSymbol?.InitData(p.ExtrusionSymbol);
            this.LabelSymbol.InitData(ft.Style.LabelSymbol);
        }
        public override void SetValueNull()
        {
            // Base values are cleared first, then the breathing values, then each wrapper.
            base.SetValueNull();
            _isBreath = null;
            _breathRate = null;


            this.PolygonSymbol?.SetValueNull();
            this.ExtrusionSymbol?.SetValueNull();
            this.LabelSymbol.SetValueNull();
        }

        public override void Clear()
        {
            base.Clear();
            this.PolygonSymbol?.Clear();
            this.ExtrusionSymbol?.Clear();
            this.LabelSymbol.Clear();
        }
    }
}
