/*
 * Lists altitude modes implicitly numbered 0 to 3, with AltModeNoDefine set apart at 100.
 */
namespace DalnoLin.Core.WorkSpace
{
    /// <summary>
    /// 地形模式的枚举
    /// </summary>
    public enum EmAltitudeMode
    {
        ClampToGround = 0,

        RelativeToGround,

        Absolute,

        ClampToModel,

        AltModeNoDefine = 100
    }
}
