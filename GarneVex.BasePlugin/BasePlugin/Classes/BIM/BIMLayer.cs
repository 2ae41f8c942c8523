/*
 * Ties a layer id to a tree of BIM features and flattens their check states into DBVisible, the
 * serialized form, since BIMFeatures is excluded from JSON.
 */
using Newtonsoft.Json;
using GarneVex.Core.Scene.TxLayer;
using System.Collections.Generic;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMLayer
    {
        /// <summary>
        /// 指向图层Id
        /// </summary>
        public string LayerId { get; set; }

        public Dictionary<int, bool> DBVisible { get; set; }

        [JsonIgnore]
        public List<BIMFeature> BIMFeatures { get; set; }

        /// <summary>
        /// DBVisible is rebuilt from scratch on each call, so BIMFeatures must be set first.
        /// </summary>
        public void SetDbVisible()
        {
            if (DBVisible == null)
            {
                DBVisible = new Dictionary<int, bool>();
            }
            DBVisible.Clear();
            GetBIMFeaturesIDVisible(BIMFeatures);
        }

        private void GetBIMFeaturesIDVisible(List<BIMFeature> bIMFeatures)
        {
            foreach (var item in bIMFeatures)
            {
                // Any CheckState other than 0 counts as visible; a feature Id repeated anywhere in
                // the tree makes Dictionary.Add throw.
                bool isChecked = item.CheckState == 0 ? false : true;
                this.DBVisible.Add(item.Id, isChecked);
                if (item.BIMFeatures != null && item.BIMFeatures.Count > 0)
                {
                    GetBIMFeaturesIDVisible(item.BIMFeatures);
                }
            }

        }
    }
}
