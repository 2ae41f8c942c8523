/*
 * Lets the user pick one .shp file and passes its path to the globe's AddData with
 * Kml2LcadDataHandle as the handle type. No extension check is made and no form is opened here.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;
using DalnoLin.BasePlugin.Forms.Builder;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("导入shp矢量", "将*.shp格式的矢量数据转换为*.lcad格式的数据，然后加载")]
    internal class OnImportVectorShptoLCADCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "矢量数据(*.shp)|*.shp";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                GarneVex.Instance.MainForm.GlobeControl.AddData<Kml2LcadDataHandle>(ofd.FileName);
            }
        }
    }
}
