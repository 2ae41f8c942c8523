/*
 * Mirrors a PolygonSymbol's material as editable settings for a style panel. The constructor gives
 * the symbol a color material if it has none, then copies the fields of whichever material kind it
 * holds and records that kind. Each property setter stores its value locally and pushes it into
 * any held material object that uses it, so values survive a switch between kinds. Setting
 * MaterialType reuses or creates the material of the new kind, fills it from the stored values,
 * assigns it to the symbol and applies the breathing settings.
 */
using DalnoLin.Data;
using System;
using System.Drawing;

namespace GarneVex.Features.Class.FeatureStyle.Polygon
{
    public class PolygonMaterial
    {
        bool _moving;
        float _movingRate = 120;
        double _movingX;
        /// <summary>
        /// _movingX starts at 0 and _movingY at 1, a unit vector straight along +Y, which MoveAngle
        /// reports as 0 degrees: atan2(1, 0) is 90, and 90 - 90 = 0.
        /// </summary>
        double _movingY = 1;
        Image _imgData;
        ImageTileSizeUnit _textureType;
        /// <summary>
        /// Default tile size of 1 by 1; combined with the RepeatTimes unit, TextureTypeName reports
        /// this as the stretch label.
        /// </summary>
        SizeF _textureSize = new SizeF(1, 1);
        //流动材质
        float _flowAzimuth = 90;
        float _flowSpeed = 500;  //流速
        float _waveSize = 200;   //波大小
        //扩散材质 
        uint _circleWaveCount = 1;     //波的数量
        float _circleWaveDuration = 10; //波持续时间
        float _circleWaveSpeed = 1;    //波速度
                                       //材料类型
        PolygonMaterialType _materialType = PolygonMaterialType.None;
        /// <summary>
        /// The constructor sets at most one of these references; the rest stay null until
        /// MaterialType switches to their kind, and once created they are kept and reused by later
        /// switches.
        /// </summary>
        ColorMaterial _fillColormaterial;
        PolygonDynamicMaterial _polygonDynamicMaterial;
        ImageMaterial _imageMaterial;
        WaterMaterial _waterMaterial;
        CircleWaveMaterial _circleWaveMaterial;
        /// <summary>
        /// Opaque white, used as the color of the color material created when the symbol has no
        /// material.
        /// </summary>
        Color _fillColor = Color.FromArgb(255, 255, 255, 255);
        PolygonSymbol _polygonSymbol;

