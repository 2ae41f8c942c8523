/*
 * Keeps one polyline material per style kind so the editor can switch among solid, dash, outline,
 * dynamic and glow materials without losing settings. The constructor checks the concrete type of
 * the given material, caches it as the instance for that kind and copies its values into fields,
 * while the other kinds keep their defaults. Setting MaterialType creates the cached material for
 * the new kind if needed, fills it from the fields and makes it CurrentMaterial. Property setters
 * store the value in a field and also write it into any already-created material that uses it,
 * current or not; OutlineWidth does so only while the outline kind is selected.
 */
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Features.Class.FeatureStyle.Polyline;

namespace GarneVex.Features.Class.FeatureStyle
{
    /// <summary>
    /// 折线材质类
    /// </summary>
    public class TxLineMaterial
    {
        /// <summary>
        /// 当前使用的折线材质
        /// </summary>
        public Material CurrentMaterial { get; set; }

        #region 折线材质样式
        /// <summary>
        /// 折线材质类型
        /// </summary>
        private LineMaterialType _materialType = LineMaterialType.None;

        /// <summary>
        /// 线颜色
        /// </summary>
        private Color _lineColor = Color.FromArgb(255, 255, 255, 255);

        /// <summary>
        /// 普通线材质
        /// </summary>
        private ColorMaterial _colorMaterial;

        #region 虚线材质属性
        /// <summary>
        /// 虚线材质
        /// </summary>
        private LineDashMaterial _dashrMaterial;
        /// <summary>
        /// 每段虚线的长度（单位：米）
        /// </summary>
        private float _dashLength = 80;
        /// <summary>
        /// 虚线类型，如半段虚线半段连续等
        /// </summary>
        private ushort _dashPattern = 0XCCCC;
        #endregion

        #region 轮廓材质属性
        /// <summary>
        /// 轮廓线材质
        /// </summary>
        private LineOutlineMaterial _lineoutMaterial;
        /// <summary>
        /// 轮廓线颜色
        /// </summary>
        private Color? _outlineColor;
        /// <summary>
        /// 轮廓线宽度
        /// </summary>
        private float? _outlineWidth;
        #endregion

        #region 动态线材质属性
        /// <summary>
        /// 动态线材质
        /// </summary>
        private LineDynamicMaterial _dyLineMaterial;
        /// <summary>
        /// 贴图片对象
        /// </summary>
        private Image _imgData;
        /// <summary>
        /// 每个贴图的长度（单位：米）
        /// </summary>
        private float _tileLength = 80;
        /// <summary>
        /// 移动速度
        /// </summary>
        private float _rate = 60;
        #endregion

        #region 发光线材质属性
        /// <summary>
        /// 发光线材质
        /// </summary>
        private LineGlowMaterial _lineGlowMaterial;
        /// <summary>
        /// 锥形度 渐变强度
        /// </summary>
        private float _taperPower = 1.0f;
        /// <summary>
        /// 发光度 影响光晕的程度，该值越大线出现就越粗
        /// </summary>
        private float _glowPower = 0.25f;
        #endregion
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public TxLineMaterial(Material linematerial)
        {
            // A null material leaves MaterialType at None, CurrentMaterial null and every field at
            // its default; a material of none of the five checked types behaves the same except
            // that CurrentMaterial holds it.
            CurrentMaterial = linematerial;

            if (linematerial != null)
            {
                // Only the first matching type is used, and the cached material becomes the
                // instance reused if the editor switches back to this kind.
                if (linematerial is ColorMaterial colormt)
                {
                    _colorMaterial = colormt;
                    _lineColor = colormt.Color;
                    _materialType = LineMaterialType.LineSolidMaterial;
                }
                else if (linematerial is LineDashMaterial dashmt)
                {
                    _dashrMaterial = dashmt;
                    _lineColor = dashmt.Color;
                    _dashLength = dashmt.DashLength;
                    _dashPattern = dashmt.DashPattern;
                    _materialType = LineMaterialType.LineDashMaterial;
                }
                else if (linematerial is LineOutlineMaterial outlinemt)
                {
                    _lineoutMaterial = outlinemt;
                    _lineColor = outlinemt.Color;
                    _outlineColor = outlinemt.OutlineColor;
                    // Outline width is kept as half the material's value: a material width of 4 is
                    // stored as 2, and the MaterialType and OutlineWidth setters double it when
                    // writing back.
                    _outlineWidth = outlinemt.OutlineWidth / 2;
                    _materialType = LineMaterialType.LineOutlineMaterial;
                }
                else if (linematerial is LineDynamicMaterial dyLineMaterial)
                {
                    _dyLineMaterial = dyLineMaterial;
                    _lineColor = _dyLineMaterial.Color;
                    _imgData = _dyLineMaterial.Image;
                    // Tile length and rate replace the defaults of 80 and 60 only when the given
                    // material is a dynamic one.
                    _tileLength = _dyLineMaterial.TileLength;
                    _rate = _dyLineMaterial.Rate;
                    _materialType = LineMaterialType.LineDynamicMaterial;
                }
                else if (linematerial is LineGlowMaterial lineGlowMaerial)
                {
                    _lineGlowMaterial = lineGlowMaerial;
                    _lineColor = _lineGlowMaterial.Color;
                    _glowPower = _lineGlowMaterial.GlowPower;
                    _taperPower = _lineGlowMaterial.TaperPower;
                    _materialType = LineMaterialType.LineGlowMaterial;
                }
            }
        }

