/*
 * Wraps a polygon fill Material and exposes one flat set of fill properties (colour, motion,
 * texture, water flow, circle waves) over the five material kinds it handles. The constructor
 * caches the given material by its runtime type and copies its values into backing fields. Each
 * property setter stores its value and forwards it to every cached material that uses that value.
 * Setting MaterialType picks or lazily creates the matching material, loads it from the fields and
 * makes it CurrentMaterial, so values edited under one type carry over when the type changes.
 */
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Features.Class.FeatureStyle.Polygon;

namespace GarneVex.Features.Class.FeatureStyle
{
    /// <summary>
    /// 面材质类
    /// </summary>
    public class TxPolygonMaterial
    {
        /// <summary>
        /// 实色材质
        /// </summary>
        private ColorMaterial _fillColormaterial = null;

        /// <summary>
        /// 动态纹理材质
        /// </summary>
        private PolygonDynamicMaterial _polygonDynamicMaterial = null;

        /// <summary>
        /// 图片材质
        /// </summary>
        private ImageMaterial _imageMaterial = null;

        /// <summary>
        /// 水面材质
        /// </summary>
        private WaterMaterial _waterMaterial = null;

        /// <summary>
        /// 圆波材质
        /// </summary>
        private CircleWaveMaterial _circleWaveMaterial = null;

        /// <summary>
        /// The public setter lets callers replace the material without touching the cached
        /// materials or _materialType.
        /// </summary>
        public Material CurrentMaterial { get; set; }


        /// <summary>
        /// 填充颜色
        /// </summary>
        private Color _fillColor = Color.FromArgb(255, 255, 255, 255);

        /// <summary>
        /// 运动效果开关
        /// </summary>
        private bool _moving = false;

        /// <summary>
        /// 运动效果播放速度 单位 像素/s
        /// </summary>
        private float _movingRate = 120f;

        /// <summary>
        /// 运动效果X方向播放倍率   左正右负
        /// </summary>
        private double _movingX = 0;

        /// <summary>
        /// 运动效果Y方向播放倍率   上正下负
        /// </summary>
        private double _movingY = 1;

        /// <summary>
        /// 图片大小
        /// </summary>
        private SizeF _textureSize = new SizeF(1, 1);

        /// <summary>
        /// 图片数据
        /// </summary>
        private Image _imgData = null;

        /// <summary>
        /// 图片平铺类型
        /// </summary>
        private ImageTileSizeUnit _textureType;

        /// <summary>
        /// 流动效果方位角
        /// </summary>
        private float _flowAzimuth = 90;

        /// <summary>
        /// 流动速度
        /// </summary>
        private float _flowSpeed = 500;

        /// <summary>
        /// 波纹大小
        /// </summary>
        private float _waveSize = 200;

        /// <summary>
        /// 扩散圆个数
        /// </summary>
        private uint _circleWaveCount = 1;

        /// <summary>
        /// 扩散单个圆持续时长
        /// </summary>
        private float _circleWaveDuration = 10f;

        /// <summary>
        /// 扩散速度
        /// </summary>
        private float _circleWaveSpeed = 1f;

        /// <summary>
        /// 当前材质类型
        /// </summary>
        private PolygonMaterialType _materialType = PolygonMaterialType.None;

