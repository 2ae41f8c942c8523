// Program D's along-a-line model window (missing from the tree): written from its caller,
// OnAddModelAlongLineCtrlAction.
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Chooses the model file and the spacing (metres) at which copies of it are placed along a line drawn next.
    /// </summary>
    public class FrmAddModelAlongLine : XtraForm
    {
        private readonly ButtonEdit txtModel;
        private readonly SpinEdit spinInterval;

        /// <summary>The model file chosen.</summary>
        public string ModelPath { get; private set; }

        /// <summary>The spacing in metres.</summary>
        public double xInterval { get; private set; }

        public FrmAddModelAlongLine()
        {
            SuspendLayout();
            Text = "沿线添加模型";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            var rows = new FormRows(this);
            txtModel = rows.File("模型文件：", "模型(*.obj;*.3ds;*.gcm;*.glb;*.fbx)|*.obj;*.3ds;*.gcm;*.glb;*.fbx");
            spinInterval = rows.Spin("间隔(米)：", 0.1m, 100000, 10, 1);
            spinInterval.Properties.IsFloatValue = true;
            rows.Buttons(this, BtnOk_Click);
            ResumeLayout(false);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtModel.Text))
            {
                XtraMessageBox.Show(this, "请选择模型文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ModelPath = txtModel.Text;
            xInterval = (double)spinInterval.Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
