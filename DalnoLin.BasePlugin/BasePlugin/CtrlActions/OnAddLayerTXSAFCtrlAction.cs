/*
 * Loads data layers by building a file-dialog filter from a fixed list of extension patterns and
 * passing it, with the action's arguments, to the inherited AddLayer.
 */
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Core;
namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("加载数据", "直接加载lcad、lrp、lrc、lra、lfp、kml、kmz、json、dxf、dwg格式的数据")]
    class OnAddLayerTXSAFCtrlAction : OnAddLayerCtrlAction
    {
        /// <summary>
        /// A pattern added here appears in both the filter caption and its pattern part.
        /// </summary>
        private List<string> LayerExtension { get; set; } = new List<string> { "*.lcad", "*.kml", "*.kmz", "*.lfp", "*.json", "*.lrp", "*.lrc", "*.lra", "*.dwg", "*.dxf" };

        public override void Run(params object[] data)
        {
            // Example: "*.lcad;*.kml" gives "数据(*.lcad,*.kml)|*.lcad;*.kml". The caption lists the
            // patterns with commas, and the pattern part keeps semicolons.
            string filter = string.Join(";", LayerExtension);
            filter = "数据(" + filter.Replace(";", ",") + ")|" + filter;
            AddLayer(data, filter, false);
        }
    }
}
