/*
 * Pairs a model feature with the layer handle used to edit it; it has no behaviour.
 */
using DalnoLin.Core;
using GeoScene.Data;

namespace DalnoLin.Feature
{
    public  class DragModel
    {
        /// <summary>
        /// 模型要素
        /// </summary>
        public GSOFeature ModelFeature { get; set; }
        /// <summary>
        /// 编辑的图层
        /// </summary>
        public ILayerHandle EditLayerHandle { get; set; }
    }
}
