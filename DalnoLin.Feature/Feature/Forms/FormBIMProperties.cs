// Program D's BIM property window (missing from the tree): written from its callers, OnCheckBIMModelPropertiesCtrlAction
// and OnCloseBIMModelPropertiesFormCtrlAction, and the part's BIMCategory.
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    /// <summary>
    /// One window for the program, listing the properties of a picked BIM component by category. The properties of
    /// component DbId are read from the layer's attribute file info/&lt;DbId / 100&gt;.json (beside the tileset, or under
    /// the layer's base address on a server): the entry named by the DbId, as categories (name, props with parallel
    /// names, values and units) or as plain JSON values.
    /// </summary>
    public class FormBIMProperties : Form
    {
        private static FormBIMProperties instance;
        private readonly DataGridView grid = new DataGridView();

        private FormBIMProperties()
        {
            Text = "BIM属性";
            ClientSize = new Size(360, 420);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("category", "分类");
            grid.Columns.Add("name", "属性");
            grid.Columns.Add("value", "值");
            Controls.Add(grid);
            // Closing by the user only hides the window, so it is reused for the next pick.
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>
        /// The window, showing the properties of dbId of the feature's layer when a feature is given; with create
        /// false it is not made when it does not exist yet (null).
        /// </summary>
        public static FormBIMProperties GetInstance(GSOFeature feature, string dbId, bool create)
        {
            if ((instance == null || instance.IsDisposed) && !create)
                return null;
            if (instance == null || instance.IsDisposed)
                instance = new FormBIMProperties();
            if (feature != null)
                instance.ShowProperties(ReadProperties(feature.Layer, dbId));
            return instance;
        }

        private void ShowProperties(IEnumerable<string[]> rows)
        {
            grid.Rows.Clear();
            foreach (var row in rows)
                grid.Rows.Add(row);
        }

        /// <summary>The rows (category, name, value) of component dbId in the attribute file of the layer.</summary>
        public static List<string[]> ReadProperties(GSOLayer layer, string dbId)
        {
            if (layer == null || !int.TryParse(dbId, out int id))
                return new List<string[]>();
            string file = "info/" + (int)Math.Floor(id / 100.0) + ".json";
            string text = null;
            try
            {
                if (layer.Dataset is GSONetworkDataset && layer is GSO3DTilesLayer tiles)
                {
                    using (var web = new WebClient())
                        text = Encoding.UTF8.GetString(web.DownloadData(tiles.GetBaseUrl() + file));
                }
                else
                {
                    string path = Path.Combine(Path.GetDirectoryName(layer.Name) ?? string.Empty, file);
                    if (File.Exists(path))
                        text = File.ReadAllText(path, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager?.Logger?.Error(ex);
            }
            return string.IsNullOrWhiteSpace(text) ? new List<string[]>() : ParseProperties(text, dbId);
        }

        /// <summary>Finds component dbId in the JSON text of an attribute file and lists its properties.</summary>
        public static List<string[]> ParseProperties(string json, string dbId)
        {
            var result = new List<string[]>();
            JToken root = JToken.Parse(json);
            JToken entry = (root as JObject)?[dbId];
            if (entry == null)
            {
                IEnumerable<JToken> items = root is JArray array ? array : (root as JObject)?.Properties().Select(p => p.Value) ?? Enumerable.Empty<JToken>();
                entry = items.OfType<JObject>().FirstOrDefault(o => new[] { "dbId", "DbId", "dbid", "id" }.Any(k => o[k]?.ToString() == dbId));
            }
            if (entry == null)
                return result;
            JArray categories = entry as JArray ?? (entry as JObject)?["categories"] as JArray;
            if (categories != null && categories.All(c => c is JObject o && o["props"] != null))
            {
                foreach (var category in categories.ToObject<List<BIMCategory>>())
                {
                    var props = category.props;
                    int count = props?.names?.Count ?? 0;
                    for (int i = 0; i < count; i++)
                    {
                        string value = props.values != null && i < props.values.Count ? props.values[i] : string.Empty;
                        string unit = props.units != null && i < props.units.Count ? props.units[i] : string.Empty;
                        result.Add(new[] { category.name, props.names[i], string.IsNullOrEmpty(unit) ? value : value + " " + unit });
                    }
                }
                return result;
            }
            Flatten(entry, string.Empty, result);
            return result;
        }

        private static void Flatten(JToken token, string prefix, List<string[]> result)
        {
            if (token is JObject obj)
            {
                foreach (var p in obj.Properties())
                {
                    if (p.Value is JValue)
                        result.Add(new[] { prefix, p.Name, p.Value.ToString() });
                    else
                        Flatten(p.Value, prefix.Length == 0 ? p.Name : prefix + "." + p.Name, result);
                }
            }
            else if (token is JArray array)
            {
                for (int i = 0; i < array.Count; i++)
                    Flatten(array[i], prefix + "[" + i + "]", result);
            }
            else
            {
                result.Add(new[] { string.Empty, prefix, token?.ToString() ?? string.Empty });
            }
        }
    }
}
