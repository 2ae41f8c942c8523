/*
 * Shows the current feature's attributes as an editable two-column grid of field and value, and
 * writes edits back to that feature. InitGrid configures the grid and binds it to the featureAttrs
 * list. On Load, one FeatureAttr row is built for each field of the layer's attribute schema.
 * GridView_ValidatingEditor checks numeric input before it is accepted. Accepted values reach the
 * feature through the grid's CellValueChanged event and through each row's FieldValueChanged
 * event, and both paths call RefreshFeatureLabelIfNeeded to rebuild the label text when a label
 * field changes. A change to the layer's feature-name field also updates the feature's Name, or is
 * passed to the nameFieldAttrChanged callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarneVex.Controls.UserControl;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.CtrlActions;
using DalnoLin.Data;
using DalnoLin.Scene;
namespace GarneVex.Features.UserControl.AdvanceStyle
{
    /// <summary>
    /// 要素属性信息控件
    /// </summary>
    public partial class CtrlFeatureAttributeInfo : XtraUserControl, IFeaturesUc
    {
        /// <summary>
        /// Taken from the manager's feature at construction. It supplies the attribute schema, the
        /// user-defined info, the label settings and the field aliases.
        /// </summary>
        FeatureLayer _layer;
        BaseGeometryCtrls _manager;
        /// <summary>
        /// Set only in the constructor. RefreshManager replaces _manager but not this field, so
        /// every edit keeps going to the feature the control was built for.
        /// </summary>
        Feature curFeature;
        /// <summary>
        /// Stays empty unless the layer's user-defined info names a feature-name field.
        /// CellValueChanged compares the edited field with it to decide whether to copy the value
        /// into the feature's Name.
        /// </summary>
        string nameField = string.Empty; // 要素名字段
        /// <summary>
        /// Receives the new value as a string, or null, when the layer's feature-name field is
        /// changed through a row's FieldValueChanged event.
        /// </summary>
        Action<string> nameFieldAttrChanged = null;
        /// <summary>
        /// Layer and feature are read from manager.TxFtureNode before the designer controls exist.
        /// The grid is configured here but filled only when Load runs.
        /// </summary>
        public CtrlFeatureAttributeInfo(BaseGeometryCtrls manager, Action<BaseGeometryCtrls> _templateChanged, Action<string> nameFieldAttrChanged)
        {
            _manager = manager;
            this._layer = manager.TxFtureNode.Fture.Layer as FeatureLayer;
            curFeature = manager.TxFtureNode.Fture;
            InitializeComponent();
            InitGrid();
            // The name field is read once here. Fattr_FieldValueChanged reads the layer info again
            // on every change.
            FeatureLayerUserDefInfo userDefInfo = _layer.GetUserDefineInfo();
            if (userDefInfo != null && !string.IsNullOrEmpty(userDefInfo.FeatureNameField))
            {
                nameField = userDefInfo.FeatureNameField;
            }
            this.nameFieldAttrChanged = nameFieldAttrChanged;
        }

        private void InitGrid()
        {
            // One shared editor with a double mask. CustomRowCellEdit swaps it in only for Double
            // rows; every other row keeps the value column's ExcelStyle editor.
            RepositoryItemTextEdit txtEdit = new RepositoryItemTextEdit();
            txtEdit.MaskSettings.DataType = typeof(double);

            gridView.Columns.Clear();
            gridView.OptionsFind.AllowFindPanel = false;
            gridView.ValidatingEditor += GridView_ValidatingEditor;

            // With EnableAllowFocusChange, validation still runs implicitly, but focus may move to
            // another control even when it fails.
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            gridView.OptionsSelection.MultiSelect = false;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            gridView.FocusRectStyle = DrawFocusRectStyle.CellFocus;
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsCustomization.AllowRowSizing = false;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            // Opens the cell editor on a single click.
            gridView.OptionsBehavior.EditorShowMode = EditorShowMode.Click;

            //第一列
            GridColumn col1 = new GridColumn();
            col1.Caption = "字段";
            // Bound through nameof, so the column follows the FeatureAttr property. The shown text
            // is replaced by an alias in CustomColumnDisplayText, while the bound value stays the
            // raw field name.
            col1.FieldName = nameof(FeatureAttr.FieldName);
            col1.Visible = true;
            col1.VisibleIndex = 1;
            col1.OptionsColumn.AllowEdit = false;
            gridView.Columns.Add(col1);

            //第二列
            GridColumn col2 = new GridColumn();
            col2.Caption = "值";
            col2.FieldName = nameof(FeatureAttr.FieldValue);
            col2.Visible = true;
            col2.VisibleIndex = 2;
            // Only the value column can be edited; the field column stays read-only.
            col2.OptionsColumn.AllowEdit = true;
            var txtEdit2 = new ExcelStyleRepositoryItemTextEdit();
            col2.ColumnEdit = txtEdit2;
            gridView.Columns.Add(col2);

            gridView.CellValueChanged += GridView_CellValueChanged;
            // 对字段列显示值进行替换
            gridView.CustomColumnDisplayText += GridView_CustomColumnDisplayText;
            gridView.CustomRowCellEdit += (sender, e) =>
            {
                // The column is matched by its caption, so this string must stay in step with
                // col2.Caption.
                if (e.Column.Caption.Equals("值"))
                {
                    FeatureAttr row = gridView.GetRow(e.RowHandle) as FeatureAttr;
                    if (row != null)
                    {
                        if (row.AttriType == AttributeType.Double)
                        {
                            e.RepositoryItem = txtEdit;
                        }
                    }
                }
            };

            // The grid is bound to this list instance. Load clears and refills the same list and
            // then calls RefreshDataSource, so the list is never reassigned.
            gridControl.DataSource = featureAttrs;
        }

        private void GridView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the field-name column gets alias text.
            if (e.Column == null || e.Column.FieldName != nameof(FeatureAttr.FieldName)) return;

            string fieldName = e.Value as string;
            if (string.IsNullOrEmpty(fieldName)) return;

            // Only the display text changes. CellValueChanged and the label code keep using the
            // raw name.
            e.DisplayText = GetFieldDisplayName(fieldName);
        }

        /// <summary>
        /// 根据图层自定义属性表元数据，获取字段别名
        /// </summary>
        /// <param name="fieldName">原始字段名</param>
        /// <returns>字段别名或原始字段名</returns>
        private string GetFieldDisplayName(string fieldName)
        {
            // Returns the input unchanged when it is null or empty, or when there is no layer.
            if (string.IsNullOrEmpty(fieldName) || _layer == null) return fieldName;

            // Aliases are read again on each call. For example, with the map {"H": "Height"} the
            // cell shows "Height"; with a blank alias it falls back to "H".
            Dictionary<string, string> fieldAliases = _layer.GetUserDefineInfo()?.FieldAliases;
            if (fieldAliases != null)
            {
                // 尝试从元数据中获取字段别名
                if (fieldAliases.TryGetValue(fieldName, out string alias) &&
                    !string.IsNullOrWhiteSpace(alias))
                    return alias;
            }

            // 未找到自定义名称时返回原始字段名
            return fieldName;
        }

        private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The row handle is used as a list index. This matches because sorting, filtering and
            // grouping are turned off, so rows stay in list order.
            FeatureAttr fattr = featureAttrs[e.RowHandle];
            // A null value is not written, so clearing a cell to null leaves the feature's
            // attribute and name as they were.
            if (e.Value != null)
            {
                FeatureLayerAttributeOperationTool.SetAttributeValue2Feature(curFeature, fattr.FieldName, e.Value);
                // When nameField is empty, no field with a non-empty name matches it.
                if (fattr.FieldName.Equals(nameField))
                {
                    curFeature.Name = e.Value.ToString();
                }
                RefreshFeatureLabelIfNeeded(fattr.FieldName);
            }
        }

        List<FeatureAttr> featureAttrs = new List<FeatureAttr>();

        private void CtrlFeatureAttributeInfo_Load(object sender, EventArgs e)
        {
            // Clearing first keeps a repeated Load from duplicating rows.
            featureAttrs.Clear();
            foreach (var field in _layer.AttributeSchema)
            {
                // Rows follow schema order, and each starts with the feature's current value for
                // that field.
                FeatureAttr fattr = new FeatureAttr(field.name, curFeature.GetAttributeValue(field.name));
                fattr.AttriType = field.type;
                fattr.FieldValueChanged += Fattr_FieldValueChanged;
                featureAttrs.Add(fattr);
            }
            gridControl.RefreshDataSource();
        }

        private void Fattr_FieldValueChanged(object sender, EventArgs e)
        {
            FeatureAttr fattr = sender as FeatureAttr;
            curFeature.SetAttribute(fattr.FieldName, fattr.FieldValue);
            RefreshFeatureLabelIfNeeded(fattr.FieldName);

            FeatureLayerUserDefInfo userDefInfo = _layer.GetUserDefineInfo();
            // The layer info is read again here, so the callback follows the current feature-name
            // field and not the one cached in nameField.
            if (!string.IsNullOrEmpty(userDefInfo?.FeatureNameField))
            {
                if (fattr.FieldName == userDefInfo?.FeatureNameField)
                {
                    nameFieldAttrChanged?.Invoke(fattr.FieldValue?.ToString());
                }
            }
        }

        /// <summary>
        /// Returns early when the layer has no label field, when the feature uses a custom label,
        /// or when the changed field is not one of the label fields.
        /// </summary>
        private void RefreshFeatureLabelIfNeeded(string fieldName)
        {
            FeatureLayerUserDefInfo layerUserDef = _layer?.GetUserDefineInfo();
            if (layerUserDef == null || string.IsNullOrEmpty(layerUserDef.LabelTextField)) return;
            if (curFeature.GetUserDefineInfo().CustomLabel) return;

            // LabelTextField is a list separated by semicolons. For example, "NAME;H" gives
            // ["NAME", "H"]. The match is ordinal and therefore case-sensitive.
            string[] fields = layerUserDef.LabelTextField.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (!fields.Any(f => f.Equals(fieldName, StringComparison.Ordinal))) return;

            // True only when the whole LabelTextField string equals the feature-name field, that
            // is, a single label field that is also the name field. SetLabelByField then sets the
            // label, and no text is built here.
            bool usePureField = !string.IsNullOrEmpty(layerUserDef.FeatureNameField) &&
                                layerUserDef.LabelTextField.Equals(layerUserDef.FeatureNameField, StringComparison.Ordinal);

            if (usePureField)
            {
                curFeature.SetLabelByField(fieldName);
                return;
            }

            bool showLabelFieldName = layerUserDef.ShowLabelFieldName;
            bool showLabel = layerUserDef.ShowLabel;
            var fieldAliases = layerUserDef.FieldAliases;

            // Each label field with a non-empty value adds one part. Missing attributes and empty
            // values are skipped. Example: NAME is "A" and H is empty, with ShowLabelFieldName on
            // and alias NAME→"Title"; the label becomes "Title: A".
            List<string> labelParts = new List<string>();
            foreach (string f in fields)
            {
                string fieldValue = curFeature.HasAttribute(f) 
                    ? curFeature.GetAttributeValue(f)?.ToString() ?? string.Empty 
                    : string.Empty;

                if (string.IsNullOrEmpty(fieldValue))
                    continue;

                if (showLabelFieldName)
                {
                    string displayName = f;
                    if (fieldAliases != null && 
                        fieldAliases.TryGetValue(f, out string alias) && 
                        !string.IsNullOrWhiteSpace(alias))
                        displayName = alias;

                    labelParts.Add($"{displayName}: {fieldValue}");
                }
                else
                {
                    labelParts.Add(fieldValue);
                }
            }

            // Parts are joined one per line. The result is empty when every value is empty.
            string combinedText = string.Join(Environment.NewLine, labelParts);
            curFeature.LabelText = combinedText;

            // LabelText is set for every feature type. Point and multi features return before the
            // label symbol is touched; other types need a Style to go on.
            switch (curFeature.GetUserDefineNodeType())
            {
                case TxFeatureType.Point:
                case TxFeatureType.Multi:
                    return;
                default:
                    if (curFeature.Style == null) return;
                    break;
            }

            // The label symbol is created if missing and enabled only when ShowLabel is on and
            // there is text. Otherwise an existing symbol is disabled.
            if (showLabel && !string.IsNullOrEmpty(combinedText))
            {
                if (curFeature.Style.LabelSymbol == null)
                    curFeature.Style.LabelSymbol = new TxLabelSymbolStyle(true);
                curFeature.Style.LabelSymbol.Enabled = true;
            }
            else if (curFeature.Style.LabelSymbol != null)
            {
                curFeature.Style.LabelSymbol.Enabled = false;
            }
        }
        /// <summary>
        /// Numeric types are parsed as double with double.TryParse. Int and INT64 input containing
        /// '.' is rejected, so "3.0" fails. Int values are also range-checked: "3e9" parses to
        /// 3,000,000,000, which is above Int32.MaxValue, so it is rejected. String, Timestamp and
        /// other types are accepted as entered.
        /// </summary>
        private void GridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            FeatureAttr curFattr = gridView.FocusedRowObject as FeatureAttr;
            switch (curFattr.AttriType)
            { 
                case AttributeType.Int:
                case AttributeType.INT64:
                case AttributeType.Double:
                    double out1;
                    if (double.TryParse(e.Value?.ToString(), out out1))
                    { 
                        if (curFattr.AttriType == AttributeType.Int || curFattr.AttriType == AttributeType.INT64)
                        {
                            if (e.Value.ToString().Contains('.'))
                            { 
                                e.ErrorText = "输入的字符串格式不正确。";
                                e.Valid = false;
                                break;
                            }
                            if (curFattr.AttriType == AttributeType.Int)
                            {
                                if (out1 > Int32.MaxValue || out1 < Int32.MinValue)
                                {
                                    e.ErrorText = "值对于Int32太大或太小。";
                                    e.Valid = false;
                                }
                            }
                        }
                        else if (curFattr.AttriType == AttributeType.Double)
                        {
                            if (out1 > double.MaxValue || out1 < double.MinValue)
                            {
                                e.ErrorText = "对于Double类型，值或者太大，或者太小。";
                                e.Valid = false;
                            }
                        }
                    }
                    else
                    {
                        e.ErrorText = "输入的字符串格式不正确。";
                        e.Valid = false;
                    }
                    break;
                case AttributeType.String:
                    break;
                case AttributeType.Timestamp:
                    break;
                default:
                    break;
            }
        }

        #region IFeaturesUc Methods

        /// <summary>
        /// The IFeaturesUc selection and OK/Cancel hooks do nothing here. Edits are written to the
        /// feature as soon as they are made.
        /// </summary>
        public void Selected()
        {

        }

        public void BtnCancel()
        {
            
        }

        public void BtnOk()
        {
            
        }

        public void UnSelected()
        {

        }

        //刷新类
        public void RefreshManager(BaseGeometryCtrls manager)
        {
            // Only the manager reference is swapped; the layer and the feature stay as they were
            // at construction.
            _manager = manager;
        }
        
        #endregion

        /// <summary>
        /// ValidateEditor runs GridView_ValidatingEditor on the open editor and returns false if
        /// the value is rejected.
        /// </summary>
        public bool GetValidate()
        {
            bool isValidate = gridView.ValidateEditor();
            return isValidate;
        }

        private void btnOpenLayerAttribute_Click(object sender, EventArgs e)
        {
            // Runs the attribute-table action by its type's full name. The layer and the current
            // feature are passed as an anonymous object.
            VelviVio.Instance.RunAction(null, typeof(OnOpenTpkgAttributeTableCtrlAction).FullName, new
            {
                Layer = _layer,
                Feature = this.curFeature
            });
        }
    }
}
