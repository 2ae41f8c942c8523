/*
 * Holds the point style being edited for a list of features and applies it to them. The
 * constructor wraps the style feature's billboard, model and particle-system symbols (or null when
 * there is none) in one wrapper each. The billboard and model wrappers cache every value and write
 * it into the wrapped symbol when one exists. They also record, under the property name, a lambda
 * that sets the same value on any Symbol passed in. SetStyle runs SetFeatureStyle on each feature
 * and hands its four symbols to the matching wrappers' SetSymbolStyle, while InitData,
 * SetValueNull and Clear call the base first and then each wrapper.
 */
using System.Collections.Generic;
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl;
using GarneVex.Features.UserControl.FeatureStyleControl.Label;
using GarneVex.Features.UserControl.FeatureStyleControl.Point;
using Feature = DalnoLin.Data.Feature;

namespace GarneVex.Features.Class.FeatureStyle
{
    public class PointStyleManager : BaseFeatureStyle
    {
        public override TxFeatureType FeatureType => TxFeatureType.Point;

        public PointStyleManager(List<Feature> features, Feature styleFt = null)
            : base(features, styleFt)
        {
            // When styleFt is null or its Style is not a PointStyle, ptstyle is null and every
            // wrapper is built around a null symbol, so its setters only cache values and record
            // lambdas.
            var ptstyle = styleFt?.Style as PointStyle;
            BillboardSymbol = new TxBillboardSymbol(ptstyle?.BillboardSymbol);
            ModelSymbol = new TxModelSymbol(ptstyle?.ModelSymbol);
            ParticleSystem = new TxParticleSystemSymbol(ptstyle?.ParticleSystemSymbol);
        }

        private List<IStyleControl> tabList;

        public override List<IStyleControl> TabList
        {
            get
            {
                // The list is built on first read and rebuilt whenever it is null or empty, so
                // each rebuild creates three new controls bound to this manager.
                if (tabList == null || tabList.Count == 0)
                    tabList = new List<IStyleControl>
                    {
                        new TxCtrlPoint3DStyle(this),
                        new TxLabelSet(this),//标注
                        new TxPointModel(this),//模型符号
                    };

                return tabList;
            }
        }

        private ISettingStylePnl _quickStylePnl;

        public override ISettingStylePnl QuickStylePnl
        {
            get
            {
                // Created on first read and then reused for the life of this manager.
                if (_quickStylePnl == null)
                    _quickStylePnl = new TxPntQuickStylePnl(this);

                return _quickStylePnl;
            }
        }

        #region Symbol style
        public TxBillboardSymbol BillboardSymbol { get;set;}
        public TxModelSymbol ModelSymbol { get; set; }
        public TxParticleSystemSymbol ParticleSystem { get; set; }

        #endregion

        public override void SetStyle()
        {
            // For each feature in _fts, SetFeatureStyle runs first and its point symbols are
            // handled after it.
            foreach (var ft in _fts)
            {
                SetFeatureStyle(ft);
                var ptstyle = ft.Style as PointStyle;

                // A feature with no billboard symbol gets a new disabled one stored on its style,
                // so SetSymbolStyle never receives null and the feature keeps that object
                // afterwards; the same pattern follows for the model, particle-system and label
                // symbols.
                if (ptstyle.BillboardSymbol == null) ptstyle.BillboardSymbol = new BillboardSymbol() { Enabled = false };
                BillboardSymbol.SetSymbolStyle(ptstyle.BillboardSymbol);

                if (ptstyle.ModelSymbol == null) ptstyle.ModelSymbol = new ModelSymbol() { Enabled = false };
                ModelSymbol.SetSymbolStyle(ptstyle.ModelSymbol);

                if (ptstyle.ParticleSystemSymbol == null) ptstyle.ParticleSystemSymbol = new ParticleSystemSymbol() { Enabled = false };
                ParticleSystem.SetSymbolStyle(ptstyle.ParticleSystemSymbol);

                if (ptstyle.LabelSymbol == null) ptstyle.LabelSymbol = new LabelSymbol() { Enabled = false };
                // LabelSymbol comes from the base class, and label settings are applied in the
                // same per-feature pass as the point symbols.
                LabelSymbol.SetSymbolStyle(ptstyle.LabelSymbol);
            }
        }

