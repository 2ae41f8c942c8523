/*
 * Extension method that adds a folder feature with a given name to a feature layer.
 */
using System;
using GeoScene.Data;
using GeoScene.Globe;

namespace DalnoLin.BasePlugin.Classes
{
    public static class GSOFeatureLayerExtend
    {
        /// <summary>
        /// A blank name returns null without adding anything; otherwise the folder is added under a
        /// tick-count name, read back by its ID, and renamed only if that lookup returns a folder,
        /// else null is returned.
        /// </summary>
        public static GSOFeatureFolder addFolder(this GSOFeatureLayer layer, string folderName) {
            if (string.IsNullOrWhiteSpace(folderName))
                return null;
            GSOFeatureFolder folder = new GSOFeatureFolder();
            folder.Name = System.DateTime.Now.Ticks.ToString() ?? "";
            layer.AddFeature(folder);
            folder = layer.GetFeatureByID(folder.ID) as GSOFeatureFolder;
            if (folder != null)
            {
                folder.Name = folderName;
            }
            return folder;
        }
    }
}