        /// <summary>
        /// 初始化多边形材质
        /// </summary>
        /// <param name="polygonmaterial"></param>
        public TxPolygonMaterial(Material polygonmaterial)
        {
            // CurrentMaterial keeps the passed material even when it matches no case, including
            // null. In that case _materialType stays None and no material is cached, so the
            // property setters reach no material.
            CurrentMaterial = polygonmaterial;
            switch (polygonmaterial)
            {
                case ColorMaterial colormaterial:
                    {
                        _fillColormaterial = colormaterial;
                        _fillColor = colormaterial.Color;
                        _materialType = PolygonMaterialType.Colormaterial;
                        break;
                    }

                case PolygonDynamicMaterial dynamicMaterial:
                    {
                        _polygonDynamicMaterial = dynamicMaterial;
                        _fillColor = dynamicMaterial.Color;
                        _imgData = dynamicMaterial.Image;
                        _textureType = dynamicMaterial.TileSizeUnit;
                        _textureSize = dynamicMaterial.TileSize;
                        _moving = dynamicMaterial.Moving;
                        _movingRate = dynamicMaterial.Rate;
                        // The direction is split into separate X and Y fields so that MovingX,
                        // MovingY and MoveAngle can each rebuild the Point2d.
                        _movingX = dynamicMaterial.MovementDirection.X;
                        _movingY = dynamicMaterial.MovementDirection.Y;
                        _materialType = PolygonMaterialType.DynamicMaterial;
                        break;
                    }
                case ImageMaterial imageMaterial:
                    {
                        _imageMaterial = imageMaterial;
                        _fillColor = imageMaterial.Color;
                        _imgData = imageMaterial.Image;
                        _textureType = imageMaterial.TileSizeUnit;
                        _textureSize = imageMaterial.TileSize;
                        _materialType = PolygonMaterialType.ImageMaterial;
                        break;
                    }
                case WaterMaterial waterMaterial:
                    {
                        _waterMaterial = waterMaterial;
                        _fillColor = waterMaterial.Color;
                        _flowAzimuth = _waterMaterial.FlowAzimuth;
                        _flowSpeed = _waterMaterial.FlowSpeed;
                        _waveSize = _waterMaterial.WaveSize;
                        _materialType = PolygonMaterialType.WaterMaterial;
                        break;
                    }
                case CircleWaveMaterial circleWaveMaterial:
                    {
                        _circleWaveMaterial = circleWaveMaterial;
                        _fillColor = circleWaveMaterial.Color;
                        _circleWaveCount = circleWaveMaterial.Count;
                        _circleWaveDuration = circleWaveMaterial.Duration;
                        _circleWaveSpeed = circleWaveMaterial.Speed;
                        _materialType = PolygonMaterialType.CircleWaveMaterial;
                        break;
                    }
            }
        }

        /// <summary>
        /// 填充颜色
        /// </summary>

        public Color FillColor
        {
            get { return _fillColor; }
            set
            {
                // The colour is pushed to every cached material, so all fill types share one
                // colour.
                _fillColor = value;
                if (_fillColormaterial != null) _fillColormaterial.Color = _fillColor;
                if (_polygonDynamicMaterial != null)
                {
                    _polygonDynamicMaterial.Color = _fillColor;
                }
                if (_imageMaterial != null) _imageMaterial.Color = _fillColor;
                if (_waterMaterial != null) _waterMaterial.Color = _fillColor;
                if (_circleWaveMaterial != null) _circleWaveMaterial.Color = _fillColor;
            }
        }


        /// <summary> 运动效果
        /// 运动效果开关 动态纹理材质
        /// </summary>
        public bool Moving
        {
            get { return _moving; }
            set
            {
                _moving = value;
                if (_polygonDynamicMaterial != null) _polygonDynamicMaterial.Moving = _moving;
            }
        }

        /// <summary> 运动效果
        /// 运动效果播放速度 单位 像素/s 动态纹理材质
        /// </summary>
        public float MovingRate
        {
            get { return _movingRate; }
            set
            {
                _movingRate = value;
                if (_polygonDynamicMaterial != null) _polygonDynamicMaterial.Rate = _movingRate;
            }
        }


        /// <summary> 运动效果
        /// 运动效果X方向播放倍率   左正右负 动态纹理材质
        /// </summary>
        public double MovingX
        {
            get { return _movingX; }
            set
            {
                _movingX = value;
                // The Point2d is rebuilt from both stored components, so changing X keeps the
                // current Y.
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.MovementDirection = new Point2d(_movingX, _movingY);
            }
        }



        /// <summary> 运动效果
        /// 运动效果Y方向播放倍率   上正下负 动态纹理材质
        /// </summary>
        public double MovingY
        {
            get { return _movingY; }
            set
            {
                _movingY = value;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.MovementDirection = new Point2d(_movingX, _movingY);
            }
        }


