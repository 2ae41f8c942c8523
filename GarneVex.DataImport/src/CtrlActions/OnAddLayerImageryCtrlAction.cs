/*
 * Loads imagery files by building a single-entry filter from ImageryExtension and calling the
 * inherited AddLayer, instead of the base Run that forwards to OnAddDataCtrlAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using ITxNode = GarneVex.Core.Interface.Control.TreeView.ITxNode;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("加载影像", "直接加载影像数据，不做格式处理")]
    public class OnAddLayerImageryCtrlAction : OnAddLayerCtrlAction
    {
        private List<string> ImageryExtension { get; set; } = new List<string> { "*.mbtiles", "*.lrp", "*.lrc", "*.tif", "*.img" };

        public override void Run(params object[] data)
        {
            ITxNode pNode = null;
            if (data.Count() > 0)
            {
                pNode = data[0] as ITxNode;
            }
            // With the default list the filter becomes
            // '影像数据(*.mbtiles,*.lrp,*.lrc,*.tif,*.img)|*.mbtiles;*.lrp;*.lrc;*.tif;*.img'; adding
            // an extension to the list adds it to both parts.
            string filter = string.Join(";",ImageryExtension);
            filter = "影像数据("+ filter.Replace(";", ",")+")|" + filter;
            AddLayer(filter,  ControlCall.itemCaption,false,pNode);
        }
    }
}
