// Stand-in for GeoScene.Globe.GSOFeatureLayer (GeoScene globe engine, not served): a layer of features with folders; keeps their order.
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOFeatureLayer : GSOLayer
    {
        public GSOFeatureLayer(GSOFeatureDataset dataset, EnumLayerType type = EnumLayerType.Feature) : base(dataset, type)
        {
        }

        public new GSOFeatureDataset Dataset => (GSOFeatureDataset)base.Dataset;

        /// <summary>Adds the feature to the folder (or to the layer's root); false when there is no feature.</summary>
        public bool AddFeatureToFolder(GSOFeatureFolder folder, GSOFeature feature)
        {
            if (feature == null) return false;
            (folder?.Features ?? Root).Add(feature);
            return true;
        }

        public bool IsSameInnerObject(GSOFeatureLayer other) => ReferenceEquals(this, other);

        /// <summary>Rebuilds what draws the features; nothing is drawn by the stand-in.</summary>
        public void RebuildRenderers()
        {
        }

        private static GSOFeatures Holder(GSOFeature feature) => feature?.Owner;

        /// <summary>Moves a feature one place towards the end of its holder (the top of the tree).</summary>
        public void MoveUp(GSOFeature feature) => Step(feature, 1);

        public void MoveDown(GSOFeature feature) => Step(feature, -1);

        public void MoveTop(GSOFeature feature)
        {
            GSOFeatures holder = Holder(feature);
            holder?.Move(holder.IndexOf(feature), holder.Length - 1);
        }

        public void MoveBottom(GSOFeature feature)
        {
            GSOFeatures holder = Holder(feature);
            holder?.Move(holder.IndexOf(feature), 0);
        }

        private void Step(GSOFeature feature, int by)
        {
            GSOFeatures holder = Holder(feature);
            if (holder == null)
                return;
            int index = holder.IndexOf(feature);
            holder.Move(index, index + by);
        }

        /// <summary>Moves a feature next to another one (after it, or before it), into the other's holder.</summary>
        public void MoveTo(GSOFeature feature, GSOFeature target, bool after)
        {
            GSOFeatures holder = Holder(target);
            if (feature == null || holder == null || ReferenceEquals(feature, target))
                return;
            Holder(feature)?.Detach(feature);
            int index = holder.IndexOf(target);
            holder.Insert(after ? index + 1 : index, feature);
        }
    }
}
