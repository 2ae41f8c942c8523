/*
 * Declares two enums that both default to None; the public dialog-result enum adds Custom to the
 * internal load type's members.
 */
using DevExpress.XtraEditors;

namespace GarneVex.DataImport.Forms
{
    internal enum LasLoadType
    {
        None,
        DirectlyLoad,
        Reprocess
    }

    public enum LasMessageBoxDialogResult
    {
        None,
        DirectlyLoad,
        Reprocess,
        Custom,
    }

}