        /// <summary>
        /// 折线的材质类型
        /// </summary>
        public LineMaterialType MaterialType
        {
            get => _materialType;
            set
            {
                // Assigning the type that is already selected does nothing, so it cannot be used
                // to refresh the current material from the fields.
                if (_materialType != value)
                {
                    _materialType = value;

                    // None and any value without a case only change _materialType, so
                    // CurrentMaterial still points at the previously selected material.
                    switch (_materialType)
                    {
                        case LineMaterialType.LineSolidMaterial:

                            // The cached instance is created once and reused, so switching away
                            // and back keeps the same object and its settings.
                            if (_colorMaterial == null) _colorMaterial = new ColorMaterial();
                            _colorMaterial.Color = _lineColor;

                            CurrentMaterial = _colorMaterial;

                            break;
                        case LineMaterialType.LineDashMaterial:

                            if (_dashrMaterial == null) _dashrMaterial = new LineDashMaterial();
                            _dashrMaterial.Color = _lineColor;
                            _dashrMaterial.DashLength = _dashLength;
                            _dashrMaterial.DashPattern = _dashPattern;

                            CurrentMaterial = _dashrMaterial;

                            break;
                        case LineMaterialType.LineOutlineMaterial:

                            // Defaults used when no outline values were ever set: outline colour
                            // equal to the line colour and a stored width of 1, which is written
                            // as 2.
                            if (!_outlineColor.HasValue) _outlineColor = _lineColor;
                            if (!_outlineWidth.HasValue) _outlineWidth = 1;

                            if (_lineoutMaterial == null) _lineoutMaterial = new LineOutlineMaterial();
                            _lineoutMaterial.Color = _lineColor;
                            _lineoutMaterial.OutlineColor = _outlineColor.Value;
                            // Doubles the stored half-width: a stored 1.5 becomes an outline width
                            // of 3.
                            _lineoutMaterial.OutlineWidth = _outlineWidth.Value * 2;

                            CurrentMaterial = _lineoutMaterial;

                            break;
                        case LineMaterialType.LineDynamicMaterial:

                            if (_dyLineMaterial == null) _dyLineMaterial = new LineDynamicMaterial();
                            _dyLineMaterial.Color = _lineColor;
                            _dyLineMaterial.TileLength = _tileLength;
                            _dyLineMaterial.Rate = _rate;
                            // Copies _imgData as is, so a dynamic material created before any
                            // image was set receives a null image.
                            _dyLineMaterial.Image = _imgData;

                            CurrentMaterial = _dyLineMaterial;

                            break;
                        case LineMaterialType.LineGlowMaterial:

                            if (_lineGlowMaterial == null) _lineGlowMaterial = new LineGlowMaterial();
                            // Glow and taper start at 0.25 and 1.0 unless a loaded glow material
                            // or the GlowPower and TaperPower setters changed them.
                            _lineGlowMaterial.Color = _lineColor;
                            _lineGlowMaterial.GlowPower = _glowPower;
                            _lineGlowMaterial.TaperPower = _taperPower;

                            CurrentMaterial = _lineGlowMaterial;

                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 线颜色
        /// </summary>
        public Color LineColor {
            get => _lineColor;
            set
            {
                _lineColor = value;

                // The colour is shared by every kind, so each material created so far is updated,
                // not only the current one, keeping it right when the editor switches kinds.
                if (_colorMaterial != null) _colorMaterial.Color = _lineColor;
                if (_dashrMaterial != null) _dashrMaterial.Color = _lineColor;
                if (_lineoutMaterial != null) _lineoutMaterial.Color = _lineColor;
                if (_dyLineMaterial != null) _dyLineMaterial.Color = _lineColor;
                if (_lineGlowMaterial != null) _lineGlowMaterial.Color = _lineColor;
            }
        }

        /// <summary>
        /// 轮廓线颜色
        /// </summary>
        public Color? OutlineColor
        {
            get => _outlineColor;
            set
            {
                _outlineColor = value;
                // Setting null only clears the field; an existing outline material keeps its last
                // outline colour, and the next switch to outline falls back to the line colour.
                if (_lineoutMaterial != null && _outlineColor.HasValue)
                    _lineoutMaterial.OutlineColor = _outlineColor.Value;
            }
        }
        /// <summary>
        /// 轮廓线宽度
        /// </summary>
        public float? OutlineWidth
        {
            get => _outlineWidth;
            set
            {
                _outlineWidth = value;
                // While another kind is selected the width is only stored, and the MaterialType
                // setter applies it, doubled, on the next switch to outline. For example, setting
                // 3 while outline is current writes 6 at once.
                if (_lineoutMaterial != null && _outlineWidth.HasValue && MaterialType == LineMaterialType.LineOutlineMaterial)
                {
                    _lineoutMaterial.OutlineWidth = _outlineWidth * 2 ?? 1;
                }
            }
        }

        /// <summary>
        /// 锥形度 渐变强度
        /// </summary>
        public float TaperPower
        {
            get => _taperPower;
            set
            {
                _taperPower = value;
                // Writes to the glow material even when it is not current, so the value is already
                // in place if the glow kind is selected again.
                if (_lineGlowMaterial != null)
                {
                    _lineGlowMaterial.TaperPower = _taperPower;
                }
            }
        }
        /// <summary>
        /// 发光度 影响光晕的程度，该值越大线出现就越粗
        /// </summary>
        public float GlowPower
        {
            get => _glowPower;
            set
            {
                _glowPower = value;
                if (_lineGlowMaterial != null)
                {
                    _lineGlowMaterial.GlowPower = _glowPower;
                }
            }
        }
        /// <summary>
        /// 贴图
        /// </summary>
        public Image ImgData
        {
            get => _imgData;
            set
            {
                _imgData = value;
                // The dynamic material takes the image at once if it exists; otherwise the
                // MaterialType setter copies it when that kind is first chosen.
                if (_dyLineMaterial != null) _dyLineMaterial.Image = _imgData;
            }
        }
        /// <summary>
        /// 每个贴图的长度（单位：米）
        /// </summary>
        public float TileLength
        {
            get => _tileLength;
            set
            {
                _tileLength = value;
                // Tile length and rate follow the same rule as the image: they are always stored,
                // and written into the dynamic material only once it exists.
                if (_dyLineMaterial != null)
                {
                    _dyLineMaterial.TileLength = _tileLength;
                }
            }
        }
        /// <summary>
        /// 移动的速度
        /// </summary>
        public float Rate
        {
            get => _rate;
            set
            {
                _rate = value;
                if (_dyLineMaterial != null)
                {
                    _dyLineMaterial.Rate = _rate;
                }
            }
        }
        /// <summary>
        /// 每段虚线的长度（单位：米）
        /// </summary>
        public float DashLength
        {
            get => _dashLength;
            set
            {
                _dashLength = value;
                // Dash length and pattern are stored and copied into the dash material if it has
                // been created; a new dash material gets them from the MaterialType setter.
                if (_dashrMaterial != null)
                {
                    _dashrMaterial.DashLength = _dashLength;
                }
            }
        }
        /// <summary>
        /// 虚线的类型
        /// </summary>
        public ushort DashPattern
        {
            get => _dashPattern;
            set
            {
                // Stored as given with no range check, so any 16-bit value is accepted.
                _dashPattern = value;
                if (_dashrMaterial != null)
                {
                    _dashrMaterial.DashPattern = _dashPattern;
                }
            }
        }
    }
}
