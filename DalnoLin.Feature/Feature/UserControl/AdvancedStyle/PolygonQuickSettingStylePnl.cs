using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;
using GeoScene.Data;

namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    public partial class PolygonQuickSettingStylePnl :XtraUserControl, IQuickSettingStylePnl
    {
        /// <summary>
        /// Supplies the feature whose geometry style this panel reads and replaces; the constructor
        /// dereferences its feature and geometry, so neither may be null.
        /// </summary>
        BaseGeometryStyleManager _manager;
        #region 构造函数
        public PolygonQuickSettingStylePnl(BaseGeometryStyleManager manager)
        {
            InitializeComponent();
            _manager = manager;
            // A style-less geometry gets the globe's default polygon style, so the Load handler
            // has a style to show instead of leaving the pickers at Color.Empty.
            if (manager.CurGSOFeature.Geometry.Style == null)
            {
                manager.CurGSOFeature.Geometry.Style = GarneVex.Instance.MainForm.GlobeControl.Globe.DefaultPolygonStyle3D;
            }
        }
        bool isInit = false;
        #endregion
        #region 工具函数
        /// <summary>
        /// 用当前设置的样式更新控件的值
        /// </summary>
        public void RefreshCtrlValue(GSOStyle geometryStyle)
        {
            if (geometryStyle != null)
            {
                GSOSimplePolygonStyle3D geometryStyle1 = geometryStyle as GSOSimplePolygonStyle3D;
                if (geometryStyle1 != null)
                {
                    // Assigning EditValue raises EditValueChanged; clearing the flag first stops
                    // these loads from calling UpdateStyle and writing the half-set values back.
                    isInit = false;
                    colorFillPickEdit.EditValue = geometryStyle1.FillColor;
                    // A missing or non-line outline style gives null here, leaving the outline
                    // picker without a colour.
                    colorOutlinePickEdit.EditValue = (geometryStyle1.OutlineStyle as GSOSimpleLineStyle3D)?.LineColor;
                    isInit = true;
                }
            }
        }
        /// <summary>
        /// 保存颜色
        /// </summary>
        internal void UpdateStyle()
        {
            // Edits the current style in place when it is a polygon style; only another kind of
            // style is swapped for a fresh object.
            GSOSimplePolygonStyle3D newStyle = _manager.CurGSOFeature.Geometry.Style as GSOSimplePolygonStyle3D;
            if (newStyle == null)
            {
                newStyle = new GSOSimplePolygonStyle3D();
            }
            // The cast needs EditValue to hold a Color; a null picker value throws here.
            newStyle.FillColor = (Color)colorFillPickEdit.EditValue;
            // An outline style is created on demand; the colour is set when the outline is a line
            // style and the picker holds a colour.
            if (newStyle.OutlineStyle == null)
            {
                newStyle.OutlineStyle = new GSOSimpleLineStyle3D();
            }
            GSOSimpleLineStyle3D outlineStyle = newStyle.OutlineStyle as GSOSimpleLineStyle3D;
            if (outlineStyle != null && colorOutlinePickEdit.EditValue is Color)
            {
                outlineStyle.LineColor = (Color)colorOutlinePickEdit.EditValue;
            }
            // Reassigned even when edited in place, so the geometry holds the result in both
            // cases.
            _manager.CurGSOFeature.Geometry.Style = newStyle;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
        #endregion


        #region 控件事件
        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue(_manager.CurGSOFeature.Geometry.Style);
            isInit = true;
        }
        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            // Ignores events until Load has filled the controls from the feature.
            if (isInit == false) return;
            UpdateStyle();
        }
        private void colorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit == false) return;
            UpdateStyle();
        }
        #endregion

    }
}
