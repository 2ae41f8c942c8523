// The member-benefit tile of the account panel, missing from the tree (FormOnlineUserInfo lays out five): a picture
// with its caption below.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GarneVex.BasePlugin.UserControl.Authentication
{
    public class PictureEditWithLabelDescControl : XtraUserControl
    {
        private readonly PictureBox _picture = new PictureBox();
        private readonly Label _label = new Label();

        public PictureEditWithLabelDescControl()
        {
            _picture.Dock = DockStyle.Fill;
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            _label.Dock = DockStyle.Bottom;
            _label.TextAlign = ContentAlignment.MiddleCenter;
            _label.Height = 20;
            Controls.Add(_picture);
            Controls.Add(_label);
        }

        /// <summary>The tile's picture.</summary>
        public void SetImage(Image image)
        {
            _picture.Image = image;
        }

        /// <summary>The caption under the picture.</summary>
        public void SetLabelText(string text)
        {
            _label.Text = text;
        }
    }
}
