/*
 * Opens one coordinate query window at a time, titled from the calling control's caption; closing
 * it clears the field, so the next Run builds a fresh window.
 */
using GarneVex.BasePlugin.Forms;
using GarneVex.Core;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 行为控制按钮-坐标查询
    /// </summary>
    [ActionAttr("坐标查询", "坐标查询")]
    public class OnQueryOfCoordinatesCtrlAction
    : _CtrlAction
    {
        FormCoordinateQuery formCoordinateQuery;
        public override void Run(params object[] data)
        {
            var control = ControlCall;
            if (formCoordinateQuery == null)
            {
                formCoordinateQuery = new FormCoordinateQuery();
                formCoordinateQuery.Text = control.itemCaption;
                formCoordinateQuery.FormClosed += FormCoordinateQuery_FormClosed; ;
            }
            // A window that is already shown is left as it is, so repeated clicks do not reopen
            // it.
            if (!formCoordinateQuery.Visible)
                formCoordinateQuery.FrmShow(Main.GlobeControl);
        }

        private void FormCoordinateQuery_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            formCoordinateQuery = null;
        }
    }
}