        /// <summary>
        /// 方位角
        /// </summary>
        public double MoveAngle
        {
            get
            {
                // Converts the direction vector to an angle measured clockwise from +Y. Atan2
                // gives degrees counter-clockwise from +X, and 90 minus that result flips the
                // reference. For example, (0, 1) gives 90 − 90 = 0, (1, 0) gives 90, (0, −1) gives
                // 90 − (−90) = 180, and (−1, 0) gives 90 − 180 = −90, which the wrap below raises
                // to 270.
                var cacune = System.Math.Atan2(_movingY, _movingX) * 180 / System.Math.PI;
                var quana = 90 - cacune;
                // Negative results wrap by adding 360, which keeps the reported angle
                // non-negative.
                if (quana < 0)
                    quana += 360;
                if (quana >= 360)
                    quana -= 360;
                // The cast truncates toward zero, so 44.9 is reported as 44 even though the
                // property type is double.
                return (int)quana;
            }
            set
            {
                // This is the inverse mapping: with the angle taken clockwise from +Y, X is its
                // sine and Y its cosine, which gives a unit vector. For example, 90 sets
                // approximately (1, 0). Any earlier vector length is replaced.
                var radian = value * System.Math.PI / 180;
                var x = 1.0 * System.Math.Sin(radian);
                var y = 1.0 * System.Math.Cos(radian);
                _movingX = x;
                _movingY = y;
                if (_polygonDynamicMaterial != null)
                    _polygonDynamicMaterial.MovementDirection = new Point2d(_movingX, _movingY);
            }
        }


        /// <summary>
        /// 图片数据
        /// </summary>
        public Image ImgData
        {
            get { return _imgData; }
            set
            {
                _imgData = value;
                // The image is shared by both texture-using materials, dynamic and image.
                if (_polygonDynamicMaterial != null)
                {
                    _polygonDynamicMaterial.Image = _imgData;
                }
                if (_imageMaterial != null)
                {
                    _imageMaterial.Image = _imgData;
                }
            }
        }



        /// <summary>
        /// 图片平铺类型
        /// </summary>
        public ImageTileSizeUnit TextureType
        {
            get { return _textureType; }
            set
            {
                _textureType = value;
                if (_polygonDynamicMaterial != null) _polygonDynamicMaterial.TileSizeUnit = _textureType;
                if (_imageMaterial != null) _imageMaterial.TileSizeUnit = _textureType;
            }
        }



        /// <summary>
        /// 图片大小
        /// </summary>
        public SizeF TextureSize
        {
            get { return _textureSize; }
            set
            {
                _textureSize = value;
                if (_polygonDynamicMaterial != null) _polygonDynamicMaterial.TileSize = _textureSize;
                if (_imageMaterial != null) _imageMaterial.TileSize = _textureSize;
            }
        }



        /// <summary>
        /// 流动效果方位角
        /// </summary>
        public float FlowAzimuth
        {
            get { return _flowAzimuth; }
            set
            {
                _flowAzimuth = value;
                if (_waterMaterial != null) _waterMaterial.FlowAzimuth = _flowAzimuth;
            }
        }


        /// <summary>
        /// 流动速度
        /// </summary>
        public float FlowSpeed
        {
            get { return _flowSpeed; }
            set
            {
                _flowSpeed = value;
                if (_waterMaterial != null) _waterMaterial.FlowSpeed = _flowSpeed;
            }
        }

        /// <summary>
        /// 波纹大小
        /// </summary>
        public float WaveSize
        {
            get { return _waveSize; }
            set
            {
                _waveSize = value;
                if (_waterMaterial != null) _waterMaterial.WaveSize = _waveSize;
            }
        }

        /// <summary>
        /// 扩散圆个数
        /// </summary>
        public uint CircWaveCount
        {
            get { return _circleWaveCount; }
            set
            {
                _circleWaveCount = value;
                if (_circleWaveMaterial != null) _circleWaveMaterial.Count = _circleWaveCount;
            }
        }
        /// <summary>
        /// 扩散单个圆持续时长
        /// </summary>
        public float CircWaveDuration
        {
            get { return _circleWaveDuration; }
            set
            {
                _circleWaveDuration = value;
                if (_circleWaveMaterial != null) _circleWaveMaterial.Duration = _circleWaveDuration;
            }
        }
        /// <summary>
        /// 扩散速度
        /// </summary>
        public float CircWaveSpeed
        {
            get { return _circleWaveSpeed; }
            set
            {
                _circleWaveSpeed = value;
                if (_circleWaveMaterial != null) _circleWaveMaterial.Speed = _circleWaveSpeed;
            }
        }



