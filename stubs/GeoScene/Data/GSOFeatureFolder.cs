// Stand-in for GeoScene.Data.GSOFeatureFolder (GeoScene globe engine, not served): a folder feature holding child features in order.
namespace GeoScene.Data
{
    public class GSOFeatureFolder : GSOFeature
    {
        private GSOFeatures _features;

        public GSOFeatureFolder()
        {
            _features = new GSOFeatures(this);
        }

        public override EnumFeatureType Type => EnumFeatureType.Folder;

        /// <summary>The folder's children; setting it replaces them with the given features.</summary>
        public GSOFeatures Features
        {
            get { return _features; }
            set
            {
                _features.Clear();
                if (value == null)
                    return;
                for (int i = 0; i < value.Length; i++)
                    _features.Add(value[i]);
            }
        }

        public int GetFeatureIndex(GSOFeature feature) => _features.IndexOf(feature);

        /// <summary>Moves the child at one index to another (indices in data order).</summary>
        public void MoveTo(int from, int to) => _features.Move(from, to);

        /// <summary>Moves a child one place towards the end of the data order (the top of the tree).</summary>
        public void MoveUp(int index) => _features.Move(index, index + 1);

        /// <summary>Moves a child one place towards the start of the data order.</summary>
        public void MoveDown(int index) => _features.Move(index, index - 1);

        /// <summary>Shows or hides the folder and all its children.</summary>
        public void SetVisibleDirectly(bool visible)
        {
            Visible = visible;
            for (int i = 0; i < _features.Length; i++)
            {
                GSOFeature child = _features[i];
                if (child is GSOFeatureFolder folder)
                    folder.SetVisibleDirectly(visible);
                else
                    child.Visible = visible;
            }
        }

        protected override void CloneChildren()
        {
            GSOFeatures source = _features;
            _features = new GSOFeatures(this);
            for (int i = 0; i < source.Length; i++)
                _features.Add(source[i].Clone());
        }
    }
}
