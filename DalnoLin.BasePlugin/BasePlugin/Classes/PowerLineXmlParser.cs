using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 模板数据类型
    /// </summary>
    [Serializable]
    public class PowerInfo
    {
        /// <summary>
        /// 模板文件路径
        /// </summary>
        public  TemplateFolder TemplateFolder;
    }
    /// <summary>
    /// 模板文件路径字段
    /// </summary>
    [Serializable]
    public class TemplateFolder
    {
        /// <summary>
        /// 模板文件路径属性
        /// </summary>
        [XmlAttribute]
        public string Path;
    }



    /// <summary>
    /// 定义杆塔Excel表头值
    /// </summary>
    public class PowerLineExcelColumns
    {
        /// <summary>
        /// 错误提示文字
        /// </summary>
        public static string String_ErrorFormat = "未找到{0}\r\n列，Excel格式不正确";
        /// <summary>
        /// 错误提示文字
        /// </summary>
        public static string String_ErrorTile = "错误";
        /// <summary>
        /// 线路名称
        /// </summary>
        public static string String_LineName = "线路名称";
        /// <summary>
        /// 杆塔号
        /// </summary>
        public static string String_TowerNum = "杆塔号";
        /// <summary>
        /// 杆塔名称
        /// </summary>
        public static string String_TowerName = "杆塔名称";
        /// <summary>
        /// 经度
        /// </summary>
        public static string String_Longitude = "经度";
        /// <summary>
        /// 纬度
        /// </summary>
        public static string String_Latitude = "纬度";
        /// <summary>
        /// 地市局
        /// </summary>
        public static string String_PowerSupplyBureauName = "地市局";
        /// <summary>
        /// 运行部门
        /// </summary>
        public static string String_OperationDepartment = "运行部门";
        /// <summary>
        /// 海拔
        /// </summary>
        public static string String_Altitude = "海拔高度";
        /// <summary>
        /// 电压等级
        /// </summary>
        public static string String_VoltageGrade = "电压等级";
        /// <summary>
        /// 维护班组
        /// </summary>
        public static string String_MaintenanceTeam = "维护班组";
        /// <summary>
        /// 运行状态
        /// </summary>
        public static string String_OperationState = "运行状态";
        /// <summary>
        /// 旋转角度
        /// </summary>
        public static string String_Rotate = "旋转角度";
       

        /// <summary>
        /// 提示路径
        /// </summary>
        public static string String_PowerLineDirectory = @"..\Templates\PowerLines\";
        /// <summary>
        /// 模板存储路径
        /// </summary>
        public static string String_TemplatesName = "PowerInfo.xml";
        /// <summary>
        /// 错误提示文字
        /// </summary>
        public static string String_ErrorPath = "找不到该文件，请检查文件路径是否正确。";
    }
}
