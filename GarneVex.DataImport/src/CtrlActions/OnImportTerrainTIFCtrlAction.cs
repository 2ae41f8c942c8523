/*
 * Imports terrain from a file dialog. .lrp, .lrc and .lra files load straight as a TxTerrainLayer,
 * and TIF files open FormTerrainImport with the file preset and a null parent node. Any other
 * extension shows an unsupported-format message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Forms.Builder;
using MessageArgs = GarneVex.Controls.MessageArgs;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("导入TIF地形","根据*.tif格式的地形数据的大小判断直接加载还是转换为*.lrp格式的数据，然后加载")]
    class OnImportTerrainTIFCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 注册影像地形的扩展名
        /// </summary>
        List<string> TerrainExtension { get; set; } = new List<string>()
        {
            "*.lrp",
            "*.tif",
            "*.tiff",
            "*.lrc",
            "*.lra"
        };

        public override void Run(params object[] data)
        {
            string exs = string.Join(";", TerrainExtension);
            exs = "地形数据(" + exs.Replace(";", ",") + ")" + "|" + exs;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = exs;
            dialog.Multiselect = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Lower-cased so that upper-case extensions still match the comparisons below.
                string ext = Path.GetExtension(dialog.FileName).ToLower();
                if (ext.Equals(".lrp") || ext.Equals(".lrc")|| ext.Equals(".lra")) //直接地形图层加载
                {
                    // Location() is called only when AddData returns a layer.
                    Globe.AddData<TxTerrainLayer>(dialog.FileName)?.Location();
                }
                else if (ext.Equals(".tif") || ext.Equals(".tiff") || ext.Equals(".img"))//进行地形数据转换之后加载
                {
                    FormTerrainImport frmTerrainTIF = new FormTerrainImport(null);
                    // Passes only the chosen file as a single-item list.
                    frmTerrainTIF.FilePath = new List<string>() { dialog.FileName };
                    frmTerrainTIF.FrmShow(Globe);//地形默认转为客户端数据
                }
                else
                {
                    XtraMessageBox.Show((Main as Form), "选择的数据格式不支持！", "提示");
                }
            }
        }
    }
}
