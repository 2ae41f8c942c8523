using System.Drawing;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;

namespace GarneVex.DataImport.Forms
{
    // Missing from the tree; written from its caller (the imagery import): asked when a .mbtiles
    // file of the same name already lies beside the chosen .tif.

    /// <summary>
    /// Asks whether an existing .mbtiles file is used as it is or made again from the image.
    /// </summary>
    public class FormExistingMbtilesChoice : XtraFormBase
    {
        private readonly RadioButton radioUse;
        private readonly RadioButton radioRebuild;

        /// <summary>
        /// 0: load the existing file; 1: convert the image again. Read after OK.
        /// </summary>
        public int selectMode { get; private set; }

        public FormExistingMbtilesChoice(string mbtilesFileName)
        {
            Text = "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(380, 170);

            var label = new Label
            {
                Text = "已存在同名的影像切片文件：" + mbtilesFileName,
                Location = new Point(16, 16),
                Size = new Size(350, 36)
            };
            radioUse = new RadioButton { Text = "直接使用已有文件", Location = new Point(24, 58), AutoSize = true, Checked = true };
            radioRebuild = new RadioButton { Text = "重新生成", Location = new Point(24, 84), AutoSize = true };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(196, 126), Size = new Size(80, 28) };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(286, 126), Size = new Size(80, 28) };
            ok.Click += (s, e) => selectMode = radioRebuild.Checked ? 1 : 0;
            Controls.AddRange(new Control[] { label, radioUse, radioRebuild, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
