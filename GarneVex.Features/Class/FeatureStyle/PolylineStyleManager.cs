/*
 * Edits the display style of one or more polyline features from UI pages. PolylineStyleManager
 * holds nullable UI values for path animation and breathing; each property setter applies a change
 * at once to the style feature, when there is one, and also passes a per-feature action to
 * AddFeaureProty under the property name. TxLineSymbol and LineExtrusionSymbol wrap the main line,
 * overlay line and extrusion symbols the same way. SetStyle walks the features, creates any
 * missing sub-symbol as disabled and lets each wrapper write into it, while InitData, SetValueNull
 * and Clear are passed down to every wrapper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.AdvancedStyle;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Polygon;
using GarneVex.Features.UserControl.FeatureStyleControl.Polyline;
using GarneVex.Features.UserControls;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;

namespace GarneVex.Features.Class.FeatureStyle
{
    /// <summary>
    /// Style manager for line features: path and breathing settings live here, and line, overlay,
    /// extrusion and label settings are handled by the symbol wrappers it owns.
    /// </summary>
    public class PolylineStyleManager : BaseFeatureStyle
    {
        #region 继承属性

        private List<IStyleControl> tabList; //公用页面
        public override TxFeatureType FeatureType { get => TxFeatureType.Line; }
        public override List<IStyleControl> TabList
        {
            get
            {
                // The tab pages are built lazily and rebuilt whenever the list is null or empty;
                // each page receives this manager so it can read and set its properties.
                if (tabList == null || tabList.Count == 0)
                    tabList = new List<IStyleControl>()
                    {
                        new TxPolylineStylePage(this),
                        new TxLabelSet(this),
                        new TxPolylineStrectch(this),
                        new TxPolyglineEffects(this)
                    };
                return tabList;
            }
        }               //tab
        private ISettingStylePnl _quickStylePnl;
        public override ISettingStylePnl QuickStylePnl
        {
            get
            {
                // Created on first access only, so every later read returns the same panel
                // instance bound to this manager.
                if (_quickStylePnl == null)
                    _quickStylePnl = new TxPolylineQuickSetting(this);
                return _quickStylePnl;
            }
        }       //快速设置页面
        private ISettingStylePnl _quickEffectPnl;
        public override ISettingStylePnl QuickEffectPnl
        {
            get
            {
                if (_quickEffectPnl == null)
                    _quickEffectPnl = new TxPolylineEffectSetting(this);
                return _quickEffectPnl;
            }
        }       //快速设置特效页面

        #endregion

        #region 图形函数

        private PolylineStyle _lineStyle;

        /// <summary>
        /// When styleFt is missing or its style is not a PolylineStyle, _lineStyle stays null and
        /// each wrapper is built around a null symbol, so its setters only take the per-feature
        /// path.
        /// </summary>
        public PolylineStyleManager(List<Feature> fts, Feature styleFt = null) : base(fts, styleFt)
        {
            // Reversal starts as false rather than null, unlike the other path values, which stay
            // null until InitData or a setter fills them.
            _pathReversed = false;
            _lineStyle = styleFt?.Style as PolylineStyle;
            OverlayLineSymbol = new TxLineSymbol(_lineStyle?.OverlayLineSymbol);
            LineSymbol = new TxLineSymbol(_lineStyle?.LineSymbol);
            ExtrusionSymbol = new LineExtrusionSymbol(_lineStyle?.ExtrusionSymbol);
        }

        #region 定义的路径属性
        /// <summary>
        /// 是否展示路径
        /// </summary>
        private bool? _pathenabled;

        #region 共用方法
        /// <summary>
        /// 是否反转
        /// </summary>
        private bool? _pathReversed;

        /// <summary>
        /// 是否反转
        /// </summary>
        public bool? PathReversed
        {
            get => _pathReversed;
            set
            {
                _pathReversed = value;
                // Applies the change to the style feature right away, then hands the same action
                // to AddFeaureProty under the "PathReversed" key for the selected features.
                if (_styleFt != null) SetPathReversed(_styleFt);
                AddFeaureProty("PathReversed", f => { SetPathReversed(f); });
            }
        }

        private void SetPathReversed(Feature f)
        {
            // Features whose style is not a PolylineStyle are skipped; a null value counts as
            // false through GetValueOrDefault.
            if (f.Style is PolylineStyle ps)
            {
                var path = ps.LineSymbol.Path;
                path.Reversed = PathReversed.GetValueOrDefault();
                SetPath(ps, path);
            }
        }

        /// <summary>
        /// 是否循环
        /// </summary>
        private bool? _pathLoop;

        /// <summary>
        /// 是否循环
        /// </summary>
        public bool? PathLoop
        {
            get => _pathLoop;
            set
            {
                _pathLoop = value;
                if (_styleFt != null) SetPathLoop(_styleFt);
                AddFeaureProty("PathLoop", f => { SetPathLoop(f); });
            }
        }

        /// <summary>
        /// Same pattern as SetPathReversed: read the main line's path, change one field, then write
        /// it back through SetPath.
        /// </summary>
        private void SetPathLoop(Feature f)
        {
            if (f.Style is PolylineStyle ps)
            {
                var path = ps.LineSymbol.Path;
                path.Loop = PathLoop.GetValueOrDefault();
                SetPath(ps, path);
            }
        }

        /// <summary>
        /// 路径速度
        /// </summary>
        private float? _pathSpeed;

        /// <summary>
        /// 路径速度
        /// </summary>
        public float? PathSpeed
        {
            get => _pathSpeed;
            set
            {
                _pathSpeed = value;
                // The setter casts PathSpeed to float, so it expects a value; both the style
                // feature and the per-feature action read the current property value at the time
                // they run.
                if (_styleFt != null) SetPathSpeed(_styleFt, (float)PathSpeed);
                AddFeaureProty("PathSpeed", f => { SetPathSpeed(f, (float)PathSpeed); });
            }
        }

        /// <summary>
        /// Writes the given speed into the main line's path and spreads it to the overlay and tail
        /// lines through SetPath.
        /// </summary>
        private void SetPathSpeed(Feature f, float pathSpeed)
        {
            if (f.Style is PolylineStyle ps)
            {
                var path = ps.LineSymbol.Path;
                path.Speed = pathSpeed;
                SetPath(ps, path);
            }
        }

        /// <summary>
        /// 路径点间用时
        /// </summary>
        private double? _pathTime;

        /// <summary>
        /// 路径点间用时
        /// </summary>
        public double? PathTime
        {
            get => _pathTime;
            set
            {
                _pathTime = value;
                // The time is cast to int before it is used, so a fractional value is truncated,
                // for example 2.7 becomes 2.
                if (_styleFt != null) SetPathTime(_styleFt, (int)PathTime);
                AddFeaureProty("PathTime", f => { SetPathTime(f, (int)PathTime); });
            }
        }

        /// <summary>
        /// Path time is not stored in the path itself: it is turned into a speed for this
        /// particular feature by GetSpeedByTime, so PathTime and PathSpeed both end up writing
        /// path.Speed.
        /// </summary>
        private void SetPathTime(Feature styleFt, int time)
        {
            if (styleFt.Style is PolylineStyle ps)
            {
                var path = ps.LineSymbol.Path;
                path.Speed = TxPolyLineStyle.GetSpeedByTime(styleFt, time);
                SetPath(ps, path);
            }
        }

        /// <summary>
        /// 是否展示路径
        /// </summary>
        public bool? PathEnabled
        {
            get => _pathenabled;
            set
            {
                _pathenabled = value;
                if (_styleFt != null) SetPathEnable(_styleFt);
                AddFeaureProty("PathEnabled", f => { SetPathEnable(f); });
            }
        }

        /// <summary>
        /// Reads the main line's path, sets Enabled from PathEnabled (false when null) and writes
        /// the path back through SetPath.
        /// </summary>
        private void SetPathEnable(Feature styleFt)
        {
            if (styleFt.Style is PolylineStyle ps)
            {
                var path = ps.LineSymbol.Path;
                path.Enabled = PathEnabled.GetValueOrDefault();
                SetPath(ps, path);
            }
        }

        /// <summary>
        /// Writes the edited path back to the main line, and to the overlay line and the extrusion
        /// tail when they exist, so all three carry the same path settings; a tail that is not a
        /// LineSymbol is left unchanged.
        /// </summary>
        private void SetPath(PolylineStyle ps, Path path)
        {
            ps.LineSymbol.Path = path;
            if (ps.OverlayLineSymbol != null) ps.OverlayLineSymbol.Path = path;
            if (ps.ExtrusionSymbol?.TailSymbol != null)
            {
                if (ps.ExtrusionSymbol.TailSymbol is LineSymbol tail)
                    tail.Path = path;
            }
        }
        #endregion

        #endregion


        #region 呼吸灯函数

        /// <summary>
        /// 是否呼吸
        /// </summary>
        private bool? _isBreath;

        public bool? IsBreath
        {
            get => _isBreath;
            set
            {
                _isBreath = value;
                if (_styleFt != null) SetBreathEnable(_styleFt);
                AddFeaureProty("IsBreath", f => { SetBreathEnable(f); });
            }
        }

        /// <summary>
        /// Turns breathing on or off for every material in the style: main line, extrusion tail
        /// line, extrusion body polygon with its outline, and overlay line.
        /// </summary>
        private void SetBreathEnable(Feature f)
        {
            var ps = f.Style as PolylineStyle;
            // The rate is chosen in order: the main line's own nonzero rate, then BreathRate, then
            // 60. For example, a material rate of 0 with BreathRate null gives 60, while a
            // material rate of 2 keeps 2.
            var breathRate = ps.LineSymbol?.Material != null && ps.LineSymbol.Material.BreathingRate != 0 ? ps.LineSymbol.Material.BreathingRate : BreathRate ?? 60;

            if (ps.LineSymbol?.Material != null)
            {
                ps.LineSymbol.Material.EnableBreathing = IsBreath.Value;
                ps.LineSymbol.Material.BreathingRate = breathRate;
            }
            if (ps.ExtrusionSymbol?.TailSymbol is LineSymbol lines)
            {
                if (lines.Material != null)
                {
                    lines.Material.EnableBreathing = IsBreath.Value;
                    lines.Material.BreathingRate = breathRate;
                }
            }
            if (ps.ExtrusionSymbol?.BodySymbol is PolygonSymbol ps2)
            {
                if (ps2.Material != null)
                {
                    ps2.Material.EnableBreathing = IsBreath.Value;
                    ps2.Material.BreathingRate = breathRate;
                    // The body outline is only updated when the body polygon itself has a
                    // material.
                    if (ps2.OutLineSymbol?.Material != null)
                    {
                        ps2.OutLineSymbol.Material.EnableBreathing = IsBreath.Value;
                        ps2.OutLineSymbol.Material.BreathingRate = breathRate;
                    }
                }
            }
            if (ps.OverlayLineSymbol?.Material != null)
            {
                ps.OverlayLineSymbol.Material.EnableBreathing = IsBreath.Value;
                ps.OverlayLineSymbol.Material.BreathingRate = breathRate;
            }

        }

        /// <summary>
        /// 呼吸频率
        /// </summary>
        private float? _breathRate;

        public float? BreathRate
        {
            get => _breathRate;
            set
            {
                _breathRate = value;
                if (_styleFt != null) SetBreathRate(_styleFt);
                AddFeaureProty("BreathRate", f => { SetBreathRate(f); });
            }
        }

        /// <summary>
        /// Copies BreathRate into the same set of materials that SetBreathEnable touches, without
        /// changing whether breathing is enabled; materials that are null are skipped.
        /// </summary>
        private void SetBreathRate(Feature f)
        {
            var ps = f.Style as PolylineStyle;
            if (ps.LineSymbol?.Material != null) ps.LineSymbol.Material.BreathingRate = (float)BreathRate.Value;
            if (ps.ExtrusionSymbol?.TailSymbol is LineSymbol lines)
            {
                if (lines.Material != null)
                {
                    lines.Material.BreathingRate = (float)BreathRate.Value;
                }
            }
            if (ps.ExtrusionSymbol?.BodySymbol is PolygonSymbol ps2)
            {
                if (ps2.Material != null)
                {
                    ps2.Material.BreathingRate = (float)BreathRate.Value;
                    if (ps2.OutLineSymbol?.Material != null)
                    {
                        ps2.OutLineSymbol.Material.BreathingRate = (float)BreathRate.Value;
                    }
                }
            }
            if (ps.OverlayLineSymbol?.Material != null)
            {
                ps.OverlayLineSymbol.Material.BreathingRate = (float)BreathRate.Value;
            }
        }

        #endregion

        /// <summary>
        /// 设置立体效果的要素样式
        /// </summary>
        public override void SetStyle()
        {
            // For each feature the base SetFeatureStyle runs first, and after it the polyline
            // sub-symbols are filled in.
            foreach (var ft in _fts)
            {
                SetFeatureStyle(ft);
                var ps = ft.Style as PolylineStyle;

                //文本
                if (ps.LabelSymbol == null) ps.LabelSymbol = new LabelSymbol() { Enabled = false };
                LabelSymbol.SetSymbolStyle(ps.LabelSymbol);

                //叠加层
                if (ps.OverlayLineSymbol == null)
                {
                    ps.OverlayLineSymbol = new LineSymbol()
                    { Enabled = false };
                }
                OverlayLineSymbol.SetSymbolStyle(ps.OverlayLineSymbol);

                //线宽
                if (ps.LineSymbol == null)
                {
                    ps.LineSymbol = new LineSymbol()
                    { Enabled = false };
                }
                LineSymbol.SetSymbolStyle(ps.LineSymbol);

                //立体形式
                if (ps.ExtrusionSymbol == null)
                    ps.ExtrusionSymbol = new ExtrusionSymbol() { Enabled = false };
                ExtrusionSymbol.SetSymbolStyle(ps.ExtrusionSymbol);
            }
        }
        #endregion

        #region 界面数据交互
        #region 折线属性
        public TxLineSymbol OverlayLineSymbol { get; set; }

        public TxLineSymbol LineSymbol { get; set; }

        public LineExtrusionSymbol ExtrusionSymbol { get; set; }
        #endregion

        #region 基本函数
        /// <summary>
        /// Loads the UI values from one feature: path and breathing state come from the main line
        /// symbol, and each wrapper then loads its own sub-symbol.
        /// </summary>
        public override void InitData(Feature ft)
        {
            base.InitData(ft);
            var ps = ft.Style as PolylineStyle;
            if (ps?.LineSymbol != null)
            {
                var path = ps.LineSymbol.Path;
                // Path time is derived back from the stored speed for this feature, the inverse of
                // SetPathTime.
                _pathTime = TxPolyLineStyle.GetTimeBySpeed(ft, path.Speed);
                _pathSpeed = path.Speed;
                _pathenabled = path.Enabled;
                if (ps.LineSymbol?.Material != null)
                {
                    // Breathing state is read only from the main line's material, even though the
                    // setters write it to the overlay and extrusion materials too.
                    _isBreath = ps.LineSymbol.Material.EnableBreathing;
                    _breathRate = ps.LineSymbol.Material.BreathingRate;
                }
            }

            OverlayLineSymbol?.InitData(ps.OverlayLineSymbol);
            LineSymbol?.InitData(ps.LineSymbol);
            ExtrusionSymbol?.InitData(ps.ExtrusionSymbol);
            LabelSymbol?.InitData(ps.LabelSymbol);
        }
        /// <summary>
        /// Resets the breathing and path values to null, then asks every wrapper to reset its own
        /// values.
        /// </summary>
        public override void SetValueNull()
        {
            base.SetValueNull();

            _isBreath = null;
            _breathRate = null;

            _pathTime = null;
            _pathSpeed = null;
            _pathenabled = null;

            OverlayLineSymbol?.SetValueNull();
            LineSymbol?.SetValueNull();
            ExtrusionSymbol?.SetValueNull();
            LabelSymbol?.SetValueNull();
        }
        /// <summary>
        /// Passes Clear down to the base and to each sub-symbol wrapper.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            OverlayLineSymbol?.Clear();
            LineSymbol?.Clear();
            ExtrusionSymbol?.Clear();
            LabelSymbol?.Clear();
        }
        #endregion

        #endregion
    }
    #region 基础定义
    /// <summary>
    /// 所有线型的元素
    /// </summary>
    public class TxLineSymbol : BaseSymbolStyle
    {
        /// <summary>
        /// The symbol this wrapper was built with; when it is not null, setters change it right
        /// away as well as registering the per-symbol action.
        /// </summary>
        private LineSymbol _linesy;

        public TxLineSymbol(LineSymbol ls) : base(ls) { _linesy = ls; }
        #region 定义的属性

        /// <summary>
        /// 线宽
        /// </summary>
        private float? _width;

        /// <summary>
        /// 线宽
        /// </summary>
        public float? Width
        {
            get => _width;
            set
            {
                _width = value;
                if (_linesy != null)
                {
                    SetLineWidth(_linesy);
                }
                AddSymbolProty("Width", f =>
                {
                    var ls = f as LineSymbol;
                    SetLineWidth(ls);
                });
            }
        }

        /// <summary>
        /// With an outline material, the stored symbol width is the line width plus the outline
        /// width. For example, Width 3 with OutlineWidth 1 gives 4; when Width is null the symbol's
        /// current width is used as the line width.
        /// </summary>
        private void SetLineWidth(LineSymbol linesy)
        {
            if (linesy.Material != null && linesy.Material.Type == MaterialType.LineOutline)
            {
                var lom = linesy.Material as LineOutlineMaterial;
                var outLineWidth = lom.OutlineWidth;
                var lineWidth = Width ?? linesy.Width;
                linesy.Width = (float)lineWidth + outLineWidth;
            }
            else
            {
                // Without an outline material the width is only written when Width has a value.
                if (Width.HasValue) linesy.Width = (float)Width;
            }
        }

        /// <summary>
        /// 线材质
        /// </summary>
        private Material _material;

        /// <summary>
        /// 线材质
        /// </summary>
        public Material Material
        {
            get => _material;
            set
            {
                _material = value;
                // The old material's outline width is removed first, then the new material is set,
                // then SetLineWidth adds the new outline width back. For example, width 4 with a
                // 1-wide outline becomes 3 under a solid material.
                if (_linesy != null) { RemoveOutlineWidth(_linesy); _linesy.Material = _material; }
                if (_linesy != null) SetLineWidth(_linesy);
                AddSymbolProty("Material", ApplyMaterial);
            }
        }
        /// <summary>
        /// 线颜色
        /// </summary>
        private Color? _materialColor;
        /// <summary>
        /// 线颜色
        /// </summary>
        public Color? MaterialColor
        {
            get => _materialColor;
            set
            {
                _materialColor = value;
                if (_linesy != null)
                {
                    SetLineColor(_linesy);
                }
                AddSymbolProty("MaterialColor", f =>
                {
                    var ls = f as LineSymbol;
                    SetLineColor(ls);
                });
            }
        }

        /// <summary>
        /// The current material is wrapped in TxLineMaterial to set its colour; when there is no
        /// material yet, a solid line material is chosen before the result is written back.
        /// </summary>
        private void SetLineColor(LineSymbol ls)
        {
            var lm = new TxLineMaterial(ls.Material);
            lm.LineColor = MaterialColor.Value;
            if (lm.CurrentMaterial == null) lm.MaterialType = LineMaterialType.LineSolidMaterial;
            ls.Material = lm.CurrentMaterial;
        }
        #endregion

        #region 图形方法
        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            if (symbol is LineSymbol sy)
            {
                _width = sy.Width;
                _material = sy.Material;
                // Reverses SetLineWidth for outline materials: a symbol width of 4 with
                // OutlineWidth 1 loads as 3.
                if (sy.Material != null && sy.Material.Type == MaterialType.LineOutline)
                {
                    var lom = sy.Material as LineOutlineMaterial;
                    var outLineWidth = lom.OutlineWidth;
                    _width = sy.Width - outLineWidth;
                }
                var mc = new TxLineMaterial(sy.Material);
                _materialColor = mc.LineColor;
            }
        }

        public override void SetValueNull()
        {
            base.SetValueNull();
            _width = null;
            _material = null;
            _materialColor = null;
        }

        /// <summary>
        /// Each symbol gets a clone of Material rather than the shared instance, with the outline
        /// width taken out before the change and put back after it.
        /// </summary>
        private void ApplyMaterial(Symbol f)
        {
            var ls = f as LineSymbol;
            RemoveOutlineWidth(ls);
            ls.Material = Material?.Clone();
            SetLineWidth(ls);
        }

        /// <summary>
        /// Subtracts the outline width only when the current material is an outline material; other
        /// materials leave the width unchanged.
        /// </summary>
        private void RemoveOutlineWidth(LineSymbol ls)
        {
            if (ls.Material != null && ls.Material.Type == MaterialType.LineOutline)
                ls.Width -= (ls.Material as LineOutlineMaterial).OutlineWidth;
        }
        #endregion
    }
    /// <summary>
    /// 立体线符号
    /// </summary>
    public class LineExtrusionSymbol : BaseExtrusionSymbol
    {
        /// <summary>
        /// The body and tail wrappers are built even when the symbol is null or its parts have
        /// other types, in which case they wrap a null symbol.
        /// </summary>
        public LineExtrusionSymbol(ExtrusionSymbol symbol) : base(symbol)
        {
            BodySymbol = new TxPolygonSymbol(symbol?.BodySymbol as PolygonSymbol);
            TailSymbol = new TxLineSymbol(symbol?.TailSymbol as LineSymbol);
        }

        public TxPolygonSymbol BodySymbol { get; set; }
        public TxLineSymbol TailSymbol { get; set; }

        /// <summary>
        /// A missing body or tail is created disabled before its wrapper writes into it, in the
        /// same way as SetStyle does for the line parts.
        /// </summary>
        public override void SetSymbolStyle(Symbol sb)
        {
            base.SetSymbolStyle(sb);
            var es = sb as ExtrusionSymbol;
            if (es.BodySymbol == null) es.BodySymbol = new PolygonSymbol() { Enabled = false };
            BodySymbol.SetSymbolStyle(es.BodySymbol);
            if (es.TailSymbol == null) es.TailSymbol = new LineSymbol() { Enabled = false };
            TailSymbol.SetSymbolStyle(es.TailSymbol);
        }

        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            var ex = symbol as ExtrusionSymbol;
            // A symbol that is not an ExtrusionSymbol, or is null, leaves the body and tail
            // wrappers unchanged after the base load.
            if (ex == null) return;
            BodySymbol.InitData(ex.BodySymbol);
            TailSymbol.InitData(ex.TailSymbol);
        }

        /// <summary>
        /// Resets the base values, then the body and tail wrappers, so the extrusion as a whole
        /// shows no values.
        /// </summary>
        public override void SetValueNull()
        {
            base.SetValueNull();
            BodySymbol.SetValueNull();
            TailSymbol.SetValueNull();
        }

        public override void Clear()
        {
            base.Clear();
            BodySymbol.Clear();
            TailSymbol.Clear();
        }
    }
    #endregion
}
