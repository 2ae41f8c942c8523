// Missing from program G's feature plug-in: the window that lists the properties of a picked BIM component, written
// from OnCheckBIMModelPropertiesCtrlAction and OnCloseBIMModelPropertiesFormCtrlAction.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.Core;
using Newtonsoft.Json.Linq;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// One window for the whole program. The properties of component DbId are read from the layer's attribute file
    /// info/&lt;DbId / 100&gt;.json (beside the layer, or under its base address on a server), where the component is the
    /// entry named by its DbId (or the element whose dbId/id is it); nested groups are listed as "group.name".
    /// </summary>
    public class FormBIMProperties : Form
    {
        private static FormBIMProperties instance;
        private readonly DataGridView grid = new DataGridView();

        private FormBIMProperties()
        {
            Text = "BIM属性";
            ClientSize = new Size(320, 420);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("name", "属性");
            grid.Columns.Add("value", "值");
            Controls.Add(grid);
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
        /// The window, showing the properties of <paramref name="dbId"/> of <paramref name="feature"/>'s layer when a
        /// feature is given. With <paramref name="create"/> false it is not made when it does not exist yet (null).
        /// </summary>
        public static FormBIMProperties GetInstance(Txe3DTileFeature feature, string dbId, bool create = true)
        {
            if ((instance == null || instance.IsDisposed) && !create)
                return null;
            if (instance == null || instance.IsDisposed)
                instance = new FormBIMProperties();
            if (feature != null)
                instance.ShowProperties(ReadProperties(feature.GetLayer(), dbId));
            return instance;
        }

        private void ShowProperties(IEnumerable<KeyValuePair<string, string>> properties)
        {
            grid.Rows.Clear();
            foreach (var p in properties)
                grid.Rows.Add(p.Key, p.Value);
        }

        /// <summary>The properties of component <paramref name="dbId"/> in the attribute file of <paramref name="layer"/>.</summary>
        public static List<KeyValuePair<string, string>> ReadProperties(Layer layer, string dbId)
        {
            var result = new List<KeyValuePair<string, string>>();
            if (layer == null || !int.TryParse(dbId, out int id))
                return result;
            string file = "info/" + (id / 100) + ".json";
            string text = null;
            try
            {
                string basePath = (layer as Txe3DTilesLayer)?.BasePath ?? string.Empty;
                if (basePath.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    using (var web = new WebClient())
                        text = System.Text.Encoding.UTF8.GetString(web.DownloadData(basePath.TrimEnd('/') + "/" + file));
                }
                else
                {
                    string path = Path.Combine(Path.GetDirectoryName(layer.Url) ?? string.Empty, file);
                    if (File.Exists(path))
                        text = File.ReadAllText(path);
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error(ex);
            }
            if (string.IsNullOrWhiteSpace(text))
                return result;
            return ParseProperties(text, dbId);
        }

        /// <summary>Finds component <paramref name="dbId"/> in the JSON text of an attribute file and lists its values.</summary>
        public static List<KeyValuePair<string, string>> ParseProperties(string json, string dbId)
        {
            var result = new List<KeyValuePair<string, string>>();
            JToken root = JToken.Parse(json);
            JToken entry = null;
            if (root is JObject obj)
                entry = obj[dbId];
            if (entry == null)
            {
                IEnumerable<JToken> items = root is JArray array ? array : (root as JObject)?.Properties().Select(p => p.Value) ?? Enumerable.Empty<JToken>();
                entry = items.OfType<JObject>().FirstOrDefault(o =>
                    new[] { "dbId", "DbId", "dbid", "id" }.Any(k => o[k]?.ToString() == dbId));
            }
            if (entry != null)
                Flatten(entry, string.Empty, result);
            return result;
        }

        private static void Flatten(JToken token, string prefix, List<KeyValuePair<string, string>> result)
        {
            if (token is JObject obj)
            {
                foreach (var p in obj.Properties())
                    Flatten(p.Value, prefix.Length == 0 ? p.Name : prefix + "." + p.Name, result);
            }
            else if (token is JArray array)
            {
                for (int i = 0; i < array.Count; i++)
                    Flatten(array[i], prefix + "[" + i + "]", result);
            }
            else
            {
                result.Add(new KeyValuePair<string, string>(prefix, token?.ToString() ?? string.Empty));
            }
        }
    }
}
