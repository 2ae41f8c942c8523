/*
 * Shows feature templates as grouped tiles and applies the chosen template's style to every
 * feature in the shared _fsInfo list. The constructor builds a style editor for the features' kind
 * and hosts its quick style and effect panels. Selected calls LoadData, which puts a cloned "初始样式"
 * entry at the front of the list and adds the library templates, then hooks item clicks. Picking
 * that initial entry recovers each feature and clears the editor; picking any other template
 * copies its style and display distances onto each feature and reloads the editor from a clone.
 * The altitude combo and the label-overlap check box write straight into every feature's style, so
 * their handlers are detached while code sets these controls.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Classes;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.UserControl.AdvanceStyle
{
    /// <summary>
    /// 模板页
    /// </summary>
    public partial class CtrlTemplateFeaturesStyle : BaseUserCtl, IFeaturesUc
    {
        /// <summary>
        /// Feature kind text passed in. It picks the altitude items in LoadcbxAltitudeModeItem and
        /// goes to GetBaseFeatureStyleCtrlsByFt and to the initial entry's UserDefineInfo.
        /// </summary>
        private string _kind;
        /// <summary>
        /// Features being edited, shared by every handler. LoadData reads the first item, so the
        /// list is expected to hold at least one feature.
        /// </summary>
        private List<FeatureInfo> _fsInfo;
        /// <summary>
        /// Editor created once in the constructor; every selection handler either clears it or
        /// reloads it from a template.
        /// </summary>
        private BaseFeatureStyle _featureStyle;
        /// <summary>
        /// Set while SetAvoidanceSelected writes the check box, so CheckedChanged does not push
        /// that value back onto the features.
        /// </summary>
        private bool _suppressAvoidanceEvents;

        public BaseFeatureStyle FeatureStyle
        {
            get { return _featureStyle; }

        }
        /// <summary>
        /// 模板样式ctrl
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="fsInfo"></param>
        public CtrlTemplateFeaturesStyle(string kind, List<FeatureInfo> fsInfo)
        {
            _kind = kind;
            _fsInfo = fsInfo;
            InitializeComponent();
            winExplorerView.OptionsBehavior.EnableSmoothScrolling = false;
            winExplorerView.OptionsView.ShowExpandCollapseButtons = true;
            // Group headers would otherwise show the raw Index text, because IndexColumn is the
            // group column.
            winExplorerView.CustomDrawGroupItem += WinExplorerView_CustomDrawGroupItem;

            // The editor is built from the current Feature of each FeatureInfo.
            List<Feature> fts = _fsInfo.Select(o => o.CurFeature).ToList();
            _featureStyle = FeatureManager.GetBaseFeatureStyleCtrlsByFt(_kind, null, fts);
            if (_featureStyle != null)
            {
                // A panel the editor provides is docked to fill its host; a host with nothing to
                // show stays hidden.
                if (_featureStyle.QuickStylePnl != null)
                {
                    Control c = _featureStyle.QuickStylePnl as Control;
                    c.Dock = DockStyle.Fill;
                    panelStyle.Controls.Add(c);
                    panelStyle.Visible = true;
                }
                else
                {
                    panelStyle.Visible = false;
                }
                if (_featureStyle.QuickEffectPnl != null)
                {
                    Control c = _featureStyle.QuickEffectPnl as Control;
                    c.Dock = DockStyle.Fill;
                    panelEffect.Controls.Add(c);
                    panelEffect.Visible = true;
                }
                else
                {
                    panelEffect.Visible = false;
                }
            }
            //设置高度模式
            LoadcbxAltitudeModeItem(_kind);
            // The text is cleared before SelectedIndexChanged is wired, so this reset does not
            // write any altitude mode to the features.
            cbxAltitudeMode.Text = string.Empty;
            cbxAltitudeMode.SelectedIndexChanged += CbxAltitudeMode_SelectedIndexChanged;

            // Wired last so that no value set during construction reaches the features.
            checkEditLabelAvoidance.CheckedChanged += CheckEditLabelAvoidance_CheckedChanged;
        }
        /// <summary>
        /// 加载高度类型的combox
        /// </summary>
        /// <param name="kind"></param>
        private void LoadcbxAltitudeModeItem(string kind)
        {
            // Only the "点" and "标签" kinds get "相对地表", so item positions differ by kind; the
            // handlers work with the item text, not the index.
            if (kind == "点" || kind == "标签")
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[]
                {
                    "海拔高度",
                    "相对地表",
                    "紧贴地表",
                    "依附模型"
                });
            }
            else
            {
                cbxAltitudeMode.Properties.Items.Clear();
                cbxAltitudeMode.Properties.Items.AddRange(new object[]
                {
                    "海拔高度",
                    "紧贴地表",
                    "依附模型"
                });
            }
        }
        /// <summary>
        /// 是否允许标签重叠
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckEditLabelAvoidance_CheckedChanged(object? sender, EventArgs e)
        {
            if (_suppressAvoidanceEvents) return;
            // The caption means overlap is allowed, so the flag is inverted: checked gives
            // Avoidance = false, unchecked gives true.
            bool enabled = !checkEditLabelAvoidance.Checked;
            _fsInfo.ForEach(item =>
            {
                // Features without a style or label symbol are skipped.
                if (item.CurFeature.Style?.LabelSymbol != null) item.CurFeature.Style.LabelSymbol.Avoidance = enabled;
            });
        }
        /// <summary>
        /// 切换海拔高度模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbxAltitudeMode_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // The shown description is turned back into a HeightReference by ToAltitudeMode and
            // written to every feature's style.
            HeightReference selectedAlt = cbxAltitudeMode.EditValue.ToString().ToAltitudeMode();
            _fsInfo.ForEach(item => { item.CurFeature.Style.HeightReference = selectedAlt; });
        }
        /// <summary>
        /// 获取并显示选中的高度模式，如果不统一则取消选中效果
        /// </summary>
        private void SetAltSelected()
        {
            // One group per distinct HeightReference; exactly one group means all features share a
            // mode.
            var groups = _fsInfo.GroupBy(fs => fs.CurFeature.Style.HeightReference)
            .Select(fsgroup => new { AltitudeMode = fsgroup.Key })
            .ToList();
            if (groups != null && groups.Count == 1)
            {
                string? description = groups.FirstOrDefault()?.AltitudeMode.ToDescription();
                if (!string.IsNullOrEmpty(description))
                {
                    // With mixed modes nothing is selected here and the combo keeps its current
                    // state.
                    cbxAltitudeMode.SelectedItem = description;
                }
            }
        }
        /// <summary>
        /// 获取并显示标签重叠状态，如果不统一则取消选中效果
        /// </summary>
        private void SetAvoidanceSelected()
        {
            // A feature with no label symbol counts as Avoidance true. Example: one feature with
            // false and one with no symbol give keys {false, true}, count 2, and the check box is
            // left unchanged.
            List<bool> avoidanceStates = _fsInfo.Select(fs => new { fs, ls = fs.CurFeature.Style?.LabelSymbol })
                .GroupBy(g => g.ls?.Avoidance ?? true, g => g.fs)
                .Select(g => g.Key)
                .ToList();
            if (avoidanceStates != null && avoidanceStates.Count == 1)
            {
                _suppressAvoidanceEvents = true;
                try
                {
                    // Inverted in the same way as in CheckEditLabelAvoidance_CheckedChanged.
                    checkEditLabelAvoidance.Checked = !avoidanceStates[0];
                }
                finally
                {
                    _suppressAvoidanceEvents = false;
                }
            }
        }
        /// <summary>
        /// 需要移除焦点时
        /// </summary>
        public void FocusInvalidRow()
        {
            // Removes focus from all rows so no template looks chosen.
            winExplorerView.FocusInvalidRow();
        }
        /// <summary>
        /// DrawGroup分组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinExplorerView_CustomDrawGroupItem(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e)
        {
            // The header text is the Index of a group; the first template with that Index picks a
            // title from its FtKind, falling back to Kind plus "模板".
            if (templates.Exists(o => o.Index == e.DisplayText))
            {
                FeatureTemplate? ft = templates.Where(o => o.Index == e.DisplayText).FirstOrDefault();
                if (ft != null)
                {
                    if (ft.FtKind.Equals(FeatureKind.PointDynamics))
                        e.DisplayText = "动态点模板";
                    else if (ft.FtKind.Equals(FeatureKind.PointParticleEffects))
                        e.DisplayText = "粒子模板";
                    else if (ft.FtKind.Equals(FeatureKind.PolygonDynamics))
                        e.DisplayText = "动态面模板";
                    else if (ft.FtKind.Equals(FeatureKind.PolylineDynamics))
                        e.DisplayText = "动态线模板";
                    else e.DisplayText = ft.Kind + "模板";
                }
            }
        }
        /// <summary>
        /// Grid data source. LoadData clears and refills this same instance, so the binding made in
        /// Load stays valid.
        /// </summary>
        List<FeatureTemplate> templates = new List<FeatureTemplate>();
        /// <summary>
        /// 加载是gridctrol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlTemplateFeaturesStyle_Load(object? sender, EventArgs e)
        {
            // Focus goes to the first row in the view's sorted order.
            gridControl1.DataSource = templates;

            var fr = winExplorerView.GetRowHandle(0);
            winExplorerView.FocusedRowHandle = fr;

            // Panels reread their values after the grid is bound.
            _featureStyle.QuickStylePnl?.RefreshCtrlValue();
            _featureStyle.QuickEffectPnl?.RefreshCtrlValue();
        }
        /// <summary>
        /// Initial-style entry from the last LoadData; handlers compare template Ids with it to
        /// recognise a pick of that entry.
        /// </summary>
        FeatureTemplate? template = null;
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            templates.Clear();
            // A clone, so renaming it and saving user data leave the edited feature untouched.
            Feature ft = _fsInfo.FirstOrDefault().CurFeature.Clone();
            ft.Name = "初始样式";
            UserDefineInfo userDefine = new UserDefineInfo();
            userDefine.FeatureKind = _kind;
            // Stores _kind on the clone before FeatureTemplate is built from it.
            ft.SaveUserDefineInfo(userDefine);
            template = new FeatureTemplate(ft);
            // Index is both the sort and the group key. Example: a static point of kind "点" gets
            // "A-点模板", and CustomDrawGroupItem shows the matching title for it.
            if (template.Kind.Equals("点"))
            {
                if (template.FtKind == FeatureKind.PointStaticState)
                {
                    template.Index = "A-" + template.Kind + "模板";
                }
                else if (template.FtKind == FeatureKind.PointDynamics)
                {
                    template.Index = "A-动态点模板";
                }
                else if (template.FtKind == FeatureKind.PointParticleEffects)
                {
                    template.Index = "A-粒子模板";
                }
            }
            else if (template.Kind.Equals("面") || template.Kind.Equals("水面"))
            {
                if (template.FtKind == FeatureKind.PolygonDynamics)
                {
                    template.Index = "A-动态面模板";
                }
                else
                    template.Index = "A-" + template.Kind + "模板";
            }
            else if (template.Kind.Equals("线") || template.Kind.Equals("动态线"))
            {
                if (template.FtKind == FeatureKind.PolylineDynamics)
                {
                    template.Index = "A-动态线模板";
                }
                else
                    template.Index = "A-" + template.Kind + "模板";
            }
            else
                template.Index = "A-" + template.Kind + "模板";
            // The initial entry uses the kind's original icon.
            template.ImageIcon = FeatureTemplateManager.GetOriginalIcon(_kind);
            // Inserted at position 0 so it comes before the library templates in the list.
            templates.Insert(0, template);
            // Library templates are filtered by the clone's geometry type, Kind and FtKind.
            List<FeatureTemplate> templates1 = FeatureTemplateManager.GetAllFeatureTemplate(ft.Geometry.Type, template.Kind, template.FtKind);
            templates.AddRange(templates1);

            gridControl1.RefreshDataSource();

            // Focusing row 0 can raise FocusedRowObjectChanged, which applies that row to the
            // features.
            if (winExplorerView.RowCount > 0) winExplorerView.FocusedRowHandle = 0;

        }
        /// <summary>
        /// 当需要更改 FocusedRowHandle 时，触发。
        /// 选中者重新编辑并触发数值改变的相关事件触发;选中者重新应用样式，并触发数值改变的相关事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinExplorerView_FocusedRowObjectChanged(object? sender, FocusedRowObjectChangedEventArgs e)
        {
            // Negative handles, such as group rows or the state after FocusInvalidRow, are
            // ignored.
            if (e.RowHandle < 0) return;
            FeatureTemplate? ft = e.Row as FeatureTemplate;
            if (ft != null)
            {
                // Records the pick with the template name through BuriedMgr, guarded by
                // CatchBuriedException.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>() { { "templateName", ft.Name } });
                });
                // The initial entry means undo: each feature is recovered and the editor emptied.
                if (ft.Id == template.Id)
                {
                    _fsInfo.ForEach(item =>
                    {
                        item.Recover();
                    });
                    _featureStyle.SetValueNull();
                    _featureStyle.Clear();
                }
                else
                {
                    ChangeFeatureStyleToThis(_fsInfo, ft);
                    // The editor receives a clone so its edits don't write into the template
                    // itself.
                    _featureStyle.InitData(ft.CurFeature.Clone());
                }
                // Panels reread the editor's values after either branch.
                _featureStyle.QuickEffectPnl?.RefreshCtrlValue();
                _featureStyle.QuickStylePnl?.RefreshCtrlValue();
            }
        }
        /// <summary>
        /// 当单击数据源记录中的按钮图像元素时，触发。
        /// 选中者重新编辑并触发数值改变的相关事件触发;选中者重新应用样式，并触发数值改变的相关事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WinExplorerView_ItemClick(object? sender, WinExplorerViewItemClickEventArgs e)
        {
            // The template is looked up by the clicked item's row handle.
            FeatureTemplate? ft = winExplorerView.GetRow(e.ItemInfo.Row.RowHandle) as FeatureTemplate;
            if (ft != null)
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>() { { "templateName", ft.Name } });
                });
                // Detached so setting the combo text and check box below does not rerun the
                // handlers and rewrite every feature.
                this.cbxAltitudeMode.SelectedIndexChanged -= this.CbxAltitudeMode_SelectedIndexChanged;
                checkEditLabelAvoidance.CheckedChanged -= CheckEditLabelAvoidance_CheckedChanged;
                if (ft.Id == template.Id)//再次选择，已选中的样式，视为取消选择
                {
                    _fsInfo.ForEach(item =>
                    {
                        item.Recover();
                    });
                    _featureStyle.SetValueNull();
                    _featureStyle.Clear();
                    cbxAltitudeMode.Text = string.Empty;
                    // Checked is the state shown when a template has no label symbol, the same
                    // default used in the else branch.
                    checkEditLabelAvoidance.Checked = true;
                }
                else
                {
                    ChangeFeatureStyleToThis(_fsInfo, ft);
                    // The combo then shows the template's mode description and the check box
                    // mirrors its label Avoidance, with a missing symbol counting as true, so
                    // unchecked.
                    _featureStyle.InitData(ft.CurFeature.Clone());
                    //设置高度模式
                    cbxAltitudeMode.Text = ft.AltitudeMode.ToDescription();
                    //设置标签重叠选项
                    checkEditLabelAvoidance.Checked = !(ft.CurFeature.Style?.LabelSymbol?.Avoidance ?? true);
                }
                // Reattached only after both controls hold their new values.
                this.cbxAltitudeMode.SelectedIndexChanged += this.CbxAltitudeMode_SelectedIndexChanged;
                checkEditLabelAvoidance.CheckedChanged += CheckEditLabelAvoidance_CheckedChanged;
                _featureStyle.QuickEffectPnl?.RefreshCtrlValue();
                _featureStyle.QuickStylePnl?.RefreshCtrlValue();
            }
        }
        /// <summary>
        /// 设置样式为所选的模板
        /// </summary>
        /// <param name="fsInfo"></param>
        /// <param name="ft"></param>
        private void ChangeFeatureStyleToThis(List<FeatureInfo> fsInfo, FeatureTemplate ft)
        {
            // Each feature gets its own clone of the template style, so a later edit to one does
            // not reach the others or the template.
            foreach (FeatureInfo item in fsInfo)
            {
                Style style = ft.Style.Clone();
                item.CurFeature.Style = style;
                // Display distances are copied on both the feature and its geometry.
                item.CurFeature.MaxDisplayDistance = ft.CurFeature.MaxDisplayDistance;
                item.CurFeature.MinDisplayDistance = ft.CurFeature.MinDisplayDistance;
                item.CurFeature.Geometry.MaxDisplayDistance = ft.CurFeature.Geometry.MaxDisplayDistance;
                item.CurFeature.Geometry.MinDisplayDistance = ft.CurFeature.Geometry.MinDisplayDistance;
                // The feature's stored kind is set to the template's Kind and saved.
                var userDefine = item.CurFeature.GetUserDefineInfo();
                userDefine.FeatureKind = ft.Kind;
                userDefine.Save();
            }
        }
        /// <summary>
        /// 取消放弃修改的内容
        /// </summary>
        public void BtnCancel()
        {
            // Each feature is recovered, discarding every change made on this page.
            foreach (FeatureInfo item in _fsInfo)
            {
                item.Recover();
            }
        }
        /// <summary>
        /// 确认修改的内容
        /// </summary>
        public void BtnOk()
        {

        }

        /// <summary>
        /// 被选中时
        /// </summary>
        public void Selected()
        {
            // Templates are rebuilt from the current first feature each time the page is selected.
            LoadData();
            // Removing before adding keeps a single ItemClick subscription across repeated
            // Selected calls.
            winExplorerView.ItemClick -= WinExplorerView_ItemClick;
            winExplorerView.ItemClick += WinExplorerView_ItemClick;
        }
        /// <summary>
        /// 取消选中时
        /// </summary>
        public void UnSelected()
        {
            // Clicks are ignored while the page is not selected; focus changes are still handled.
            winExplorerView.ItemClick -= WinExplorerView_ItemClick;
        }
        #region IFeaturesUc
        /// <summary>
        /// Nothing is done with the manager here.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
        }

        /// <summary>
        /// This page has no input to reject.
        /// </summary>
        public bool GetValidate()
        {
            return true;
        }
        #endregion



    }
}
