/*
 * Sets the main globe's default label alignment, then opens a visibility analysis form, captioned
 * from the invoking control item, at the globe's bottom right.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Core;
using DalnoLin.BasePlugin.Forms;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.CtrlActions
{
    /// <summary>
    /// Opens the line-of-sight analysis panel on the main globe.
    /// </summary>
    [ActionAttr("通视分析", "通视分析")]
    class OnVisibilityAnalysisCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The alignment is set on the globe's shared default label style, not on the form, and
        /// nothing here restores it.
        /// </summary>
        public override void Run(params object[] data)
        {
            ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.DefaultLabelStyle.TextStyle.Alignment = EnumAlign.MiddleRight;
            FormViewAnalysis frm = new FormViewAnalysis(EnumViewType.Visibility);
            frm.Text = base.ControlCall.itemCaption;
            frm.FrmShow(base.Main.GlobeControl, EnumLocation.ButtomRight);
        }
    }
}
