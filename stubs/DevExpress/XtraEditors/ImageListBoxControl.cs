// Stand-in for DevExpress.XtraEditors.ImageListBoxControl (DevExpress is not served): a list box of items with images, or of data rows drawn through item templates.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.TableLayout;

namespace DevExpress.XtraEditors
{
    public class ImageListBoxControl : BaseListBoxControl
    {
        private readonly ItemTemplateBaseCollection templates = new ItemTemplateBaseCollection();

        public ImageListBoxControl()
        {
            templates.Changed += (s, e) => List.Invalidate();
        }

        internal override ListBoxItemCollection CreateItemCollection()
        {
            return new ImageListBoxItemCollection();
        }

        public ImageListBoxItemCollection Items { get { return (ImageListBoxItemCollection)ItemList; } }

        public ImageList ImageList { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public ItemTemplateBaseCollection Templates { get { return templates; } }

        internal override Image ItemImage(object row)
        {
            if (row is ImageListBoxItem item)
            {
                if (item.ImageOptions.Image != null) return item.ImageOptions.Image;
                int index = item.ImageOptions.ImageIndex;
                if (ImageList != null && index >= 0 && index < ImageList.Images.Count) return ImageList.Images[index];
            }
            return null;
        }

        internal override void DrawRow(Graphics g, object row, Rectangle bounds, AppearanceObject appearance)
        {
            if (templates.Count == 0 || row is ImageListBoxItem)
            {
                base.DrawRow(g, row, bounds, appearance);
                return;
            }
            // Only the first template is used, and each element is drawn over the whole item
            // bounds with centred text, whereas the real control places elements by the template's
            // row and column layout.
            foreach (TemplatedItemElement element in templates[0].Elements)
            {
                object value = null;
                if (!string.IsNullOrEmpty(element.FieldName) && row != null)
                    value = TypeDescriptor.GetProperties(row).Find(element.FieldName, true)?.GetValue(row);
                if (value is Image image)
                    g.DrawImage(image, element.ImageOptions.Place(bounds, image.Size));
                else
                    TextRenderer.DrawText(g, Convert.ToString(value ?? element.Text), appearance.FontOrNull ?? Font, bounds, appearance.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
            }
        }
    }
}
