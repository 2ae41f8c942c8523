/*
 * Holds a named, indexed node with a DelyTime value and the BIM layers it refers to, plus a Clone
 * that copies these into a new node.
 */
using GarneVex.Core.Scene.TxLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMNode
    {
        public BIMNode()
        {
            this.BIMLayers = new List<BIMLayer>();
        }

        public int Id { get; set; }
        public int Index { get; set; }

        public string Name { get; set; }

        public int DelyTime { get; set; }

        public List<BIMLayer> BIMLayers { get; set; }

        public BIMNode Clone()
        {
            BIMNode node = new BIMNode
            {
                Name = Name,
                DelyTime = DelyTime,
                Id = Id,
                Index = Index,
                BIMLayers = new List<BIMLayer>()
            };
            foreach (BIMLayer item in BIMLayers)
            {
                // Each copied layer carries only LayerId and the same DBVisible dictionary object,
                // so edits to that dictionary show in both nodes; BIMFeatures stays null on the
                // copy.
                node.BIMLayers.Add(new BIMLayer { LayerId = item.LayerId, DBVisible = item.DBVisible });
            }
            return node;
        }



        public void SetVisible()
        {
            var layers = BIMFeatureManager.GetBIMLayer();
            foreach (var item in this.BIMLayers)
            {
                var layer = layers.Where(o => o.Id == item.LayerId).FirstOrDefault();
                var featureLayer = layer?.Tx3dLayer;
            }
        }

    }
}
