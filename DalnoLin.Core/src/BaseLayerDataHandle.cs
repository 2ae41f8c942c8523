/*
 * Abstract base for file-based data handlers: a caller sets FilePath and then calls AddToGlobe,
 * which uses IsTerrain to load the file through the globe control either as terrain with a
 * TerrainHandle or as a layer with a LayerHandle. Subclasses supply the handling level and the
 * supported extensions and may override the checks, which return true by default.
 */
using GeoScene.Globe;
using DalnoLin.Core;

namespace DalnoLin.Core
{
    /// <summary>
    /// 处理图层数据的类
    /// </summary>
    public abstract class BaseLayerDataHandle : IDataHandle
    {
        #region 成员变量
        /// <summary>
        /// Taken from the main form when the instance is created, so the main form must already
        /// exist by then; the setter lets a caller point the handler at another control.
        /// </summary>
        private SceneControl _globeControl = GarneVex.Instance.MainForm.GlobeControl;
        #endregion
        #region 接口实现

        /// <summary>
        /// 当前数据的处理等级
        /// </summary>
        public abstract DataHandLevel HandLevel { get; }

        /// <summary>
        /// 当前数据处理类支持的数据后缀
        /// </summary>
        public abstract string SupportDataExt { get; }

        /// <summary>
        /// 地球控件
        /// </summary>
        public SceneControl GlobeControl
        {
            get
            {
                return _globeControl;
            }
            set
            {
                _globeControl = value;
            }
        }
        #endregion

        #region 新加方法

        /// <summary>
        /// 数据完整路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 后缀
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public ITree ParentNode { get; set; }

        /// <summary>
        /// 是否要添加到工作空间中
        /// </summary>
        public bool AppendNode { get; set; }

        /// <summary>
        /// 是否要蹦着飞
        /// </summary>
        public bool FlyTo { get; set; }
        #endregion

        #region 系统方法
        /// <summary>
        /// 处理数据
        /// </summary>
        /// <returns></returns>
        public virtual bool Excute()
        {
            return true;
        }
        /// <summary>
        /// 是否能处理
        /// </summary>
        /// <returns></returns>
        public virtual bool IsCanDeal()
        {
            return true;
        }
        /// <summary>
        /// 是否能添加到地形中
        /// </summary>
        /// <returns></returns>
        public virtual bool IsTerrain()
        {
            return true;
        }
        /// <summary>
        /// 添加到地球场景上
        /// </summary>
        /// <returns></returns>
        public virtual ILayerHandle AddToGlobe(ITree parentNode, bool appendNode = true, bool flyTo = true)
        {
            // The base IsTerrain returns true, so a subclass that does not override it always
            // takes the terrain path; the parentNode, appendNode and flyTo arguments are passed
            // on, while the ParentNode, AppendNode and FlyTo properties are not read here.
            if (IsTerrain())
            {
                return AddTerrainToGlobe<TerrainHandle>(parentNode, appendNode, flyTo);
            }
            else
            {
                return AddLayerToGlobe<LayerHandle>(parentNode, appendNode, flyTo);
            }
        }

        /// <summary>
        /// 添加到地形上
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="appendNode"></param>
        /// <param name="flyTo"></param>
        /// <returns></returns>
        public virtual ILayerHandle AddTerrainToGlobe<T>(ITree parentNode, bool appendNode, bool flyTo = true) where T : ILayerHandle
        {
            // Loads FilePath, so it must be set before this is called.
            return GlobeControl.AddTerrainToGlobe<T>(FilePath, appendNode, parentNode, flyTo);
        }
        /// <summary>
        /// 添加图层
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="appendNode"></param>
        /// <param name="flyTo"></param>
        /// <returns></returns>
        public virtual ILayerHandle AddLayerToGlobe<T>(ITree parentNode, bool appendNode, bool flyTo = true) where T : ILayerHandle
        {
            return GlobeControl.AddLayerToGlobe<T>(FilePath, appendNode, parentNode, flyTo);
        }

        #endregion
    }
}
