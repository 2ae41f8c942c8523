/*
 * Lets the user pick one .kml file and opens FormLCADConverter centred over the globe control,
 * passing the chosen path as a one-item list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Controls.FormBase;
using DalnoLin.BasePlugin.Forms.Builder;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("高速导入KML矢量", "将*.kml格式的矢量数据转换为*.lcad格式的数据，然后加载")]
    internal class OnImportVectorKMLtoLCADCtrlAction : _CtrlAction
    {
        Kml2LcadDataHandle lcadDataHandle = new Kml2LcadDataHandle();
        public OnImportVectorKMLtoLCADCtrlAction()
        {
        }
        public override void Run(params object[] data)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "矢量数据(*.kml)|*.kml";
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string ext = Path.GetExtension(ofd.FileName).ToLower();
                // The extension is checked again because a typed file name can get past the dialog
                // filter; anything other than .kml shows the unsupported-format message.
                if (ext.Equals(".kml"))
                {
                    FormLCADConverter conver2Lcad = new FormLCADConverter(false);
                    conver2Lcad.FilePath = new System.Collections.Generic.List<string>() { ofd.FileName };
                    conver2Lcad.FrmShow(GarneVex.Instance.MainForm.GlobeControl, Controls.FormBase.EnumLocation.Centre);
                }
                else
                {
                    XtraMessageBox.Show(GarneVex.Instance.MainForm as Form, "选择的数据格式不支持！", "提示");
                }
            }
       }

    }
}
