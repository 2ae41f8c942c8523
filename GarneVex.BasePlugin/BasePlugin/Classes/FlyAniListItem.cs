/*
 * Route and viewpoint records that are saved to JSON and sent to the page. A route has an id, a
 * name, a type, its viewpoints, and along-line parameters with positions; a viewpoint has a camera
 * state and a delay.
 */
using System;
using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.Core.Classes;
using Newtonsoft.Json;

namespace GarneVex.BasePlugin.Classes
{
    public class ViewPointsItem : ICloneable
    {
        public string Id { get; set; }
        public string Name { get; set; }      
        public GSOCameraState PointCameraState { get; set;}

        public double FlyDelayTime { get; set; }

        /// <summary>
        /// Copies all four properties; the camera state is assigned as it is.
        /// </summary>
        public object Clone()
        {
            ViewPointsItem item = new ViewPointsItem();
            item.Id = this.Id;
            item.Name = this.Name;
            item.PointCameraState = this.PointCameraState;
            item.FlyDelayTime = this.FlyDelayTime;
            return item;
        }
    }

    public class FlyAniListItem:ICloneable
    {
        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// `JsonIgnore` keeps this value out of the saved route file.
        /// </summary>
        [JsonIgnore]
        private string lineImg { get; set; } = "";

        /// <summary>
        /// Routes created without setting this count as viewpoint routes when names are numbered.
        /// </summary>
        public EnumFlyType FlyType { get; set; } = EnumFlyType.FlyViewPoint;

        public List<ViewPointsItem> ViewPoints { get; set; }

        public FlyAlongLineParams FlyAlonglineParams { get; set; }

        public List<GeoPoint> FlyLinePostions { get; set; }

        /// <summary>
        /// Copies `Id` and `Name` and clones each viewpoint. `FlyType`, `FlyAlonglineParams` and
        /// `FlyLinePostions` are not copied, so the clone has the default type and null values for
        /// those. A null `ViewPoints` throws.
        /// </summary>
        public object Clone()
        {
            FlyAniListItem item = new FlyAniListItem();
            item.Id = this.Id;
            item.Name = this.Name;
            item.ViewPoints = new List<ViewPointsItem>();
            foreach (ViewPointsItem view in this.ViewPoints)
            {
                item.ViewPoints.Add((ViewPointsItem)view.Clone());
            }
            return item;
        }
    }

    public class FlyAlongLineParams
    {
        public int FlySpeed { get; set; }

        public int HeightRelativeLine { get; set; }

        public int TiltAngle { get; set; }

        public bool IsLineDirection { get; set; }
    }
}
