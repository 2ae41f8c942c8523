/*
 * Applies terrain translucency from a percentage value and keeps any ribbon track bar bound to
 * this action showing the same value.
 */
using DalnoLin.Controls;
using GarneVex.BasePlugin.Forms.View;
using GarneVex.Core;
using GarneVex.Frame;
using System;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 地形半透明
    /// </summary>
    [ActionAttr("地形透明度", "地形透明度")]
    public class OnTerrainPellucidityCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            if (data.Length > 0)
            {
                string dat = data[0].ToString();
                // Translucency is switched on even when the value then fails to parse.
                Globe.Scene.Globe.Translucency.Enabled = true;
               
                int pellucidityValue;
                if (int.TryParse(dat,out pellucidityValue))
                {
                    // Dividing by 100f keeps the fraction: 40 gives a front alpha of 0.6 and 100
                    // gives 0, while back faces are set fully transparent.
                    Globe.Scene.Globe.Translucency.FrontFaceAlpha = 1 - (pellucidityValue / 100f);
                    Globe.Scene.Globe.Translucency.BackFaceAlpha = 0.0f;

                    var uis = VelviVio.Instance.GetControlByActionkey(this.Key);
                    foreach (var ui in uis)
                    {
                        if (ui is _RibbonTrackBar)
                        {
                            var trackBar = ui as _RibbonTrackBar;
                            // Writes only when the value differs, so a change that came from the
                            // track bar itself is not written back.
                            if (!trackBar.OwnerBarEditItem.EditValue.Equals(pellucidityValue))
                            {
                                trackBar.OwnerBarEditItem.EditValue = pellucidityValue;
                            }
                        }
                    }
                }
            }
        }

        public override object RunAction(object obj)
        {
            // Passes obj as the single Run argument and returns true whether or not it parsed.
            this.Run(obj);
            return true;
        }

    }
}
