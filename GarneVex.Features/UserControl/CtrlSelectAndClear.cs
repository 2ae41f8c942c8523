// Missing from program G's feature plug-in: the two buttons above the image pop-up list (add images, clear them),
// written from MultipleImages.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// "选择文件" raises <see cref="SelectFile"/>, "清空" raises <see cref="ClearAll"/>.
    /// </summary>
    public class CtrlSelectAndClear : XtraUserControl
    {
        private readonly SimpleButton btnSelect = new SimpleButton();
        private readonly SimpleButton btnClear = new SimpleButton();

        public event EventHandler SelectFile;

        public event EventHandler ClearAll;

        public CtrlSelectAndClear()
        {
            btnSelect.Text = "选择文件";
            btnSelect.Size = new Size(72, 24);
            btnSelect.Location = new System.Drawing.Point(0, 0);
            btnClear.Text = "清空";
            btnClear.Size = new Size(56, 24);
            btnClear.Location = new System.Drawing.Point(78, 0);
            Controls.Add(btnSelect);
            Controls.Add(btnClear);
            Size = new Size(136, 26);
            btnSelect.Click += (s, e) => SelectFile?.Invoke(this, EventArgs.Empty);
            btnClear.Click += (s, e) => ClearAll?.Invoke(this, EventArgs.Empty);
        }
    }
}
