using System.Drawing;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.Forms
{
    // Missing from the tree; written from its caller (the imagery import): asked before a .tif
    // larger than 1 GiB is loaded.

    /// <summary>
    /// Asks whether a large image is converted to tiles (.mbtiles) first or loaded directly.
    /// </summary>
    public class FormAddTifLoadModeChoose : XtraFormBase
    {
        private readonly RadioButton radioMbtiles;
        private readonly RadioButton radioDirect;

        /// <summary>
        /// True when the image is to be converted to .mbtiles before loading. Read after OK.
        /// </summary>
        public bool UseMbtilesMode { get; private set; } = true;

        public FormAddTifLoadModeChoose(string fileSize)
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 170);

            var label = new Label
            {
                Text = "影像文件较大（" + fileSize + "），直接加载可能较慢。",
                Location = new Point(16, 16),
                Size = new Size(350, 36)
            };
            radioMbtiles = new RadioButton { Text = "转换为切片后加载（推荐）", Location = new Point(24, 58), AutoSize = true, Checked = true };
            radioDirect = new RadioButton { Text = "直接加载", Location = new Point(24, 84), AutoSize = true };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(196, 126), Size = new Size(80, 28) };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(286, 126), Size = new Size(80, 28) };
            ok.Click += (s, e) => UseMbtilesMode = radioMbtiles.Checked;
            Controls.AddRange(new Control[] { label, radioMbtiles, radioDirect, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
