/*
 * Extension methods for feature attributes: adding a field to a feature layer, and setting a value
 * on a feature. When the field is missing, it is first created on the feature's layer with a type
 * inferred from the value. The lookup reads the layer's attribute schema by exact, case-sensitive
 * name before deciding whether to add the field.
 */
using System;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// 为矢量图层要素添加自定义属性操作类
    /// </summary>
    public static class FeatureLayerAttributeOperationTool
    {
        /// <summary>
        /// 添加属性字段
        /// </summary>
        /// <param name="featureLayer"></param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="attributeType">字段类型</param>
        /// <returns></returns>
        public static bool AddAttributeField(this FeatureLayer featureLayer,string fieldName, AttributeType attributeType)
        {
            return featureLayer.AddAttributeField(fieldName, attributeType);
        }

        /// <summary>
        /// 设置要素属性值
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="attributeVlaue">属性值</param>
        /// <returns></returns>
        public static bool SetAttributeValue2Feature(this Feature feature, string fieldName, object attributeVlaue)
        {
          var query =  (feature.Layer as FeatureLayer).AttributeSchema.ToList().Where(a => a.name.Equals(fieldName));
            // The cast to a nullable type lets FirstOrDefault give null when no field of that name
            // exists, so the test below can detect a missing field.
            AttributeField? attributeField = query.Select(a => (AttributeField?)a).FirstOrDefault();
            if (attributeField == null)
            {
                // Only string, int and double map to a field type; anything else, including null,
                // long or float, creates the field as Unspecified.
                AttributeType attributeType = AttributeType.Unspecified;
                if (attributeVlaue is string)
                {
                    attributeType = AttributeType.String;
                }
                else if (attributeVlaue is int)
                {
                    attributeType = AttributeType.Int;
                }
                else if (attributeVlaue is double)
                {
                    attributeType = AttributeType.Double;
                }
                (feature.Layer as FeatureLayer).AddAttributeField(fieldName, attributeType);
            }
            // Returns only SetAttribute's result; whether adding the field succeeded is not
            // reported.
            return feature.SetAttribute(fieldName, attributeVlaue);
        }
    }
}
