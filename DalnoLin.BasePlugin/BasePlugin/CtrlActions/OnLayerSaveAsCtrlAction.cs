/*
 * Saves a copy of the focused GSOFeatureLayer as KML, KMZ or shapefile while a progress dialog
 * tracks the save. Run asks for a target path and keeps it in saveLayerPath. On a Task.Run task it
 * then opens the layer's file through a new GSODataManager and saves it, with SavrPro as the
 * progress callback. SavrPro passes each ProcessStatus stage to base.Main.BeginInvoleTask to drive
 * formKmlSaveAsProgress, and LoadEnd finishes by offering to open the folder. Run, the callback
 * and LoadEnd all share both fields, so the fields describe only the latest save.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Geometry;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Core.Scene.Layer;
using DevExpress.XtraEditors;
using System.Threading.Tasks;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("图层另存为","图层另存为")]
    public class OnLayerSaveAsCtrlAction : _FeatureLayerCtrlAction
    {
        /// <summary>
        /// Target path of the latest save. SavrPro and LoadEnd read it to choose the KMZ flow and
        /// to build the success message.
        /// </summary>
        private string saveLayerPath = "";
        /// <summary>
        /// Created at the Start stage and closed by LoadEnd or by the error handler.
        /// </summary>
        private FormKmlSaveAsProgress formKmlSaveAsProgress;
        public override void Run(params object[] data)
        {
            object obj = this.TreeView.FocusNode.LayerHandle.Data;
            if (obj is GSOFeatureLayer)
            {
                GSOFeatureLayer layer = obj as GSOFeatureLayer;

                SaveFileDialog sfDialog = new SaveFileDialog();
                sfDialog.FileName = Path.GetFileName(layer.Name);
                sfDialog.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz|矢量数据(*.shp)|*.shp";

                if (sfDialog.ShowDialog() == DialogResult.OK)
                {
                    var gwsPath = sfDialog.FileName;
                    saveLayerPath = gwsPath;
                    var filePath = layer.Name;
                    Task.Run(() =>
                {
                    try
                    {
                    using (var gdm = new GSODataManager())
                    {
                        // If the file does not open as a GSOFeatureDataset, the cast gives null
                        // and the null-conditional calls skip the save, so no progress stage
                        // follows.
                        var ds = gdm.AddFileDataset(filePath) as GSOFeatureDataset;
                        ds?.UpdateBounds();
                        var isKmz = Path.GetExtension(gwsPath);
                        // The check lowercases the extension, so a.KMZ also takes the KMZ branch,
                        // while .kml and .shp go to SaveAs.
                        if (isKmz.ToLower().Equals(".kmz"))
                        {
                            ds?.SaveAsKmz(gwsPath, SavrPro, null);
                        }
                        else
                        {
                            ds?.SaveAs(gwsPath, SavrPro, true, null, null);
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged first; closing the dialog and showing the message
                        // are then handed to BeginInvoleTask.
                        GarneVex.Instance.LogManager.Logger.Error(ex);
                        base.Main.BeginInvoleTask(() =>
                        {
                            formKmlSaveAsProgress?.Close();
                            DevExpress.XtraEditors.XtraMessageBox.Show(base.Main as IWin32Window, "另存失败：" + ex.Message);
                        });
                    }
                });
                }
            }
        }

        private void SavrPro(ArchiveFeature args)
        {

            // For a KMZ target the End stage does not finish the save. ZipStart, ZipStep and
            // ZipEnd report the zip stage on the same dialog, and ZipEnd calls LoadEnd.
            if (args.Status == ProcessStatus.Start)
            {
                base.Main.BeginInvoleTask(()=> {
                    if (formKmlSaveAsProgress != null)
                    {
                        // A dialog left over from an earlier save is disposed before a new one is
                        // created with TotalCount.
                        formKmlSaveAsProgress.Dispose();
                    }
                    formKmlSaveAsProgress = new FormKmlSaveAsProgress(args.TotalCount);
                    // ShowDialog is modal, so this lambda returns only after the dialog is closed.
                    formKmlSaveAsProgress.ShowDialog(base.Main as Form);
                });
            }
            else if (args.Status == ProcessStatus.Step)
            {
                base.Main.BeginInvoleTask(() => {
                    if (formKmlSaveAsProgress!= null)
                    {
                        formKmlSaveAsProgress.MoveForward(args.CurrentCount);
                    }
                });
            }
            else if (args.Status == ProcessStatus.End)
            {
                if (!(saveLayerPath.ToLower().EndsWith(".kmz")))
                {
                    LoadEnd();
                }

            }

            else if (args.Status == ProcessStatus.ZipStart)
            {
                base.Main.BeginInvoleTask(() => {
                    // Init resets the existing dialog to the zip stage's TotalCount instead of
                    // opening a new one.
                    formKmlSaveAsProgress?.Init(args.TotalCount);
                });
            }
            else if (args.Status == ProcessStatus.ZipStep)
            {
                base.Main.BeginInvoleTask(() => {
                    if (formKmlSaveAsProgress != null)
                    {
                        formKmlSaveAsProgress.MoveForward(args.CurrentCount);
                    };
                });
            }
            else if (args.Status == ProcessStatus.ZipEnd)
            {
                LoadEnd();

            }
        }
        private void LoadEnd()
        {
            base.Main.BeginInvoleTask(() =>
            {
                try
                {
                    formKmlSaveAsProgress.MoveEnd();
                    // Example: for roads.kmz the extension .kmz becomes kmz, which then starts the
                    // success text.
                    var isKmz = Path.GetExtension(saveLayerPath).Replace(".", "");
                    XtraMessageBoxArgs xtermBoxArgs = MessageArgs.GetYesCancel(Globe as IWin32Window, "提示", isKmz+"另存已成功！", MessageBoxIcon.None, "打开文件夹", "确定");
                    DialogResult dResult = DevExpress.XtraEditors.XtraMessageBox.Show(xtermBoxArgs);
                    if (dResult == DialogResult.Yes)
                    {
                        // Yes is the 打开文件夹 button; /select makes Explorer open the folder with the
                        // saved file highlighted.
                        System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + saveLayerPath.Replace("/", "\\").Replace("\\", "\\") + "\"");
                    }
                }
                catch (Exception innerEx)
                {
                    GarneVex.Instance.LogManager.Logger.Error(innerEx);
                }
                finally
                {
                    // The progress dialog is closed here whether or not an exception was logged
                    // above.
                    formKmlSaveAsProgress?.Close();
                }
            });
        }

        public override bool Visible()
        {
            object obj = this.TreeView?.FocusNode?.LayerHandle?.Data;
            if (obj != null)
            {
                // Feature layers qualify except GSOPageLODFeatureLayer; when there is no focused
                // data, the base class decides.
                if (obj is GSOFeatureLayer && !(obj is GSOPageLODFeatureLayer))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return base.Visible();
        }
    }
}
