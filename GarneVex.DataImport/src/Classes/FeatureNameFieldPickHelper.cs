using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace GarneVex.DataImport
{
    // Missing from the tree; written from its callers (the GDB and SHP imports): how imported
    // field names are made safe for a .tpkg package, and which field names the features.

    /// <summary>
    /// Field-name rules shared by the vector imports into .tpkg packages.
    /// </summary>
    public static class FeatureNameFieldPickHelper
    {
        /// <summary>
        /// The feature id column of a .tpkg package; a source field of that name (in any case)
        /// cannot be kept under it.
        /// </summary>
        public const string ReservedFidField = "FID";

        /// <summary>
        /// Name a source field named FID (in any case) is stored under.
        /// </summary>
        public const string RenamedFidField = "ORIG_FID";

        /// <summary>
        /// Field names taken as a feature name, best first; compared without regard to case.
        /// </summary>
        private static readonly string[] NameCandidates =
        {
            "name", "名称", "mc", "title", "标题", "label", "标注", "dm", "地名", "xmmc", "项目名称"
        };

        /// <summary>
        /// A source field named like the package's feature id column is renamed, so that both
        /// can be kept: "fid" gives "ORIG_FID". Other names come back unchanged.
        /// </summary>
        public static string RenameReservedFidFieldForTpkg(string fieldName)
        {
            if (string.Equals(fieldName, ReservedFidField, StringComparison.OrdinalIgnoreCase))
            {
                return RenamedFidField;
            }
            return fieldName;
        }

        /// <summary>
        /// The field that names the features by default: the first field equal to a name
        /// candidate (name, 名称, mc, title, …; candidates in that order), else the first field
        /// whose name contains "name" or "名称"; null when none fits.
        /// </summary>
        public static string PickDefaultNameField(IList<string> fieldNames)
        {
            if (fieldNames == null || fieldNames.Count == 0)
            {
                return null;
            }
            foreach (string candidate in NameCandidates)
            {
                string hit = fieldNames.FirstOrDefault(f => f != null && string.Equals(f.Trim(), candidate, StringComparison.OrdinalIgnoreCase));
                if (hit != null)
                {
                    return hit;
                }
            }
            return fieldNames.FirstOrDefault(f => f != null
                && (f.IndexOf("name", StringComparison.OrdinalIgnoreCase) >= 0 || f.Contains("名称")));
        }

        /// <summary>
        /// The attribute of the imported layer that holds the field chosen before the import:
        /// the same name, else the same name in another case, else the name it was stored under
        /// (a source FID field); null when the layer has no such attribute.
        /// </summary>
        public static string ResolveShpImportedNameField(FeatureLayer layer, string selectedField)
        {
            if (layer == null || string.IsNullOrWhiteSpace(selectedField))
            {
                return null;
            }
            var names = (layer.AttributeSchema ?? new AttributeField[0]).Select(f => f.name).Where(n => !string.IsNullOrEmpty(n)).ToList();
            string wanted = selectedField.Trim();
            string hit = names.FirstOrDefault(n => string.Equals(n, wanted, StringComparison.Ordinal))
                ?? names.FirstOrDefault(n => string.Equals(n, wanted, StringComparison.OrdinalIgnoreCase));
            if (hit != null)
            {
                return hit;
            }
            string renamed = RenameReservedFidFieldForTpkg(wanted);
            return names.FirstOrDefault(n => string.Equals(n, renamed, StringComparison.OrdinalIgnoreCase));
        }
    }
}
