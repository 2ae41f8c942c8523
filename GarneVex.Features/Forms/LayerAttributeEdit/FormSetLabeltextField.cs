/*
 * Lets the user pick between one and five attribute fields of a feature layer, shows a preview of
 * the resulting label text, and on apply writes that text to every feature in the layer. The
 * constructor reads the stored field list and InitializeComponent wires the Load handler, which
 * fills the check list, draws the preview and records a baseline before it attaches the change
 * handlers. Each later change re-runs the same chain: item enabling, preview, the Restore Default
 * button and the Apply button, which stays enabled only while the UI differs from the baseline.
 * Apply walks the feature tree on a worker task, sets each feature's label text and display flag,
 * and then saves the layer-level settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraWaitForm;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using AttributeField = DalnoLin.Data.AttributeField;
using ItemCheckEventArgs = DevExpress.XtraEditors.Controls.ItemCheckEventArgs;
using DalnoLin.Scene;
using Path = System.IO.Path;
#pragma warning disable

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// 设置标注对话框（图层级 UI + 要素级逐个应用）
    /// </summary>
    public partial class FormSetLabeltextField : XtraFormBase
    {
        /// <summary>
        /// 预览与应用使用的最大标注字段数（勾选数量）。
        /// </summary>
        private const int MaxSelectedFieldCount = 5;

        /// <summary>
        /// 预览与应用使用的最少标注字段数（勾选数量）。
        /// </summary>
        private const int MinSelectedFieldCount = 1;

        /// <summary>
        /// Layer whose attribute schema fills the list and whose feature tree is previewed and
        /// relabeled.
        /// </summary>
        private readonly DalnoLin.Scene.FeatureLayer curLayer;
        /// <summary>
        /// Field names that LoadFieldList checks when it builds the list; items whose names are not
        /// in it start unchecked.
        /// </summary>
        private List<string> labelFields = new List<string>();
        /// <summary>
        /// Layer settings object; Apply changes it in place and saves it, and it also supplies
        /// aliases and the default name field.
        /// </summary>
        private FeatureLayerUserDefInfo layerUserDefine;
        /// <summary>
        /// Baseline value of the show-field-name check box, taken after Load finishes its setup.
        /// </summary>
        private bool _initialShowLabelFieldName;
        private bool _initialShowLabel;
        /// <summary>
        /// Baseline check state of each list item by index; it stays null until Load captures it,
        /// and IsSettingsStateUnchanged treats null as unchanged.
        /// </summary>
        private List<bool> _initialFieldCheckedStates;

        public FormSetLabeltextField(DalnoLin.Scene.FeatureLayer layer, FeatureLayerUserDefInfo layerUserDefine)
        {
            this.RestoreRibbonTreeOnClose = false;
            InitializeComponent();
            curLayer = layer;
            this.layerUserDefine = layerUserDefine;

            //恢复图层设置的标注字段
            if (!string.IsNullOrEmpty(layerUserDefine?.LabelTextField))
            {
                // Stored fields are ';'-separated, the same format Apply writes; for example
                // "Name;Owner;" becomes [Name, Owner] because empty entries are dropped.
                labelFields = layerUserDefine.LabelTextField.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            else
            {
                // With no stored selection, the layer's feature-name field becomes the initial
                // choice.
                labelFields = new List<string> { layerUserDefine.FeatureNameField };
            }
        }

        #region 字段列表联动

        /// <summary>
        /// Runs after a check state has changed, so every refresh below sees the new state.
        /// </summary>
        private void checkedListBoxControlFields_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            UpdateFieldListItemsEnabledState();
            RefreshPreview();
            UpdateRestoreDefaultButtonEnabled();
            UpdateApplyButtonEnabled();
        }

        /// <summary>
        /// 当已选数量达到上限时，禁用其它项（仅允许反选）；达到下限时禁用唯一勾选项。
        /// </summary>
        private void UpdateFieldListItemsEnabledState()
        {
            // For example, with 5 items checked every unchecked item is disabled, and with 1
            // checked that single item is disabled so it cannot be cleared.
            int checkedCount = checkedListBoxControlFields.CheckedItemsCount;
            for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
            {
                bool itemChecked = checkedListBoxControlFields.GetItemCheckState(i) == CheckState.Checked;
                bool enabled = true;
                if (!itemChecked && checkedCount >= MaxSelectedFieldCount)
                    enabled = false;
                if (itemChecked && checkedCount <= MinSelectedFieldCount)
                    enabled = false;
                checkedListBoxControlFields.Items[i].Enabled = enabled;
            }
        }

        /// <summary>
        /// 恢复默认按钮可用性：存在固有名称字段时，仅当恢复后的结果会改变设置时才可用。
        /// 恢复后结果：仅勾选固有名称字段且不显示字段名称。
        /// </summary>
        private void UpdateRestoreDefaultButtonEnabled()
        {
            // With no default name field, the button stays enabled; its click handler then does
            // nothing.
            string defaultField = layerUserDefine?.FeatureNameField;
            if (string.IsNullOrEmpty(defaultField))
            {
                btnRestoreDefault.Enabled = true;
                return;
            }

            string singleChecked = null;
            int checkedCount = 0;
            // Items with an empty value are not counted, so singleChecked holds the last non-empty
            // checked value.
            foreach (CheckedListBoxItem item in checkedListBoxControlFields.CheckedItems)
            {
                string key = item.Value?.ToString();
                if (string.IsNullOrEmpty(key))
                    continue;
                checkedCount++;
                singleChecked = key;
            }

            // Restoring would give exactly one checked default field with field names hidden; if
            // the UI already matches that, the button is disabled. The comparison is ordinal, so
            // it is case-sensitive.
            bool wouldBeNoChange = checkedCount == 1
                                   && singleChecked.Equals(defaultField, StringComparison.Ordinal)
                                   && !checkEditShowFieldName.Checked;
            btnRestoreDefault.Enabled = !wouldBeNoChange;
        }

        /// <summary>
        /// Counts checked items other than the one at excludeIndex; passing -1 excludes none and
        /// counts all of them.
        /// </summary>
        private int GetCheckedCountExcluding(int excludeIndex)
        {
            int count = 0;
            for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
            {
                if (i == excludeIndex)
                    continue;
                if (checkedListBoxControlFields.GetItemCheckState(i) == CheckState.Checked)
                    count++;
            }
            return count;
        }

        #endregion

        #region 事件处理

        private void FormSetLabeltextField_Load(object sender, EventArgs e)
        {
            // The title shows the layer's file name, or its name if it has no Url.
            this.Text = BuildFormTitle();
            checkEditShowFieldName.Checked = layerUserDefine?.ShowLabelFieldName ?? false;
            // Builds the list with the stored fields checked, and checks the first item if none of
            // them match.
            LoadFieldList();
            RefreshPreview();
            UpdateRestoreDefaultButtonEnabled();
            // The baseline is taken after LoadFieldList's fallback check, so Apply starts disabled
            // even when item 0 was checked automatically.
            CaptureInitialSettingsState();
            UpdateApplyButtonEnabled();

            // Handlers are attached only now, so setting the check box and filling the list above
            // do not fire refreshes or vetoes.
            checkEditShowFieldName.CheckedChanged += checkEditShowFieldName_CheckedChanged;
            checkedListBoxControlFields.ItemCheck += checkedListBoxControlFields_ItemCheck;
            checkedListBoxControlFields.ItemChecking += CheckedListBoxControlFields_ItemChecking;
        }

        /// <summary>
        /// 记录应用配置后的基线，用于判断当前UI是否偏离基线。
        /// </summary>
        private void CaptureInitialSettingsState()
        {
            // Baseline state that Apply's enabled state is compared with; nothing in this form
            // captures it again after Load.
            _initialShowLabelFieldName = checkEditShowFieldName.Checked;
            _initialFieldCheckedStates = new List<bool>(checkedListBoxControlFields.Items.Count);
            for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
            {
                _initialFieldCheckedStates.Add(
                    checkedListBoxControlFields.GetItemCheckState(i) == CheckState.Checked);
            }
        }

        /// <summary>
        /// 当前配置是否与初始配置一致（启用开关 + 全部字段勾选状态）。
        /// </summary>
        private bool IsSettingsStateUnchanged()
        {
            if (_initialFieldCheckedStates == null)
                return true;

            if (checkEditShowFieldName.Checked != _initialShowLabelFieldName)
                return false;

            // A different item count counts as a change, because states are compared by index.
            if (checkedListBoxControlFields.Items.Count != _initialFieldCheckedStates.Count)
                return false;

            for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
            {
                bool checkedNow = checkedListBoxControlFields.GetItemCheckState(i) == CheckState.Checked;
                if (checkedNow != _initialFieldCheckedStates[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 应用按钮启用条件：任一设置项相对初始状态有改变时启用。
        /// </summary>
        private void UpdateApplyButtonEnabled()
        {
            // Apply is enabled only while at least one setting differs from the baseline.
            btnApply.Enabled = !IsSettingsStateUnchanged();
        }

        private void toggleSwitchDisplayLabel_Toggled(object sender, EventArgs e)
        {
            UpdateApplyButtonEnabled();
        }

        /// <summary>
        /// Runs before a check state changes and cancels changes that would break the 1–5 range,
        /// even if an item is toggled while it looks disabled.
        /// </summary>
        private void CheckedListBoxControlFields_ItemChecking(object sender, ItemCheckingEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                // Checking a new item is refused when five others are already checked.
                int checkedExceptThis = GetCheckedCountExcluding(e.Index);
                if (checkedExceptThis >= MaxSelectedFieldCount)
                    e.Cancel = true;
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                // When unchecking, the count still includes this item; for example, if it is the
                // only checked item the count is 1 and the change is cancelled.
                int checkedExceptThis = GetCheckedCountExcluding(-1);
                if (checkedExceptThis <= MinSelectedFieldCount)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Showing or hiding field names changes the preview text and whether Restore Default would
        /// change anything.
        /// </summary>
        private void checkEditShowFieldName_CheckedChanged(object sender, EventArgs e)
        {
            RefreshPreview();
            UpdateRestoreDefaultButtonEnabled();
            UpdateApplyButtonEnabled();
        }

        private string BuildFormTitle()
        {
            if (curLayer == null)
                return "地图标注设置";
            // For example, a Url ending in "roads.shp" gives "地图标注设置-roads.shp".
            string layerName = string.IsNullOrEmpty(curLayer.Url) ? curLayer.Name : Path.GetFileName(curLayer.Url);
            return $"地图标注设置-{layerName}";
        }

        #endregion

        #region 字段加载与标准化

        /// <summary>
        /// 加载字段列表并使用字段别名显示字段名
        /// </summary>
        private void LoadFieldList()
        {
            // Clearing first lets the method run again without adding duplicate items.
            checkedListBoxControlFields.Items.Clear();

            if (curLayer?.AttributeSchema == null) return;

            foreach (AttributeField field in curLayer.AttributeSchema)
            {
                // Fields without a name are skipped and never become label fields.
                if (string.IsNullOrEmpty(field.name)) continue;

                // 是否为已设置的标注字段
                bool isChecked = labelFields.Contains(field.name);

                // 获取字段的别名用于显示,否则用字段名
                string displayName = GetFieldDisplayName(field.name);

                // The item value holds the real field name, which all later lookups use; the alias
                // is only the displayed text.
                checkedListBoxControlFields.Items.Add(field.name, displayName, isChecked ? CheckState.Checked : CheckState.Unchecked, true);
            }

            // 至少勾选一个字段
            if (checkedListBoxControlFields.CheckedItemsCount == 0 && checkedListBoxControlFields.Items.Count > 0)
            {
                // Keeps the minimum of one checked field when none of the stored fields exist in
                // the schema.
                checkedListBoxControlFields.SetItemChecked(0, true);
            }

            // Applies the enable rules to the loaded state, because ItemCheck is not attached yet.
            UpdateFieldListItemsEnabledState();
        }

        /// <summary>
        /// 获取字段显示名（优先使用配置中的别名）
        /// </summary>
        private string GetFieldDisplayName(string fieldName)
        {
            // Null or empty names come back unchanged.
            if (string.IsNullOrEmpty(fieldName))
                return fieldName;

            // 优先使用配置中的别名
            Dictionary<string, string> aliasSource = layerUserDefine?.FieldAliases;
            // If the passed settings carry no alias table, the layer's own stored user-define info
            // is tried.
            if (aliasSource == null && curLayer != null)
                aliasSource = FeatureLayerMethEx.GetUserDefineInfo(curLayer)?.FieldAliases;

            if (aliasSource != null)
            {
                if (aliasSource.TryGetValue(fieldName, out string aliasName))
                {
                    // Aliases that are blank or only whitespace are ignored, and the raw field
                    // name is shown.
                    if (!string.IsNullOrWhiteSpace(aliasName))
                        return aliasName;
                }
            }

            // 如果没有别名，返回原始字段名
            return fieldName;
        }

        #endregion

        #region 预览

        /// <summary>
        /// 刷新预览：显示该图层下的要素预览（使用第一个要素）
        /// </summary>
        private void RefreshPreview()
        {
            // Cleared first, so a missing layer, feature or selection leaves the preview blank
            // rather than stale.
            memoEditPreview.Text = string.Empty;

            if (curLayer?.Root == null || checkedListBoxControlFields.CheckedItemsCount == 0)
                return;

            // 获取第一个要素,用于预览
            Feature firstFeature = GetFirstFeature(curLayer.Root);
            if (firstFeature == null)
                return;

            // 最终文本显示
            memoEditPreview.Text = BuildLabelText(
                firstFeature,
                GetSelectedFieldNamesInOrder(),
                checkEditShowFieldName.Checked);
        }

        /// <summary>
        /// 获取已勾选的字段名称列表（按字段集合顺序）。
        /// </summary>
        private List<string> GetSelectedFieldNamesInOrder()
        {
            // Order follows the list, which follows the schema, not the order in which the user
            // checked the items.
            List<string> selectedFields = new List<string>();
            for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
            {
                if (checkedListBoxControlFields.GetItemCheckState(i) != CheckState.Checked)
                    continue;
                string fieldName = checkedListBoxControlFields.Items[i].Value?.ToString();
                if (string.IsNullOrEmpty(fieldName))
                    continue;
                selectedFields.Add(fieldName);
            }
            return selectedFields;
        }

        /// <summary>
        /// 只有要素有该属性才往最终设置文本中添加，没有属性就取设定的标注字段
        /// apply参数是标记是否应用按钮进行调用 由于应用组合是的时候，单个字段的时候逻辑会发生变化，所以做出如下判断
        /// </summary>
        private string BuildLabelText(Feature feature, IList<string> fieldNames, bool showFieldName, bool apply = false)
        {
            if (feature == null || fieldNames == null || fieldNames.Count == 0)
                return string.Empty;

            // On apply, a lone feature-name field with field names hidden returns empty text. This
            // condition reads the check box rather than the showFieldName argument.
            if (apply && fieldNames.Count == 1 
                && fieldNames[0].Equals(layerUserDefine.FeatureNameField)
                && !checkEditShowFieldName.Checked)
            {
                return string.Empty;
            }
            List<string> lines = new List<string>();
            foreach (string fieldName in fieldNames)
            {
                string currentValue = string.Empty;
                // A missing attribute or null value becomes an empty string.
                if (feature.HasAttribute(fieldName))
                    currentValue = feature.GetAttributeValue(fieldName)?.ToString() ?? string.Empty;

                // 多属性应用时，未设置属性的要素应不受影响（不应统一改名）。
                if (apply && string.IsNullOrEmpty(currentValue))
                    continue;

                string displayName = GetFieldDisplayName(fieldName);
                lines.Add(showFieldName ? $"{displayName}: {currentValue}" : currentValue);
            }
            // Lines are joined with Environment.NewLine and there is no trailing separator.
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// async void event handler: it returns to the UI at the first await, and the finally block
        /// runs when the work ends.
        /// </summary>
        private async void btnApply_Click(object sender, EventArgs e)
        {
            if (curLayer?.Root == null)
            {
                return;
            }

            // The two early returns here come before the try block, so the finally cleanup and the
            // tracking call do not run for them.
            List<string> selectedFields = GetSelectedFieldNamesInOrder();
            if (selectedFields.Count == 0)
            {
                XtraMessageBox.Show(this, "请至少选择一个标注字段。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Labels are always switched on by this dialog, and this value is also stored in the
            // layer settings.
            bool showLabel = true;
            bool showFieldName = checkEditShowFieldName.Checked;

            progressPanelApplyWait.Visible = true;
            // Centers the panel in the client area; with 718×413 and a 150×44 panel it lands at
            // (284, 184), and Math.Max keeps it at 0 or more in a smaller window.
            progressPanelApplyWait.Location = new Point(
                Math.Max(0, (ClientSize.Width - progressPanelApplyWait.Width) / 2),
                Math.Max(0, (ClientSize.Height - progressPanelApplyWait.Height) / 2));
            progressPanelApplyWait.BringToFront();
            // Apply, Cancel and the field list are disabled so the selection cannot change during
            // the update.
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
            checkedListBoxControlFields.Enabled = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Yield lets the message loop paint the progress panel and cursor before the
                // worker task starts.
                await System.Threading.Tasks.Task.Yield();

                await System.Threading.Tasks.Task.Run(() =>
                {
                    // Walks every feature in the tree, including those inside nested groups.
                    foreach (Feature feature in EnumerateFeatures(curLayer.Root))
                    {
                        // Clears each feature's custom-label flag before its text is overwritten
                        // by the layer-level label.
                        SetFeatureCustomLabel(feature, false);
                        string newLabelText = BuildLabelText(feature, selectedFields, showFieldName, true);
                        // 设置要素的标注文本
                        ApplyLabelTextToFeature(feature, newLabelText, showLabel);
                    }

                    layerUserDefine.FeatLayer = curLayer;
                    // One field is stored on its own and several are joined with ';', which is the
                    // format the constructor splits.
                    layerUserDefine.LabelTextField = selectedFields.Count > 1
                        ? string.Join(";", selectedFields)
                        : selectedFields[0];
                    layerUserDefine.ShowLabel = showLabel;
                    layerUserDefine.ShowLabelFieldName = showFieldName;

                    // 保存配置文件
                    FeatureLayerMethEx.SaveUserDefineInfo(curLayer, layerUserDefine);
                });
                
                // If the form was disposed during the await, it is not closed again; the finally
                // block still runs.
                if (IsDisposed)
                    return;
                // Setting DialogResult before Close lets the caller know that the settings were
                // applied.
                DialogResult = DialogResult.OK;
                Close();

                VelviVio.Instance.MainForm.Output("设置成功", InfoType.Success);
            }
            finally
            {
                // The UI is restored whether the work succeeded or threw; Apply's state is
                // compared with the Load baseline again.
                progressPanelApplyWait.Visible = false;
                btnCancel.Enabled = true;
                checkedListBoxControlFields.Enabled = true;
                Cursor = Cursors.Default;
                UpdateApplyButtonEnabled();
                //功能埋点
                VelviVio.Instance.BuriedMgr.BuriedInfo(5179);
            }
        }

        private void SetFeatureCustomLabel(Feature feature, bool customLabel)
        {
            // Reads the feature's stored user-define info, changes one flag, and writes it back.
            UserDefineInfo userDefine = FeatureMethEx.GetUserDefineInfo(feature);
            userDefine.CustomLabel = customLabel;
            FeatureMethEx.SaveUserDefineInfo(feature, userDefine);
        }

        /// <summary>
        /// 恢复默认：仅勾选要素名称字段，并不显示字段名称
        /// </summary>
        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            // Without a default name field there is nothing to restore, so the click is ignored.
            string defaultField = layerUserDefine?.FeatureNameField;
            if (string.IsNullOrEmpty(defaultField))
                return;

            // Handlers are removed so that clearing every item is not vetoed by ItemChecking's
            // minimum rule and does not refresh at each step.
            checkedListBoxControlFields.ItemChecking -= CheckedListBoxControlFields_ItemChecking;
            checkedListBoxControlFields.ItemCheck -= checkedListBoxControlFields_ItemCheck;
            checkEditShowFieldName.CheckedChanged -= checkEditShowFieldName_CheckedChanged;
            try
            {
                for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
                    checkedListBoxControlFields.SetItemChecked(i, false);

                // Checks only the first item whose value matches the default field; the comparison
                // is ordinal.
                for (int i = 0; i < checkedListBoxControlFields.Items.Count; i++)
                {
                    string value = checkedListBoxControlFields.Items[i].Value?.ToString();
                    if (string.Equals(value, defaultField, StringComparison.Ordinal))
                    {
                        checkedListBoxControlFields.SetItemChecked(i, true);
                        break;
                    }
                }


                checkEditShowFieldName.Checked = false;
            }
            finally
            {
                // Reattached in finally, so the handlers come back even if a step above throws.
                checkedListBoxControlFields.ItemChecking += CheckedListBoxControlFields_ItemChecking;
                checkedListBoxControlFields.ItemCheck += checkedListBoxControlFields_ItemCheck;
                checkEditShowFieldName.CheckedChanged += checkEditShowFieldName_CheckedChanged;
            }

            // Keeps the stored selection in step with the restored UI in case the list is loaded
            // again.
            labelFields = new List<string> { defaultField };
            // One refresh after all steps, in place of the per-item events that were suppressed.
            // Nothing is saved until Apply.
            UpdateFieldListItemsEnabledState();
            RefreshPreview();
            UpdateRestoreDefaultButtonEnabled();
            UpdateApplyButtonEnabled();
        }

        /// <summary>
        /// 设置要素的标注文本，并按需启用或关闭标注显示
        /// </summary>
        private void ApplyLabelTextToFeature(Feature feature, string labelText, bool showLabel)
        {
            TxFeatureType featureType = FeatureMethEx.GetUserDefineNodeType(feature);

            // The text is set even on features without a style; only the display flag needs a
            // style.
            feature.LabelText = labelText;

            if (feature.Style == null)
                return;


            bool needDisplay = showLabel;
            if (needDisplay)
            {
                // When labels are shown, a missing label symbol is created before it is enabled.
                if (feature.Style.LabelSymbol == null)
                    feature.Style.LabelSymbol = new TxLabelSymbolStyle(false);
                feature.Style.LabelSymbol.Enabled = true;
            }
            else if (feature.Style.LabelSymbol != null)
            {
                // When labels are hidden, an existing symbol is disabled and no symbol is created.
                feature.Style.LabelSymbol.Enabled = false;
            }
        }

        /// <summary>
        /// Lazy depth-first walk: child groups are recursed into and only Feature children are
        /// yielded, in tree order.
        /// </summary>
        private IEnumerable<Feature> EnumerateFeatures(FeatureGroup root)
        {
            foreach (object child in root)
            {
                if (child is FeatureGroup childGroup)
                {
                    foreach (Feature feature in EnumerateFeatures(childGroup))
                        yield return feature;
                }
                else if (child is Feature feature)
                {
                    yield return feature;
                }
            }
        }

        /// <summary>
        /// 获取第一个要素
        /// </summary>
        private Feature GetFirstFeature(FeatureGroup group)
        {
            // Depth-first search by Type; it returns the first Feature-type node, descends into
            // Group-type nodes, and returns null if the tree holds no feature.
            if (group == null)
                return null;

            foreach (Feature child in group)
            {
                if (child.Type == FeatureType.Feature)
                    return child;

                if (child.Type == FeatureType.Group)
                {
                    Feature nested = GetFirstFeature(child as FeatureGroup);
                    if (nested != null)
                        return nested;
                }
            }

            return null;
        }

        /// <summary>
        /// Closes without saving; settings and features are changed only by Apply.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
