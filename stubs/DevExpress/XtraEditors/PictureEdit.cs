// Stand-in for DevExpress.XtraEditors.PictureEdit (DevExpress is not served): an image editor (a Windows Forms PictureBox) with a copy/paste/load/save menu.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox pictureBox = new PictureBox();

        public PictureEdit()
        {
            SetInnerControl(pictureBox);
            pictureBox.Paint += PictureBox_Paint;
            pictureBox.MouseUp += PictureBox_MouseUp;
            pictureBox.SizeChanged += (s, e) => ShowEditValue();
            Size = new Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        /// <summary>The image shown (EditValue may also hold the image's bytes).</summary>
        public Image Image
        {
            get { return ToImage(EditValue); }
            set { EditValue = value; }
        }

        private static Image ToImage(object value)
        {
            if (value is Image image) return image;
            if (value is byte[] bytes && bytes.Length > 0)
            {
                try
                {
                    using (var stream = new MemoryStream(bytes))
                        return new Bitmap(Image.FromStream(stream));
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }
            return null;
        }

        protected override void ShowEditValue()
        {
            var image = ToImage(EditValue);
            pictureBox.Image = image;
            pictureBox.SizeMode = SizeModeFor(image);
            pictureBox.Invalidate();
        }

        private PictureBoxSizeMode SizeModeFor(Image image)
        {
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch:
                    return PictureBoxSizeMode.StretchImage;
                case PictureSizeMode.Zoom:
                    return PictureBoxSizeMode.Zoom;
                case PictureSizeMode.Squeeze:
                    return image != null && (image.Width > pictureBox.Width || image.Height > pictureBox.Height)
                        ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
                default:
                    return PictureBoxSizeMode.Normal;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            var p = Properties;
            pictureBox.BorderStyle = p.BorderStyle == BorderStyles.NoBorder || p.BorderStyle == BorderStyles.Default
                ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox.TabStop = p.AllowFocused;
            ShowEditValue();
        }

        private void PictureBox_Paint(object sender, PaintEventArgs e)
        {
            var p = Properties;
            if (pictureBox.Image == null && !string.IsNullOrEmpty(p.NullText))
            {
                TextRenderer.DrawText(e.Graphics, p.NullText, Font, pictureBox.ClientRectangle, SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
            if (!string.IsNullOrEmpty(p.Caption.Text))
            {
                var a = p.Caption.Appearance;
                var font = a.FontOrNull ?? Font;
                int h = font.Height + 4;
                var bar = new Rectangle(0, pictureBox.Height - h, pictureBox.Width, h);
                if (a.Options.UseBackColor)
                    using (var brush = new SolidBrush(Color.FromArgb(160, a.BackColor))) e.Graphics.FillRectangle(brush, bar);
                TextRenderer.DrawText(e.Graphics, p.Caption.Text, font, bar, a.Options.UseForeColor ? a.ForeColor : Color.White,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !Properties.ShowMenu) return;
            var menu = new ContextMenuStrip();
            bool editable = !Properties.ReadOnly && Properties.ShowEditMenuItem != DevExpress.Utils.DefaultBoolean.False;
            bool hasImage = Image != null;
            menu.Items.Add("Cut", null, (s, a) => { CopyImage(); EditValue = null; }).Enabled = editable && hasImage;
            menu.Items.Add("Copy", null, (s, a) => CopyImage()).Enabled = hasImage;
            menu.Items.Add("Paste", null, (s, a) => EditValue = Clipboard.GetImage()).Enabled = editable && Clipboard.ContainsImage();
            menu.Items.Add("Delete", null, (s, a) => EditValue = null).Enabled = editable && hasImage;
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Load...", null, (s, a) => LoadImage()).Enabled = editable;
            menu.Items.Add("Save...", null, (s, a) => SaveImage()).Enabled = hasImage;
            menu.Closed += (s, a) => BeginInvoke(new MethodInvoker(menu.Dispose));
            menu.Show(pictureBox, e.Location);
        }

        private void CopyImage()
        {
            if (Image != null) Clipboard.SetImage(Image);
        }

        private void LoadImage()
        {
            using (var dialog = new OpenFileDialog { Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                using (var stream = File.OpenRead(dialog.FileName))
                    ChangeEditValue(new Bitmap(Image.FromStream(stream)), true);
            }
        }

        private void SaveImage()
        {
            using (var dialog = new SaveFileDialog { Filter = "PNG|*.png|JPEG|*.jpg|Bitmap|*.bmp" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                var format = dialog.FilterIndex == 2 ? ImageFormat.Jpeg : dialog.FilterIndex == 3 ? ImageFormat.Bmp : ImageFormat.Png;
                Image.Save(dialog.FileName, format);
            }
        }
    }
}
