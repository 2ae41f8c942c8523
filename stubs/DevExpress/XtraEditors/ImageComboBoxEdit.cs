// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit (DevExpress is not served): a combo box of items with images; EditValue is the chosen item's Value.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
        {
            Combo.DrawMode = DrawMode.OwnerDrawFixed;
            Combo.DrawItem += Combo_DrawItem;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemImageComboBox();
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            if (Properties.DropDownItemHeight > 0) Combo.ItemHeight = Properties.DropDownItemHeight;
        }

        private Image ItemImage(int imageIndex)
        {
            if (imageIndex < 0) return null;
            // Only an ImageList in SmallImages yields images in this stub, and any other image
            // source leaves items without images, while the real editor also accepts a DevExpress
            // image collection there.
            if (Properties.SmallImages is ImageList list) return imageIndex < list.Images.Count ? list.Images[imageIndex] : null;
            return null;
        }

        private void Combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Combo.Items.Count)
            {
                var item = Combo.Items[e.Index] as ImageComboBoxItem;
                int x = e.Bounds.X + 2;
                var image = item == null ? null : ItemImage(item.ImageIndex);
                if (image != null)
                {
                    int h = e.Bounds.Height - 2;
                    e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Y + 1, h * image.Width / System.Math.Max(1, image.Height), h));
                    x += h * image.Width / System.Math.Max(1, image.Height) + 4;
                }
                TextRenderer.DrawText(e.Graphics, Combo.GetItemText(Combo.Items[e.Index]), e.Font,
                    new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
        }
    }
}
