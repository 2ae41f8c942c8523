/*
 * Shows the instructions and settings for one of three globe analyses: view envelope, viewshed or
 * point-to-point visibility. The EnumViewType passed to the constructor picks which one. On load
 * the form shows only the matching instruction list and sets the shared globe's Action, so the
 * next clicks on the globe run that analysis. The height box writes CenterHeight for the envelope
 * and viewshed analyses, and the redraw button sets the same Action again. Closing hands the globe
 * back to PickObject and asks whether to clear the analyses already drawn.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using GarneVex.CommonTools;
using GeoScene.Globe;
using GeoScene.Data;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormViewAnalysis : XtraFormBase
    {
        /// <summary>
        /// Set once by the constructor. Every handler below switches on it, so one form class
        /// serves all three analyses.
        /// </summary>
        private EnumViewType curViewtype;

        public FormViewAnalysis(EnumViewType viewType)
        {
            InitializeComponent();
            curViewtype = viewType;
        }

        private void FormRadarAnalysis_Load(object sender, EventArgs e)
        {
            // Scales the fixed client size by the screen scale factor; for example, k = 1.5 gives
            // 562 × 312 pixels. The size is set here instead of in the designer, whose 839 × 310
            // layout holds all three lists side by side.
            float k = WinFormCommonHelper.GetComputerScreenScale();
            this.Size = new System.Drawing.Size((int)(375 * k), (int)(208 * k));
            switch (curViewtype)
            {
                case EnumViewType.ViewEnvelope:
                    lstViewshedAnalysis.Visible = false;
                    lstVisbilityAnalysis.Visible = false;
                    lstRadarAnalysis.Visible = true;
                    // Each visible list is moved to the top-left slot, because the designer places
                    // the viewshed and visibility lists further right.
                    lstRadarAnalysis.Location = new System.Drawing.Point(12, 3);
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.ViewEnvelopeAnalysis;
                    break;
                case EnumViewType.Viewshed:
                    lstRadarAnalysis.Visible = false;
                    lstVisbilityAnalysis.Visible = false;
                    lstViewshedAnalysis.Visible = true;
                    lstViewshedAnalysis.Location = new System.Drawing.Point(12, 3);
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.ViewshedAnalysis;
                    break;
                case EnumViewType.Visibility:
                    lstRadarAnalysis.Visible = false;
                    lstViewshedAnalysis.Visible = false;
                    lstVisbilityAnalysis.Visible = true;
                    // Visibility uses no view height, so its list sits a little lower and the
                    // height label, box and unit are hidden.
                    lstVisbilityAnalysis.Location = new System.Drawing.Point(12, 22);
                    labelControl1.Visible = false;
                    labelControl2.Visible = false;
                    txtViewHeight.Visible = false;
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.VisibilityAnalysis;
                    break;
                default:
                    break;
            }           
        }

        /// <summary>
        /// Applies the new height at once, but only to the envelope or viewshed analysis; for
        /// visibility it does nothing.
        /// </summary>
        private void txtViewHeight_EditValueChanged(object sender, EventArgs e)
        {
            switch (curViewtype)
            {
                case EnumViewType.ViewEnvelope:
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.ViewEnvelopeAnalysis.CenterHeight = Double.Parse(txtViewHeight.Text);
                    break;
                case EnumViewType.Viewshed:
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.ViewshedAnalysis.CenterHeight = Double.Parse(txtViewHeight.Text);
                    break;
                default:
                    break;
            }
        }
        private void FormViewAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Resets the globe to picking before the prompt appears, so analysis clicks stop
            // whatever the answer is.
            DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.PickObject;
            XtraMessageBoxArgs args = new XtraMessageBoxArgs();
            args.Caption = "提示";
            args.Text = "是否需要清除所有分析？";
            args.Buttons = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
            args.Showing += Args_Showing;
            args.Owner = this;
            DialogResult dialogResult = XtraMessageBox.Show(args);
            // The form closes either way, because e.Cancel is never set; OK only decides whether
            // the drawn results are removed.
            if (dialogResult == DialogResult.OK)
            {
                DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.ClearAnalysis();
            }
            
        }
        /// <summary>
        /// Relabels the stock OK and Cancel buttons as Clear and Don't Clear. It finds each one by
        /// the name of its DialogResult and widens it to 100 so the longer text fits.
        /// </summary>
        private void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            foreach (Control control in e.Form.Controls)
            {
                if (control is SimpleButton)
                {
                    SimpleButton simpleButton = control as SimpleButton;
                    simpleButton.Width = 100;
                    switch (simpleButton.DialogResult.ToString())
                    {
                        case "OK":
                            simpleButton.Text = "清除";
                            break;
                        case "Cancel":
                            simpleButton.Text = "不清除";
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the globe Action again so the user can draw another analysis of the same kind. The
        /// current box value is pushed again, so the new drawing uses it.
        /// </summary>
        private void btnDrawAgain_Click(object sender, EventArgs e)
        {
            switch (curViewtype)
            {
                case EnumViewType.ViewEnvelope:
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.ViewEnvelopeAnalysis;
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.ViewEnvelopeAnalysis.CenterHeight = Double.Parse(txtViewHeight.Text);
                    break;
                case EnumViewType.Viewshed:
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.ViewshedAnalysis;
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.ViewshedAnalysis.CenterHeight = Double.Parse(txtViewHeight.Text);
                    break;
                case EnumViewType.Visibility:
                    DalnoLin.Core.GarneVex.Instance.MainForm.GlobeControl.Globe.Action = EnumAction3D.VisibilityAnalysis;
                    break;
                default:
                    break;
            }
        }
    }
}
