using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarneVex.BasePlugin.Classes
{
    /// <summary>
    /// 飞行路线
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum EnumFlyType
    {
        /// <summary>
        /// 视角（高度、heading、tilt）
        /// </summary>
        FlyViewPoint,

        /// <summary>
        /// 路径，2点为一条飞行路径
        /// </summary>
        FlyAlongLine
    }
}
