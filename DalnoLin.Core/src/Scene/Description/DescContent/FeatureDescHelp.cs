/*
 * Maps identification strings to description types and builds description objects for features.
 * Types are registered once per key into a static dictionary. At lookup, the static Factory turns
 * a feature into its identification string, the matching type is created with the feature as
 * constructor argument, and the feature is also assigned to its Feature property. Unknown keys and
 * a missing Factory both give null.
 */
using GeoScene.Data;
using System;
using System.Collections.Generic;

namespace DalnoLin.Core.Scene.Description.DescContent
{
    public class FeatureDescHelp
    {
        /// <summary>
        /// 要素详情描述解析
        /// </summary>
        private static Dictionary<string, Type> descs = new Dictionary<string, Type>();

        /// <summary>
        /// 获取要素解析的工厂
        /// </summary>
        public static IDescFactory Factory { get; set; }

        /// <summary>
        /// 注册要素Desc解析类
        /// </summary>
        /// <param name="baseDesc"></param>
        public static void AddDescContentObj(Type baseDesc, string key)
        {
            // Keys must be unique: a second registration under the same key throws instead of
            // replacing the earlier type.
            if (descs.ContainsKey(key))
            {
                throw new Exception("已存在要素Desc解析相同key类" + key);
            }
            descs.Add(key, baseDesc);
        }

        /// <summary>
        /// 根据要素获取解析对象
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns></returns>
        public static IBaseDescContent GetDescOntentObj(GSOFeature feature)
        {
            string identificatiom = GetIdentificatiom(feature);
            // A null or empty identification returns null without a lookup; this is also what
            // happens when Factory is not set.
            if (!string.IsNullOrEmpty(identificatiom))
                return GetDescOntentObj(identificatiom, feature);
            return null;
        }

        /// <summary>
        /// 根据识别码和要素获取对象
        /// </summary>
        /// <param name="identificatiom"></param>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static IBaseDescContent GetDescOntentObj(string identificatiom, GSOFeature feature)
        {
            if (descs.ContainsKey(identificatiom))
            {
                var type = descs[identificatiom];
                // The registered type needs a public constructor taking the feature and must
                // implement IBaseDescContent; otherwise the cast gives null and the Feature
                // assignment throws.
                var obj = Activator.CreateInstance(type, feature) as IBaseDescContent;
                obj.Feature = feature;
                return obj;
            }

            return null;
        }

        /// <summary>
        /// 根据要素获取识别码
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static string GetIdentificatiom(GSOFeature feature)
        {
            return Factory?.GetIdentificatiom(feature);
        }


    }
}
