// Missing from the tree: the in-cell text editor of the attribute grids (GarneVex.Controls.UserControl),
// written from its callers (FormTpkgLayerAttribute, CtrlFeatureAttributeInfo).
using System;
using System.Globalization;
using DevExpress.XtraEditors.Repository;

namespace GarneVex.Controls.UserControl
{
    /// <summary>
    /// A text editor for grid cells that shows values as a spreadsheet does: numbers in full (no exponent, no
    /// trailing zeros) and empty cells blank; Enter commits the cell.
    /// </summary>
    public class ExcelStyleRepositoryItemTextEdit : RepositoryItemTextEdit
    {
        public ExcelStyleRepositoryItemTextEdit()
        {
            AutoHeight = false;
            ValidateOnEnterKey = true;
            NullText = string.Empty;
        }

        public override string GetDisplayText(object editValue)
        {
            switch (editValue)
            {
                case null:
                case DBNull _:
                    return string.Empty;
                case double d:
                    return d.ToString("0.###############", CultureInfo.CurrentCulture);
                case float f:
                    return f.ToString("0.#######", CultureInfo.CurrentCulture);
                case decimal m:
                    return m.ToString("0.############################", CultureInfo.CurrentCulture);
                default:
                    return base.GetDisplayText(editValue);
            }
        }
    }
}
