/*
 * Lets the user pick a .txt excavation file and checks its format with a new conversion form. It
 * then shows that form on the file, centred over the globe, to convert it to KML. A callback
 * passed as the first argument is handed to the form as pitAction.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("同豪开挖文件转换", "同豪文件转换成kml文件")]
    public class OnTonghaoTXT2KmlCtrlAction : _CtrlAction
    {
        Action<string> successConvertAction = null;
        public override void Run(params object[] data)
        {
            // The callback is kept in a field and never cleared, so a later run without one reuses
            // the callback from an earlier run.
            if (data != null && data.Length >= 1)
            {
                if (data[0] is Action<string>)
                {
                    successConvertAction = (Action<string>)data[0];
                }
            }

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "(同豪文件)|*.txt";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FrmTongHaoTXT2Kml convertForm = new FrmTongHaoTXT2Kml("");
                // A file that fails the form's format check gets a message, and the form is never
                // shown.
                if (!(convertForm.CheckTXTFileFormat(ofd.FileName)))
                {
                    XtraMessageBox.Show("请选择正确的同豪开挖文件", "同豪开挖转换", MessageBoxButtons.OK);
                    return;
                }
                convertForm.currentTxtFilePath = ofd.FileName;
                convertForm.pitAction = successConvertAction;
                convertForm.FrmShow(Globe, Controls.FormBase.EnumLocation.Centre);
            }
        }
    }
}
