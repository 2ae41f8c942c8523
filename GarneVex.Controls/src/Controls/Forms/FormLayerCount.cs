// Program G's layer-limit dialog, missing from GarneVex.Controls: the layer tree shows it when an addition would pass the licensed number of layers.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GarneVex.Controls.Forms
{
    /// <summary>
    /// 图层数量控制
    /// </summary>
    public class FormLayerCount : XtraForm
    {
        public FormLayerCount(int maxLayerCount, int layerCount)
        {
            this.Text = "图层数量控制";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 100);

            // The loaded count against the licensed maximum.
            var label = new LabelControl
            {
                Text = layerCount + " / " + maxLayerCount,
                Location = new Point(20, 24),
                AutoSize = true
            };
            var ok = new SimpleButton
            {
                Text = "确定",
                DialogResult = DialogResult.OK,
                Location = new Point(200, 60),
                Size = new Size(75, 23)
            };
            this.Controls.Add(label);
            this.Controls.Add(ok);
            this.AcceptButton = ok;
        }
    }
}
