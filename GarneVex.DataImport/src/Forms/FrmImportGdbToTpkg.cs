/*
 * Lets the user pick a File Geodatabase, lists its vector layers in a grid, and converts the
 * ticked layers into one .tpkg file each in an output folder. The layers are read once per GDB
 * path into _layers, and the grid edits those items in place: selection, name field (through an
 * alias-aware display mapping) and coordinate system. On OK the inputs are validated and a
 * PribevikTask converts the layers one by one, posting progress and the final result back to the
 * UI thread through BeginInvoke. FinishConvert then restyles each produced file, sets its name
 * field and can load the files into the scene under the given parent node. The _busy flag, set by
 * SetBusy, locks the inputs while the task runs and triggers the cancel prompts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ookii.Dialogs.WinForms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataImport.Classes.DataBuilder.Gdb;
using GarneVex.DataImport.Properties;
using GarneVex.Features.Forms.LayerAttributeEdit;
using GarneVex.PluginCommon.Forms.Coordinate;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms
{
    public class FrmImportGdbToTpkg : XtraFormBase
    {
        /// <summary>
        /// Does the layer listing, file name sanitising and per-layer conversion; its Escape flag
        /// is set when the user cancels a running conversion.
        /// </summary>
        private readonly GdbToTpkgConverter _converter = new GdbToTpkgConverter();
        /// <summary>
        /// Grid data source: the grid writes Selected, NameField and CoordinateInfo straight into
        /// these items, and OK reads the same instances back.
        /// </summary>
        private readonly List<GdbLayerItem> _layers = new List<GdbLayerItem>();
        /// <summary>
        /// Tree node that converted files are attached under when they are loaded into the scene.
        /// </summary>
        private ITxNode _parentNode;
        /// <summary>
        /// Background task of the current conversion; it is kept so the cancel paths can stop and
        /// wait for it, and the task body can poll RequestStop.
        /// </summary>
        private PribevikTask _builder;
        /// <summary>
        /// True from the start of a conversion until FinishConvert, the error path or a cancel
        /// resets it; it blocks re-entry and makes the close paths ask before cancelling.
        /// </summary>
        private bool _busy;
        /// <summary>
        /// Trimmed path of the last listing attempt, used to skip re-parsing when focus leaves an
        /// unchanged path box.
        /// </summary>
        private string _loadedGdbPath;

        private System.ComponentModel.IContainer components = null;
        private PanelControl panelControlFooter;
        private ProgressBarControl progressBar;
        private SimpleButton buttonCancel;
        private SimpleButton buttonOk;
        private GroupControl groupControlMain;
        private LabelControl labelControl1;
        private TextEdit textGdbPath;
        private SimpleButton btnSelectGdb;
        private LabelControl labelControl2;
        private TextEdit textOutputDir;
        private SimpleButton btnSelectOutput;
        private DevExpress.XtraGrid.GridControl gridControlLayers;
        private GridView gridViewLayers;
        private GridColumn colSelected;
        private RepositoryItemCheckEdit repositoryItemCheckEditSelected;
        private GridColumn colLayerName;
        private GridColumn colNameField;
        private RepositoryItemComboBox repositoryItemComboBoxNameField;
        private GridColumn colGeomType;
        private GridColumn colFeatureCount;
        private GridColumn colCrsStatus;
        private GridColumn colConfigureCrs;
        private RepositoryItemButtonEdit repositoryItemButtonEditCrs;
        private SimpleButton btnSelectAll;
        private SimpleButton btnSelectNone;
        private LabelControl lblSelection;

        /// <summary>
        /// Event handlers are attached after InitializeComponent so the controls they touch already
        /// exist.
        /// </summary>
        public FrmImportGdbToTpkg(string gdbPath, ITxNode parentNode)
        {
            InitializeComponent();
            _parentNode = parentNode;
            textGdbPath.Text = gdbPath;
            progressBar.Properties.PercentView = true;
            progressBar.Properties.ShowTitle = true;
            Load += FrmImportGdbToTpkg_Load;
            FormClosing += FrmImportGdbToTpkg_FormClosing;
            textGdbPath.Leave += textGdbPath_Leave;
            textOutputDir.Leave += textOutputDir_Leave;
        }

        private void FrmImportGdbToTpkg_Load(object sender, EventArgs e)
        {
            // A default output folder is derived from the GDB path only when none is set yet.
            if (string.IsNullOrWhiteSpace(textOutputDir.Text))
                textOutputDir.Text = _converter.BuildDefaultOutputDir(textGdbPath.Text);
            ReloadLayers();
        }

        private void textGdbPath_Leave(object sender, EventArgs e)
        {
            // The text boxes stay enabled during a conversion (SetBusy does not lock them), so
            // this guard keeps a running job's layer list from being replaced.
            if (_busy) return;
            string raw = (textGdbPath.Text ?? string.Empty).Trim();
            if (string.IsNullOrWhiteSpace(raw)) return;
            // Case-insensitive match against the last attempt, so merely tabbing through the box
            // does not re-parse the same GDB.
            if (string.Equals(raw, _loadedGdbPath, StringComparison.OrdinalIgnoreCase)) return;
            string resolved = GdbFileDropBridge.ResolveGdbDirectory(raw);
            // A path that does not resolve to a GDB directory is left in the box as typed, with no
            // message and no reload.
            if (resolved == null) return;
            textGdbPath.Text = resolved;
            // Unlike the browse button, typing a path keeps an existing output folder and only
            // fills it when blank.
            if (string.IsNullOrWhiteSpace(textOutputDir.Text))
                textOutputDir.Text = _converter.BuildDefaultOutputDir(resolved);
            ReloadLayers();
        }

        private void textOutputDir_Leave(object sender, EventArgs e)
        {
            if (_busy) return;
            textOutputDir.Text = (textOutputDir.Text ?? string.Empty).Trim();
        }

        /// <summary>
        /// Replaces the layer list with the contents of the GDB in the path box; on a parse failure
        /// the grid is left empty and OK is disabled.
        /// </summary>
        private void ReloadLayers()
        {
            _layers.Clear();
            // Recorded before parsing, so a path that fails to parse also counts as loaded and is
            // not retried on every Leave.
            _loadedGdbPath = (textGdbPath.Text ?? string.Empty).Trim();
            try
            {
                List<GdbLayerItem> items = _converter.ListVectorLayers(textGdbPath.Text);
                if (items != null)
                    _layers.AddRange(items);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                XtraMessageBox.Show(this, "解析 GDB 失败：\r\n" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The list instance never changes, so the data source is cleared first to make the
            // grid rebind and show the new contents.
            gridControlLayers.DataSource = null;
            gridControlLayers.DataSource = _layers;
            UpdateSelectionLabel();
            buttonOk.Enabled = _layers.Count > 0;
        }

        /// <summary>
        /// Counts ticked layers and shows them as selected/total; for example 3 ticked of 8 listed
        /// gives 3 / 8.
        /// </summary>
        private void UpdateSelectionLabel()
        {
            int selected = 0;
            for (int i = 0; i < _layers.Count; i++)
            {
                if (_layers[i].Selected)
                    selected++;
            }
            lblSelection.Text = "已选 " + selected + " / " + _layers.Count;
        }

        private void btnSelectGdb_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "选择 File GDB";
                dlg.Multiselect = false;
                // The pattern "gdb" only matches files named exactly gdb, so the user picks the
                // marker file inside a .gdb folder and ResolveGdbDirectory maps it to that folder.
                dlg.Filter = "File Geodatabase|gdb";
                dlg.CheckFileExists = true;
                // Setting the initial folder is best effort; any failure is ignored and the dialog
                // opens at its default location.
                try
                {
                    if (!string.IsNullOrWhiteSpace(textGdbPath.Text) && Directory.Exists(textGdbPath.Text))
                        dlg.InitialDirectory = textGdbPath.Text;
                }
                catch { }
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                string resolved = GdbFileDropBridge.ResolveGdbDirectory(dlg.FileName);
                if (resolved == null)
                {
                    XtraMessageBox.Show(this, "请选择 *.gdb 目录内的 gdb 标记文件。", "提示");
                    return;
                }
                textGdbPath.Text = resolved;
                // Choosing a new GDB through the dialog always resets the output folder to that
                // GDB's default, unlike typing a path.
                textOutputDir.Text = _converter.BuildDefaultOutputDir(resolved);
                ReloadLayers();
            }
        }

        private void btnSelectOutput_Click(object sender, EventArgs e)
        {
            using (VistaFolderBrowserDialog dlg = new VistaFolderBrowserDialog())
            {
                dlg.Description = "请选择 tpkg 输出目录";
                dlg.ShowNewFolderButton = true;
                if (!string.IsNullOrWhiteSpace(textOutputDir.Text) && Directory.Exists(textOutputDir.Text))
                    dlg.SelectedPath = textOutputDir.Text;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                string output = dlg.SelectedPath;
                // A non-empty folder is accepted only after a confirmation, because conversion
                // deletes and replaces any existing .tpkg of the same name.
                if (Directory.Exists(output) && Directory.GetFileSystemEntries(output).Length > 0)
                {
                    DialogResult r = XtraMessageBox.Show(this, "该目录非空，继续导入可能覆盖同名 tpkg。是否使用该目录？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (r != DialogResult.OK)
                        return;
                }
                textOutputDir.Text = output;
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _layers.Count; i++)
                _layers[i].Selected = true;
            // The items are changed directly rather than through the grid, so the view must
            // re-read them to show the new check states.
            gridViewLayers.RefreshData();
            UpdateSelectionLabel();
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _layers.Count; i++)
                _layers[i].Selected = false;
            gridViewLayers.RefreshData();
            UpdateSelectionLabel();
        }

        /// <summary>
        /// Keeps the counter in step with checkbox edits and turns the name-field combo's display
        /// text back into a real field name.
        /// </summary>
        private void gridViewLayers_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == colSelected)
                UpdateSelectionLabel();
            if (e.Column == colNameField)
            {
                GdbLayerItem item = gridViewLayers.GetRow(e.RowHandle) as GdbLayerItem;
                if (item == null)
                    return;
                // The combo lists aliases, so the value just written to NameField may be an alias;
                // it is replaced with the underlying field name unless it already matches exactly.
                string display = e.Value as string;
                string fieldName = ResolveFieldNameFromDisplay(item, display);
                if (!string.IsNullOrEmpty(fieldName) && !fieldName.Equals(item.NameField, StringComparison.Ordinal))
                    item.NameField = fieldName;
            }
        }

        /// <summary>
        /// Shows the alias instead of the raw field name in the name-field column when the cell is
        /// not being edited.
        /// </summary>
        private void gridViewLayers_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column != colNameField)
                return;
            // This event supplies a data-source index, not a row handle, so the handle is looked
            // up before the row is fetched.
            GdbLayerItem item = gridViewLayers.GetRow(gridViewLayers.GetRowHandle(e.ListSourceRowIndex)) as GdbLayerItem;
            if (item == null)
                return;
            e.DisplayText = GetFieldDisplayName(item, e.Value as string);
        }

        /// <summary>
        /// Marks the name and coordinate-system cells of layers without an effective coordinate
        /// system in red; OK refuses to convert such layers while they are ticked.
        /// </summary>
        private void gridViewLayers_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != colLayerName && e.Column != colCrsStatus)
                return;
            GdbLayerItem item = gridViewLayers.GetRow(e.RowHandle) as GdbLayerItem;
            if (item == null)
                return;
            if (!item.HasEffectiveCrs)
                e.Appearance.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// One combo repository item serves every row, so its items are rebuilt from the focused
        /// layer's fields each time its editor opens.
        /// </summary>
        private void gridViewLayers_ShownEditor(object sender, EventArgs e)
        {
            if (gridViewLayers.FocusedColumn != colNameField)
                return;
            GdbLayerItem item = gridViewLayers.GetFocusedRow() as GdbLayerItem;
            ComboBoxEdit combo = gridViewLayers.ActiveEditor as ComboBoxEdit;
            if (item == null || combo == null)
                return;
            combo.Properties.Items.Clear();
            if (item.FieldNames != null)
            {
                for (int i = 0; i < item.FieldNames.Count; i++)
                    combo.Properties.Items.Add(GetFieldDisplayName(item, item.FieldNames[i]));
            }
            // The current selection is shown in the same alias form as the list entries so the
            // combo can match it.
            combo.EditValue = GetFieldDisplayName(item, item.NameField);
        }

        /// <summary>
        /// Returns the non-blank alias of a field if one exists, otherwise the field name itself;
        /// null or empty input is returned unchanged.
        /// </summary>
        private string GetFieldDisplayName(GdbLayerItem item, string fieldName)
        {
            if (item == null || string.IsNullOrEmpty(fieldName))
                return fieldName;
            if (item.FieldAliases != null)
            {
                string alias;
                if (item.FieldAliases.TryGetValue(fieldName, out alias) && !string.IsNullOrWhiteSpace(alias))
                    return alias;
            }
            return fieldName;
        }

        /// <summary>
        /// Maps display text back to a field name: exact field names win first (ignoring case),
        /// then alias values; for example "Road name" aliased to NAME gives NAME, and unknown text
        /// comes back unchanged.
        /// </summary>
        private string ResolveFieldNameFromDisplay(GdbLayerItem item, string display)
        {
            if (item == null || string.IsNullOrEmpty(display))
                return display;
            if (item.FieldNames != null)
            {
                for (int i = 0; i < item.FieldNames.Count; i++)
                {
                    if (string.Equals(item.FieldNames[i], display, StringComparison.OrdinalIgnoreCase))
                        return item.FieldNames[i];
                }
            }
            if (item.FieldAliases != null)
            {
                foreach (KeyValuePair<string, string> kv in item.FieldAliases)
                {
                    if (string.Equals(kv.Value, display, StringComparison.OrdinalIgnoreCase))
                        return kv.Key;
                }
            }
            return display;
        }

        /// <summary>
        /// Opens the coordinate settings dialog for the focused layer, starting from its current
        /// coordinate info if it has any.
        /// </summary>
        private void repositoryItemButtonEditCrs_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GdbLayerItem item = gridViewLayers.GetFocusedRow() as GdbLayerItem;
            if (item == null)
                return;
            GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting frm = new GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            if (item.CoordinateInfo != null)
                frm.CurrentCoordinateInfo = item.CoordinateInfo;
            // The result is taken in FormClosing while the dialog still holds its values; the grid
            // is refreshed so the status text and red marking are re-read.
            frm.FormClosing += (object s, FormClosingEventArgs ex) =>
            {
                if (frm.DialogResult == DialogResult.OK)
                {
                    item.CoordinateInfo = frm.CurrentCoordinateInfo;
                    gridViewLayers.RefreshData();
                }
            };
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Validates the inputs in order (GDB path, output folder, at least one ticked layer,
        /// coordinate systems, folder creation or overwrite consent) and then starts the background
        /// conversion.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (_busy)
                return;
            string gdbPath = GdbFileDropBridge.ResolveGdbDirectory(textGdbPath.Text);
            string outputDir = textOutputDir.Text;
            if (string.IsNullOrWhiteSpace(gdbPath) || !GdbFileDropBridge.IsGdbDirectory(gdbPath))
            {
                XtraMessageBox.Show(this, "请选择 *.gdb 目录内的 gdb 标记文件，或有效的 *.gdb 目录。", "提示");
                return;
            }
            // The resolved directory is written back so the box shows the folder that will
            // actually be converted.
            textGdbPath.Text = gdbPath;
            if (string.IsNullOrWhiteSpace(outputDir))
            {
                XtraMessageBox.Show(this, "请选择输出目录。", "提示");
                return;
            }
            List<GdbLayerItem> selected = new List<GdbLayerItem>();
            for (int i = 0; i < _layers.Count; i++)
            {
                if (_layers[i].Selected)
                    selected.Add(_layers[i]);
            }
            if (selected.Count == 0)
            {
                XtraMessageBox.Show(this, "请至少勾选一个图层。", "提示");
                return;
            }
            // Conversion stops before starting if any ticked layer lacks a coordinate system,
            // naming the first one found.
            for (int i = 0; i < selected.Count; i++)
            {
                if (!selected[i].HasEffectiveCrs)
                {
                    XtraMessageBox.Show(this, "图层「" + selected[i].LayerName + "」缺少坐标系，请先配置。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            if (!Directory.Exists(outputDir))
            {
                try
                {
                    Directory.CreateDirectory(outputDir);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(this, "无法创建输出目录：\r\n" + ex.Message, "提示");
                    return;
                }
            }
            else if (Directory.GetFileSystemEntries(outputDir).Length > 0)
            {
                DialogResult r = XtraMessageBox.Show(this, "输出目录非空，继续导入可能覆盖同名 tpkg。是否继续？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (r != DialogResult.OK)
                    return;
            }

            SetBusy(true);
            List<string> produced = new List<string>();
            List<string> failures = new List<string>();
            // Built on the UI thread before the task starts, keyed by the sanitized layer name
            // that also becomes the .tpkg file name, ignoring case; if two layers sanitize to the
            // same name, the later layer's choice is kept.
            Dictionary<string, string> nameFieldMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < selected.Count; i++)
                nameFieldMap[_converter.SanitizeFileName(selected[i].LayerName)] = selected[i].NameField ?? string.Empty;

            // The task body only touches the UI through BeginInvoke, guarded by IsHandleCreated;
            // produced and failures are shared with FinishConvert through this closure.
            _builder = new PribevikTask(() =>
            {
                try
                {
                    for (int i = 0; i < selected.Count; i++)
                    {
                        // Stop is checked before each layer; returning here skips FinishConvert,
                        // so the cancel handlers reset the busy state themselves.
                        if (_builder != null && _builder.RequestStop())
                            return;
                        GdbLayerItem item = selected[i];
                        string tpkgPath = Path.Combine(outputDir, _converter.SanitizeFileName(item.LayerName) + ".tpkg");
                        // An existing output file is deleted first; if that fails the layer is
                        // recorded as failed and the loop moves to the next one.
                        if (File.Exists(tpkgPath))
                        {
                            try { File.Delete(tpkgPath); }
                            catch (Exception ex)
                            {
                                string fail = item.LayerName + "：无法覆盖已存在文件（" + ex.Message + "）";
                                failures.Add(fail);
                                VelviVio.Instance?.LogManager?.Logger?.Error("GDB导入处理失败：" + fail, ex);
                                continue;
                            }
                        }
                        // Each layer gets an equal slice of the bar: with 4 layers, layer i = 2
                        // starts at 0.5 with span 0.25, so a converter ratio of 0.4 reports 0.6,
                        // shown as 60%.
                        double baseRatio = (double)i / selected.Count;
                        double span = 1.0 / selected.Count;
                        string error;
                        bool ok = _converter.ConvertLayer(gdbPath, item, tpkgPath, ratio =>
                        {
                            ReportProgress(baseRatio + span * ratio);
                        }, out error);
                        // A stop requested during the conversion discards that layer's possibly
                        // incomplete file; files finished earlier remain on disk.
                        if (_builder != null && _builder.RequestStop())
                        {
                            TryDeleteFile(tpkgPath);
                            return;
                        }
                        if (ok)
                            produced.Add(tpkgPath);
                        else
                            failures.Add(item.LayerName + "：" + (error ?? "失败"));
                    }

                    // If the window handle is gone, BeginInvoke cannot be used and the results are
                    // dropped.
                    if (!IsHandleCreated)
                        return;
                    BeginInvoke((Action)(() =>
                    {
                        progressBar.Position = 100;
                        FinishConvert(produced, failures, nameFieldMap);
                    }));
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Error("GDB导入处理失败", ex);
                    if (!IsHandleCreated)
                        return;
                    // Any exception ends the whole run: it is logged, shown on the UI thread, and
                    // the form is unlocked without running post-processing.
                    BeginInvoke((Action)(() =>
                    {
                        XtraMessageBox.Show(this, "处理失败：\r\n" + ex.Message, "提示");
                        SetBusy(false);
                    }));
                }
            });
            _builder.Start();
        }

        /// <summary>
        /// Runs on the UI thread after the loop ends; it unlocks the form first so the final
        /// messages and the closing path see _busy as false.
        /// </summary>
        private void FinishConvert(List<string> produced, List<string> failures, Dictionary<string, string> nameFieldMap)
        {
            SetBusy(false);
            // With no files produced, the failures (or a generic message) are shown and the form
            // stays open for another attempt.
            if (produced.Count == 0)
            {
                string text = failures.Count > 0 ? "全部图层转换失败：\r\n" + string.Join("\r\n", failures.ToArray()) : "转换失败。";
                VelviVio.Instance?.LogManager?.Logger?.Error("GDB导入处理失败：" + text);
                XtraMessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Every produced file is restyled and given a name field on disk before the load
            // question, whether or not the user then loads them.
            for (int i = 0; i < produced.Count; i++)
                ApplyPostConvert(produced[i], nameFieldMap);

            string msg = "成功 " + produced.Count + " 个图层。";
            if (failures.Count > 0)
            {
                msg += "\r\n失败 " + failures.Count + " 个：\r\n" + string.Join("\r\n", failures.ToArray());
                VelviVio.Instance?.LogManager?.Logger?.Error("GDB导入部分失败：" + msg);
            }
            if (XtraMessageBox.Show(this, msg + "\r\n是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ITxNode last = null;
                for (int i = 0; i < produced.Count; i++)
                {
                    // Files are added one by one under the parent node; ones the scene cannot load
                    // are skipped, and the last loaded node is the one the view locates to.
                    ITxNode node = VelviVio.Instance.MainForm.GlobeControl.AddData(produced[i], _parentNode);
                    if (node == null)
                        continue;
                    last = node;
                    FeatureLayer featureLayer = node.TxLayer as FeatureLayer;
                    if (featureLayer != null)
                    {
                        featureLayer.Editable = true;
                        string baseName = Path.GetFileNameWithoutExtension(produced[i]);
                        string selectedNameField;
                        // The key is the file name without .tpkg, which is the sanitized layer
                        // name used to build the map.
                        nameFieldMap.TryGetValue(baseName, out selectedNameField);
                        ApplyNameFieldToLoadedLayer(featureLayer, selectedNameField);
                    }
                }
                if (last != null)
                    last.Location();
            }
            // Closes with OK; _busy is already false, so the closing handler does not prompt.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Opens the produced file as a layer, restyles every feature and sets the name field; any
        /// error is only logged so one bad file does not stop the others.
        /// </summary>
        private void ApplyPostConvert(string tpkgPath, Dictionary<string, string> nameFieldMap)
        {
            try
            {
                using (FeatureLayer sourceLayer = new FeatureLayer(tpkgPath))
                {
                    string baseName = Path.GetFileNameWithoutExtension(tpkgPath);
                    string selected = null;
                    nameFieldMap.TryGetValue(baseName, out selected);
                    // The user's choice is passed through the same resolver as shapefile imports;
                    // if nothing results, the first attribute in the schema is used.
                    string effectiveNameField = FeatureNameFieldPickHelper.ResolveShpImportedNameField(sourceLayer, selected);
                    if (string.IsNullOrEmpty(effectiveNameField) && sourceLayer.AttributeSchema != null && sourceLayer.AttributeSchema.Length > 0)
                        effectiveNameField = sourceLayer.AttributeSchema[0].name;

                    RefreshFeatureStyle(sourceLayer.Root);
                    if (!string.IsNullOrEmpty(effectiveNameField))
                    {
                        bool saved = false;
                        // Without a name field the layer is saved directly so the restyling is
                        // still written to the file.
                        FormSetFeatureNameField.TryApplyNameField(sourceLayer, effectiveNameField, out saved);
                    }
                    else
                    {
                        sourceLayer.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
        }

        /// <summary>
        /// Reapplies the name field on the layer instance loaded into the scene, using the same
        /// choice and first-attribute fallback as ApplyPostConvert.
        /// </summary>
        private void ApplyNameFieldToLoadedLayer(FeatureLayer loadedLayer, string selectedNameField)
        {
            string candidate = FeatureNameFieldPickHelper.ResolveShpImportedNameField(loadedLayer, selectedNameField);
            if (string.IsNullOrEmpty(candidate) && loadedLayer.AttributeSchema != null && loadedLayer.AttributeSchema.Length > 0)
                candidate = loadedLayer.AttributeSchema[0].name;

            if (string.IsNullOrEmpty(candidate))
                return;

            FeatureLayerUserDefInfo info = FeatureLayerMethEx.GetUserDefineInfo(loadedLayer);
            string effectiveCandidate = candidate;
            // A name field already stored on the layer takes precedence when it resolves to a
            // non-empty field, replacing the user's candidate.
            if (info != null && !string.IsNullOrEmpty(info.FeatureNameField))
            {
                string resolvedFromCurrent = FeatureNameFieldPickHelper.ResolveShpImportedNameField(loadedLayer, info.FeatureNameField);
                if (!string.IsNullOrEmpty(resolvedFromCurrent))
                    effectiveCandidate = resolvedFromCurrent;
            }

            // Nothing is applied when the result already equals the stored name field (ignoring
            // case).
            if (info != null && !string.IsNullOrEmpty(info.FeatureNameField) && effectiveCandidate.Equals(info.FeatureNameField, StringComparison.OrdinalIgnoreCase))
                return;

            bool saved = false;
            FormSetFeatureNameField.TryApplyNameField(loadedLayer, effectiveCandidate, out saved);
        }

        /// <summary>
        /// Walks the group tree recursively and gives every feature with geometry a default style
        /// and kind label by geometry type, then saves its user-defined info.
        /// </summary>
        private void RefreshFeatureStyle(FeatureGroup featureGroup)
        {
            if (featureGroup == null)
                return;
            foreach (object obj in featureGroup)
            {
                FeatureGroup subGroup = obj as FeatureGroup;
                if (subGroup != null)
                {
                    RefreshFeatureStyle(subGroup);
                    continue;
                }
                Feature feature = obj as Feature;
                // Features without geometry are skipped entirely, so their info is not saved;
                // other geometry types keep their style but still have their info saved.
                if (feature == null || feature.Geometry == null)
                    continue;
                UserDefineInfo featureInfo = FeatureMethEx.GetUserDefineInfo(feature);
                switch (feature.Geometry.Type)
                {
                    case GeometryType.Point:
                    case GeometryType.MultiPoint:
                        {
                            TxMarkStyle markStyle = new TxMarkStyle();
                            markStyle.BillboardSymbol.Image = Resources.shpPoint;
                            feature.Style = markStyle;
                            if (feature.Style != null)
                                feature.Style.HeightReference = HeightReference.None;
                            featureInfo.FeatureKind = "点";
                            break;
                        }
                    case GeometryType.Polyline:
                    case GeometryType.MultiPolyline:
                        {
                            TxPolyLineStyle lineStyle = new TxPolyLineStyle();
                            lineStyle.LineSymbol.Material = new ColorMaterial { Color = System.Drawing.Color.FromArgb(255, 250, 84, 28) };
                            lineStyle.LineSymbol.Width = 3f;
                            feature.Style = lineStyle;
                            featureInfo.FeatureKind = "线";
                            break;
                        }
                    case GeometryType.Polygon:
                    case GeometryType.MultiPolygon:
                        {
                            TxPolygonStyle polygonStyle = new TxPolygonStyle();
                            // The fill has alpha 38 of 255 (about 15% opacity) while the outline
                            // uses the same fully opaque colour as lines.
                            polygonStyle.PolygonSymbol.Material = new ColorMaterial { Color = System.Drawing.Color.FromArgb(38, 247, 150, 70) };
                            polygonStyle.PolygonSymbol.OutLineSymbol.Material = new ColorMaterial { Color = System.Drawing.Color.FromArgb(255, 250, 84, 28) };
                            feature.Style = polygonStyle;
                            featureInfo.FeatureKind = "面";
                            break;
                        }
                }
                featureInfo.Save();
            }
        }

        /// <summary>
        /// Can be called from the conversion task; the bar update is posted to the UI thread and
        /// clamped, so a ratio of 1.02 becomes 102 and is shown as 100.
        /// </summary>
        private void ReportProgress(double ratio)
        {
            if (!IsHandleCreated)
                return;
            BeginInvoke((Action)(() =>
            {
                int pos = (int)(ratio * 100);
                if (pos < 0) pos = 0;
                if (pos > 100) pos = 100;
                progressBar.Position = pos;
            }));
        }

        /// <summary>
        /// Locks or unlocks the buttons and grid together and shows the progress bar, reset to
        /// zero, only while busy.
        /// </summary>
        private void SetBusy(bool busy)
        {
            _busy = busy;
            buttonOk.Enabled = !busy;
            btnSelectGdb.Enabled = !busy;
            btnSelectOutput.Enabled = !busy;
            btnSelectAll.Enabled = !busy;
            btnSelectNone.Enabled = !busy;
            gridControlLayers.Enabled = !busy;
            progressBar.Visible = busy;
            if (busy)
            {
                Cursor = Cursors.WaitCursor;
                progressBar.Position = 0;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // On a running job the user must confirm; the converter's Escape flag and the task
            // stop are raised, and this waits for the task to end before closing.
            if (_busy && _builder != null)
            {
                DialogResult r = XtraMessageBox.Show(this, "数据正在处理中，是否取消处理？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (r != DialogResult.OK)
                    return;
                _converter.Escape = true;
                _builder.Stop();
                _builder.Wait();
                // Clearing busy before Close keeps the closing handler from asking a second time.
                SetBusy(false);
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Covers closing by the window's close box: a running job is cancelled and waited for only
        /// after confirmation, otherwise the close is refused.
        /// </summary>
        private void FrmImportGdbToTpkg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_busy && _builder != null)
            {
                DialogResult r = XtraMessageBox.Show(this, "数据正在处理中，是否取消处理？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (r != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                _converter.Escape = true;
                _builder.Stop();
                _builder.Wait();
            }
        }

        /// <summary>
        /// Used inside the task after a cancel, so a failed delete is only logged and never
        /// interrupts the stop.
        /// </summary>
        private void TryDeleteFile(string path)
        {
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the footer with progress bar and buttons and the main group with path boxes and
        /// layer grid; the grid columns bind by FieldName to GdbLayerItem properties, and
        /// AutoPopulateColumns is off so only these seven columns appear.
        /// </summary>
        private void InitializeComponent()
        {
            panelControlFooter = new PanelControl();
            progressBar = new ProgressBarControl();
            buttonCancel = new SimpleButton();
            buttonOk = new SimpleButton();
            groupControlMain = new GroupControl();
            lblSelection = new LabelControl();
            btnSelectNone = new SimpleButton();
            btnSelectAll = new SimpleButton();
            gridControlLayers = new DevExpress.XtraGrid.GridControl();
            gridViewLayers = new GridView();
            colSelected = new GridColumn();
            repositoryItemCheckEditSelected = new RepositoryItemCheckEdit();
            colLayerName = new GridColumn();
            colNameField = new GridColumn();
            repositoryItemComboBoxNameField = new RepositoryItemComboBox();
            colGeomType = new GridColumn();
            colFeatureCount = new GridColumn();
            colCrsStatus = new GridColumn();
            colConfigureCrs = new GridColumn();
            repositoryItemButtonEditCrs = new RepositoryItemButtonEdit();
            btnSelectOutput = new SimpleButton();
            textOutputDir = new TextEdit();
            labelControl2 = new LabelControl();
            btnSelectGdb = new SimpleButton();
            textGdbPath = new TextEdit();
            labelControl1 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).BeginInit();
            panelControlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)progressBar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControlMain).BeginInit();
            groupControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlLayers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewLayers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditSelected).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBoxNameField).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditCrs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textOutputDir.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textGdbPath.Properties).BeginInit();
            SuspendLayout();
            // panelControlFooter
            panelControlFooter.BorderStyle = BorderStyles.NoBorder;
            panelControlFooter.Controls.Add(progressBar);
            panelControlFooter.Controls.Add(buttonCancel);
            panelControlFooter.Controls.Add(buttonOk);
            panelControlFooter.Dock = DockStyle.Bottom;
            panelControlFooter.Location = new System.Drawing.Point(0, 428);
            panelControlFooter.Name = "panelControlFooter";
            panelControlFooter.Padding = new System.Windows.Forms.Padding(12, 8, 12, 8);
            panelControlFooter.Size = new System.Drawing.Size(720, 44);
            panelControlFooter.TabIndex = 0;
            // progressBar
            progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBar.Location = new System.Drawing.Point(12, 12);
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(520, 20);
            progressBar.TabIndex = 0;
            progressBar.Visible = false;
            // buttonCancel
            buttonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCancel.Location = new System.Drawing.Point(635, 10);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(73, 24);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "取消";
            buttonCancel.Click += buttonCancel_Click;
            // buttonOk
            buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOk.Location = new System.Drawing.Point(556, 10);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(73, 24);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "确定";
            buttonOk.Click += buttonOk_Click;
            // groupControlMain
            groupControlMain.Controls.Add(lblSelection);
            groupControlMain.Controls.Add(btnSelectNone);
            groupControlMain.Controls.Add(btnSelectAll);
            groupControlMain.Controls.Add(gridControlLayers);
            groupControlMain.Controls.Add(btnSelectOutput);
            groupControlMain.Controls.Add(textOutputDir);
            groupControlMain.Controls.Add(labelControl2);
            groupControlMain.Controls.Add(btnSelectGdb);
            groupControlMain.Controls.Add(textGdbPath);
            groupControlMain.Controls.Add(labelControl1);
            groupControlMain.Dock = DockStyle.Fill;
            groupControlMain.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            groupControlMain.Location = new System.Drawing.Point(0, 0);
            groupControlMain.Name = "groupControlMain";
            groupControlMain.Padding = new System.Windows.Forms.Padding(8);
            groupControlMain.Size = new System.Drawing.Size(720, 428);
            groupControlMain.TabIndex = 1;
            groupControlMain.Text = "导入 GDB";
            // lblSelection
            lblSelection.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblSelection.Location = new System.Drawing.Point(180, 396);
            lblSelection.Name = "lblSelection";
            lblSelection.Size = new System.Drawing.Size(60, 14);
            lblSelection.TabIndex = 9;
            lblSelection.Text = "已选 0 / 0";
            // btnSelectNone
            btnSelectNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSelectNone.Location = new System.Drawing.Point(95, 392);
            btnSelectNone.Name = "btnSelectNone";
            btnSelectNone.Size = new System.Drawing.Size(73, 24);
            btnSelectNone.TabIndex = 8;
            btnSelectNone.Text = "全不选";
            btnSelectNone.Click += btnSelectNone_Click;
            // btnSelectAll
            btnSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSelectAll.Location = new System.Drawing.Point(16, 392);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new System.Drawing.Size(73, 24);
            btnSelectAll.TabIndex = 7;
            btnSelectAll.Text = "全选";
            btnSelectAll.Click += btnSelectAll_Click;
            // gridControlLayers
            gridControlLayers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridControlLayers.Location = new System.Drawing.Point(16, 88);
            gridControlLayers.MainView = gridViewLayers;
            gridControlLayers.Name = "gridControlLayers";
            gridControlLayers.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemCheckEditSelected, repositoryItemComboBoxNameField, repositoryItemButtonEditCrs });
            gridControlLayers.Size = new System.Drawing.Size(686, 292);
            gridControlLayers.TabIndex = 6;
            gridControlLayers.ViewCollection.AddRange(new BaseView[] { gridViewLayers });
            // gridViewLayers
            gridViewLayers.Columns.AddRange(new GridColumn[] { colSelected, colLayerName, colNameField, colGeomType, colFeatureCount, colCrsStatus, colConfigureCrs });
            gridViewLayers.GridControl = gridControlLayers;
            gridViewLayers.Name = "gridViewLayers";
            gridViewLayers.OptionsBehavior.AutoPopulateColumns = false;
            gridViewLayers.OptionsDetail.EnableMasterViewMode = false;
            gridViewLayers.OptionsView.ShowDetailButtons = false;
            gridViewLayers.OptionsView.ShowGroupPanel = false;
            gridViewLayers.CustomDrawCell += gridViewLayers_CustomDrawCell;
            gridViewLayers.CustomColumnDisplayText += gridViewLayers_CustomColumnDisplayText;
            gridViewLayers.ShownEditor += gridViewLayers_ShownEditor;
            gridViewLayers.CellValueChanged += gridViewLayers_CellValueChanged;
            // colSelected
            colSelected.Caption = "选择";
            colSelected.ColumnEdit = repositoryItemCheckEditSelected;
            colSelected.FieldName = "Selected";
            colSelected.Name = "colSelected";
            colSelected.Visible = true;
            colSelected.VisibleIndex = 0;
            colSelected.Width = 45;
            // repositoryItemCheckEditSelected
            repositoryItemCheckEditSelected.AutoHeight = false;
            repositoryItemCheckEditSelected.Name = "repositoryItemCheckEditSelected";
            // colLayerName
            colLayerName.Caption = "图层名称";
            colLayerName.FieldName = "LayerName";
            colLayerName.Name = "colLayerName";
            colLayerName.OptionsColumn.AllowEdit = false;
            colLayerName.Visible = true;
            colLayerName.VisibleIndex = 1;
            colLayerName.Width = 140;
            // colNameField
            colNameField.Caption = "名称字段";
            colNameField.ColumnEdit = repositoryItemComboBoxNameField;
            colNameField.FieldName = "NameField";
            colNameField.Name = "colNameField";
            colNameField.Visible = true;
            colNameField.VisibleIndex = 2;
            colNameField.Width = 110;
            // repositoryItemComboBoxNameField
            repositoryItemComboBoxNameField.AutoHeight = false;
            repositoryItemComboBoxNameField.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemComboBoxNameField.Name = "repositoryItemComboBoxNameField";
            repositoryItemComboBoxNameField.TextEditStyle = TextEditStyles.HideTextEditor;
            // colGeomType
            colGeomType.Caption = "几何";
            colGeomType.FieldName = "GeomTypeText";
            colGeomType.Name = "colGeomType";
            colGeomType.OptionsColumn.AllowEdit = false;
            colGeomType.Visible = true;
            colGeomType.VisibleIndex = 3;
            colGeomType.Width = 50;
            // colFeatureCount
            colFeatureCount.Caption = "要素数";
            colFeatureCount.FieldName = "FeatureCount";
            colFeatureCount.Name = "colFeatureCount";
            colFeatureCount.OptionsColumn.AllowEdit = false;
            colFeatureCount.Visible = true;
            colFeatureCount.VisibleIndex = 4;
            colFeatureCount.Width = 60;
            // colCrsStatus
            colCrsStatus.Caption = "坐标系";
            colCrsStatus.FieldName = "CrsStatusText";
            colCrsStatus.Name = "colCrsStatus";
            colCrsStatus.OptionsColumn.AllowEdit = false;
            colCrsStatus.Visible = true;
            colCrsStatus.VisibleIndex = 5;
            colCrsStatus.Width = 80;
            // colConfigureCrs
            colConfigureCrs.Caption = "操作";
            colConfigureCrs.ColumnEdit = repositoryItemButtonEditCrs;
            colConfigureCrs.FieldName = "ConfigureCrsCaption";
            colConfigureCrs.Name = "colConfigureCrs";
            colConfigureCrs.Visible = true;
            colConfigureCrs.VisibleIndex = 6;
            colConfigureCrs.Width = 100;
            // repositoryItemButtonEditCrs
            repositoryItemButtonEditCrs.AutoHeight = false;
            repositoryItemButtonEditCrs.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            repositoryItemButtonEditCrs.Name = "repositoryItemButtonEditCrs";
            repositoryItemButtonEditCrs.TextEditStyle = TextEditStyles.HideTextEditor;
            repositoryItemButtonEditCrs.ButtonClick += repositoryItemButtonEditCrs_ButtonClick;
            // btnSelectOutput
            btnSelectOutput.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSelectOutput.Location = new System.Drawing.Point(642, 54);
            btnSelectOutput.Name = "btnSelectOutput";
            btnSelectOutput.Size = new System.Drawing.Size(60, 22);
            btnSelectOutput.TabIndex = 5;
            btnSelectOutput.Text = "选择";
            btnSelectOutput.Click += btnSelectOutput_Click;
            // textOutputDir
            textOutputDir.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textOutputDir.Location = new System.Drawing.Point(94, 55);
            textOutputDir.Name = "textOutputDir";
            textOutputDir.Size = new System.Drawing.Size(540, 20);
            textOutputDir.TabIndex = 4;
            // labelControl2
            labelControl2.Location = new System.Drawing.Point(28, 58);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(60, 14);
            labelControl2.TabIndex = 3;
            labelControl2.Text = "输出目录：";
            // btnSelectGdb
            btnSelectGdb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSelectGdb.Location = new System.Drawing.Point(642, 26);
            btnSelectGdb.Name = "btnSelectGdb";
            btnSelectGdb.Size = new System.Drawing.Size(60, 22);
            btnSelectGdb.TabIndex = 2;
            btnSelectGdb.Text = "选择";
            btnSelectGdb.Click += btnSelectGdb_Click;
            // textGdbPath
            textGdbPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textGdbPath.Location = new System.Drawing.Point(94, 27);
            textGdbPath.Name = "textGdbPath";
            textGdbPath.Size = new System.Drawing.Size(540, 20);
            textGdbPath.TabIndex = 1;
            // labelControl1
            labelControl1.Location = new System.Drawing.Point(16, 30);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(72, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "源数据路径：";
            // FrmImportGdbToTpkg
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(720, 472);
            Controls.Add(groupControlMain);
            Controls.Add(panelControlFooter);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmImportGdbToTpkg";
            StartPosition = FormStartPosition.CenterParent;
            Text = "导入 GDB";
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).EndInit();
            panelControlFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)progressBar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControlMain).EndInit();
            groupControlMain.ResumeLayout(false);
            groupControlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlLayers).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewLayers).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEditSelected).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemComboBoxNameField).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditCrs).EndInit();
            ((System.ComponentModel.ISupportInitialize)textOutputDir.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textGdbPath.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
