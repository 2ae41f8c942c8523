/*
 * Data types for a fly line and its viewpoints, serialized as the saved line list; both support
 * Clone to get a separate copy.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DalnoLin.BasePlugin.Classes
{
    public class ViewPointsItem : ICloneable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public GeoScene.Globe.GSOCameraState PointCameraState { get; set; }
        public double FlyDelayTime { get; set; }
        /// <summary>
        /// Copies the fields one by one; PointCameraState is assigned as it is, not rebuilt.
        /// </summary>
        public object Clone()
        {
            ViewPointsItem viewPoint = new ViewPointsItem();
            viewPoint.Id = this.Id;
            viewPoint.Name=this.Name;
            viewPoint.PointCameraState = this.PointCameraState;
            viewPoint.FlyDelayTime = this.FlyDelayTime;
            return viewPoint;
        }
    }

    public class FlyAniListItem : ICloneable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<ViewPointsItem> ViewPoints { get; set; }
        /// <summary>
        /// Kept out of the JSON and not copied by Clone.
        /// </summary>
        [JsonIgnore]
        private string lineImg { get; set; } = "";
        /// <summary>
        /// Builds a new list and clones each point into it, so adding or removing points on the
        /// copy leaves the original alone; a null ViewPoints makes the loop throw.
        /// </summary>
        public object Clone()
        {
            FlyAniListItem viewPoint = new FlyAniListItem();
            viewPoint.Id = this.Id;
            viewPoint.Name = this.Name;
            viewPoint.ViewPoints = new List<ViewPointsItem>();
            foreach (var item in ViewPoints)
            {
                viewPoint.ViewPoints.Add((ViewPointsItem)item.Clone());
            }
            return viewPoint;
        }
    }

}
