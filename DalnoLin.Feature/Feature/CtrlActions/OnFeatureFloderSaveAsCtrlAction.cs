/*
 * Saves the feature folder focused in the tree to a file the user picks. For .dxf or .dwg paths it
 * asks for a coordinate system through FrmCreatePrjFile and saves at once with the chosen WKID.
 * For any other path it stores the path in saveLayerPath and writes on a background task. The save
 * reports progress to SavrPro, which posts each status to the UI thread through
 * Main.BeginInvoleTask to drive the progress form. LoadEnd then finishes the bar, offers to open
 * the folder and closes the form. saveLayerPath and formKmlSaveAsProgress are shared between the
 * background save and these UI callbacks.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Feature.Forms;
using DalnoLin.BasePlugin.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 要素文件夹另存为
    /// </summary>
    [ActionAttr("要素文件夹另存为", "要素另存到一个图层文件中")]
    public class OnFeatureFloderSaveAsCtrlAction:_CtrlAction
    {
        /// <summary>
        /// Created on the Start status and reused for the zip phase, so it lives across several
        /// callbacks of one save.
        /// </summary>
        private FormKmlSaveAsProgress formKmlSaveAsProgress;
        /// <summary>
        /// Read by the callbacks to decide when the save is complete and which file to select in
        /// Explorer.
        /// </summary>
        private string saveLayerPath = "";//记录另存数据路径
        public override void Run(params object[] data)
        {
           
            // Only a GSOFeatureFolder is handled; any other focused data, or no focused node,
            // makes Run do nothing.
            var feature = this.TreeView.FocusNode?.LayerHandle.Data as GSOFeatureFolder;

            if (feature != null)
            {
                var saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                saveFileDialog.Title = "另存数据";
                saveFileDialog.AddExtension = true;
                // ReSharper disable once PossibleNullReferenceException
                saveFileDialog.FileName = Path.GetFileName(feature.Name);

                if (saveFileDialog.ShowDialog() != DialogResult.OK) return;

                var path = saveFileDialog.FileName;

                // The extension is lowercased, so ".DWG" and ".dwg" take the same branch.
                var ext = Path.GetExtension(saveFileDialog.FileName)?.ToLower();
                //如果是cad文件，创建坐标系处理
                if (".dxf".Equals(ext) || ".dwg".Equals(ext))
                {
                    var frm = new FrmCreatePrjFile();
                    if (frm.ShowDialog(GarneVex.Instance.MainForm as Form) == DialogResult.OK)
                    {
                        using (var dsManager = new GSODataManager())
                        {
                            if (dsManager.AddFileDataset(path) is GSOFeatureDataset dataset)
                            {
                                dataset.AddFeature(feature.Clone());
                                dataset.SaveAs(path, frm._selectedWKT.WKID.ToString(), 4);
                                dataset.DataSource.RemoveAllDatasets();
                                dsManager.RemoveAllDataSources();
                            }
                        }
                    }
                }
                else
                {
                    // Set before Task.Run because SavrPro and LoadEnd read it from callbacks
                    // raised during the save.
                    saveLayerPath = path;

                    // The layer name is resolved on the UI thread before the task starts and is
                    // then used as the dataset to open.
                    var layerName = FeatureMethEx.GetLayer(feature).Name;

                    Task.Run(() =>
                    { 
                        using (var gsDataSourceManager = new GSODataManager())
                        {
                            var dataset = gsDataSourceManager.AddFileDataset(layerName) as GSOFeatureDataset;
                            // When the opened source is not a feature dataset, the task shows a
                            // failure message on the UI thread and returns without raising any
                            // progress callbacks.
                            if (dataset == null)
                            {
                                Main.BeginInvoleTask(new Action(() => { XtraMessageBox.Show("要素另存失败！"); }));
                                return;
                            }
                            // The dataset is emptied first, so the written file holds only the
                            // clone of the focused folder, with bounds recomputed to match it.
                            dataset.RemoveAllFeature();
                            dataset.AddFeature(feature.Clone());
                            dataset.UpdateBounds();
                            var extionName = Path.GetExtension(path);
                            // A .kmz path goes through SaveAsKmz, which adds a zip phase to the
                            // callbacks; every other extension uses SaveAs.
                            if (extionName.ToLower().Equals(".kmz"))
                            {
                                dataset?.SaveAsKmz(path, SavrPro);
                            }
                            else dataset?.SaveAs(path, SavrPro, true);
                        }
                    });
                }
                
            }

        }

        /// <summary>
        /// Maps each save status to a UI action. For example, with a.kml, End calls LoadEnd
        /// directly. With a.kmz, End is ignored, ZipStart re-initialises the same bar with the zip
        /// total, and ZipEnd calls LoadEnd.
        /// </summary>
        private void SavrPro(ArchiveFeature args)
        {
            if (args.Status == ProcessStatus.Start)
            {
                Main.BeginInvoleTask(new Action(() =>
                {
                    formKmlSaveAsProgress?.Dispose();
                    formKmlSaveAsProgress = new FormKmlSaveAsProgress(args.TotalCount);
                    // ShowDialog runs a modal message loop, so later Step posts from the
                    // background task are still processed while the form is open.
                    formKmlSaveAsProgress.ShowDialog(Main as Form);
                }));
            }
            else if (args.Status == ProcessStatus.Step)
            {
                Main.BeginInvoleTask(new Action(() => { formKmlSaveAsProgress?.MoveForward(args.CurrentCount); }));
            }
            else if (args.Status == ProcessStatus.End)
            {
                if (!saveLayerPath.ToLower().EndsWith(".kmz"))
                {
                    LoadEnd();
                }
            }
            else if (args.Status == ProcessStatus.ZipStart)
            {
                Main.BeginInvoleTask(new Action(() => { formKmlSaveAsProgress?.Init(args.TotalCount); }));
            }
            else if (args.Status == ProcessStatus.ZipStep)
            {
                Main.BeginInvoleTask(new Action(() => { formKmlSaveAsProgress?.MoveForward(args.CurrentCount); }));
            }
            else if (args.Status == ProcessStatus.ZipEnd)
            {
                LoadEnd();
            }
        }

        /// <summary>
        /// Runs on the UI thread. Any exception is logged rather than rethrown, and the finally
        /// block closes the progress form on both success and failure.
        /// </summary>
        private void LoadEnd()
        {
            Main.BeginInvoleTask(new Action(() =>
            {
                try
                {
                    formKmlSaveAsProgress.MoveEnd();

                    var fileType = Path.GetExtension(saveLayerPath).Replace(".", "");

                    var msg = MessageArgs.GetYesCancel(Globe, "提示", $"要素另存已成功！", MessageBoxIcon.None,
                        "打开文件夹", "确定");
                    DialogResult dlgRes = XtraMessageBox.Show(msg);
                    if (dlgRes == DialogResult.Yes)
                    {
                        // The "/select," argument opens Explorer with the saved file highlighted.
                        System.Diagnostics.Process.Start("explorer.exe",
                            "/select," + saveLayerPath.Replace("/", "\\").Replace("\\", "\\"));
                    }
                }
                catch (Exception e)
                {
                    GarneVex.Instance.LogManager.Logger.Error(e);
                }
                finally
                {
                    formKmlSaveAsProgress?.Close();
                }
            }));
        }

        /// <summary>
        /// Visible tests the focused feature's Type against FeatureDataset, not the
        /// GSOFeatureFolder type that Run casts to.
        /// </summary>
        public override bool Visible()
        {
            var feature = this.TreeView.FocusNode?.LayerHandle.Data as GSOFeature;
            return feature != null && feature.Type == EnumFeatureType.FeatureDataset;
        }
    }
}
