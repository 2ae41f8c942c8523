// The notice the high-resolution output form shows when a multiple above the account's limit is picked, missing
// from the tree: it names the multiple asked for; the form then keeps the last allowed multiple.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;

namespace GarneVex.BasePlugin.Forms
{
    public class FormLimitOutputPicMultiple : XtraFormBase
    {
        public FormLimitOutputPicMultiple(int times)
        {
            Text = "提示";
            ClientSize = new Size(340, 120);
            StartPosition = FormStartPosition.CenterParent;
            var label = new LabelControl
            {
                Text = $"当前账号不支持输出 {times} 倍高清图。",
                Location = new Point(16, 24),
                AutoSize = true,
            };
            var ok = new SimpleButton { Size = new Size(90, 26), Text = "确定", Location = new Point(240, 76), DialogResult = DialogResult.OK };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
