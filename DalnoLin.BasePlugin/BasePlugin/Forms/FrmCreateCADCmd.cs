/*
 * Shows text that a Python script produces from a list of 3D points, and lets the user copy it. On
 * load, each point becomes an X, Y, Z string triple, and the list goes to the script in the
 * configured directory. Output that is not blank fills the memo box.
 */
using GeoScene.Data;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 生成CAD绘图命令
    /// </summary>
    public partial class FrmCreateCADCmd : XtraFormBase
    {
        //坐标
        private GSOPoint3ds pnt3ds;

        public FrmCreateCADCmd(GSOPoint3ds _pnt3ds)
        {
            InitializeComponent();
            pnt3ds = _pnt3ds;
        }

        /// <summary>
        /// load时生成cad绘图命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCreateCADCmd_Load(object sender, EventArgs e)
        {
            // When no points are given, the memo box stays empty.
            if (pnt3ds != null)
            {
                string _pathDir = ConfigPathAnalysis.DllConfigDirPath;
                string pathPythonFile = Path.Combine(_pathDir, "getTiles.py");

                // One row per point: for example, the point (10.5, 20, 3) becomes {"10.5", "20",
                // "3"}, formatted by the current culture's ToString.
                string[][] cmdBoby = new string[pnt3ds.Count][];
                for (int i = 0; i < pnt3ds.Count; i++)
                {
                    cmdBoby[i] = new string[] { pnt3ds[i].X.ToString(), pnt3ds[i].Y.ToString(), pnt3ds[i].Z.ToString() };
                }

                string strJson = PythonHelper.getCmdResultFromPython(pathPythonFile, cmdBoby);
                // Null or blank output leaves the box unchanged instead of clearing it.
                if (!string.IsNullOrWhiteSpace(strJson))
                {
                    txtCADCmd.Text = strJson;
                }
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyCmd_Click(object sender, EventArgs e)
        {
            // This copies whatever the box holds, including any edits the user made.
            Clipboard.SetDataObject(txtCADCmd.Text);
            txtCADCmd.Focus();
        }
    }
}
