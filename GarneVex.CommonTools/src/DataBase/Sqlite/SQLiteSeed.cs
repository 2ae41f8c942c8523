// Fills a table registered with SQLiteHelper from its text source beside the database (both programs' coordinate
// catalogues, EngineeringCoordinate.csv beside EngineeringCoordinate.db): every row goes in through SQLiteHelper.Insert.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace GarneVex.CommonTools.DataBase.Sqlite
{
    public static class SQLiteSeed
    {
        /// <summary>
        /// Reads ';'-separated rows under a header of the entity's column names (the values hold no ';') and inserts
        /// one entity per row. An empty field gives a text column the empty text and leaves any other column at the
        /// entity's default. Returns the number of rows stored.
        /// </summary>
        public static int Fill<T>(SQLiteHelper helper, string csvFilePath) where T : BaseEntity, new()
        {
            if (helper == null || !File.Exists(csvFilePath))
                return 0;
            string[] lines = File.ReadAllLines(csvFilePath, Encoding.UTF8);
            if (lines.Length == 0)
                return 0;
            string[] columns = lines[0].Split(';');
            int count = 0;
            for (int i = 1; i < lines.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(lines[i]))
                    continue;
                string[] values = lines[i].Split(';');
                T entity = new T();
                for (int c = 0; c < columns.Length && c < values.Length; c++)
                {
                    PropertyInfo property = typeof(T).GetProperty(columns[c].Trim());
                    if (property == null)
                        throw new InvalidDataException("Unknown column " + columns[c] + " in " + csvFilePath);
                    if (values[c].Length == 0 && property.PropertyType != typeof(string))
                        continue;
                    object value = property.PropertyType.IsEnum
                        ? Enum.Parse(property.PropertyType, values[c])
                        : Convert.ChangeType(values[c], property.PropertyType, CultureInfo.InvariantCulture);
                    property.SetValue(entity, value);
                }
                if (helper.Insert(entity))
                    count++;
            }
            return count;
        }
    }
}
