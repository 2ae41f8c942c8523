// Program D's column attribute for rows written to Excel (DalnoLin.CommonTools.Excel), missing from the tree.
using System;

namespace DalnoLin.CommonTools.Excel
{
    /// <summary>
    /// Marks a property as a spreadsheet column: its position (0 is the first) and its title.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExcelAttrAttribute : Attribute
    {
        public int Index { get; }
        public string Name { get; }

        public ExcelAttrAttribute(int index, string name)
        {
            Index = index;
            Name = name;
        }
    }
}
