/*
 * Shows the current feature's starting style plus the matching saved templates in a grouped
 * explorer grid, and copies a clicked template's style onto the manager's feature. Load builds the
 * starting template from a clone of the live feature, LoadData fills the shared templates list,
 * and the grid is bound to that same list instance. ItemClick writes the template's style and
 * display distances back to the feature, refreshes the manager's quick-style panels and then calls
 * the templateChanged callback. Selected and UnSelected attach and detach the template-list
 * listener, and RefreshManager swaps the manager and repeats the whole load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.Class.AdvanceStyle;
using DevExpress.XtraGrid.Views.Base;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.Features.UserControl.AdvanceStyle
{
    /// <summary>
    /// 模板样式设置控件
    /// </summary>
    public partial class CtrlTemplateStyle : DevExpress.XtraEditors.XtraUserControl, IFeaturesUc
    {
        /// <summary>
        /// Never assigned in the code shown here.
        /// </summary>
        private FeatureLayer _layer;
        private BaseGeometryCtrls _manager;
        /// <summary>
        /// Starting-style template built from a clone of the feature at load time; LoadData always
        /// puts it first in the list.
        /// </summary>
        FeatureTemplate template;
        /// <summary>
        /// The single list instance bound as the grid's DataSource; LoadData clears and refills it
        /// in place instead of replacing it.
        /// </summary>
        List<FeatureTemplate> templates = new List<FeatureTemplate>();
        /// <summary>
        /// Caller's callback, invoked with the manager after a clicked template has been applied.
        /// </summary>
        Action<BaseGeometryCtrls> templateChanged = null;
        /// <summary>
        /// 模板样式设置控件
        /// </summary>
        public CtrlTemplateStyle(BaseGeometryCtrls manager,Action<BaseGeometryCtrls>_templateChanged)
        {
            // Stored before InitializeComponent, which wires the Load handler that reads it; Load
            // does nothing while the manager is null.
            _manager = manager;
            InitializeComponent();
            // Set after InitializeComponent, so these values override anything the designer code
            // assigns to the view.
            this.winExplorerView.OptionsView.ShowExpandCollapseButtons = true;
            this.winExplorerView.OptionsBehavior.EnableSmoothScrolling = false;
            this.winExplorerView.CustomDrawGroupItem += WinExplorerView_CustomDrawGroupItem;
            this.winExplorerView.ItemClick += WinExplorerView_ItemClick;
            this.templateChanged = _templateChanged;
        }

        private void CtrlTemplateStyle_Load(object sender, EventArgs e)
        {
            if (this._manager != null)
            {
                // Cloned before any template is applied, so the "初始样式" entry is a snapshot kept
                // apart from the live feature that ItemClick later overwrites.
                var ft = this._manager.TxFtureNode.Fture.Clone();
                ft.Name = "初始样式";
                // First-time setup: when the live feature has no user-define info or its
                // FeatureKind is null, both the clone and the live feature get info with the same
                // kind but different Ids. After this, the FeatureKind lookups in ItemClick find a
                // value.
                if (FeatureMethEx.GetUserDefineInfo(_manager.TxFtureNode.Fture) == null|| FeatureMethEx.GetUserDefineInfo(_manager.TxFtureNode.Fture).FeatureKind == null)//是否是第一次设置要素样式
                {
                    var info = new GarneVex.Core.Scene.FeatureAnalysis.UserDefine.UserDefineInfo();
                    info.Id = Guid.NewGuid().ToString("N");
                    // The kind is derived from the clone together with the node's current
                    // FeatureType.
                    info.FeatureKind = FeatureMethEx.GetFeatureKind(ft,this._manager.TxFtureNode.FeatureType);
                    FeatureMethEx.SaveUserDefineInfo(ft, info);

                    var info2 = new GarneVex.Core.Scene.FeatureAnalysis.UserDefine.UserDefineInfo();
                    info2.FeatureKind = info.FeatureKind;
                    info2.Id = Guid.NewGuid().ToString("N");
                    FeatureMethEx.SaveUserDefineInfo(_manager.TxFtureNode.Fture, info2);
                }
                template = new FeatureTemplate(ft);
                // Index is the grid's group and sort key. For example, Kind "面" with FtKind
                // PolygonDynamics gives "A-动态面模板", and otherwise "A-面模板". A "点" template whose
                // FtKind matches none of the three point kinds is left with whatever Index the
                // template already had.
                if (template.Kind.Equals("点"))
                {
                    if (template.FtKind == FeatureKind.PointStaticState)
                    {
                        template.Index = "A-" + template.Kind + "模板";
                    }
                    else if (template.FtKind == FeatureKind.PointDynamics)
                    {
                        template.Index = "A-" + "动态点" + "模板";
                    }
                    else if (template.FtKind == FeatureKind.PointParticleEffects)
                    {
                        template.Index ="A-"+ "粒子" + "模板";
                    }
                }
                else if (template.Kind.Equals("面")||template.Kind.Equals("水面"))
                {
                    if (template.FtKind == FeatureKind.PolygonDynamics)
                    {
                        template.Index ="A-"+ "动态面" + "模板";
                    }
                    else template.Index = "A-" + template.Kind + "模板";
                }
                else if(template.Kind.Equals("线") || template.Kind.Equals("动态线"))
                {
                    if(template.FtKind == FeatureKind.PolylineDynamics)
                    {
                        template.Index = "A-"+"动态线" + "模板";
                    }
                    else template.Index = "A-" + template.Kind + "模板";
                }
                else
                    template.Index = "A-" + template.Kind + "模板";
                // The icon is looked up by Kind alone, so point sub-kinds share one icon.
                template.ImageIcon = FeatureTemplateManager.GetOriginalIcon(template.Kind);
                LoadData();
                // The DataSource is reassigned on every load, including calls through
                // RefreshManager.
                this.gridControl.DataSource = templates;
                // Converts list index 0, which is the starting template, into a row handle.
                // Focusing it does not raise ItemClick, so loading never changes the feature.
                int rowHandle = winExplorerView.GetRowHandle(0);
                this.winExplorerView.FocusedRowHandle = rowHandle;
                // Removing the handler before adding it keeps exactly one subscription when Load
                // runs again, for example through RefreshManager or after Selected.
                FeatureTemplateManager.CustomTemplateListChanged -= FeatureTemplateManager_CustomTemplateListChanged;
                FeatureTemplateManager.CustomTemplateListChanged += FeatureTemplateManager_CustomTemplateListChanged;
                AddPanelQuickStyleSetting();
            }
        }
        /// <summary>
        /// Hosts the manager's footer and setting panels inside this control. A host panel is
        /// hidden when the manager's object is not a Control. Both host panels are cleared first,
        /// so controls from a previous manager are removed.
        /// </summary>
        private void AddPanelQuickStyleSetting()
        {
            this.panelQuickStyleSetting.Controls.Clear();
            this.panelFoot.Controls.Clear();
            var footCtrl = (_manager.QuickStyleFootPnl) as Control;
            if (footCtrl != null)
            {

                footCtrl.Dock = DockStyle.Fill;
                this.panelFoot.Controls.Add(footCtrl);
                this.panelFoot.Visible = true;
            }
            else
            {
                {
                    this.panelFoot.Visible = false;
                }
            }
            var settingCtrl = (_manager.QuickStyleSettingPnl) as Control;
            if (settingCtrl != null)
            {
                settingCtrl.Dock = DockStyle.Fill;
                this.panelQuickStyleSetting.Controls.Add(settingCtrl);
                this.panelQuickStyleSetting.Visible = true;
            }
            else
            {
                this.panelQuickStyleSetting.Visible = false;
            }
            // Both panels are refreshed after hosting, so they show the feature's current values.
            this._manager.QuickStyleSettingPnl?.RefreshCtrlValue();
            this._manager.QuickStyleFootPnl?.RefreshCtrlValue();
        }
        private void FeatureTemplateManager_CustomTemplateListChanged(object sender, EventArgs e)
        {
            LoadData();
        }
        /// <summary>
        /// Rebuilds the list with the starting template first, followed by saved templates that
        /// match the feature's geometry type and the starting template's Kind and FtKind.
        /// </summary>
        private void LoadData()
        {
            this.templates.Clear();
            this.templates.Insert(0,this.template);
            var fType = this._manager.TxFtureNode.Fture.Geometry.Type;
            var temps = FeatureTemplateManager.GetAllFeatureTemplate(fType,this.template.Kind,this.template.FtKind);
            // Focus is cleared while the bound list is being refilled. Because the list keeps the
            // same instance, RefreshDataSource is what makes the grid show the new contents.
            this.winExplorerView.FocusInvalidRow();
            this.templates.AddRange(temps);
            this.gridControl.RefreshDataSource();
        }
        /// <summary>
        /// Replaces a group header's text when it equals some template's Index. FtKind is checked
        /// first and Kind is the fallback, so a header "A-动态点模板" whose template has PointDynamics
        /// shows "动态点模板", and a plain "线" template shows "线模板". Headers that match no template keep
        /// their text.
        /// </summary>
        private void WinExplorerView_CustomDrawGroupItem(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e)
        {
            if (this.templates.Exists(o => o.Index == e.DisplayText)) {
                var fT = this.templates.Where(o => o.Index == e.DisplayText).FirstOrDefault();
                if (fT != null)
                {
                    if (fT.FtKind.Equals(FeatureKind.PointDynamics))
                        e.DisplayText = "动态点模板";
                    else if (fT.FtKind.Equals(FeatureKind.PointParticleEffects))
                        e.DisplayText = "粒子模板";
                    else if (fT.FtKind.Equals(FeatureKind.PolygonDynamics))
                        e.DisplayText = "动态面模板";
                    else if(fT.FtKind.Equals(FeatureKind.PolylineDynamics))
                        e.DisplayText = "动态线模板";
                    else
                        e.DisplayText = fT.Kind + "模板";
                }
            }                       
        }
        /// <summary>
        /// 设置模板列表
        /// </summary>
        private void WinExplorerView_FocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            if (e.RowHandle <0)
            {
                return;
            }
            if (e.Row is FeatureTemplate ft)
            {               
                var style = ft.Style.Clone();
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>()
                    {
                        { "templateName",ft.Name }
                    });
                });
                this._manager.TxFtureNode.Fture.Style = style;
                this._manager.TxFtureNode.Fture.MaxDisplayDistance = ft.CurFeature.MaxDisplayDistance;
                this._manager.TxFtureNode.Fture.MinDisplayDistance = ft.CurFeature.MinDisplayDistance;
                if (!FeatureMethEx.GetUserDefineInfo(this._manager.TxFtureNode.Fture).FeatureKind.Equals(ft.Kind))
                {
                    this._manager.TxFtureNode.FeatureType = FeatureMethEx.GetTxFeatureTypeByKind(ft.Kind);
                }
                this._manager.QuickStyleSettingPnl?.RefreshCtrlValue();
                this._manager.QuickStyleFootPnl?.RefreshCtrlValue();
                templateChanged?.Invoke(_manager);
            }
        }
        /// <summary>
        /// Clicks that do not resolve to a FeatureTemplate row are ignored, so only template items
        /// change the feature.
        /// </summary>
        private void WinExplorerView_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            if (winExplorerView.GetRow(e.ItemInfo.Row.RowHandle) is FeatureTemplate ft)
            {
                // The feature gets a clone of the template's style rather than the template's own
                // style instance.
                var style = ft.Style.Clone();
                // Records the chosen template's name under event 5119. Nothing is recorded when
                // BuriedMgr is null, and the call is routed through CatchBuriedException.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>()
                    {
                        { "templateName",ft.Name }
                    });
                });
                this._manager.TxFtureNode.Fture.Style = style;
                this._manager.TxFtureNode.Fture.MaxDisplayDistance = ft.CurFeature.MaxDisplayDistance;
                this._manager.TxFtureNode.Fture.MinDisplayDistance = ft.CurFeature.MinDisplayDistance;
                // Geometry-level display distances are copied as well as the feature-level ones.
                this._manager.TxFtureNode.Fture.Geometry.MaxDisplayDistance = ft.CurFeature.Geometry.MaxDisplayDistance;
                this._manager.TxFtureNode.Fture.Geometry.MinDisplayDistance = ft.CurFeature.Geometry.MinDisplayDistance;
                // Relies on the user-define info created during Load. The node's FeatureType is
                // replaced only when the template's Kind differs from the stored FeatureKind.
                if (!FeatureMethEx.GetUserDefineInfo(this._manager.TxFtureNode.Fture).FeatureKind.Equals(ft.Kind))
                {
                    this._manager.TxFtureNode.FeatureType = FeatureMethEx.GetTxFeatureTypeByKind(ft.Kind);
                }
                this._manager.QuickStyleSettingPnl?.RefreshCtrlValue();
                this._manager.QuickStyleFootPnl?.RefreshCtrlValue();
                // The callback runs only after the feature has been updated and both panels
                // refreshed.
                templateChanged?.Invoke(_manager);
            }
        }
        public void SetFocusInvalidRow()
        {
            this.winExplorerView.FocusInvalidRow();
        }
        /// <summary>
        /// Re-subscribes without duplicating the handler, so the list keeps following template
        /// changes while this control is active.
        /// </summary>
        public void Selected()
        {           
            FeatureTemplateManager.CustomTemplateListChanged -= FeatureTemplateManager_CustomTemplateListChanged;
            FeatureTemplateManager.CustomTemplateListChanged += FeatureTemplateManager_CustomTemplateListChanged;
        }
        public void BtnCancel()
        {
        }
        public void BtnOk()
        {
        }
        /// <summary>
        /// Stops reloading the list on template changes until Selected or Load subscribes again.
        /// </summary>
        public void UnSelected()
        {
            FeatureTemplateManager.CustomTemplateListChanged -= FeatureTemplateManager_CustomTemplateListChanged;
        }
        /// <summary>
        /// Repeats the full load for the new manager: the starting template is rebuilt from the new
        /// feature, the list is reloaded and the panels are hosted again. The null arguments are
        /// safe because Load never reads sender or e.
        /// </summary>
        public void RefreshManager(BaseGeometryCtrls manager)
        {
            this._manager = manager;
            CtrlTemplateStyle_Load(null, null);
        }
        public bool GetValidate()
        {
            return true;
           
        }
    }
}
