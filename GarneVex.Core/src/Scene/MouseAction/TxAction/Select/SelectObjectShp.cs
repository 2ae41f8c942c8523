/*
 * Reuses all SelectObject picking behaviour under its own action code, SelectObjectShp.
 */
using GarneVex.Core;

namespace GarneVex.Core.Scene.MouseAction.TxAction.Select
{
    /// <summary>
    /// 鼠标拾取要素 shp图
    /// </summary>
    public class SelectObjectShp : SelectObject, IMouse
    {
        public override EnumMouseAction MouseAction => EnumMouseAction.SelectObjectShp;
    }
}
