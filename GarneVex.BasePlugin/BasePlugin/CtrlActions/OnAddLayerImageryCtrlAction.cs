/*
 * Loads imagery through the inherited AddLayer with a filter built from ImageryExtension, so only
 * those extensions pass the strict check.
 */
using System.Collections.Generic;
using System.Linq;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr("加载影像", "直接加载影像数据，不做格式处理")]
    public class OnAddLayerImageryCtrlAction : OnAddLayerCtrlAction
    {
        List<string> ImageryExtension { get; set; } = new List<string>() { "*.mbtiles", "*.lrp", "*.lrc", "*.tif", "*.img" };

        public override void Run(params object[] data)
        {
            ITxNode parentNode = null;
            if (data.Length > 0)
            {
                parentNode = data[0] as ITxNode;
            }

            string allext = string.Join(";", ImageryExtension);
            // With the default list this gives
            // "影像数据(*.mbtiles,*.lrp,*.lrc,*.tif,*.img)|*.mbtiles;*.lrp;*.lrc;*.tif;*.img", so a
            // .tiff file, for example, is rejected.
            string filter = "影像数据("+ allext.Replace(";",",") + ")|" + allext;
            AddLayer(filter, ControlCall.itemCaption, false, parentNode);
        }
    }
}
