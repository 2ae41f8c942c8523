using System.Drawing;
using System.Windows.Forms;
using GarneVex.Controls.FormBase;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 离线许可购买 (Tx5CustomAuthority.BuySimpleVip): shows the product's picture on how to buy an offline licence.
    /// </summary>
    public class FrmBuyOffineLic : XtraFormBase
    {
        public FrmBuyOffineLic(Image image)
        {
            Text = "离线许可购买";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = image == null ? new Size(400, 300) : image.Size;
            Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill });
        }
    }
}
