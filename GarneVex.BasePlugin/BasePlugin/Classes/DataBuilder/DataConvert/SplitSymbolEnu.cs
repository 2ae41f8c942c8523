/*
 * Lists the delimiter options: comma, semicolon, space and tab, plus None.
 */
namespace GarneVex.BasePlugin.Classes.DataBuilder.DataConvert
{
    /// <summary>
    /// 分隔符枚举
    /// </summary>
    public enum SplitSymbolEnu
    {
        None = 0,

        逗号 = 1,

        分号 = 2,

        空格 = 3,

        Tab制表符 = 4
    }
}
