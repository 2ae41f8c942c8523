// Program D's template style page of one feature (missing from the tree): written from its caller, FrmFeatureSettings,
// after the layer-wide twin CtrlTemplateFeaturesStyle and program G's GarneVex.Features.UserControl.AdvanceStyle.CtrlTemplateStyle.
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Marker;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polygon;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polyline;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.UserControl.AdvanceStyle
{
    /// <summary>
    /// The templates of the feature's kind, headed by its own look ("初始样式"), above the kind's quick style panel.
    /// Choosing a template gives the feature that template's style, label style, extrusion and altitude mode;
    /// choosing the first entry puts the feature's own look back.
    /// </summary>
    public class CtrlTemplateStyle : UCBase
    {
        private readonly BaseGeometryStyleManager _manager;
        private readonly GSOLayer _layer;
        private readonly Action _templateChanged;
        private readonly List<FeatureTemplate> templates = new List<FeatureTemplate>();
        private FeatureTemplate template;
        private FeatureInfo featureInfo;
        private IBacthManager bacthManager;

        private GridControl gridControl;
        private WinExplorerView winExplorerView;
        private PanelControl panelQuickStyleSetting;

        public CtrlTemplateStyle(BaseGeometryStyleManager manager, GSOLayer layer, Action templateChanged)
        {
            _manager = manager;
            _layer = layer;
            _templateChanged = templateChanged;
            InitializeComponent();
            Load += CtrlTemplateStyle_Load;
        }

        private void InitializeComponent()
        {
            gridControl = new GridControl();
            winExplorerView = new WinExplorerView();
            panelQuickStyleSetting = new PanelControl();
            var titleColumn = new GridColumn { FieldName = "Name", Name = "titleColumn", Visible = true, VisibleIndex = 0 };
            var imgColumn = new GridColumn { FieldName = "ImageIcon", Name = "imgColumn", Visible = true, VisibleIndex = 0 };
            var indexColumn = new GridColumn { FieldName = "Index", Name = "IndexColumn", Visible = true, VisibleIndex = 1 };
            SuspendLayout();

            gridControl.Dock = DockStyle.Fill;
            gridControl.MainView = winExplorerView;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { winExplorerView });

            winExplorerView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            winExplorerView.Columns.AddRange(new[] { titleColumn, imgColumn, indexColumn });
            winExplorerView.ColumnSet.GroupColumn = indexColumn;
            winExplorerView.ColumnSet.LargeImageColumn = imgColumn;
            winExplorerView.ColumnSet.MediumImageColumn = imgColumn;
            winExplorerView.ColumnSet.TextColumn = titleColumn;
            winExplorerView.GridControl = gridControl;
            winExplorerView.GroupCount = 1;
            winExplorerView.OptionsView.Style = WinExplorerViewStyle.Large;
            winExplorerView.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(60, 40);
            winExplorerView.OptionsView.ShowExpandCollapseButtons = true;
            winExplorerView.OptionsBehavior.EnableSmoothScrolling = false;
            winExplorerView.SortInfo.AddRange(new[] { new GridColumnSortInfo(indexColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            winExplorerView.CustomDrawGroupItem += WinExplorerView_CustomDrawGroupItem;
            winExplorerView.FocusedRowObjectChanged += WinExplorerView_FocusedRowObjectChanged;

            panelQuickStyleSetting.Dock = DockStyle.Bottom;
            panelQuickStyleSetting.Height = 180;
            panelQuickStyleSetting.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

            Controls.Add(gridControl);
            Controls.Add(panelQuickStyleSetting);
            Name = "CtrlTemplateStyle";
            Size = new System.Drawing.Size(398, 420);
            ResumeLayout(false);
        }

        private void CtrlTemplateStyle_Load(object sender, EventArgs e)
        {
            if (_manager == null)
                return;
            GSOFeature feature = _manager.CurGSOFeature;
            string kind = _manager.CurrentTypeName;

            // The feature's own look, kept so that choosing it undoes any template.
            featureInfo = new FeatureInfo(feature);
            var own = feature.Clone();
            own.Name = "初始样式";
            own.Description = JsonHelp.ObjectToJson(new FeatureTemplateDescription() { Kind = kind, TemplateType = _manager.templateStyleType });
            template = new FeatureTemplate(own);
            // "A-" sorts the own look ahead of the template groups; the group caption shows the kind instead.
            template.Index = "A-" + kind;
            template.ImageIcon = FeatureTemplateManager.GetOriginalIcon(kind);

            LoadData();
            gridControl.DataSource = templates;
            AddPanelQuickStyleSetting(feature, kind);
        }

        private void LoadData()
        {
            templates.Clear();
            templates.Add(template);
            templates.AddRange(FeatureTemplateManager.GetAllFeatureTemplate(_manager.templateStyleType, template.Kind));
            winExplorerView.FocusInvalidRow();
            gridControl.RefreshDataSource();
        }

        private void AddPanelQuickStyleSetting(GSOFeature feature, string kind)
        {
            panelQuickStyleSetting.Controls.Clear();
            _manager.SetQuickSettingPnl(feature, kind);
            var settingCtrl = _manager.QuickStyleSettingPnl;
            if (settingCtrl != null)
            {
                settingCtrl.Dock = DockStyle.Fill;
                panelQuickStyleSetting.Controls.Add(settingCtrl);
            }
            else
            {
                panelQuickStyleSetting.Visible = false;
            }
        }

        private void WinExplorerView_CustomDrawGroupItem(object sender, WinExplorerViewCustomDrawGroupItemEventArgs e)
        {
            var tp = templates.FirstOrDefault(o => o.Index == e.DisplayText);
            if (tp != null)
            {
                e.DisplayText = tp.Kind;
            }
        }

        private void WinExplorerView_FocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            if (e.RowHandle < 0 || !(e.Row is FeatureTemplate chosen))
                return;
            ApplyTemplate(chosen);
        }

        /// <summary>
        /// Gives the feature the chosen template's look (the first entry puts its own look back) and refreshes the
        /// quick style panel and the globe.
        /// </summary>
        public void ApplyTemplate(FeatureTemplate chosen)
        {
            if (chosen == null || featureInfo == null)
                return;
            if (chosen.Id == template.Id)
            {
                featureInfo.Recover();
            }
            else
            {
                bacthManager = GetBacthManagerByKind(chosen.Kind);
                bacthManager?.ChangeFeatureStyleToThis(new List<FeatureInfo> { featureInfo }, chosen);
            }
            _manager.UpdateQuickSettingPnl(_manager.CurGSOFeature.Geometry?.Style);
            GarneVex.Instance.MainForm?.GlobeControl?.Refresh();
            _templateChanged?.Invoke();
        }

        private IBacthManager GetBacthManagerByKind(string kind)
        {
            if (bacthManager != null && bacthManager.Kind == kind)
                return bacthManager;
            switch (kind)
            {
                case "标签":
                    return new BatchLableManager();
                case "点":
                    return new BatchMarkManager();
                case "线":
                    return new BatchPolyLineManager();
                case "动态线":
                    return new BatchDynamicPolineManager();
                case "面":
                    return new BatchPolygonManager();
                case "立面":
                    return new BatchStretchPolyLineManager();
                case "体":
                    return new BatchStretchPolygonManager();
            }
            return null;
        }

        /// <summary>
        /// Clears the focus, so that choosing the same template again counts as a new choice.
        /// </summary>
        public void SetFocusInvalidRow()
        {
            winExplorerView.FocusInvalidRow();
        }
    }
}