        /// <summary>
        /// The breathing values are only stored here; they reach the symbol's material only when
        /// MaterialType is later set to a different kind.
        /// </summary>
        public PolygonMaterial(PolygonSymbol polygonSymbol, bool enableBreathing, float breathingRate)
        {
            IsBreath = enableBreathing;
            BreathRate = breathingRate;
            _polygonSymbol = polygonSymbol;

            // A missing material is replaced with a color material, so the switch below sees a
            // non-null material and records Colormaterial in that case.
            if (polygonSymbol.Material == null)
            {
                polygonSymbol.Material = new ColorMaterial
                {
                    Color = _fillColor
                };
            }

            Material material = polygonSymbol.Material;
            // A material class not matched below leaves _materialType as None and all material
            // references null.
            switch (material)
            {
                case ColorMaterial cor:
                    _fillColormaterial = cor;
                    _fillColor = cor.Color;

                    _materialType = PolygonMaterialType.Colormaterial;
                    break;

                case PolygonDynamicMaterial dyn:
                    _polygonDynamicMaterial = dyn;
                    _fillColor = dyn.Color;
                    _imgData = dyn.Image;
                    _textureType = dyn.TileSizeUnit;
                    _textureSize = dyn.TileSize;
                    _moving = dyn.Moving;
                    _movingRate = dyn.Rate;
                    // The direction is split into X and Y components so that MoveAngle and the
                    // MovingX and MovingY setters can rebuild it.
                    _movingX = dyn.MovementDirection.X;
                    _movingY = dyn.MovementDirection.Y;

                    _materialType = PolygonMaterialType.DynamicMaterial;
                    break;

                case ImageMaterial img:
                    _imageMaterial = img;
                    _fillColor = img.Color;
                    _imgData = img.Image;
                    _textureType = img.TileSizeUnit;
                    _textureSize = img.TileSize;
                    _materialType = PolygonMaterialType.ImageMaterial;
                    break;

                case WaterMaterial wat:
                    _waterMaterial = wat;
                    _fillColor = wat.Color;
                    _flowAzimuth = _waterMaterial.FlowAzimuth;
                    _flowSpeed = _waterMaterial.FlowSpeed;
                    _waveSize = _waterMaterial.WaveSize;
                    _materialType = PolygonMaterialType.WaterMaterial;
                    break;

                case CircleWaveMaterial cir:
                    _circleWaveMaterial = cir;
                    _fillColor = cir.Color;
                    _circleWaveCount = cir.Count;
                    _circleWaveDuration = cir.Duration;
                    _circleWaveSpeed = cir.Speed;
                    _materialType = PolygonMaterialType.CircleWaveMaterial;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Changing these after construction does not touch the symbol until MaterialType is set to
        /// a value different from the current one.
        /// </summary>
        public bool IsBreath { get; set; } = false;
        public float BreathRate { get; set; } = 100;

        public Color FillColor
        {
            get => _fillColor;
            set
            {
                // The color is written into every held material object, whichever kind is active,
                // so each of them matches FillColor.
                _fillColor = value;
                if (_fillColormaterial != null)
                    _fillColormaterial.Color = _fillColor;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.Color = _fillColor;
                if (_imageMaterial != null)
                    _imageMaterial.Color = _fillColor;
                if (_waterMaterial != null)
                    _waterMaterial.Color = _fillColor;
                if (_circleWaveMaterial != null)
                    _circleWaveMaterial.Color = _fillColor;
            }
        }

        //动态材质参数属性
        public bool Moving
        {
            get => _moving;
            set
            {
                // The value is kept locally even without a dynamic material, so MaterialType can
                // copy it in when DynamicMaterial is chosen; the same holds for the other dynamic,
                // water and circle-wave settings below.
                _moving = value;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.Moving = _moving;
            }
        }
        public float MovingRate
        {
            get => _movingRate;
            set
            {
                _movingRate = value;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.Rate = _movingRate;
            }
        }
        public double MovingX
        {
            get => _movingX;
            set
            {
                _movingX = value;
                // Each axis setter rebuilds the whole direction from both stored components, since
                // MovementDirection is assigned as one Point2d.
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.MovementDirection = new Point2d(_movingX, _movingY);
            }
        }
        public double MovingY
        {
            get => _movingY;
            set
            {
                _movingY = value;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.MovementDirection = new Point2d(_movingX, _movingY);
            }
        }

        /// <summary>
        /// 公共密度材质角度
        /// </summary>
        public double MoveAngle
        {
            get
            {
                double angle = Math.Atan2(_movingY, _movingX) * 180 / Math.PI; //求出该向量与X轴的夹角
                double result = 90 - angle;//修正角度起点

                // The value 90 - angle lies in the range -90 up to but not including 270, so a
                // negative result is shifted by 360. For example, X = -1 and Y = 0 give atan2 =
                // 180, then 90 - 180 = -90, which becomes 270.
                if (result < 0)
                    result = result + 360;
                if (result >= 360)
                    result = result - 360;  //将结果值域映射到0°-360°中.

                // The cast truncates toward zero, so 44.9 is returned as 44: the property is a
                // double but the getter yields whole degrees only.
                return (int)result;
            }
            set
            {
                // Inverse of the getter, with the angle measured clockwise from +Y. X = sin and Y
                // = cos give a unit vector, so 90 becomes (1, 0), which the getter reads back as
                // 90. Any earlier vector length is replaced by 1.
                double angle = value * Math.PI / 180;
                double dvX = Convert.ToDouble(1) * Math.Sin(angle);
                double dvy = Convert.ToDouble(1) * Math.Cos(angle);
                _movingX = dvX;
                _movingY = dvy;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.MovementDirection = new Point2d(_movingX, _movingY);
            }
        }

        public Image ImgData
        {
            get => _imgData;
            set
            {
                // Both image-capable materials receive the image if they are held.
                _imgData = value;
                if (_polygonDynamicMaterial != null)
                {
                    _polygonDynamicMaterial.Image = _imgData;
                }
                if (_imageMaterial != null)
                {
                    _imageMaterial.Image = _imgData;
                }
                // When neither image-capable material is held, the type switches to ImageMaterial,
                // whose setter creates the material and copies ImgData into it. If either one is
                // held, the type is left unchanged, even when the active kind is a different one.
                if (_polygonDynamicMaterial == null && _imageMaterial == null)
                    MaterialType = PolygonMaterialType.ImageMaterial;
            }
        }
        public ImageTileSizeUnit TextureType
        {
            get => _textureType;
            set
            {
                // The tile unit and tile size are shared by the dynamic and image materials, so
                // both held objects are updated.
                _textureType = value;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.TileSizeUnit = _textureType;
                if (_imageMaterial != null)
                    _imageMaterial.TileSizeUnit = _textureType;
            }
        }
        public SizeF TextureSize
        {
            get => _textureSize;
            set
            {
                _textureSize = value;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.TileSize = _textureSize;
                if (_imageMaterial != null)
                    _imageMaterial.TileSize = _textureSize;
            }
        }

        public float FlowAzimuth
        {
            get => _flowAzimuth;
            set
            {
                // Only a held water material receives the flow settings.
                _flowAzimuth = value;
                if (_waterMaterial != null)
                    _waterMaterial.FlowAzimuth = _flowAzimuth;
            }
        }
        public float FlowSpeed
        {
            get => _flowSpeed;
            set
            {
                _flowSpeed = value;
                if (_waterMaterial != null)
                    _waterMaterial.FlowSpeed = _flowSpeed;
            }
        }
        public float WaveSize
        {
            get => _waveSize;
            set
            {
                _waveSize = value;
                if (_waterMaterial != null)
                    _waterMaterial.WaveSize = _waveSize;
            }
        }

        public uint CircWaveCount
        {
            get => _circleWaveCount;
            set
            {
                // Only a held circle-wave material receives the wave settings.
                _circleWaveCount = value;
                if (_circleWaveMaterial != null)
                    _circleWaveMaterial.Count = _circleWaveCount;
            }
        }
        public float CircWaveDuration
        {
            get => _circleWaveDuration;
            set
            {
                _circleWaveDuration = value;
                if (_circleWaveMaterial != null)
                    _circleWaveMaterial.Duration = _circleWaveDuration;
            }
        }
        public float CircWaveSpeed
        {
            get => _circleWaveSpeed;
            set
            {
                _circleWaveSpeed = value;
                if (_circleWaveMaterial != null)
                    _circleWaveMaterial.Speed = _circleWaveSpeed;
            }
        }

        public PolygonMaterialType MaterialType
        {
            get => _materialType;
            set
            {
                // Setting the current value again does nothing, so changes to the breathing values
                // are not pushed in that case.
                if (_materialType != value)
                {
                    _materialType = value;

                    // Each case reuses the material made earlier or creates a fresh one, fills it
                    // from the locally stored values, and makes it the symbol's material.
                    switch (_materialType)
                    {
                        // None keeps the symbol's current material, and the breathing lines below
                        // then write to that material.
                        case PolygonMaterialType.None:
                            break;
                        case PolygonMaterialType.Colormaterial:
                            if (_fillColormaterial == null)
                                _fillColormaterial = new ColorMaterial();
                            _fillColormaterial.Color = FillColor;
                            _polygonSymbol.Material = _fillColormaterial;
                            break;

                        case PolygonMaterialType.DynamicMaterial:
                            if (_polygonDynamicMaterial == null)
                                _polygonDynamicMaterial = new PolygonDynamicMaterial();
                            _polygonDynamicMaterial.Color = FillColor;
                            _polygonDynamicMaterial.Moving = Moving;
                            _polygonDynamicMaterial.Rate = MovingRate;
                            _polygonDynamicMaterial.MovementDirection = new Point2d(MovingX, MovingY);
                            _polygonDynamicMaterial.TileSizeUnit = TextureType;
                            _polygonDynamicMaterial.TileSize = TextureSize;
                            _polygonDynamicMaterial.Image = ImgData;
                            _polygonSymbol.Material = _polygonDynamicMaterial;
                            break;

                        case PolygonMaterialType.ImageMaterial:
                            if (_imageMaterial == null)
                                _imageMaterial = new ImageMaterial();
                            _imageMaterial.Color = FillColor;
                            _imageMaterial.TileSizeUnit = TextureType;
                            _imageMaterial.TileSize = TextureSize;
                            _imageMaterial.Image = ImgData;
                            _polygonSymbol.Material = _imageMaterial;
                            break;

                        case PolygonMaterialType.WaterMaterial:
                            if (_waterMaterial == null)
                                _waterMaterial = new WaterMaterial();
                            _waterMaterial.Color = FillColor;
                            _waterMaterial.FlowAzimuth = FlowAzimuth;
                            _waterMaterial.FlowSpeed = FlowSpeed;
                            _waterMaterial.WaveSize = WaveSize;
                            _polygonSymbol.Material = _waterMaterial;
                            break;

                        case PolygonMaterialType.CircleWaveMaterial:
                            if (_circleWaveMaterial == null)
                                _circleWaveMaterial = new CircleWaveMaterial();
                            _circleWaveMaterial.Color = FillColor;
                            _circleWaveMaterial.Count = CircWaveCount;
                            _circleWaveMaterial.Duration = CircWaveDuration;
                            _circleWaveMaterial.Speed = CircWaveSpeed;
                            _polygonSymbol.Material = _circleWaveMaterial;
                            break;

                        default:
                            break;
                    }

                    // Breathing is applied to whatever material the symbol holds after the switch.
                    _polygonSymbol.Material.EnableBreathing = IsBreath;
                    _polygonSymbol.Material.BreathingRate = BreathRate;
                }
            }
        }

        public bool UsingMaterial
        {
            get
            {
                // True for every kind other than plain color and None, such as the dynamic, image,
                // water and circle-wave kinds.
                if (MaterialType != PolygonMaterialType.Colormaterial && MaterialType != PolygonMaterialType.None)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool UsingWater
        {
            get
            {
                if (MaterialType == PolygonMaterialType.WaterMaterial)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public string TextureTypeName
        {
            get
            {
                // The conditions are checked in order. A 1 by 1 size with RepeatTimes gives the
                // stretch label, any other RepeatTimes size gives the fill label, and Meter gives
                // the tile label. For example, 2 by 2 with RepeatTimes gives the fill label. The
                // size comparison is exact, so 1.0001 by 1 also counts as fill.
                if (_textureSize == new SizeF(new PointF(1, 1)) && _textureType == ImageTileSizeUnit.RepeatTimes)
                {
                    return "拉伸";
                }
                else if (_textureType == ImageTileSizeUnit.RepeatTimes)
                {
                    return "填充";
                }
                else if (_textureType == ImageTileSizeUnit.Meter)
                {
                    return "平铺";
                }

                // Any other tile unit has no label.
                return null;
            }
        }
    }
}
