/*
 * Describes one layer entry of a presentation page. Its name, caption, visibility and type are
 * saved with the page JSON, while Data holds a runtime object that is kept out of serialization.
 */
using Newtonsoft.Json;
using System;

namespace DalnoLin.Edit3DPPT
{
    public class LayerInfo : ICloneable
    {
        public int Id { get; set; }
        /// <summary>
        /// 图层项名
        /// </summary>
        public string LayerName { get; set; }
        /// <summary>
        /// 图层显示名
        /// </summary>
        public string LayerCaption { get; set; }
        /// <summary>
        /// 图层是否显示的标识
        /// </summary>
        public bool LayerVisible { get; set; }
        /// <summary>
        /// 图层分类： 自定义图层   影像轻量化  倾斜摄影  二三维标绘数据  Json抬高数据
        /// </summary>
        public string LayerType { get; set; }
        [JsonIgnore]
        public object Data { get; set; }

        public LayerInfo(string layerName, string layerCaption, bool layerVisible, string layerType, object data)
        {
            this.LayerName = layerName;
            this.LayerCaption = layerCaption;
            this.LayerVisible = layerVisible;
            this.LayerType = layerType;
            this.Data = data;
        }
        public LayerInfo()
        {
        }

        /// <summary>
        /// Copies only LayerVisible, LayerName, LayerCaption and LayerType, so the copy has Id 0
        /// and null Data; PageInfo.Clone calls this for each layer of a page.
        /// </summary>
        public object Clone()
        {
            LayerInfo result = new LayerInfo();
            result.LayerVisible = this.LayerVisible;
            result.LayerName = this.LayerName;
            result.LayerCaption = this.LayerCaption;
            result.LayerType = this.LayerType;
            return result;
        }
    }
}
