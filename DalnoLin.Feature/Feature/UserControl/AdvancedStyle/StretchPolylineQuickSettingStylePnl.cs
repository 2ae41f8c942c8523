/*
 * Quick-setting panel for an extruded polyline: it edits the colour, extrude mode and extrude
 * height of the feature's ExtrudeStyle. The constructor makes sure an extrude style exists,
 * RefreshCtrlValue copies that style into the editors, and UpdateStyle writes the editors back and
 * redraws the globe. The change handlers are wired in InitializeComponent, so each of them checks
 * isInit, which stays false until the editors hold the style's values.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DalnoLin.Feature.UserControl.AdvancedStyle.Point;
using DalnoLin.Feature.Class.FeatureStyleCtrlManager;

namespace DalnoLin.Feature.UserControl.AdvancedStyle
{
    public partial class StretchPolylineQuickSettingStylePnl : XtraUserControl, IQuickSettingStylePnl
    {
        private GSOFeature curFeature;
        private LabelControl labelControl1;
        private CustomColorPickEdit colorFillPickEdit;
        private SpinEdit spinExtrudeValueEdit;
        private LabelControl labelControl19;
        private LabelControl labelControl9;
        private LabelControl labelControl18;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStretchMode;

        /// <summary>
        /// False while code is filling the editors, so handlers that fire then do not call
        /// UpdateStyle. Starting as false also covers events raised inside InitializeComponent,
        /// before curFeature is set.
        /// </summary>
        private bool isInit = false;

        public StretchPolylineQuickSettingStylePnl(GSOFeature _feature)
        {
            InitializeComponent();

            curFeature = _feature;

            //初始化线面折叠样式
            if (curFeature.Geometry.ExtrudeStyle == null)
            {
                curFeature.Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchLineExtrudeStyle;
            }
        }

        public void RefreshCtrlValue(GSOStyle geometryStyle)
        {
            var exStyle = curFeature.Geometry.ExtrudeStyle;
            if (exStyle != null)
            {
                // Cleared first because setting EditValue and Value below raises the change
                // handlers.
                isInit = false;

                if (exStyle.BodyStyle != null)
                    colorFillPickEdit.EditValue = (exStyle.BodyStyle as GSOSimplePolygonStyle3D).FillColor;

                // The combo holds the text form of the extrude type, and UpdateStyle turns the
                // selected text back into the enum with ToExtrudeType.
                cbxStretchMode.EditValue = exStyle.ExtrudeType.ToDescription();
                // For ExtruTerrain the height spinner is disabled, and UpdateStyle applies the
                // same rule after each change.
                if (exStyle.ExtrudeType == EnumExtrudeType.ExtruTerrain)
                {
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
                spinExtrudeValueEdit.Value = (decimal)exStyle.ExtrudeValue;

                isInit = true;
            }
        }

        internal void UpdateStyle()
        {
            // One colour sets both the body fill below and the tail line colour.
            Color fillColor = (Color)colorFillPickEdit.EditValue;

            var exStyle = curFeature.Geometry.ExtrudeStyle;
            if (exStyle != null)
            {
                if (exStyle.BodyStyle != null)
                    (exStyle.BodyStyle as GSOSimplePolygonStyle3D).FillColor = fillColor;

                if (exStyle.TailStyle != null)
                    (exStyle.TailStyle as GSOSimpleLineStyle3D).LineColor = fillColor;

                exStyle.ExtrudeType = cbxStretchMode.EditValue.ToString().ToExtrudeType();
                if(exStyle.ExtrudeType == EnumExtrudeType.ExtruTerrain)
                {
                    spinExtrudeValueEdit.Enabled = false;
                }
                else
                {
                    spinExtrudeValueEdit.Enabled = true;
                }
                // The height is written even while the spinner is disabled, so the style gets the
                // spinner's last value.
                exStyle.ExtrudeValue = (double)spinExtrudeValueEdit.Value;
            }
            curFeature.Geometry.ExtrudeStyle = exStyle;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue(curFeature.Geometry.Style);
            isInit = true;
        }

        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            if (isInit)
                UpdateStyle();
        }

        private void colorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit)
                UpdateStyle();
        }

        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isInit)
                UpdateStyle();
        }

        private void spinExtrudeValueEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (isInit)
                UpdateStyle();
        }
    }
}
