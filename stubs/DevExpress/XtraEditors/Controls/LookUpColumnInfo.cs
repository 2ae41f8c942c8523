// Stand-in for DevExpress.XtraEditors.Controls.LookUpColumnInfo (DevExpress is not served): a column of a lookup editor's drop-down list.
namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
            : this(string.Empty, string.Empty)
        {
        }

        public LookUpColumnInfo(string fieldName)
            : this(fieldName, fieldName)
        {
        }

        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }

        public string FieldName { get; set; }

        public string Caption { get; set; }
    }
}
