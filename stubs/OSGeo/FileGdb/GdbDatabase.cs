// Stand-in for the OpenFileGDB driver of GDAL/OGR (GDAL is not served): a .gdb folder, whose catalog table (a00000001) names the tables a%08x.gdbtable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OSGeo.FileGdb
{
    internal sealed class GdbDatabase : IDisposable
    {
        public const string CatalogFile = "a00000001.gdbtable";

        public GdbDatabase(string folder)
        {
            var tables = new List<GdbTable>();
            using (var catalog = new GdbTable(Path.Combine(folder, CatalogFile), "GDB_SystemCatalog"))
            {
                GdbField nameField = catalog.Fields.FirstOrDefault(f => string.Equals(f.Name, "Name", StringComparison.OrdinalIgnoreCase));
                if (nameField == null)
                {
                    throw new InvalidDataException("The catalog table has no Name field.");
                }
                foreach (GdbRow row in catalog.ReadRows())
                {
                    string name = row.Values[nameField.Index] as string;
                    // GDB_* tables are the geodatabase's own system tables.
                    if (string.IsNullOrEmpty(name) || name.StartsWith("GDB_", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    string file = Path.Combine(folder, "a" + row.ObjectId.ToString("x8") + ".gdbtable");
                    if (File.Exists(file) && File.Exists(Path.ChangeExtension(file, ".gdbtablx")))
                    {
                        tables.Add(new GdbTable(file, name));
                    }
                }
            }
            Tables = tables;
        }

        public IReadOnlyList<GdbTable> Tables { get; }

        public void Dispose()
        {
            foreach (GdbTable table in Tables)
            {
                table.Dispose();
            }
        }
    }
}
