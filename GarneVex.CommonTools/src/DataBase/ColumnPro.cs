/*
 * Marks a property as a table column; DataType is the type text CreateTable writes after its name.
 */
using System;

namespace GarneVex.CommonTools.DataBase
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnPro: System.Attribute
    {
        public ColumnPro(string dataType)
        {
            DataType = dataType;   
        }
        public string DataType { get; set; }
    }
}
