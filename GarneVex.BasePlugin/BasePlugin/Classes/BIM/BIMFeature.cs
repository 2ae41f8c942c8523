/*
 * Holds one component of a BIM model as a tree node: its id, parent id, display name, bounding
 * box, child components, the tiles layer it comes from and the tree list node that shows it.
 * Changing CheckState keeps that tree node's check in step, and Location flies the globe to the
 * component's box.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DalnoLin.Data;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMFeature
    {
        /// <summary>
        /// Components start checked; GetBIMFeatures overrides this from saved visibility.
        /// </summary>
        private CheckState _checkState = CheckState.Checked;

        public BIMFeature()
        {
            BIMFeatures=new List<BIMFeature>();
        }

        public int Id { get; set; }
        public int ParentId { get; set; }
        public string Name { get; set; }

        public List<double> BoundingBoxe { get; set; }

        public List<BIMFeature> BIMFeatures { get; set; }


        //可见状态
        public CheckState CheckState
        {
            get { return _checkState; }
            set
            {
                // Assigning the same state again does nothing; a null TreeListNode, as before the
                // feature is shown in a tree, is skipped.
                if (_checkState != value)
                {
                    _checkState = value;
                    if(TreeListNode!=null)TreeListNode.CheckState = _checkState;
                    if (_checkState == CheckState.Unchecked)
                    {
                        SetVisible(false);
                    }
                    else
                    {
                        SetVisible(true);
                    }
                }
            }
        }

        private void SetVisible(bool flag)
        {
            var es = TilesLayer.Tx3dLayer;
        }

        public TxTxe3DTilesLayer TilesLayer { get; set; }



        public TreeListNode TreeListNode { get; internal set; }

        /// <summary>
        /// Needs TilesLayer set and at least six BoundingBoxe values, minimum x, y, z then maximum
        /// x, y, z, in the layer's coordinates. Both corners are converted to geographic points,
        /// and the globe flies to the region that spans them.
        /// </summary>
        public void Location()
        {
            var minX = BoundingBoxe[0];
            var minY = BoundingBoxe[1];
            var minZ = BoundingBoxe[2];

            var maxX = BoundingBoxe[3];
            var maxY = BoundingBoxe[4];
            var maxZ = BoundingBoxe[5];
            Point3d pointMin = new Point3d(minX, minY, minZ);
            var gpMin = (GeoPoint)TilesLayer.Tx3dLayer.GetPointPosition(pointMin);
            Point3d pointMax = new Point3d(maxX, maxY, maxZ);
            var gpMax = (GeoPoint)TilesLayer.Tx3dLayer.GetPointPosition(pointMax);
            var region = BoundingRegion.FromPoints(new GeoPoint[] { gpMin, gpMax });
            var globeControl = (DalnoLin.Controls.SceneControl)GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl;
            globeControl.GlobeManipulator.FlyTo(region);
        }

       
    }

}