        /// <summary>
        /// 面材质类型
        /// </summary>
        public PolygonMaterialType MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                // Setting the same type does nothing. A different type creates its material once
                // and reloads it from the current property values each time it is selected.
                if (_materialType != value)
                {
                    _materialType = value;
                    // Switching to None matches no case, so _materialType becomes None while
                    // CurrentMaterial keeps the previous material.
                    switch (_materialType)
                    {
                        case PolygonMaterialType.Colormaterial:
                            if (_fillColormaterial == null) _fillColormaterial = new ColorMaterial();
                            _fillColormaterial.Color = FillColor;
                            CurrentMaterial = _fillColormaterial;
                            break;
                        case PolygonMaterialType.DynamicMaterial:
                            if (_polygonDynamicMaterial == null) _polygonDynamicMaterial = new PolygonDynamicMaterial();
                            _polygonDynamicMaterial.Color = FillColor;
                            _polygonDynamicMaterial.Moving = Moving;
                            _polygonDynamicMaterial.Rate = MovingRate;
                            // The direction is rebuilt from the stored components, which MoveAngle
                            // may have set as a unit vector.
                            _polygonDynamicMaterial.MovementDirection = new Point2d(MovingX, MovingY);
                            _polygonDynamicMaterial.TileSizeUnit = TextureType;
                            _polygonDynamicMaterial.TileSize = TextureSize;
                            _polygonDynamicMaterial.Image = ImgData;
                            CurrentMaterial = _polygonDynamicMaterial;
                            break;
                        case PolygonMaterialType.ImageMaterial:
                            if (_imageMaterial == null) _imageMaterial = new ImageMaterial();
                            _imageMaterial.Color = FillColor;
                            _imageMaterial.TileSizeUnit = TextureType;
                            _imageMaterial.TileSize = TextureSize;
                            _imageMaterial.Image = ImgData;
                            CurrentMaterial = _imageMaterial;
                            break;
                        case PolygonMaterialType.WaterMaterial:
                            if (_waterMaterial == null) _waterMaterial = new WaterMaterial();
                            _waterMaterial.Color = FillColor;
                            _waterMaterial.FlowAzimuth = FlowAzimuth;
                            _waterMaterial.FlowSpeed = FlowSpeed;
                            _waterMaterial.WaveSize = WaveSize;
                            CurrentMaterial = _waterMaterial;
                            break;
                        case PolygonMaterialType.CircleWaveMaterial:
                            if (_circleWaveMaterial == null) _circleWaveMaterial = new CircleWaveMaterial();
                            _circleWaveMaterial.Color = FillColor;
                            _circleWaveMaterial.Count = CircWaveCount;
                            _circleWaveMaterial.Duration = CircWaveDuration;
                            _circleWaveMaterial.Speed = CircWaveSpeed;
                            CurrentMaterial = _circleWaveMaterial;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 面实际使用材质类型
        /// </summary>
        public bool UsingMaterial
        {
            get
            {
                // Returns true for dynamic, image, water and circle wave fills; plain colour and
                // None count as not using a material.
                if (MaterialType == PolygonMaterialType.None || MaterialType == PolygonMaterialType.Colormaterial)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
        }

        /// <summary>
        /// 面是否使用水面材质
        /// </summary>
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
                string typename = null;
                // new SizeF(new PointF(1, 1)) is 1 by 1, the default texture size. So a single
                // repeat under RepeatTimes reports 拉伸, and any other size under RepeatTimes
                // reports 填充. Other tile units reach the final return and give null.
                if (_textureSize == new SizeF(new PointF(1, 1)) && _textureType == ImageTileSizeUnit.RepeatTimes)
                {
                    return "拉伸";
                }
                else if (_textureType == ImageTileSizeUnit.RepeatTimes)
                {
                    return "填充";
                }
                else if (_textureType == ImageTileSizeUnit.RepeatTimes)
                {
                    return "平铺";
                }
                return typename;
            }
        }
    }
}
