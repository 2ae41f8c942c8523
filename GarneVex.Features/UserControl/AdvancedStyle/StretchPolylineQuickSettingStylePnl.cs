/*
 * Edits the extrusion of a polyline feature: one color, the height reference mode and the height
 * value. RefreshCtrlValue copies the feature's ExtrusionSymbol into the editors. Every editor
 * change then calls UpdateStyle, which rebuilds the body and tail symbols with the chosen color
 * and writes the mode and height back. The isInit flag is cleared while values are being loaded,
 * so loading does not trigger UpdateStyle.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Core.Classes;
using DalnoLin.Data;

namespace GarneVex.Features.UserControl.AdvancedStyle
{
    public partial class StretchPolylineQuickSettingStylePnl : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        /// <summary>
        /// Captured once in the constructor, so later changes to the manager's feature node are not
        /// seen here.
        /// </summary>
        private DalnoLin.Data.Feature curFeature = null;
        private BaseGeometryCtrls manager = null;
        public StretchPolylineQuickSettingStylePnl(BaseGeometryCtrls _manager)
        {
            InitializeComponent();
            this.curFeature = _manager.TxFtureNode.Fture;
            manager = _manager;
        }

        public void RefreshCtrlValue()
        {
            DalnoLin.Data.ExtrusionSymbol extrusionSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol;
            if (extrusionSymbol != null)
            {
                // Clearing isInit makes the handlers wired in the designer return early while the
                // editors are filled. When there is no extrusion symbol, nothing is loaded and the
                // flag is left as it was.
                isInit = false;
                PolygonSymbolStyle polygonstylepoly = new PolygonSymbolStyle(extrusionSymbol.BodySymbol as PolygonSymbol);

                this.colorFillPickEdit.EditValue = polygonstylepoly.FillColor;

                // The enum is shown as its description text, which has to match a combo item.
                // UpdateStyle turns the text back into the enum with ToExtrudeType, so the two
                // conversions must round-trip.
                cbxStretchMode.EditValue = extrusionSymbol.HeightReference.ToDescription();
                this.spinExtrudeValueEdit.Enabled = true;
                this.spinExtrudeValueEdit.Value =(decimal) extrusionSymbol.Height;
                isInit = true;
            }
            
        }


        internal void UpdateStyle()
        {
            Color fillColor = (Color)this.colorFillPickEdit.EditValue;


            DalnoLin.Data.ExtrusionSymbol extrusionSymbol = (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol;
            if (extrusionSymbol != null)
            {
                if (extrusionSymbol.BodySymbol != null)
                {
                    // The body and tail are each rebuilt through a style wrapper and assigned
                    // back, not edited in place. The tail line gets the same color as the body
                    // fill.
                    PolygonSymbolStyle polygonstylepoly = new PolygonSymbolStyle(extrusionSymbol.BodySymbol as PolygonSymbol);
                    polygonstylepoly.FillColor = fillColor;
                    extrusionSymbol.BodySymbol = polygonstylepoly.GetPolygonSymbol();
                }

                if (extrusionSymbol.TailSymbol != null)
                {
                    LineSymbolStyle linestylepoly = new LineSymbolStyle(extrusionSymbol.TailSymbol as LineSymbol);
                    linestylepoly.LineColor = fillColor;
                    extrusionSymbol.TailSymbol = linestylepoly.GetLineSymbol();
                }
                extrusionSymbol.HeightReference = this.cbxStretchMode.EditValue.ToString().ToExtrudeType();

                this.spinExtrudeValueEdit.Enabled = true;

                // The decimal spin value becomes the height in metres, as the label beside the
                // editor shows.
                extrusionSymbol.Height = (double)this.spinExtrudeValueEdit.Value;

            }
            (curFeature.Style as DalnoLin.Data.PolylineStyle).ExtrusionSymbol = extrusionSymbol;

        }

        /// <summary>
        /// Stays false until the first load finishes, so changes made before or during loading do
        /// not write to the style.
        /// </summary>
        private bool isInit = false;
        private void PntQuickSettingStylePnl_Load(object sender, EventArgs e)
        {
            isInit = false;
            RefreshCtrlValue();
            isInit = true;
        }

        private void btnSelectFillColor_Click(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            UpdateStyle();
        }

        private void colorPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            UpdateStyle();
        }

        private void cbxStretchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;

            UpdateStyle();
        }

       

        private void spinExtrudeValueEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (!isInit)
                return;
            UpdateStyle();
        }

        
    }
}
