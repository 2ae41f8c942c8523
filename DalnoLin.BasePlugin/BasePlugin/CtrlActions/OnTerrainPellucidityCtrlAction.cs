/*
 * Sets the globe's ground opacity from the first argument and keeps every ribbon track bar bound
 * to this action's key showing the same value.
 */
using System;

namespace DalnoLin.BasePlugin.CtrlActions
{
    using CommonTools;
    using Core;
    using Frame;
    using System.Windows.Forms;

    /// <summary>
    /// 地形透明度
    /// </summary>
    [ActionAttr("地形透明度", "地形透明度")]
    public class OnTerrainPellucidityCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // Empty arguments and text that does not parse as an int change nothing; e.g. "60"
            // sets GroundOpaque to 60.
            if (data.Length <= 0) return;
            var strValue = data[0].ToString();
            int value;
            if (int.TryParse(strValue, out value))
            {
                Globe.Globe.GroundOpaque = value;
                var controls = GarneVex.Instance.GetControlByActionkey(Key);
                foreach (var ctrl in controls)
                {
                    if (ctrl is _RibbonTrackBar)
                    {
                        var trackbar = ctrl as _RibbonTrackBar;
                        // EditValue is compared as an object, so the write is skipped only when it
                        // already holds the int value.
                        if (!trackbar.OwnerBarEditItem.EditValue.Equals(value))
                            trackbar.OwnerBarEditItem.EditValue = value;
                    }
                }
            }
        }

        public override object RunAction(object obj)
        {
            // obj becomes the single params element, so Run sees it as data[0].
            this.Run(obj);
            return true;
        }
    }
}
