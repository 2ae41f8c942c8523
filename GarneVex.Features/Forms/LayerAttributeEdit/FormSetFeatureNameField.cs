/*
 * Lets the user choose which attribute field of a feature layer supplies feature names, previews
 * up to ten values from that field, and applies the choice. The constructor fills the combo box
 * with NameFieldListItem entries, which pair the raw field name with an alias-based display text.
 * Each selection change rebuilds the preview by walking the layer's feature tree depth-first
 * through EnumerateFeatures. Apply runs TryApplyNameField on a worker thread. It first recreates a
 * non-string field as String, keeping each feature's value by Id, then writes names into features
 * and tree captions and saves the layer's user-define info. The chosen field and conversion flag
 * are exposed only after the dialog closes with OK.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// 设置名称字段窗口
    /// </summary>
    public partial class FormSetFeatureNameField : XtraFormBase
    {
        /// <summary>
        /// The layer passed in by the caller. Preview and apply both read from it, and both do
        /// nothing when it or its Root is null.
        /// </summary>
        private FeatureLayer curLayer = null;

        /// <summary>
        /// Set only when apply succeeds, just before DialogResult becomes OK; otherwise it stays
        /// null.
        /// </summary>
        public string AppliedFieldName { get; private set; }

        /// <summary>
        /// True when apply had to recreate the chosen field as String type; callers read it after
        /// an OK result.
        /// </summary>
        public bool NameFieldTypeConvertedToString { get; private set; }

        /// <summary>
        /// nameField is the layer's current name field. It is marked with CurrentSelectionSuffix
        /// and preselected when the schema contains it.
        /// </summary>
        public FormSetFeatureNameField(FeatureLayer layer, string nameField)
        {
            RestoreRibbonTreeOnClose = false;
            InitializeComponent();
            curLayer = layer;
            // RefreshNamePreview clears the list first, so it is harmless that setting the
            // selection in InitFieldList fires this handler and InitFieldList also refreshes
            // explicitly.
            comboBoxEditNameField.EditValueChanged += ComboBoxEditNameField_EditValueChanged;
            listBoxControlPreview.DrawItem += ListBoxControlPreview_DrawItem;
            InitFieldList(nameField);
        }

        /// <summary>
        /// 名称字段预览最大显示要素数量。
        /// </summary>
        private const int PreviewFeatureCount = 10;

        /// <summary>
        /// 当前已选地名/名称字段在下拉列表中的标记后缀。
        /// </summary>
        private const string CurrentSelectionSuffix = " <当前选择>";

        /// <summary>
        /// 预览中属性为空时的特殊显示标记。
        /// </summary>
        private const string EmptyPreviewText = "<空>";

        private void InitFieldList(string nameField)
        {
            // Removes the designer's placeholder item, so only schema fields remain as choices.
            comboBoxEditNameField.Properties.Items.Clear();
            if (curLayer?.AttributeSchema == null)
                return;

            // Aliases may be null; GetFieldDisplayName then falls back to raw field names.
            var aliases = curLayer.GetUserDefineInfo()?.FieldAliases;
            object selectedItem = null;

            foreach (var field in curLayer.AttributeSchema)
            {
                if (string.IsNullOrEmpty(field.name))
                    continue;

                // The match is ordinal and case-sensitive, so "name" does not mark a field called
                // "Name".
                bool isCurrent = !string.IsNullOrEmpty(nameField) && field.name.Equals(nameField, StringComparison.Ordinal);
                string displayName = GetFieldDisplayName(field.name, aliases);
                if (isCurrent)
                    displayName += CurrentSelectionSuffix;

                // The item keeps the raw field name apart from its display text, so the alias and
                // suffix never reach the layer.
                var item = new NameFieldListItem(field.name, displayName);
                comboBoxEditNameField.Properties.Items.Add(item);

                if (isCurrent)
                    selectedItem = item;
            }

            // Selection order: the current field if found, else the first item. An empty schema
            // leaves nothing selected and the preview empty.
            if (selectedItem != null)
                comboBoxEditNameField.EditValue = selectedItem;
            else if (comboBoxEditNameField.Properties.Items.Count > 0)
                comboBoxEditNameField.SelectedIndex = 0;

            RefreshNamePreview();
        }

        /// <summary>
        /// Example: "ROAD_NM" with alias "道路名称" returns the alias, while a missing or
        /// whitespace-only alias returns "ROAD_NM".
        /// </summary>
        private static string GetFieldDisplayName(string fieldName, Dictionary<string, string> aliases)
        {
            if (string.IsNullOrEmpty(fieldName))
                return fieldName;

            if (aliases != null && aliases.TryGetValue(fieldName, out var alias) && !string.IsNullOrWhiteSpace(alias))
                return alias;

            return fieldName;
        }

        private void ComboBoxEditNameField_EditValueChanged(object sender, EventArgs e)
        {
            RefreshNamePreview();
        }

        /// <summary>
        /// Tries the selected item, then the edit value as a list item. Only then does it fall back
        /// to text with the marker stripped, so "Name &lt;当前选择&gt;" yields "Name".
        /// </summary>
        private string GetSelectedFieldName()
        {
            if (comboBoxEditNameField.SelectedItem is NameFieldListItem fieldItem)
                return fieldItem.FieldName;

            if (comboBoxEditNameField.EditValue is NameFieldListItem editItem)
                return editItem.FieldName;

            string text = comboBoxEditNameField.EditValue?.ToString() ?? comboBoxEditNameField.Text;
            if (string.IsNullOrEmpty(text))
                return null;

            int suffixIndex = text.IndexOf(CurrentSelectionSuffix, StringComparison.Ordinal);
            return suffixIndex >= 0 ? text.Substring(0, suffixIndex) : text;
        }

        private void RefreshNamePreview()
        {
            listBoxControlPreview.Items.Clear();
            if (curLayer?.Root == null)
                return;

            string fieldName = GetSelectedFieldName();
            if (string.IsNullOrEmpty(fieldName))
                return;

            // At most PreviewFeatureCount rows are added. Because EnumerateFeatures is lazy, a
            // layer of 25 features stops after 10 are read.
            int count = 0;
            foreach (var feature in EnumerateFeatures(curLayer.Root))
            {
                if (count >= PreviewFeatureCount)
                    break;

                // A missing attribute, a null value and an empty string all show as
                // EmptyPreviewText.
                string preview = "";
                if (feature.HasAttribute(fieldName))
                    preview = feature.GetAttributeValue(fieldName)?.ToString() ?? "";

                listBoxControlPreview.Items.Add(string.IsNullOrEmpty(preview) ? EmptyPreviewText : preview);
                count++;
            }
        }

        /// <summary>
        /// 为空值展示条目设置浅灰色，便于与真实属性值区分。
        /// </summary>
        private void ListBoxControlPreview_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // A negative index means there is no item to draw.
            if (e.Index < 0)
                return;

            string text = e.Item?.ToString() ?? "";
            // Only placeholder rows change colour; other rows keep the appearance's current
            // colour.
            Color color = string.Equals(text, EmptyPreviewText, StringComparison.Ordinal)
                ? SystemColors.GrayText
                : e.Appearance.ForeColor;
            e.Appearance.ForeColor = color;
        }

        /// <summary>
        /// A lazy, recursive, depth-first walk in the order the groups enumerate. Groups themselves
        /// are never yielded, and items that are neither groups nor features are skipped.
        /// </summary>
        private static IEnumerable<Feature> EnumerateFeatures(FeatureGroup root)
        {
            foreach (var item in root)
            {
                if (item is FeatureGroup group)
                {
                    foreach (var child in EnumerateFeatures(group))
                        yield return child;
                }
                else if (item is Feature feature)
                {
                    yield return feature;
                }
            }
        }

        private async void btnApply_Click(object sender, EventArgs e)
        {
            // The field name is read on the UI thread before any background work starts.
            string fieldName = GetSelectedFieldName();
            if (curLayer?.Root == null || string.IsNullOrEmpty(fieldName))
                return;

            progressPanelApplyWait.Visible = true;
            // Centres the wait panel; Math.Max keeps it at 0 when the client area is smaller than
            // the panel.
            progressPanelApplyWait.Location = new Point(
                Math.Max(0, (this.ClientSize.Width - progressPanelApplyWait.Width) / 2),
                Math.Max(0, (this.ClientSize.Height - progressPanelApplyWait.Height) / 2));
            progressPanelApplyWait.BringToFront();
            // Inputs are disabled so no second apply, cancel or selection change can start while
            // the layer is being rewritten.
            btnApply.Enabled = false;
            btnCancel.Enabled = false;
            comboBoxEditNameField.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Yielding lets the message loop paint the wait panel and cursor before the heavy
                // work begins.
                await Task.Yield();

                bool ok = false;
                bool typeConverted = false;
                // The work runs on the thread pool. Its results come back through captured locals
                // that are read after the await.
                await Task.Run(() =>
                {
                    ok = TryApplyNameField(curLayer, fieldName, out typeConverted);
                });

                // If the form was disposed during the await, the result properties are left unset;
                // the finally block still runs.
                if (IsDisposed)
                    return;

                // A false result leaves the dialog open with its controls enabled again.
                if (ok)
                {
                    NameFieldTypeConvertedToString = typeConverted;
                    AppliedFieldName = fieldName;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown on the worker thread are rethrown by the await and shown here.
                XtraMessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs after success, failure and early return alike, so the tree is refreshed
                // every time apply gets past its input check.
                progressPanelApplyWait.Visible = false;
                btnApply.Enabled = true;
                btnCancel.Enabled = true;
                comboBoxEditNameField.Enabled = true;
                this.Cursor = Cursors.Default;
                VelviVio.Instance?.MainForm?.TreeView?.RefreshData();
                VelviVio.Instance.BuriedMgr?.BuriedInfo(5178);
            }
        }

        /// <summary>
        /// Static, so it can be used without the dialog. Converting the type comes first so that
        /// names are read from string values. It returns false only for a null root or an empty
        /// field name; other failures propagate as exceptions.
        /// </summary>
        public static bool TryApplyNameField(FeatureLayer layer, string fieldName, out bool nameFieldTypeConvertedToString)
        {
            nameFieldTypeConvertedToString = false;
            if (layer?.Root == null || string.IsNullOrEmpty(fieldName))
                return false;

            nameFieldTypeConvertedToString = EnsureNameFieldIsStringType(layer, fieldName);
            var nodeById = BuildTxFeatureIndex(layer);
            ApplyFeatureNamesFromField(layer.Root, fieldName, nodeById);

            // A fresh info object is created when the layer has none, so the setting is still
            // saved.
            var info = layer.GetUserDefineInfo() ?? new FeatureLayerUserDefInfo(layer);

            // The label field follows the name field only while this flag is set.
            if (info.LabelSynchronizedwitName)
            {
                info.LabelTextField = fieldName;
            }
            info.FeatureNameField = fieldName;
            layer.SaveUserDefineInfo(info);
            return true;
        }

        /// <summary>
        /// When this returns true, EnsureNameFieldIsStringType leaves the field untouched.
        /// </summary>
        private static bool IsStringAttributeType(AttributeType type)
        {
            return type == AttributeType.String || type == AttributeType.String;
        }

        /// <summary>
        /// 名称字段要求为字符串类型；若当前为非字符串类型，则暂存属性值并转换为字符串类型后恢复。
        /// </summary>
        /// <returns>若执行了类型转换则为 true。</returns>
        private static bool EnsureNameFieldIsStringType(FeatureLayer layer, string fieldName)
        {
            // A null schema or no matching field gives no value, so no conversion is done.
            var field = layer.AttributeSchema?.FirstOrDefault(a => a.name.Equals(fieldName, StringComparison.Ordinal));
            if (!field.HasValue || IsStringAttributeType(field.Value.type))
                return false;

            if (layer.Root == null)
                return false;

            // Values are captured by feature Id before the field is removed and added again as
            // String, then written back.
            var stringValuesByFeatureId = CollectFieldValuesAsString(layer.Root, fieldName);
            layer.RemoveAttributeField(fieldName);
            layer.AddAttributeField(fieldName, AttributeType.String);
            RestoreFieldValuesAsString(layer.Root, fieldName, stringValuesByFeatureId);
            return true;
        }

        /// <summary>
        /// Every feature gets an entry, "" when the attribute is absent. A repeated Id keeps the
        /// last value.
        /// </summary>
        private static Dictionary<ulong, string> CollectFieldValuesAsString(FeatureGroup root, string fieldName)
        {
            var values = new Dictionary<ulong, string>();
            foreach (var feature in EnumerateFeatures(root))
            {
                if (feature.HasAttribute(fieldName))
                    values[feature.Id] = FormatAttributeValueAsString(feature.GetAttributeValue(fieldName));
                else
                    values[feature.Id] = "";
            }

            return values;
        }

        private static void RestoreFieldValuesAsString(FeatureGroup root, string fieldName, Dictionary<ulong, string> valuesByFeatureId)
        {
            foreach (var feature in EnumerateFeatures(root))
            {
                string value = "";
                // Features without a stored entry receive "".
                if (valuesByFeatureId != null && valuesByFeatureId.TryGetValue(feature.Id, out var stored))
                    value = stored ?? "";

                feature.SetAttribute(fieldName, value);
            }
        }

        /// <summary>
        /// null and DBNull both become "". Other values use ToString, so 12.5 becomes "12.5" under
        /// the current culture.
        /// </summary>
        private static string FormatAttributeValueAsString(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";

            return value.ToString();
        }

        /// <summary>
        /// 建立要素 Id 到树节点 <see cref="TxFeature"/> 的映射。
        /// </summary>
        private static Dictionary<ulong, TxFeature> BuildTxFeatureIndex(FeatureLayer layer)
        {
            // An empty map only skips caption updates; feature names are still written.
            var map = new Dictionary<ulong, TxFeature>();
            if (layer == null)
                return map;

            var node = layer.GetNode();
            if (node?.TxNodes == null || node.TxNodes.Count == 0)
                return map;

            CollectTxFeaturesIntoIndex(node.TxNodes, map);
            return map;
        }

        private static void CollectTxFeaturesIntoIndex(
            System.ComponentModel.BindingList<ITxNode> nodes,
            Dictionary<ulong, TxFeature> map)
        {
            if (nodes == null || nodes.Count == 0)
                return;

            foreach (ITxNode txNode in nodes)
            {
                if (txNode == null)
                    continue;

                // Both the node type tag and the runtime type must agree. Other node kinds are
                // ignored.
                if (txNode.TxNodeType == NodeType.Feature && txNode is TxFeature txFeature)
                {
                    // Nodes whose Fture is null are skipped. A repeated Id keeps the later node.
                    var feature = txFeature.Fture;
                    if (feature != null)
                        map[feature.Id] = txFeature;
                }
                else if (txNode.TxNodeType == NodeType.FeatureGroup && txNode is TxFeatureGroup txGroup)
                {
                    CollectTxFeaturesIntoIndex(txGroup.TxNodes, map);
                }
            }
        }

        /// <summary>
        /// 将名称字段的属性值写入要素及其树节点名称并应用到树节点显示。
        /// </summary>
        private static void ApplyFeatureNamesFromField(FeatureGroup root, string fieldName, IReadOnlyDictionary<ulong, TxFeature> nodeById)
        {
            if (root == null || string.IsNullOrEmpty(fieldName))
                return;

            foreach (var feature in EnumerateFeatures(root))
            {
                // Unlike the preview, a missing value becomes an empty name rather than the
                // placeholder text.
                string name = "";
                if (feature.HasAttribute(fieldName))
                    name = FormatAttributeValueAsString(feature.GetAttributeValue(fieldName));

                feature.Name = name;

                if (nodeById != null && nodeById.TryGetValue(feature.Id, out var txFeature) && txFeature != null)
                {
                    txFeature.Caption = name;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// ToString returns DisplayName, so the combo box shows the alias and marker while
        /// FieldName keeps the raw name for lookups.
        /// </summary>
        private class NameFieldListItem
        {
            public NameFieldListItem(string fieldName, string displayName)
            {
                FieldName = fieldName;
                DisplayName = displayName;
            }

            public string FieldName { get; private set; }

            public string DisplayName { get; private set; }

            public override string ToString()
            {
                return DisplayName;
            }
        }
    }
}
