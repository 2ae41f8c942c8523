// Stand-in for GeoScene.Globe.GSOPageLODFeatureLayer (GeoScene globe engine, not served): a paged model layer; keeps its placement and its clip and flatten polygons.
using System.Collections.Generic;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOPageLODFeatureLayer : GSOFeatureLayer
    {
        private sealed class TaggedPolygon
        {
            public GSOGeoPolygon3D Polygon;
            public string Tag;
            public bool Enabled = true;
        }

        private readonly List<TaggedPolygon> _clip = new List<TaggedPolygon>();
        private readonly List<TaggedPolygon> _flatten = new List<TaggedPolygon>();

        public GSOPageLODFeatureLayer(GSOFeatureDataset dataset) : base(dataset, EnumLayerType.PageLODFeatureLayer)
        {
        }

        public static bool SupportProjection { get; set; }

        public bool Excavation { get; set; }

        public GSOPoint3d Position { get; set; }

        public GSOPoint3d OffsetMeters { get; set; }

        /// <summary>Writing the layer file is the engine's work; the settings stay in memory. True: nothing is left unsaved in memory.</summary>
        public new bool Save() => true;

        public int ClipPolygon3DCount => _clip.Count;

        public void AddClipPolygon3D(GSOGeoPolygon3D polygon, string tag) => _clip.Add(new TaggedPolygon { Polygon = polygon, Tag = tag });

        public void ClearClipPolygon3Ds() => _clip.Clear();

        public string GetClipPolygon3DTag(int index) => _clip[index].Tag;

        public int IndexOfClipPolygon3D(string tag) => _clip.FindIndex(p => p.Tag == tag);

        public bool IsClipPolygon3DEnable(int index) => _clip[index].Enabled;

        public void SetClipPolygon3DEnable(int index, bool enable) => _clip[index].Enabled = enable;

        public bool RemoveClipPolygon3D(int index)
        {
            if (index < 0 || index >= _clip.Count)
                return false;
            _clip.RemoveAt(index);
            return true;
        }

        public int FlattenPolygon3DCount => _flatten.Count;

        public void AddFlattenPolygon3D(GSOGeoPolygon3D polygon, string tag) => _flatten.Add(new TaggedPolygon { Polygon = polygon, Tag = tag });

        public void ClearFlattenPolygon3Ds() => _flatten.Clear();

        public GSOGeoPolygon3D GetFlattenPolygon3D(int index) => _flatten[index].Polygon;

        public string GetFlattenPolygon3DTag(int index) => _flatten[index].Tag;

        public int IndexOfFlattenPolygon3D(string tag) => _flatten.FindIndex(p => p.Tag == tag);

        public bool IsFlattenPolygon3DEnable(int index) => _flatten[index].Enabled;

        public void SetFlattenPolygon3DEnable(int index, bool enable) => _flatten[index].Enabled = enable;

        public bool RemoveFlattenPolygon3D(int index)
        {
            if (index < 0 || index >= _flatten.Count)
                return false;
            _flatten.RemoveAt(index);
            return true;
        }
    }
}