        public override void InitData(Feature ft)
        {
            base.InitData(ft);
            var ptSt = ft.Style as PointStyle;

            //配置符号参数
            LabelSymbol.InitData(ft.Style.LabelSymbol);
            // Each wrapper copies its symbol's values straight into its backing fields, so loading
            // a feature neither writes back into a symbol nor records setter lambdas.
            BillboardSymbol?.InitData(ptSt.BillboardSymbol);
            ModelSymbol?.InitData(ptSt.ModelSymbol);
            ParticleSystem?.InitData(ptSt.ParticleSystemSymbol);
        }

        public override void SetValueNull()
        {
            base.SetValueNull();
            // The wrapper overrides only reset their backing fields to null, and the wrapped
            // symbols keep their values.
            LabelSymbol.SetValueNull();
            BillboardSymbol?.SetValueNull();
            ModelSymbol?.SetValueNull();
            ParticleSystem?.SetValueNull();
        }

        public override void Clear()
        {
            base.Clear();
            LabelSymbol.Clear();
            BillboardSymbol?.Clear();
            ModelSymbol?.Clear();
            ParticleSystem?.Clear();
        }
    }

    // 广告牌样式设置
    public class TxBillboardSymbol : BaseSymbolStyle
    {
        /// <summary>
        /// The symbol given to the constructor; it may be null, in which case the setters only
        /// cache and record.
        /// </summary>
        private BillboardSymbol billboard;
        public TxBillboardSymbol(BillboardSymbol bd) : base(bd)
        {
            billboard = bd;
        }

        private PointF? _pixelOffset;
        /// <summary>
        /// 位置偏移，屏幕坐标
        /// </summary>
        public PointF? PixelOffset
        {
            get => _pixelOffset;
            set
            {
                _pixelOffset = value;
                // Writes through only to the wrapped symbol; other symbols are reached through the
                // lambda recorded below.
                if (billboard != null) billboard.PixelOffset = value.Value;

                // The lambda reads PixelOffset when it runs, not when it is recorded, so it
                // applies whatever value the property holds at that moment.
                AddSymbolProty("PixelOffset", (Symbol f) => { var i = f as BillboardSymbol; i.PixelOffset = PixelOffset.Value; });
            }
        }

        private VerticalOrigin? _verticalOrigin;
        /// <summary>
        /// 垂直方向位置
        /// </summary>
        public VerticalOrigin? VerticalOrigin
        {
            get => _verticalOrigin;
            set
            {
                _verticalOrigin = value;
                if (billboard != null) billboard.VerticalOrigin = value.Value;

                AddSymbolProty("VerticalOrigin", (Symbol f) => { var i = f as BillboardSymbol; i.VerticalOrigin = VerticalOrigin.Value; });
            }
        }

        private HorizontalOrigin? _horizontalOrigin;
        /// <summary>
        /// 水平方向位置
        /// </summary>
        public HorizontalOrigin? HorizontalOrigin
        {
            get => _horizontalOrigin;
            set
            {
                _horizontalOrigin = value;
                if (billboard != null) billboard.HorizontalOrigin = value.Value;

                AddSymbolProty("HorizontalOrigin", (Symbol f) => { var i = f as BillboardSymbol; i.HorizontalOrigin = HorizontalOrigin.Value; });
            }
        }

        private Image _image;
        /// <summary>
        /// 贴图
        /// </summary>
        public Image Image
        {
            get => _image;
            set
            {
                _image = value;
                if (billboard != null) billboard.Image = value;

                AddSymbolProty("Image", (Symbol f) => { var i = f as BillboardSymbol; i.Image = Image; });
            }
        }

        private Color? _color;
        /// <summary>
        /// 颜色
        /// </summary>
        public Color? Color
        {
            get => _color;
            set
            {
                _color = value;
                // Color stays nullable end to end here, so null can be written to the symbol,
                // while the other billboard setters pass value.Value.
                if (billboard != null) billboard.Color = value;

                AddSymbolProty("Color", (Symbol f) => { var i = f as BillboardSymbol; i.Color = Color; });
            }
        }

