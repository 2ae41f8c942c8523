// Program D's file-name order of the icon picker (missing from the tree): written from its caller, CtrlIconPicker.
using System.Collections.Generic;
using System.IO;

namespace DalnoLin.Feature.Class
{
    /// <summary>
    /// Orders files by name as people read them: runs of digits compare by value ("icon2" before "icon10"), other
    /// characters without regard to case.
    /// </summary>
    public class FileNamesort : IComparer<FileInfo>
    {
        public int Compare(FileInfo x, FileInfo y)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            return CompareNames(x.Name, y.Name);
        }

        public static int CompareNames(string a, string b)
        {
            int i = 0, j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int si = i, sj = j;
                    while (i < a.Length && char.IsDigit(a[i])) i++;
                    while (j < b.Length && char.IsDigit(b[j])) j++;
                    string da = a.Substring(si, i - si).TrimStart('0');
                    string db = b.Substring(sj, j - sj).TrimStart('0');
                    if (da.Length != db.Length) return da.Length.CompareTo(db.Length);
                    int c = string.CompareOrdinal(da, db);
                    if (c != 0) return c;
                }
                else
                {
                    int c = char.ToUpperInvariant(a[i]).CompareTo(char.ToUpperInvariant(b[j]));
                    if (c != 0) return c;
                    i++;
                    j++;
                }
            }
            return (a.Length - i).CompareTo(b.Length - j);
        }
    }
}
