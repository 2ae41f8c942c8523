/*
 * Extension method that adds a folder feature with a given name to a feature dataset.
 */
using GeoScene.Data;
using GeoScene.Engine;
using System;

namespace DalnoLin.BasePlugin.Classes
{
    public static class GSOFeatureDatasetExtend
    {
        /// <summary>
        /// A blank name returns null without adding anything; otherwise the folder is added under a
        /// tick-count name, read back by its ID, and renamed only if that lookup returns a folder,
        /// else null is returned.
        /// </summary>
        public static GSOFeatureFolder addFolder(this GSOFeatureDataset dataset, string folderName)
        {
            if (string.IsNullOrWhiteSpace(folderName))
                return null;
            GSOFeatureFolder folder = new GSOFeatureFolder();
            folder.Name = System.DateTime.Now.Ticks.ToString() ?? "";
            dataset.AddFeature(folder);
            folder = dataset.GetFeatureByID(folder.ID) as GSOFeatureFolder;
            if (folder != null)
            {
                folder.Name = folderName;
            }
            return folder;
        }
    }
}