        private float? _scale;
        /// <summary>
        /// 缩放
        /// </summary>
        public float? Scale
        {
            get => _scale;
            set
            {
                _scale = value;
                if (billboard != null) billboard.Scale = value.Value;

                AddSymbolProty("Scale", (Symbol f) => { var i = f as BillboardSymbol; i.Scale = Scale.Value; });
            }
        }

        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            var bs = symbol as BillboardSymbol;
            if (bs != null)
            {
                // Backing fields are set directly rather than through the properties, which would
                // write into the wrapped symbol and record lambdas.
                _pixelOffset = bs.PixelOffset;
                _verticalOrigin = bs.VerticalOrigin;
                _horizontalOrigin = bs.HorizontalOrigin;
                _image = bs.Image;
                // The colour stays nullable, so a symbol with no colour leaves it empty.
                _color = bs.Color;
                _scale = bs.Scale;
            }

        }

        public override void SetValueNull()
        {
            base.SetValueNull();
            // Resets every billboard value to null; the wrapped symbol is left as it was.
            _pixelOffset = null;
            _verticalOrigin = null;
            _horizontalOrigin = null;
            _image = null;
            _color = null;
            _scale = null;
        }
    }

    // 模型样式设置
    public class TxModelSymbol : BaseSymbolStyle
    {
        private ModelSymbol model;
        public TxModelSymbol(ModelSymbol md) : base(md)
        {
            model = md;
        }
        private Color? _color;
        /// <summary>
        /// 颜色
        /// </summary>
        public Color? Color
        {
            get => _color;
            set
            {
                _color = value;
                if (model != null) model.Color = value.Value;

                AddSymbolProty("Color", (Symbol f) => { var i = f as ModelSymbol; i.Color = Color.Value; });
            }
        }

        private float? _scale;
        /// <summary>
        /// 缩放
        /// </summary>
        public float? Scale
        {
            get => _scale;
            set
            {
                _scale = value;
                if (model != null)
                {
                    // A single scale becomes a uniform vector: 2.5 gives Point3d(2.5, 2.5, 2.5).
                    float scale = (float)value.Value;
                    model.Scale = new Point3d(scale, scale, scale);
                }

                AddSymbolProty("Scale", (Symbol f) =>
                {
                    var i = f as ModelSymbol;
                    float scale = (float)Scale.Value;
                    i.Scale = new Point3d(scale, scale, scale);
                });
            }
        }
        private Point3d? _rotation;
        /// <summary>
        /// 旋转
        /// </summary>
        public Point3d? Rotation
        {
            get => _rotation;
            set
            {
                _rotation = value;
                // Writes to the wrapped model only when one exists; the lambda below covers other
                // symbols.
                if (model != null)
                {
                    model.Rotation = _rotation.Value;
                }

                AddSymbolProty("Rotation", (Symbol f) => { var i = f as ModelSymbol; i.Rotation = Rotation.Value; });
            }
        }

        private string _modelPath;
        public string ModelPath
        {
            get => _modelPath;
            set
            {
                _modelPath = value;
                if (model != null)
                {
                    // ModelPath maps to the symbol's Model property.
                    model.Model = _modelPath;
                }

                AddSymbolProty("ModelPath", (Symbol f) => { var i = f as ModelSymbol; i.Model = ModelPath; });
            }
        }

        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            var bs = symbol as ModelSymbol;
            if (bs != null)
            {
                _color = bs.Color;
                // Only the Z component is read back: a symbol scaled (1, 2, 3) loads as 3, and
                // writing that value back through Scale gives (3, 3, 3).
                _scale = (float)bs.Scale.Z;
                _rotation = bs.Rotation;
                _modelPath = bs.Model;
            }

        }

        public override void SetValueNull()
        {
            base.SetValueNull();
            _color = null;
            _scale = null;
            _rotation = null;
            _modelPath = null;
        }

    }
}
