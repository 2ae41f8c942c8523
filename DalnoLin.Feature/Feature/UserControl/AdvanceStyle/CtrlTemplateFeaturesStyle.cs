/*
 * Lets the user restyle a batch of features in one layer by picking a feature template from a
 * WinExplorer grid. The constructor stores the layer, kind and features, fills the altitude-mode
 * combo for the kind and preselects the mode the features share. Selected calls LoadData, which
 * lists an "初始样式" entry first, followed by the stored templates of the same type and kind.
 * Focusing a row applies its style to every feature at once, or calls Recover on them for the
 * initial entry. BtnOk only writes attachment files, because styles are already applied on focus,
 * while BtnCancel calls Recover on every feature.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Marker;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polygon;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polyline;
using DalnoLin.Feature.Class.TemplateStyle;
using DevExpress.XtraGrid.Views.Base;
using System.IO;

namespace DalnoLin.Feature.UserControl.AdvanceStyle
{
    public partial class CtrlTemplateFeaturesStyle : DevExpress.XtraEditors.XtraUserControl, IBatchFeaturesUc
    {
        private GSOFeatureLayer _layer;
        private string _kind;
        private TemplateType _templateType;
        private List<FeatureInfo> _fsInfo;
        private List<FeatureTemplate> templates = new List<FeatureTemplate>();
        /// <summary>
        /// Stays null while the initial entry is focused, so BtnOk saves nothing in that case.
        /// </summary>
        private FeatureTemplate _selectedTemp = null;//当前已选择的模板
        /// <summary>
        /// The synthetic initial-style entry built by LoadData; its Id marks the "restore" row in
        /// the focus handler.
        /// </summary>
        private FeatureTemplate template = null;
        private IBacthManager _bacthManager;

        public CtrlTemplateFeaturesStyle(TemplateType templateType, string kind, List<FeatureInfo> fsInfo, GSOFeatureLayer layer)
        {
            _layer = layer;
            _kind = kind;
            _templateType = templateType;
            _fsInfo = fsInfo;
            InitializeComponent();

            winExplorerView.OptionsBehavior.EnableSmoothScrolling = false;
            winExplorerView.OptionsView.ShowExpandCollapseButtons = true;
            winExplorerView.CustomDrawGroupItem += WinExplorerView_CustomDrawGroupItem;

            // The kind "动态线" gets only one altitude choice and no change handler, so the combo
            // cannot alter those features.
            LoadcbxAltitudeModeItem(_kind);
            if (kind != "动态线")
            {
                SetAltSelected();
                cbxAltitudeMode.SelectedIndexChanged += cbxAltitudeMode_SelectedIndexChanged;
            }
        }

        /// <summary>
        /// 根据不同的类型加载不同的高度模式
        /// </summary>
        /// <param name="kind"></param>
        private void LoadcbxAltitudeModeItem(string kind)
        {
            if (kind == "立面" || kind == "体")
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[] { "海拔高度", "相对地表", "紧贴地表" });
            }
            else if (kind == "动态线")
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[] { "海拔高度" });
            }
            else
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[] { "海拔高度", "相对地表", "紧贴地表", "依附模型" });
            }
        }

        private void SetAltSelected()
        {
            // Groups the features by altitude mode and selects a combo item only when exactly one
            // mode exists. With mixed modes or an empty list the current selection is kept.
            var tp = _fsInfo.GroupBy(fs => fs.Feature.Geometry.AltitudeMode)
                .Select(fsgroup => new { AltitudeMode = fsgroup.Key })?.ToList();
            if (tp != null && tp.Count == 1)
            {
                var altitudeMode = tp.FirstOrDefault()?.AltitudeMode;

                var altModeValue = altitudeMode.HasValue ? altitudeMode.Value.ToDescription() : null;

                if (!string.IsNullOrEmpty(altModeValue))
                {
                    cbxAltitudeMode.SelectedItem = altModeValue;
                }
            }
        }


        private void WinExplorerView_CustomDrawGroupItem(object sender, DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewCustomDrawGroupItemEventArgs e)
        {
            // Grid groups are keyed on Index, so each group header is redrawn to show the Kind of
            // the first template whose Index matches the header text.
            if (templates.Exists(o => o.Index == e.DisplayText))
            {
                var tp = templates.Where(o => o.Index == e.DisplayText).FirstOrDefault();
                if (tp != null)
                {
                    e.DisplayText = tp.Kind;
                }
            }
        }

        private void CtrlTemplateFeaturesStyle_Load(object sender, EventArgs e)
        {
            // The focus handler is attached here rather than in the constructor, so row focus
            // changes during construction apply no style.
            gridControl1.DataSource = templates;
            winExplorerView.FocusedRowObjectChanged += WinExplorerView_FocusedRowObjectChanged;
        }

        public void LoadData()
        {
            //先清除当前对象
            templates.Clear();
            // _fsInfo must hold at least one item; otherwise FirstOrDefault returns null and this
            // line throws. The clone carries the first feature's current style, and its
            // description records _kind so the entry reports that kind.
            var feature = _fsInfo.FirstOrDefault().Feature.Clone();
            feature.Name = "初始样式";
            feature.Description = JsonHelp.ObjectToJson(new FeatureTemplateDescription() { Kind = _kind });
            template = new FeatureTemplate(feature);
            // The "A-" prefix sets where this entry's group falls in the ascending sort on Index.
            template.Index = "A-" + template.Kind ;
            template.ImageIcon = FeatureTemplateManager.GetOriginalIcon(_kind);
            templates.Insert(0, template);
            //再加载当前对象
            var dbTemplates = FeatureTemplateManager.GetAllFeatureTemplate(_templateType, _kind);
            templates.AddRange(dbTemplates);
            gridControl1.RefreshDataSource();
            // Focusing row 0 raises FocusedRowObjectChanged, so the first listed template's style
            // is applied at once if Load has already attached the handler.
            if (winExplorerView.RowCount > 0) winExplorerView.FocusedRowHandle = 0;
        }

        private void WinExplorerView_FocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            if (e.RowHandle < 0) return;
            var cureentTemp = e.Row as FeatureTemplate;
            if (cureentTemp != null)
            {
                // Matching the initial entry restores the features instead of applying a template.
                if (cureentTemp.Id == template.Id)
                {
                    //还原要素样式
                    _selectedTemp = null;
                    _fsInfo.ForEach(item => { item.Recover(); });
                    LoadcbxAltitudeModeItem(_kind);
                    SetAltSelected();
                    if (_kind == "标签" || _kind == "点" || _kind == "面")
                        _layer.RebuildRenderers();
                }
                else
                {
                    //根据选择的模板去重新设置要素的样式
                    _selectedTemp = cureentTemp;
                    // Setting SelectedItem raises cbxAltitudeMode_SelectedIndexChanged, which
                    // writes the template's altitude mode to every feature before the style itself
                    // is applied.
                    if (!cbxAltitudeMode.SelectedItem.Equals(cureentTemp.AltitudeMode.ToDescription()) && _kind != "动态线")
                        cbxAltitudeMode.SelectedItem = cureentTemp.AltitudeMode.ToDescription();

                    // Picks the batch manager for the template's kind and reuses the current one
                    // when the kind is unchanged.
                    GetStyleManagerByKind(cureentTemp.Kind);
                    _bacthManager.ChangeFeatureStyleToThis(_fsInfo, cureentTemp);
                    if (cureentTemp.Feature.Geometry.Type == EnumGeometryType.MultiPoint || cureentTemp.Feature.Geometry.Type == EnumGeometryType.MultiLineString)
                    {
                        _layer.RebuildRenderers();
                    }
                    // The item list is rebuilt for the template's kind, and the selection is then
                    // taken again from the features' altitude modes.
                    LoadcbxAltitudeModeItem(_selectedTemp.Kind);
                    SetAltSelected();
                }

                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
        }


        private void cbxAltitudeMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected text is converted back to an altitude mode and assigned to every
            // feature geometry, so the change is not tied to any template.
            var selectedAlt = (cbxAltitudeMode.EditValue.ToString()).ToAltitudeMode();
            _fsInfo.ForEach(item =>
            {
                item.Feature.Geometry.AltitudeMode = selectedAlt;
            });
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void GetStyleManagerByKind(string kind)
        {
            // A kind outside the seven cases below leaves _bacthManager as it was, possibly null.
            if (_bacthManager != null && _bacthManager.Kind == kind) return;

            switch (kind)
            {
                case "标签":
                    _bacthManager = new BatchLableManager();
                    break;
                case "点":
                    _bacthManager = new BatchMarkManager();
                    break;
                case "线":
                    _bacthManager = new BatchPolyLineManager();
                    break;
                case "动态线":
                    _bacthManager = new BatchDynamicPolineManager();
                    break;
                case "面":
                    _bacthManager = new BatchPolygonManager();
                    break;
                case "立面":
                    _bacthManager = new BatchStretchPolyLineManager();
                    break;
                case "体":
                    _bacthManager = new BatchStretchPolygonManager();
                    break;
            }
        }
       
        public void BtnCancel()
        {
            foreach (var item in _fsInfo)
            {
                item.Recover();
            }
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        public void BtnOk()
        {
            //保存模板信息到文件
            if (_bacthManager != null && _selectedTemp != null)
            {
                // KMZ layers get no attachment folder. For other layers a folder named after the
                // file plus "_Resc" is used beside the layer file, so a layer named dir\roads.lgd
                // gives dir\roads_Resc, created if it is absent.
                if (!Path.GetExtension(_layer.Name).ToLower().Equals(".kmz"))
                {
                    var basePath = $@"{Path.Combine(Path.GetDirectoryName(_layer.Name), Path.GetFileNameWithoutExtension(_layer.Name) + "_Resc")}";
                    if(!Directory.Exists(basePath))
                    {
                        Directory.CreateDirectory(basePath);
                    }
                    _bacthManager.SaveFeatureAttachmentFile(basePath, _fsInfo, _selectedTemp);
                }
            }
        }

        /// <summary>
        /// 作为主Ctrl界面显示
        /// </summary>
        public void Selected()
        {
            // Rebuilds the template list each time the control becomes the main control,
            // discarding entries from earlier loads.
            LoadData();
        }

        /// <summary>
        /// 从主界面Ctrl上取下
        /// </summary>
        public void UnSelected()
        {
        }

    }

}
