/*
 * Saves the feature selected in the tree view to a file the user picks. Run branches on the
 * extension. DXF/DWG, LGD and SHP are written at once through a temporary GSODataManager dataset;
 * other paths go to FeatureMethEx on a background task. The callbacks post progress to the UI
 * through Main.BeginInvoleTask, and LoadEnd finishes the save.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Feature;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Forms;
using DalnoLin.BasePlugin.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 另存为矢量数据文件
    /// </summary>
    [ActionAttr("要素另存为", "要素另存到一个图层文件中")]
    public class OnFeatureSaveAsCtrlAction : _CtrlAction
    {
        private FormKmlSaveAsProgress formKmlSaveAsProgress;
        /// <summary>
        /// Path of the latest background save; ActionFiles reads it to pick the finishing callback,
        /// and LoadEnd to select the file in Explorer.
        /// </summary>
        private string saveLayerPath = "";
        public override void Run(params object[] data)
        {
            // Null when no node has focus or the node holds no feature; in either case Run does
            // nothing.
            GSOFeature feature = TreeView.FocusNode?.LayerHandle.Data as GSOFeature;
            if (feature != null)
            {
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Filter = "KML数据(*.kml)|*.kml|KMZ数据(*.kmz)|*.kmz";
                saveFile.Title = "另存数据";
                saveFile.AddExtension = true;
                saveFile.FileName = Path.GetFileName(feature.Name);

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    string adddocument = saveFile.FileName;

                    // Lowercased so the checks below ignore case (.KMZ becomes .kmz); a name
                    // without an extension gives an empty string and falls to the last branch.
                    string fileExtend = Path.GetExtension(saveFile.FileName)?.ToLower();

                    // The CAD formats first ask for a projection, and nothing is written unless
                    // that form returns OK.
                    if (".dxf".Equals(fileExtend) || ".dwg".Equals(fileExtend))
                    {
                        FrmCreatePrjFile frmCreatePrjFile = new FrmCreatePrjFile();

                        if (frmCreatePrjFile.ShowDialog(GarneVex.Instance.MainForm as Form) == DialogResult.OK)
                        {
                            using (GSODataManager dataManager = new GSODataManager())
                            {
                                if (dataManager.AddFileDataset(adddocument) is GSOFeatureDataset dataset)
                                {
                                    dataset.AddFeature(feature.Clone());
                                    dataset.SaveAs(adddocument, frmCreatePrjFile._selectedWKT.WKID.ToString(), 4);

                                    // Datasets and sources are removed before the using block
                                    // disposes the manager.
                                    dataset.DataSource.RemoveAllDatasets();
                                    dataManager.RemoveAllDataSources();
                                }
                            }
                        }
                    }
                    else if (".lgd".Equals(fileExtend))
                    {
                        // LGD and SHP follow the CAD steps, but without a projection.
                        using (GSODataManager dataManager = new GSODataManager())
                        {
                            if (dataManager.AddFileDataset(adddocument) is GSOFeatureDataset dataset)
                            {
                                dataset.AddFeature(feature.Clone());
                                dataset.SaveAs(adddocument);

                                dataset.DataSource.RemoveAllDatasets();
                                dataManager.RemoveAllDataSources();
                            }
                        }
                    }
                    else if (".shp".Equals(fileExtend))
                    {
                        using (GSODataManager dataManager = new GSODataManager())
                        {
                            if (dataManager.AddFileDataset(adddocument) is GSOFeatureDataset dataset)
                            {
                                dataset.AddFeature(feature.Clone());
                                dataset.SaveAs(adddocument);

                                dataset.DataSource.RemoveAllDatasets();
                                dataManager.RemoveAllDataSources();
                            }
                        }
                    }
                    else
                    {
                        saveLayerPath = adddocument;
                        // Run returns at once; the progress form and the completion message come
                        // later from the callbacks.
                        System.Threading.Tasks.Task.Run(() =>
                        {
                            // KMZ uses the variant that also reports zipping through ZipAction.
                            if (adddocument.ToLower().EndsWith(".kmz"))
                            {
                                FeatureMethEx.SaveAsKmz(feature, adddocument, ZipAction, ActionFiles);
                            }
                            else
                            {
                                FeatureMethEx.SaveAs(feature, adddocument, null, ActionFiles);
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Start replaces any earlier progress form with one sized to TotalCount, and Step moves
        /// that form to CurrentCount. End finishes only non-KMZ saves, because a KMZ save completes
        /// in ZipAction.
        /// </summary>
        private void ActionFiles(FeatureArchiveFileArgs args)
        {
            if (args.Status == ProcessStatus.Start)
            {
                Main.BeginInvoleTask(() =>
                {
                    if (formKmlSaveAsProgress != null)
                    {
                        formKmlSaveAsProgress.Dispose();
                    }
                    formKmlSaveAsProgress = new FormKmlSaveAsProgress(args.TotalCount);
                    // Modal, so this posted delegate does not return until the form is closed.
                    formKmlSaveAsProgress.ShowDialog(Main as Form);
                });
            }
            else if (args.Status == ProcessStatus.Step)
            {
                Main.BeginInvoleTask(() =>
                {
                    if (formKmlSaveAsProgress != null)
                    {
                        formKmlSaveAsProgress.MoveForward(args.CurrentCount);
                    }
                });
            }
            else if (args.Status == ProcessStatus.End)
            {
                if (!saveLayerPath.ToLower().EndsWith(".kmz"))
                {
                    LoadEnd();
                }
            }
        }

        /// <summary>
        /// Zip phase of a KMZ save: ZipStart re-initialises the progress form with the zip total,
        /// ZipStep advances it, and ZipEnd completes through LoadEnd.
        /// </summary>
        private void ZipAction(ArchiveFeature args)
        {
            if (args.Status == ProcessStatus.ZipStart)
            {
                Main.BeginInvoleTask(() =>
                {
                    formKmlSaveAsProgress?.Init(args.TotalCount);
                });
            }
            else if (args.Status == ProcessStatus.ZipStep)
            {
                Main.BeginInvoleTask(() =>
                {
                    if (formKmlSaveAsProgress != null)
                    {
                        formKmlSaveAsProgress.MoveForward(args.CurrentCount);
                    }
                });
            }
            else if (args.Status == ProcessStatus.ZipEnd)
            {
                LoadEnd();
            }
        }

        /// <summary>
        /// Finishes on the UI thread by filling the bar, writing a time-stamped output line and
        /// offering to open the folder. Any error is only logged, and finally closes the progress
        /// form either way.
        /// </summary>
        private void LoadEnd()
        {
            Main.BeginInvoleTask(() =>
            {
                try
                {
                    formKmlSaveAsProgress.MoveEnd();
                    Main.Output(string.Format("另存成功  {0}", DateTime.Now.ToString("t")));

                    XtraMessageBoxArgs args = MessageArgs.GetYesCancel(Globe, "提示", "要素另存已成功！", MessageBoxIcon.None, "打开文件夹", "确定");
                    DialogResult dialogResult = XtraMessageBox.Show(args);

                    if (dialogResult == DialogResult.Yes)
                    {
                        // The /select switch opens the folder with the file highlighted; forward
                        // slashes become backslashes first, e.g. C:/out/a.kml becomes
                        // C:\out\a.kml.
                        System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + saveLayerPath.Replace("/", "\\").Replace(@"\", "\\") + "\"");
                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
                finally
                {
                    formKmlSaveAsProgress?.Close();
                }

            });
        }

        /// <summary>
        /// True only when the focused node holds a feature of type STANDARD; no node or other data
        /// gives false.
        /// </summary>
        public override bool Visible()
        {
            GSOFeature feature = TreeView.FocusNode?.LayerHandle.Data as GSOFeature;
            return feature != null && feature.Type == EnumFeatureType.STANDARD;
        }
    }
}
