/*
 * Starts 3D buffer creation in two steps. FrmAddOrSelect lets the user draw or pick a feature, and
 * its DrawOrSelectOver event then opens FrmAnalysisBuffer3D for that feature.
 */
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("创建3D缓冲区", "创建3D缓冲区")]
    internal class OnCreateBuffer3DCtrlAction : _CtrlAction
    {
        private Point locationPoint;
        public override void Run(params object[] data)
        {
            // Any FrmAddOrSelect already open is closed first, so only one selection window
            // exists.
            Form form = Application.OpenForms["FrmAddOrSelect"];
            if (form != null)
            {
                form.Close();
            }

            FrmAddOrSelect frm = new FrmAddOrSelect(base.Globe);
            frm.DrawOrSelectOver += FrmOnDrawOrSelectOver;
            frm.FrmShow(base.Globe);
        }

        private void FrmOnDrawOrSelectOver(object sender, DrawOrSelectOverEventArgs e)
        {
            // Altitude is switched to RelativeToGround before the buffer form receives the
            // feature.
            e.Feature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
            // The last argument is true when the feature was picked rather than drawn.
            FrmAnalysisBuffer3D frm = new FrmAnalysisBuffer3D(base.Globe, e.Feature, e.GetType == GetObjectType.Select);
            frm.FrmShow(base.Globe);
        }
    }
}
