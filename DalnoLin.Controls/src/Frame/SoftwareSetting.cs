/*
 * Holds software settings and, when its extension settings are assigned, strips the default
 * entries. The setter builds a fresh SupportExtension and, for each of its three extension lists,
 * removes a leading copy of the defaults, so only the extensions listed in the file remain.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 软件配置
    /// </summary>
    [Serializable]
    public class SoftwareSetting
    {
        /// <summary>
        /// 支持拓展配置
        /// </summary>
        [XmlElement]
        public SupportExtension SupportExtension
        {
            get { return _supportExtension; }
            set
            {
                if (value != null)
                {
                    var defaults = new SupportExtension();
                    value.ImageryExtension = DropDefaults(value.ImageryExtension, defaults.ImageryExtension);
                    value.TerrainExtension = DropDefaults(value.TerrainExtension, defaults.TerrainExtension);
                    value.ModelExtension = DropDefaults(value.ModelExtension, defaults.ModelExtension);
                }
                _supportExtension = value;
            }
        }

        private SupportExtension _supportExtension;

        /// <summary>
        /// 文件中列出的拓展名会追加在默认拓展名之后，此时只保留文件中列出的拓展名
        /// </summary>
        private static List<string> DropDefaults(List<string> list, List<string> defaults)
        {
            // A list no longer than the defaults is returned whole, so a file listing exactly the
            // defaults keeps them.
            if (list == null || list.Count <= defaults.Count) return list;
            for (int i = 0; i < defaults.Count; i++)
            {
                if (list[i] != defaults[i]) return list;
            }
            // For example, defaults [a, b] with list [a, b, c] give [c], while [b, a, c] fails the
            // order check and stays whole.
            return list.GetRange(defaults.Count, list.Count - defaults.Count);
        }
    }
}
