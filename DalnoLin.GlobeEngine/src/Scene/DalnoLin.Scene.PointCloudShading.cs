/*
 * PointCloudShading is a plain value holding point cloud display settings: an attenuation flag, a
 * geometric error scale, a maximum attenuation and a base resolution, plus back-face culling and
 * normal shading flags. The constructor sets the first four and starts both flags false, and every
 * property reads or writes its own field with no checks. Because it is a struct, assigning it
 * copies all six values.
 */
using System.Runtime.InteropServices;

namespace DalnoLin.Scene
{
    /// <summary>点云显示设置</summary>
    ///<remarks>使用object.PointCloudShading来控制点云对象的阴影</remarks>
    public struct PointCloudShading
    {
        #region 结构成员变量
        /// <summary>
        /// A default-constructed value has every field zero or false, including
        /// GeometricErrorScale, which differs from the default of 1.0 described for that property.
        /// </summary>
        private bool _attenuation;
        private double _geometricErrorScale;
        private double _maximumAttenuation;
        private double _baseResolution; 


        private bool _backFaceCulling;
        private bool _normalShading;       
        #endregion
        #region 结构成员函数
        /// <summary>创建一个新的实例</summary>
        /// <param name="att">展示模型时距离眼睛的距离，用于计算点的大小</param>
        /// <param name="geometricErrorScale">点比例因子，值越小，隔远时点大</param>
        /// <param name="maxAttenuation">最大距离，点加大的最小距离</param>
        /// <param name="baseResolution">基本分辨率，顶点之间最近两个点的距离，在隔近时候起作用</param>
        public PointCloudShading([MarshalAs(UnmanagedType.U1)] bool att, double geometricErrorScale, double maxAttenuation, double baseResolution)
        {
            _attenuation = att;
            _geometricErrorScale = geometricErrorScale;
            _maximumAttenuation = maxAttenuation;
            _baseResolution = baseResolution;
            // BackFaceCulling and NormalShading are not constructor parameters; they start false
            // and change only through their setters.
            _backFaceCulling = false;
            _normalShading = false;
        }
        #endregion
        #region 属性
        /// <summary>获取点云的显示状态</summary>
        public bool Attenuation
        {
            // The boolean properties are marshalled as single bytes in both directions.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _attenuation; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _attenuation = value; }
        }

        ///<summary>展示模型时距离眼睛的距离 点比例因子(可选，默认值是1.0)计算模型几何偏差和屏幕像素大小之间的比率</summary>
        public double GeometricErrorScale
        {
            get { return _geometricErrorScale; }
            set { _geometricErrorScale = value; }
        }
        ///<summary>最大距离 用于计算点大小的距离</summary>
        public double MaximumAttenuation
        {
            get { return _maximumAttenuation; }
            set { _maximumAttenuation = value; }
        }

        ///<summary>基本分辨率 顶点之间最近两个点的距离</summary>
        public double BaseResolution
        {
            get { return _baseResolution; }
            set { _baseResolution = value; }
        }

        ///<summary>背面裁剪 不考虑</summary>
        public bool BackFaceCulling
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _backFaceCulling; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _backFaceCulling = value; }
        }
        /// <summary>法向量处理 不考虑</summary>
        public bool NormalShading
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _normalShading; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _normalShading = value; }
        }
        #endregion
    }
}
