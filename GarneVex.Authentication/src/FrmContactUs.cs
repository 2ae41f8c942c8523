using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 联系我们 (CustomAuthority.ShowContactUs): the contact picture and the contact link set by SetContactUsParam.
    /// </summary>
    public class FrmContactUs : XtraFormBase
    {
        private readonly string _link;

        public FrmContactUs(Image image, string link)
        {
            _link = link;
            Text = "联系我们";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 330);
            var picture = new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Dock = DockStyle.Fill };
            var lblLink = new HyperlinkLabelControl { Text = link ?? "", Dock = DockStyle.Bottom, Visible = !string.IsNullOrEmpty(link) };
            lblLink.Click += lblLink_Click;
            Controls.Add(picture);
            Controls.Add(lblLink);
        }

        private void lblLink_Click(object sender, EventArgs e)
        {
            if (Uri.TryCreate(_link, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
            {
                Process.Start(uri.AbsoluteUri);
            }
        }
    }
}
