// Stand-in for DevExpress.XtraEditors.ColorPickEdit (DevExpress is not served): a colour editor whose dialog offers and keeps its recent colours.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ColorPickEdit : ColorEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemColorPickEdit();
        }

        public new RepositoryItemColorPickEdit Properties { get { return (RepositoryItemColorPickEdit)base.Properties; } }

        public event ColorPickDialogClosedEventHandler ColorPickDialogClosed;

        /// <summary>
        /// This stub puts the recent colours into the custom-colour slots of the Windows colour
        /// dialog, while DevExpress ColorPickEdit shows them in its own drop-down palette.
        /// </summary>
        internal override void PrepareDialog(ColorDialog dialog)
        {
            var recent = Properties.RecentColors;
            var custom = new int[recent.RowCount * recent.ColumnCount];
            for (int i = 0; i < custom.Length; i++)
            {
                var c = recent[i / recent.ColumnCount, i % recent.ColumnCount];
                custom[i] = c.IsEmpty ? 0xFFFFFF : ColorTranslator.ToWin32(c);
            }
            dialog.CustomColors = custom;
        }

        private bool IsRecent(Color color)
        {
            var recent = Properties.RecentColors;
            for (int row = 0; row < recent.RowCount; row++)
            {
                for (int col = 0; col < recent.ColumnCount; col++)
                {
                    if (recent[row, col].ToArgb() == color.ToArgb()) return true;
                }
            }
            return false;
        }

        internal override void DialogClosed(ColorDialog dialog, DialogResult result)
        {
            if (result == DialogResult.OK && !IsRecent(dialog.Color))
                Properties.RecentColors.InsertColor(dialog.Color);
            ColorPickDialogClosed?.Invoke(this, new ColorPickDialogClosedEventArgs(result, dialog.Color));
        }
    }
}
