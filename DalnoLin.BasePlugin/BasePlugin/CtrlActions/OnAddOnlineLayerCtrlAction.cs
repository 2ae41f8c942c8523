/*
 * Loads the data file whose path is stored as the triggering control's key onto the main globe,
 * after checking that the file exists and is not already loaded. Datasets that support terrain are
 * checked against loaded terrains and all others against loaded layers. Both branches add the data
 * with the same AddData call, and a duplicate only shows an error box.
 */
using DalnoLin.Controls.Entity.ImageIcon;
using DalnoLin.Core;
using System.IO;
using System.Windows.Forms;
using GSGLOBE = GeoScene.Globe;
using GSDATA = GeoScene.Data;
using DalnoLin.Controls;
using DevExpress.XtraEditors;
using MessageBox = System.Windows.Forms.MessageBox;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.CtrlActions
{
    public class OnAddOnlineLayerCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // If ActionControl is not an IControl, path is null, File.Exists returns false and the
            // missing-path message is shown.
            string path = (ActionControl as IControl)?.controlKey;
            if (!File.Exists(path))
            {
                MessageBox.Show("找不到图层路径[" + path + "]！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            bool bIsTerrain = GSDATA.GSOUtility.IsDatasetSupportTerrain(path);
            if (bIsTerrain)
            {
                if (!GarneVex.Instance.MainForm.GlobeControl.IsTerrainExist(path))
                {
                    GarneVex.Instance.MainForm.GlobeControl.AddData(path, null, true, false);
                }
                else
                {
                    MessageBox.Show("图层[" + Path.GetFileName(path) + "]已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                if (!GarneVex.Instance.MainForm.GlobeControl.IsLayerExist(path))
                {
                    GarneVex.Instance.MainForm.GlobeControl.AddData(path, null, true, false);
                }
                else
                {
                    MessageBox.Show("图层[" + Path.GetFileName(path) + "]已存在！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
