using System;

namespace GarneVex.CommonTools.DataBase
{
    /// <summary>
    /// 设置主键，一般为显示Id 的属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class Key: System.Attribute
    {
        
    }
}
