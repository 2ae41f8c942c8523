/*
 * Holds user-defined settings that are stored as JSON on library objects. UserDefineInfo
 * serializes itself into its feature's UserDefinedAttribute. FeatureLayerUserDefInfo serializes
 * label settings into its layer's UserDefinedInfo and then saves the layer. TxFeatureKind collects
 * the kind names as string constants. Each Save needs its Feature or FeatLayer to be assigned
 * first.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using DalnoLin.Scene;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.FeatureAnalysis.UserDefine
{
    public class UserDefineInfo
    {
        /// <summary>
        /// JsonIgnore keeps the feature itself out of the JSON that Save writes into that same
        /// feature.
        /// </summary>
        [JsonIgnore]
        public Feature Feature { get; set; }

        public string Id { get; set; }
        public string FeatureKind { get; set; }

        public long CreatTime { get; set; }

        /// <summary>
        /// Being JsonIgnored, these extra entries are not persisted by Save.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, string> UserDefineInfoExt { get; set; }

        /// <summary>
        /// 是否自定义了该要素的标签
        /// </summary>
        public bool CustomLabel { get; set; } = false;

        /// <summary>
        /// 保存注释信息
        /// </summary>
        public void Save()
        {
            string json = CommonTools.JsonHelp.ObjectToJson(this);
            // If Feature is null, this assignment throws after the JSON has been built.
            Feature.UserDefinedAttribute = json;
        }
    }


    public class TxFeatureKind
    {
        public const string LableKind = "标签";

        public const string PointKind = "点";

        public const string LineKind = "线";

        public const string StrokeLineKind = "描边线";

        public const string DyLineKind = "动态线";
        public const string StretchLineKind = "立面";
        public const string PolygonKind = "面";
        public const string WaterPolygonKind = "水面";
        public const string StretchPolygonKind = "体";
        public const string Model = "模型";
        public const string RectangleKind = "矩形";
    }

    public class FeatureLayerUserDefInfo
    {
        public FeatureLayerUserDefInfo(FeatureLayer featureLayer)
        {
            FeatLayer = featureLayer;
        }

        /// <summary>
        /// This constructor leaves FeatLayer null, so it must be assigned before Save is called.
        /// </summary>
        public FeatureLayerUserDefInfo()
        {
        }

        [JsonIgnore]
        public FeatureLayer FeatLayer { get; set; }

        /// <summary>
        /// 是否显示标签
        /// </summary>
        public bool ShowLabel { get; set; } = false;

        public string FeatureNameField { get; set; }
        public string LabelTextField { get; set; }
        public Dictionary<string, string> FieldAliases { get; set; }

        public bool ShowLabelFieldName { get; set; } = false;

        /// <summary>
        /// True only when both field names are non-empty, equal under ordinal case-sensitive
        /// comparison, and field names are not shown. For example, "Name"/"Name" with
        /// ShowLabelFieldName false gives true, and "Name"/"name" gives false. It is computed, so
        /// JsonIgnore keeps it out of the saved JSON.
        /// </summary>
        [JsonIgnore]
        public bool LabelSynchronizedwitName
        {
            get
            {
                if (string.IsNullOrEmpty(LabelTextField) || string.IsNullOrEmpty(FeatureNameField))
                {
                    return false;
                }

                return this.LabelTextField.Equals(FeatureNameField) && (!this.ShowLabelFieldName);
            }
        }
        public void Save()
        {
            string json = CommonTools.JsonHelp.ObjectToJson(this);
            FeatLayer.UserDefinedInfo = json;
            // The layer is saved only after the JSON has been written to it, so the new settings
            // are persisted together with the layer.
            FeatLayer.Save();
        }
    }
}
