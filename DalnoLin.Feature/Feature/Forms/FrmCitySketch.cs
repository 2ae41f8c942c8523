// Program D's area model window (missing from the tree): written from its caller, OnAddCitySketchCtrlAction.
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// Chooses the model file and the grid spacing (metres) at which copies of it fill an area. "绘制区域" answers OK
    /// (an area is drawn next), "选择区域" answers Yes (an existing polygon is picked). Tag holds the target layer.
    /// </summary>
    public class FrmCitySketch : XtraForm
    {
        private readonly ButtonEdit txtModel;
        private readonly SpinEdit spinX;
        private readonly SpinEdit spinY;

        /// <summary>The model file chosen.</summary>
        public string ModelPath { get; private set; }

        /// <summary>The spacing east-west in metres.</summary>
        public double xInterval { get; private set; }

        /// <summary>The spacing north-south in metres.</summary>
        public double yInterval { get; private set; }

        public FrmCitySketch()
        {
            SuspendLayout();
            Text = "区域添加模型";
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            var rows = new FormRows(this);
            txtModel = rows.File("模型文件：", "模型(*.obj;*.3ds;*.gcm;*.glb;*.fbx)|*.obj;*.3ds;*.gcm;*.glb;*.fbx");
            spinX = rows.Spin("东西间隔(米)：", 0.1m, 100000, 20, 1);
            spinY = rows.Spin("南北间隔(米)：", 0.1m, 100000, 20, 1);
            spinX.Properties.IsFloatValue = true;
            spinY.Properties.IsFloatValue = true;
            var btnDraw = new SimpleButton { Text = "绘制区域", Size = new Size(80, 26), Location = new Point(rows.Right - 256, rows.Y + 4) };
            var btnSelect = new SimpleButton { Text = "选择区域", Size = new Size(80, 26), Location = new Point(rows.Right - 168, rows.Y + 4) };
            var btnCancel = new SimpleButton { Text = "取消", Size = new Size(80, 26), Location = new Point(rows.Right - 80, rows.Y + 4), DialogResult = DialogResult.Cancel };
            btnDraw.Click += (s, e) => Finish(DialogResult.OK);
            btnSelect.Click += (s, e) => Finish(DialogResult.Yes);
            Controls.Add(btnDraw);
            Controls.Add(btnSelect);
            Controls.Add(btnCancel);
            CancelButton = btnCancel;
            ClientSize = new Size(rows.Right + 12, rows.Y + 44);
            ResumeLayout(false);
        }

        private void Finish(DialogResult result)
        {
            if (!File.Exists(txtModel.Text))
            {
                XtraMessageBox.Show(this, "请选择模型文件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ModelPath = txtModel.Text;
            xInterval = (double)spinX.Value;
            yInterval = (double)spinY.Value;
            Tag = GarneVex.Instance.MainForm?.TreeView?.DestLayerNode?.LayerHandle;
            DialogResult = result;
            Close();
        }
    }
}
