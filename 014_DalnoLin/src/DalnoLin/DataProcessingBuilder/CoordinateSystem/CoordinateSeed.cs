// Fills program D's coordinate database when CoordinateHelper creates it: the preset coordinate systems come from its text
// source (EngineeringCoordinate.csv beside EngineeringCoordinate.db) and go in through the library's own SQLiteHelper.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using GarneVex.CommonTools.DataBase.Sqlite;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    public static class CoordinateSeed
    {
        /// <summary>
        /// Reads ';'-separated rows under a header of CoordinateEntity column names (the WKT text holds no ';') and
        /// inserts one entity per row; empty fields keep the entity's defaults. Returns the number of rows stored.
        /// </summary>
        public static int Fill(SQLiteHelper helper, string csvFilePath)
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
                CoordinateEntity entity = new CoordinateEntity();
                for (int c = 0; c < columns.Length && c < values.Length; c++)
                {
                    PropertyInfo property = typeof(CoordinateEntity).GetProperty(columns[c].Trim());
                    if (property == null)
                        throw new InvalidDataException("Unknown column " + columns[c] + " in " + csvFilePath);
                    if (values[c].Length == 0)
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
