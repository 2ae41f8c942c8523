/*
 * Attribute that tags a method with a name, a description and an EnuExcute operation type.
 */
using System;

namespace GarneVex.Core.Scene
{
    public class ExcuteDescriptionAttribute : Attribute
    {
        /// <summary>
        /// The name is the first argument and the description the second; neither is checked for
        /// null.
        /// </summary>
        public ExcuteDescriptionAttribute(string methName,string desc, EnuExcute excute)
        {
            MethDesc = desc;
            MethName = methName;
            EnuExcuteType = excute;
        }
        /// <summary>
        /// 方法描述
        /// </summary>
        public string MethDesc{get;set;}
        /// <summary>
        /// 方法名称
        /// </summary>
        public string MethName { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public EnuExcute EnuExcuteType { get; set; }
    }
}
