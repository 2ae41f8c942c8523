// Program D's BIM load window, missing from DalnoLin.BasePlugin: written from its caller (the BIM-data action opens it with the parent
// tree node, the globe and the main window) after program G's window of the same name (GarneVex.DataImport FormRVTDGNImport): pick a
// 3D Tiles tileset (*.json, as converted from RVT/DGN models) and load it under the node.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// BIM模型加载: 选择 picks the tileset file, 导入 loads it through the globe's data handling under the parent node
    /// (the globe flies to it) and closes; a file the globe cannot load leaves the window open with a message.
    /// </summary>
    public class FormRVTDGNImport : XtraFormBase
    {
        private readonly ITree parentNode;
        private readonly SceneControl globe;
        private readonly IFormMain mainForm;
        private readonly TextEdit textEdit = new TextEdit();
        private readonly SimpleButton btnSelect = new SimpleButton();
        private readonly SimpleButton btnLoad = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();

        public FormRVTDGNImport(ITree parentNode, SceneControl globe, IFormMain mainForm)
        {
            this.parentNode = parentNode;
            this.globe = globe;
            this.mainForm = mainForm;
            BuildLayout();
            btnLoad.Enabled = false;
            btnSelect.Click += btnSelect_Click;
            btnLoad.Click += btnLoad_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog { Multiselect = false, Filter = "支持格式(*.json)|*.json" };
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                textEdit.Text = ofd.FileName;
                btnLoad.Enabled = true;
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            string jsonPath = textEdit.Text;
            if (!System.IO.File.Exists(jsonPath))
            {
                XtraMessageBox.Show(this, "数据文件不存在！", "提示");
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                ILayerHandle item = globe.AddData(jsonPath, parentNode);
                if (item != null)
                {
                    Close();
                    return;
                }
                XtraMessageBox.Show(this, "数据加载失败！", "提示");
            }
            catch (Exception ex)
            {
                mainForm?.Output(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void BuildLayout()
        {
            SuspendLayout();
            Controls.Add(new LabelControl { Text = "数据路径：", Location = new Point(16, 14) });
            textEdit.Properties.ReadOnly = true;
            textEdit.SetBounds(79, 10, 307, 20);
            btnSelect.Text = "选择";
            btnSelect.SetBounds(396, 8, 56, 24);
            btnLoad.Text = "导入";
            btnLoad.SetBounds(330, 48, 56, 24);
            btnCancel.Text = "取消";
            btnCancel.SetBounds(396, 48, 56, 24);
            Controls.Add(textEdit);
            Controls.Add(btnSelect);
            Controls.Add(btnLoad);
            Controls.Add(btnCancel);
            ClientSize = new Size(470, 84);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = "BIM模型加载";
            ResumeLayout(false);
        }
    }
}
