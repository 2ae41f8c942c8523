// Stand-in for GeoScene.Data.GSOFeature (GeoScene globe engine, not served): a feature keeps a copy of the geometry it is given (as the engine does; the geometry's style objects stay the ones given), its name, description, label, visibility, user values and attribute fields; a copy has its own label and its geometry's own styles.
using System;
using System.Collections.Generic;
using System.Threading;
using GeoScene.Engine;
using GeoScene.Globe;

namespace GeoScene.Data
{
    public class GSOFeature
    {
        private static int _lastId;
        private List<string> _userDefines = new List<string>();
        private List<GSOFieldDefn> _fields = new List<GSOFieldDefn>();
        private Dictionary<string, object> _values = new Dictionary<string, object>();
        private HashSet<EnumModifyFlag> _modifyFlags = new HashSet<EnumModifyFlag>();

        public GSOFeature()
        {
            ID = Interlocked.Increment(ref _lastId);
        }

        /// <summary>A new feature (with its own ID) holding a copy of another's content.</summary>
        public GSOFeature(GSOFeature other) : this()
        {
            Copy(other);
        }

        public int ID { get; private set; }

        public string Name { get; set; }

        private string _description = string.Empty;

        /// <summary>The feature's description; empty (never null) when it has none.</summary>
        public string Description { get => _description; set => _description = value ?? string.Empty; }

        private GSOGeometry _geometry;

        /// <summary>The feature's own geometry: a geometry set here is copied, as the engine copies it into its feature; its style objects stay the ones set (callers style the geometry they set through them).</summary>
        public GSOGeometry Geometry { get => _geometry; set => _geometry = value?.Copy(false); }

        public GSOLabel Label { get; set; }

        public bool Visible { get; set; } = true;

        public bool HighLight { get; set; }

        public object Tag { get; set; }

        public virtual EnumFeatureType Type => EnumFeatureType.Feature;

        public bool IsDeleted { get; private set; }

        /// <summary>The collection that holds this feature (a layer's, a dataset's or a folder's), if any.</summary>
        internal GSOFeatures Owner { get; set; }

        /// <summary>The layer that holds this feature, directly or through folders.</summary>
        public GSOLayer Layer => Owner?.OwnerLayer;

        /// <summary>The dataset that holds this feature, directly or through folders.</summary>
        public GSODataset Dataset => Owner?.OwnerDataset;

        /// <summary>Removes the feature from whatever holds it.</summary>
        public void Delete()
        {
            Owner?.Detach(this);
            IsDeleted = true;
        }

        public GSOFeature Clone()
        {
            GSOFeature copy = (GSOFeature)MemberwiseClone();
            copy.ID = Interlocked.Increment(ref _lastId);
            copy.Owner = null;
            copy.IsDeleted = false;
            copy.CopyLists(this);
            copy.Geometry = Geometry?.Clone();
            copy.Label = Label?.Copy();
            copy.CloneChildren();
            return copy;
        }

        /// <summary>Takes over the content of another feature (its ID stays).</summary>
        public void Copy(GSOFeature other)
        {
            if (other == null)
                return;
            Name = other.Name;
            Description = other.Description;
            Geometry = other.Geometry?.Clone();
            Label = other.Label?.Copy();
            Visible = other.Visible;
            HighLight = other.HighLight;
            Tag = other.Tag;
            CopyLists(other);
        }

        private void CopyLists(GSOFeature other)
        {
            _userDefines = new List<string>(other._userDefines);
            _fields = new List<GSOFieldDefn>(other._fields);
            _values = new Dictionary<string, object>(other._values);
            _modifyFlags = new HashSet<EnumModifyFlag>(other._modifyFlags);
        }

        /// <summary>Lets a folder copy its children.</summary>
        protected virtual void CloneChildren()
        {
        }

        public bool IsSameInnerObject(GSOFeature other) => ReferenceEquals(this, other);

        public void MarkModifyFlag(EnumModifyFlag flag) => _modifyFlags.Add(flag);

        public void CopyModifyFlag(GSOFeature other)
        {
            if (other != null)
                _modifyFlags = new HashSet<EnumModifyFlag>(other._modifyFlags);
        }

        /// <summary>Redraws the feature; nothing is drawn by the stand-in.</summary>
        public void Refresh()
        {
        }

        /// <summary>Rebuilds the drawn parts; nothing is drawn by the stand-in.</summary>
        public void Update(EnumFeaturePart part)
        {
        }

        public void AddUserDefine(string value) => _userDefines.Add(value);

        public string GetUserDefine(int index) => _userDefines[index];

        public void SetUserDefine(int index, string value) => _userDefines[index] = value;

        public int GetUserDefineCount() => _userDefines.Count;

        public void RemoveAllUserDefine() => _userDefines.Clear();

        public int GetFieldCount() => _fields.Count;

        public GSOFieldDefn GetFieldDefn(int index) => _fields[index];

        /// <summary>The value of an attribute field (null when unset or unknown).</summary>
        public object GetValue(string name)
        {
            object value;
            return name != null && _values.TryGetValue(name, out value) ? value : null;
        }

        public string GetFieldAsString(int index) => GetFieldAsString(_fields[index].Name);

        public string GetFieldAsString(string name)
        {
            object value;
            return name != null && _values.TryGetValue(name, out value) ? Convert.ToString(value) : string.Empty;
        }

        /// <summary>Sets an attribute field's value (as read from a layer file), adding the field as a text field when the feature lacks it.</summary>
        internal void SetFieldValue(string name, object value)
        {
            if (!_fields.Exists(f => f.Name == name))
                _fields.Add(new GSOFieldDefn(name, EnumFieldType.String));
            _values[name] = value;
        }

        /// <summary>Gives the feature the fields of the dataset it joins (values stay empty until set).</summary>
        internal void EnsureFields(IEnumerable<GSOFieldDefn> fields)
        {
            foreach (GSOFieldDefn field in fields)
                if (!_fields.Exists(f => f.Name == field.Name))
                    _fields.Add(field);
        }
    }
}
