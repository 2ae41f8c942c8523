/*
 * Loads the layer's attribute tabs once when the form is first shown: tab data is built on a
 * thread-pool thread, then the tab pages, per-tab feature lists and grid data sources are rebuilt
 * on the UI thread. Tab-change handling, selection sync and button state are set up only when at
 * least one tab was built. Failures are logged and shown as a warning, and cleanup always ends the
 * tab batch update and clears the loading state. A second handler applies the coordinate geometry
 * dialog's settings only when that dialog is the tracked one and closed with OK.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.CommonTools;
using DalnoLin;
using DalnoLin.Data;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        private async void FormTpkgLayerAttribute_Shown(object sender, EventArgs e)
        {
            // Unsubscribing first means the load runs only once, even if Shown is raised again.
            Shown -= FormTpkgLayerAttribute_Shown;
            // Records whether BeginUpdate ran, so the finally block calls EndUpdate only as its
            // pair.
            bool tabUpdateStarted = false;
            try
            {
                List<(string TabName, DataTable GridDataTable, List<Feature> TabFeatures)> buildResults = await Task.Run(BuildTabDataInBackground);
                // Results are dropped if loading was cancelled, the form was disposed during the
                // await, or the build returned null; existing tabs and dictionaries are then left
                // untouched.
                if (!_loadCancelled && !IsDisposed && buildResults != null)
                {
                    FeatureLayerUserDefInfo userDefine = featurelayer.GetUserDefineInfo();
                    if (userDefine != null)
                    {
                        // Both null and empty settings become an empty string, so later code never
                        // sees null here.
                        nameField = (string.IsNullOrEmpty(userDefine.FeatureNameField) ? string.Empty : userDefine.FeatureNameField);
                        labelTxtField = (string.IsNullOrEmpty(userDefine.LabelTextField) ? string.Empty : userDefine.LabelTextField);
                    }
                    xtraTabLayerAttribute.BeginUpdate();
                    tabUpdateStarted = true;
                    // All tabs and per-tab caches are cleared before the loop, so they hold only
                    // the new results.
                    _attributeGridBestFitTabKeys.Clear();
                    xtraTabLayerAttribute.TabPages.Clear();
                    featuresDic.Clear();
                    gridDatasource.Clear();
                    foreach (var item in buildResults)
                    {
                        string tabName = item.TabName;
                        DataTable gridDataTable = item.GridDataTable;
                        List<Feature> tabFeatures = item.TabFeatures;
                        XtraTabPage xtraTabPage = new XtraTabPage
                        {
                            Name = "pageControl" + tabName,
                            Text = tabName,
                            Tag = tabName
                        };
                        xtraTabLayerAttribute.TabPages.Add(xtraTabPage);
                        CreateGridControl(xtraTabPage, gridDataTable);
                        // Both dictionaries are keyed by tab name, so a repeated name overwrites
                        // the earlier entry while both pages are still added.
                        featuresDic[tabName] = tabFeatures;
                        gridDatasource[tabName] = gridDataTable;
                    }
                    if (xtraTabLayerAttribute.TabPages.Count > 0)
                    {
                        xtraTabLayerAttribute.SelectedPageChanged += xtraTabLayerAttribute_SelectedPageChanged;
                        UpdateCurrentTabDataTable();
                        SetFeatureSelected();
                        UpdateGeometryAttributeButtonsEnabled();
                        // Stays false when no tab was built, which also skips the column best-fit
                        // below.
                        _attributeDataLoaded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                XtraMessageBox.Show(this, "加载属性表失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                if (tabUpdateStarted)
                {
                    xtraTabLayerAttribute.EndUpdate();
                }
                // Runs on success, on dropped results and on failure alike.
                SetAttributeLoadState(inProgress: false);
                if (_attributeDataLoaded && !IsDisposed)
                {
                    ScheduleAttributeGridColumnsBestFit();
                }
            }
        }

        private async void AddGeometryCoordinateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormAddGeometryCoordinate addForm = sender as FormAddGeometryCoordinate;
            if (addForm != null)
            {
                // Unsubscribes from whichever dialog closed, so this handler runs at most once per
                // dialog.
                addForm.FormClosed -= AddGeometryCoordinateForm_FormClosed;
            }
            // Ignores a dialog that is not the tracked one; a null sender with no tracked dialog
            // passes this check and returns below.
            if (_addGeometryCoordinateForm != addForm)
            {
                return;
            }
            // The tracked field is cleared before checking the result, so it no longer refers to
            // the closed dialog whatever its outcome.
            _addGeometryCoordinateForm = null;
            if (addForm == null || addForm.IsDisposed || addForm.DialogResult != DialogResult.OK)
            {
                return;
            }
            try
            {
                CoordinateGeometryAttributeSettings settings = addForm.ToApplySettings();
                await ProcessCoordinateGeometryConfigAsync(settings);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                // The form may have been closed while the processing was awaited, so the warning
                // is shown only if it still exists.
                if (!IsDisposed)
                {
                    XtraMessageBox.Show(this, "添加坐标几何属性失败。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
