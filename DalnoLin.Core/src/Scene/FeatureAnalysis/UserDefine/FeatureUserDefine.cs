/*
 * Keeps key/value pairs in a feature's indexed user-define slots, each slot holding the JSON of a
 * UserDefineInfo with Key and Value. The constructor reads all slots into UserDefines, with each
 * slot's position as Index. SetValue updates the matching entry's slot or appends a new slot,
 * while GetValue reads from the list without touching the feature. TemplateInfo is one such value,
 * stored under TemplateKey.
 */
using GeoScene.Data;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using GarneVex.CommonTools;

namespace DalnoLin.Core.Scene.FeatureAnalysis.UserDefine
{
    /// <summary>
    /// 预定义信息
    /// </summary>
    public class FeatureUserDefine
    {
        public FeatureUserDefine(GSOFeature feature)
        {
            Feature = feature;
            UserDefines = new List<UserDefineInfo>();
            Unboxing();
        }

        /// <summary>
        /// 操作的对象
        /// </summary>
        public GSOFeature Feature { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public List<UserDefineInfo> UserDefines { get; set; }

        /// <summary>
        /// 初始化读取
        /// </summary>
        public void Unboxing()
        {
            // The list is rebuilt from scratch, and every slot gets exactly one entry, so
            // UserDefines.Count equals the slot count; SetValue relies on this for new indices.
            UserDefines.Clear();
            var count = Feature.GetUserDefineCount();
            for (int i = 0; i < count; i++)
            {
                var str = Feature.GetUserDefine(i);
                // A slot that yields no object is kept as an entry with null Key and the raw text
                // as Value, so it is never matched by key but still holds its index.
                var info = JsonHelp.JsonToObject<UserDefineInfo>(str);
                if (info != null)
                {
                    info.Index = i;
                    UserDefines.Add(info);
                }
                else
                {
                    UserDefines.Add(new UserDefineInfo() { Value = str, Index = i });
                }
            }
        }

        /// <summary>
        /// 存储底层数据
        /// </summary>
        public void SetValue(UserDefineInfo value)
        {
            // Only the first entry with the key is updated; the Index of the passed value is
            // ignored.
            if (this.UserDefines.Exists(o => o.Key == value.Key))
            {
                var info = this.UserDefines.Where(o => o.Key == value.Key).FirstOrDefault();
                info.Value = value.Value;
                Feature.SetUserDefine(info.Index, JsonHelp.ObjectToJson(info));//存储
            }
            else
            {
                var index = this.UserDefines.Count;
                UserDefineInfo info = new UserDefineInfo()
                { Key = value.Key, Value = value.Value, Index = index };

                // A new slot is appended at index Count and then overwritten with the JSON, e.g.
                // with three slots the new entry becomes slot 3.
                Feature.AddUserDefine(value.Key);
                Feature.SetUserDefine(index, JsonHelp.ObjectToJson(info));//存储
                this.UserDefines.Add(info);//添加
            }
        }

        /// <summary>
        /// 存储底层数据
        /// </summary>
        public void SetValue(string key, string value)
        {
            // Matching uses ==, so keys are case-sensitive, and duplicate keys in the slots
            // resolve to the first.
            if (this.UserDefines.Exists(o => o.Key == key))
            {
                var info = this.UserDefines.Where(o => o.Key == key).FirstOrDefault();
                info.Value = value;
                Feature.SetUserDefine(info.Index, JsonHelp.ObjectToJson(info));//存储
            }
            else
            {
                var index = this.UserDefines.Count;
                UserDefineInfo info = new UserDefineInfo()
                { Key = key, Value = value, Index = index };

                Feature.AddUserDefine(key);
                Feature.SetUserDefine(index, JsonHelp.ObjectToJson(info));//存储
                this.UserDefines.Add(info);//添加
            }
        }

        public void SetValue<T>(string key, T value)
        {
            // The value's JSON becomes the Value text, which is then serialised again inside the
            // slot's JSON.
            var temp = JsonHelp.ObjectToJson(value);
            SetValue(key, temp);
        }

        public T GetValue<T>(string key)
        {
            var valueInfo = this.UserDefines.Where(o => o.Key == key).FirstOrDefault();
            if (valueInfo != null)
            {
                var str = valueInfo.Value;
                // Value is parsed as JSON of T, so a plain string stored through SetValue(string,
                // string) must be valid JSON to be read here.
                return JsonHelp.JsonToObject<T>(str);
            }
            else
            {
                return default(T);
            }

        }

        public string GetValue(string key)
        {
            var valueInfo = this.UserDefines.Where(o => o.Key == key).FirstOrDefault();
            if (valueInfo != null)
            {
                return valueInfo.Value;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 模板html信息类
    /// </summary>
    public class TemplateInfo
    {
        [JsonIgnore]
        public const string TemplateKey = "Template";

        public const string LableKind = "标签";
        public const string PointKind = "点";
        public const string LineKind = "线";
        public const string DyLineKind = "动态线";
        public const string PolygonKind = "面";
        public const string StretchLineKind = "立面";
        public const string StretchPolygonKind = "体";

        /// <summary>
        /// 要素种类
        /// </summary>
        public string FeatureKind { get; set; }

        /// <summary>
        /// Not serialised, so the stored JSON carries only FeatureKind; it must be set before
        /// Packing.
        /// </summary>
        [JsonIgnore]
        public FeatureUserDefine UserDefine { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        public void Packing()
        {
            // Writes this object through the same keyed slot that
            // GetUserDefine<TemplateInfo>(TemplateKey) reads.
            UserDefine.SetValue<TemplateInfo>(TemplateKey, this);
        }
    }

    /// <summary>
    /// 矢量管理用户定义扩展
    /// </summary>
    public class UserDefineInfo
    {
        public string Key { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Not stored in the slot; Unboxing sets it from the slot's position on each read.
        /// </summary>
        [JsonIgnore]
        public int Index { get; set; }
    }
}
