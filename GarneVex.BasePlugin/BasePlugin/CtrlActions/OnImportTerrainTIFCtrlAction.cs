/*
 * Asks for one terrain file and routes it by its extension: .lrp and .lrc files are added to the
 * globe as terrain layers, .tif, .tiff and .img go to the terrain import form, and anything else
 * gets a warning. The dialog's filter is built from TerrainExtension.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms;
using GarneVex.DataImport.Forms.Builder;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    [ActionAttr(
    "导入TIF地形",
    "根据*.tif格式的地形数据的大小判断直接加载还是转换为*.lrp格式的数据，然后加载")]
    class OnImportTerrainTIFCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Entries keep the "*.ext" pattern form because they are joined unchanged into the dialog
        /// filter. Run matches extensions in its own branches, so a new entry also needs a branch
        /// there.
        /// </summary>
        private List<string> TerrainExtension { get; set; } = new List<string>() { "*.lrp", "*.tif", "*.tiff", "*.lrc" };


        public override void Run(params object[] data)
        {
            // With the default list the filter becomes
            // "地形数据(*.lrp,*.tif,*.tiff,*.lrc)|*.lrp;*.tif;*.tiff;*.lrc".
            string strEx = string.Join(";", TerrainExtension);
            strEx = "地形数据(" + strEx.Replace(";", ",") + ")|" + strEx;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = strEx;
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                // Lower-casing lets names such as MAP.TIF match the lower-case comparisons below.
                string extension = Path.GetExtension(openFileDialog.FileName).ToLower();
                // Pre-built .lrp and .lrc files load directly as terrain layers. Raw rasters go to
                // the terrain import form with no parent node.
                if (extension.Equals(".lrp") || extension.Equals(".lrc"))
                {
                    // Location is called only when AddData returns a layer.
                    Globe.AddData<TxTerrainLayer>(openFileDialog.FileName)?.Location(); ;
                }
                else if (extension.Equals(".tif") || extension.Equals(".tiff") || extension.Equals(".img"))
                {
                    DataImport.Forms.Builder.FormTerrainImport frm = new FormTerrainImport(null);
                    // The form takes its input as a list, which here holds just the chosen file.
                    frm.FilePath = new List<string>() { openFileDialog.FileName };
                    frm.FrmShow(Globe);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(Main as Form, "选择的数据格式不支持！", "提示");

                }

            }

        }
    }
}
