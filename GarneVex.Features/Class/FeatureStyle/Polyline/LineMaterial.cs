/*
 * Wraps a LineSymbol and keeps one editable set of line style values (colour, width, dash,
 * outline, texture, glow, breathing) in step with the material the symbol uses. The constructor
 * reads the symbol's existing material, caches it by type and copies its values into backing
 * fields. Each property setter stores its value and pushes it into whichever cached material
 * objects exist. Setting MaterialType swaps the symbol's material, creating the matching one on
 * first use and loading it from the stored fields, so values set earlier carry over across type
 * changes. For outlines the symbol width is the line width plus the outline on both sides.
 */
using System.Drawing;
using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyle.Polyline
{
    public class LineMaterial
    {
        /// <summary>
        /// 是否开启呼吸灯效果
        /// </summary>
        public bool IsBreath { get; set; } = false;

        /// <summary>
        /// 呼吸灯速率
        /// </summary>
        public float BreathRate { get; set; } = 100;
        float _lineWidth;
        /// <summary>
        /// 线宽 </summary>
        public float LineWidth
        {
            get { return _lineWidth; }
            set
            {
                // Equal values return early, so the symbol width is not rewritten.
                if (_lineWidth != value)
                {
                    _lineWidth = value;
                    // With an outline material, the symbol width includes the outline on both
                    // sides. Material OutlineWidth already holds twice the per-side width: a
                    // per-side width of 1 is stored as 2, and a line width of 4 then gives a
                    // symbol width of 6.
                    if (_lineoutMaterial != null && MaterialType == LineMaterialType.LineOutlineMaterial)
                    {
                        _lineSymbol.Width = _lineoutMaterial.OutlineWidth + _lineWidth;
                    }
                    else
                    {
                        _lineSymbol.Width = _lineWidth;
                    }
                }
            }

        }

        Color _lineColor;
        /// <summary>
        /// 线颜色 </summary>
        public Color LineColor
        {
            get { return _lineColor; }
            set
            {
                // Colour is pushed into every cached material, not only the active one. Each
                // material switch also copies _lineColor again.
                _lineColor = value;
                if (_colorMaterial != null) _colorMaterial.Color = _lineColor;
                if (_dashrMaterial != null) _dashrMaterial.Color = _lineColor;
                if (_lineoutMaterial != null) _lineoutMaterial.Color = _lineColor;
                if (_dyLineMaterial != null) _dyLineMaterial.Color = _lineColor;
                if (_lineGlowMaterial != null) _lineGlowMaterial.Color = _lineColor;
            }
        }

        Color? _outlineColor;
        /// <summary>
        ///  外框颜色 </summary>
        public Color? OutlineColor
        {
            get { return _outlineColor; }
            set
            {
                _outlineColor = value;
                // A null value is stored but leaves the material untouched; a later switch to the
                // outline type replaces null with the line colour.
                if (_lineoutMaterial != null && _outlineColor != null) _lineoutMaterial.OutlineColor = (Color)_outlineColor;
            }
        }

        float? _outlineWidth;
        /// <summary>
        /// 外框线宽 </summary>
        public float? OutlineWidth
        {
            get { return _outlineWidth; }
            set
            {
                _outlineWidth = value;
                // The width is applied only while outline is the active type; otherwise it waits
                // in the field until MaterialType switches to outline.
                if (_lineoutMaterial != null && _outlineWidth != null && MaterialType == LineMaterialType.LineOutlineMaterial)
                {
                    // The material stores the width for both sides, so a per-side width of 1.5
                    // becomes 3, and the symbol width becomes 3 plus the line width.
                    _lineoutMaterial.OutlineWidth = (float)_outlineWidth * 2;
                    _lineSymbol.Width = _lineoutMaterial.OutlineWidth + _lineWidth;
                }
            }
        }

        float _taperPower;
        /// <summary>
        /// 锥化强度 0-1 </summary>
        public float TaperPower
        {
            get { return _taperPower; }
            set
            {
                _taperPower = value;
                if (_lineGlowMaterial != null)
                {
                    _lineGlowMaterial.TaperPower = _taperPower;
                }
            }
        }

        float _glowPower;
        /// <summary> 发光效果 </summary>
        public float GlowPower
        {
            get { return _glowPower; }
            set
            {
                _glowPower = value;
                if (_lineGlowMaterial != null)
                {
                    _lineGlowMaterial.GlowPower = _glowPower;
                }
            }
        }

        Image _imgData;
        /// <summary>
        /// 图片数据
        /// </summary>
        public Image ImgData
        {
            get { return _imgData; }
            set
            {
                _imgData = value;
                if (_dyLineMaterial != null) _dyLineMaterial.Image = _imgData;
            }
        }
        float _tileLength;
        /// <summary>
        /// 平铺长度
        /// </summary>
        public float TileLength
        {
            get { return _tileLength; }
            set
            {
                _tileLength = value;
                if (_dyLineMaterial != null)
                {
                    _dyLineMaterial.TileLength = _tileLength;
                }
            }
        }

        float _rate;
        /// <summary>
        /// 运动速度
        /// </summary>
        public float Rate
        {
            get { return _rate; }
            set
            {
                _rate = value;
                if (_dyLineMaterial != null)
                {
                    _dyLineMaterial.Rate = _rate;
                }
            }
        }
        float _dashLength;
        /// <summary>
        /// 虚线长度
        /// </summary>
        public float DashLength
        {
            get { return _dashLength; }
            set
            {
                _dashLength = value;
                if (_dashrMaterial != null)
                {
                    _dashrMaterial.DashLength = _dashLength;
                }
            }
        }

        ushort _dashPattern;
        /// <summary>
        /// 虚线纹理
        /// </summary>
        public ushort DashPattern
        {
            get { return _dashPattern; }
            set
            {
                _dashPattern = value;
                if (_dashrMaterial != null)
                {
                    _dashrMaterial.DashPattern = _dashPattern;
                }
            }
        }

        LineMaterialType _materialType;
        /// <summary>
        /// 材质类型
        /// </summary>
        public LineMaterialType MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                // Setting the same type does nothing, so the breathing settings are not
                // re-applied.
                if (_materialType != value)
                {
                    // The width is first reset to the bare line width, and only the outline case
                    // widens it again, so leaving the outline type drops the outline from the
                    // symbol width.
                    _lineSymbol.Width = LineWidth;
                    _materialType = value;
                    switch (_materialType)
                    {
                        case LineMaterialType.LineSolidMaterial:
                            if (_colorMaterial == null) _colorMaterial = new ColorMaterial();
                            _colorMaterial.Color = _lineColor;
                            _lineSymbol.Material = _colorMaterial;
                            break;
                        case LineMaterialType.LineDashMaterial:
                            if (_dashrMaterial == null) _dashrMaterial = new LineDashMaterial();
                            _dashrMaterial.Color = _lineColor;
                            _dashrMaterial.DashLength = _dashLength;
                            _dashrMaterial.DashPattern = _dashPattern;
                            _lineSymbol.Material = _dashrMaterial;
                            break;
                        case LineMaterialType.LineOutlineMaterial:
                            // On a switch to outline, a missing outline colour falls back to the
                            // line colour and a missing per-side width to 1. For example, a line
                            // of width 4 then becomes a symbol of width 4 + 1 × 2 = 6.
                            if (_outlineColor == null)
                            {
                                _outlineColor = _lineColor;
                            }
                            if (_outlineWidth == null) _outlineWidth = 1;
                            _lineSymbol.Width = LineWidth + (float)_outlineWidth * 2;
                            if (_lineoutMaterial == null) _lineoutMaterial = new LineOutlineMaterial();
                            _lineoutMaterial.Color = _lineColor;
                            _lineoutMaterial.OutlineColor = (Color)_outlineColor;
                            _lineoutMaterial.OutlineWidth = (float)_outlineWidth * 2;
                            _lineSymbol.Material = _lineoutMaterial;
                            break;
                        case LineMaterialType.LineDynamicMaterial:
                            if (_dyLineMaterial == null) _dyLineMaterial = new LineDynamicMaterial();
                            _dyLineMaterial.Color = _lineColor;
                            _dyLineMaterial.TileLength = _tileLength;
                            _dyLineMaterial.Rate = _rate;
                            _dyLineMaterial.Image = _imgData;
                            _lineSymbol.Material = _dyLineMaterial;
                            break;
                        case LineMaterialType.LineGlowMaterial:
                            if (_lineGlowMaterial == null) _lineGlowMaterial = new LineGlowMaterial();
                            _lineGlowMaterial.Color = _lineColor;
                            _lineGlowMaterial.GlowPower = _glowPower;
                            _lineGlowMaterial.TaperPower = _taperPower;
                            _lineSymbol.Material = _lineGlowMaterial;
                            break;

                    }
                    // Breathing settings reach a material only here, on a type change; setting
                    // IsBreath or BreathRate afterwards does not update the active material.
                    _lineSymbol.Material.EnableBreathing = IsBreath;
                    _lineSymbol.Material.BreathingRate = BreathRate;
                }
            }
        }

        /// <summary>
        /// This is the symbol being edited; every width and material change is written straight to
        /// it.
        /// </summary>
        LineSymbol _lineSymbol;
        /// <summary>
        /// One cached instance is kept per material type, created lazily; it stays after a type
        /// switch, so switching back reuses the earlier object.
        /// </summary>
        ColorMaterial _colorMaterial;
        LineDashMaterial _dashrMaterial;
        LineOutlineMaterial _lineoutMaterial;
        LineDynamicMaterial _dyLineMaterial;
        LineGlowMaterial _lineGlowMaterial;

        public LineMaterial(LineSymbol lineSymbol, bool enableBreathing, float breathingRate)
        {
            IsBreath = enableBreathing;
            BreathRate = breathingRate;
            _lineSymbol = lineSymbol;
            // The width is read before the material is inspected, so an outline symbol's total
            // width can be split into line and outline parts below.
            _lineWidth = lineSymbol.Width;
            // A symbol with no material gets a solid colour material built from the field's
            // default colour, and the switch below then treats it as a solid line.
            if (lineSymbol.Material == null)
            {
                lineSymbol.Width = _lineWidth;
                lineSymbol.Material = new ColorMaterial() { Color = _lineColor };
            }
            // The switch records the existing material in its cache slot and sets _materialType
            // directly rather than through the MaterialType setter, so the symbol is not modified
            // while it is being read.
            Material polylineMaterial = lineSymbol?.Material;
            if (polylineMaterial != null)
                switch (polylineMaterial)
                {
                    case ColorMaterial colorMaterial:
                        {
                            _colorMaterial = colorMaterial;
                            _lineColor = colorMaterial.Color;
                            _materialType = LineMaterialType.LineSolidMaterial;
                            break;
                        }
                    case DalnoLin.Data.LineDashMaterial dashMaterial:
                        {
                            _dashrMaterial = dashMaterial;
                            _lineColor = dashMaterial.Color;
                            _dashLength = dashMaterial.DashLength;
                            _dashPattern = dashMaterial.DashPattern;
                            _materialType = LineMaterialType.LineDashMaterial;
                            break;
                        }
                    case LineOutlineMaterial outlineMaterial:
                        {
                            _lineoutMaterial = outlineMaterial;
                            _lineColor = outlineMaterial.Color;
                            _outlineColor = outlineMaterial.OutlineColor;
                            // This reverses the setter's encoding: a material OutlineWidth of 2
                            // and a symbol width of 6 give a per-side outline of 1 and a line
                            // width of 4.
                            _outlineWidth = outlineMaterial.OutlineWidth / 2;
                            _lineWidth = lineSymbol.Width - outlineMaterial.OutlineWidth;
                            _materialType = LineMaterialType.LineOutlineMaterial;
                            break;
                        }
                    case LineDynamicMaterial dynamicMaterial:
                        {
                            _dyLineMaterial = dynamicMaterial;
                            _lineColor = dynamicMaterial.Color;
                            _imgData = dynamicMaterial.Image;
                            _tileLength = dynamicMaterial.TileLength;
                            _rate = dynamicMaterial.Rate;
                            _materialType = LineMaterialType.LineDynamicMaterial;
                            break;
                        }
                    case LineGlowMaterial lineGlowMaterial:
                        {
                            _lineGlowMaterial = lineGlowMaterial;
                            _lineColor = lineGlowMaterial.Color;
                            _glowPower = lineGlowMaterial.GlowPower;
                            _taperPower = lineGlowMaterial.TaperPower;
                            _materialType = LineMaterialType.LineGlowMaterial;
                            break;
                        }
                }

        }

    }
}
