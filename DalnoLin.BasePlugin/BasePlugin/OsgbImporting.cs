// Program D's oblique-model folder import, missing from DalnoLin.BasePlugin: written from its caller (the "import oblique model folder"
// action: find the metadata.xml of the data folder, make the *.lfp index and load it) on program D's
// DataProcessing.ProcessingDataFileFloderToLfp, which takes a "Data" folder (metadata.xml beside it) or a
// "terra_osgbs" folder (metadata.xml inside it).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;

namespace DalnoLin.BasePlugin
{
    /// <summary>
    /// Asks for the model's data folder, writes the .lfp index beside it and loads it into the scene (the globe flies
    /// to it); a folder the builder refuses is reported with its reason.
    /// </summary>
    public class OsgbImporting
    {
        private IFormMain Main
        {
            get { return GarneVex.Instance.MainForm; }
        }

        public void ChossesFloderToImport()
        {
            var dialog = new FolderBrowserDialog { Description = "请选择倾斜模型的Data或terra_osgbs文件夹" };
            if (dialog.ShowDialog(Main as IWin32Window) != DialogResult.OK)
                return;
            ImportFloder(dialog.SelectedPath);
        }

        /// <summary>
        /// Builds the index of the folder and loads it; the path of the index, or null when none was made.
        /// </summary>
        private string ImportFloder(string floderPath)
        {
            string lfpPath = null;
            string error = null;
            var processing = new DataProcessing();
            processing.successEventHandler += (s, e) => lfpPath = e.FilePath?.Count > 0 ? e.FilePath[0] : null;
            processing.errorEventHandler += (s, e) => error = e.ErrorInfo;
            try
            {
                processing.ProcessingDataFileFloderToLfp(floderPath);
            }
            catch (Exception ex)
            {
                error = "倾斜模型索引生成失败：" + ex.Message;
            }
            if (lfpPath == null)
            {
                XtraMessageBox.Show(Main as IWin32Window, error ?? "倾斜模型索引生成失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            if (Main.GlobeControl.IsLayerExist(lfpPath))
                XtraMessageBox.Show(Main as IWin32Window, lfpPath + "图层已加载", "提示");
            else
                Main.GlobeControl.AddData(lfpPath);
            return lfpPath;
        }
    }
}
