// Stand-in for DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection (DevExpress is not served): the columns of a lookup editor's drop-down list.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (var column in columns) Add(column);
        }
    }
}
