/*
 * Lets the user pick one tabular data file and opens the TPKG conversion form for it, but only
 * after checking that no other program holds the file open.
 */
using System.IO;
using System.Windows.Forms;
using DalnoLin.Utility;
using GarneVex.BasePlugin.Forms.DataBuilder;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;

namespace GarneVex.BasePlugin.CtrlActions
{
    public class OnConvertDataToTpkg : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "数据(*.txt,*.dat,*.csv,*.xls,*.xlsx)|*.txt;*.dat;*.csv;*.xls;*.xlsx";
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = openFileDialog.FileName;
                try
                {
                    // Opening with FileShare.None and closing at once works as a lock probe. If
                    // another process has the file open, the IOException skips the form and shows
                    // the warning instead.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None)) { }
                    FrmConvertDataToTpkg frm = new FrmConvertDataToTpkg(filePath);
                    frm.FrmShow(Globe);
                }
                catch (IOException)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(Globe, "文件被其他程序占用，无法打开！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}
