// Stand-in for the globe engine's feature objects (DalnoLin.Data.Feature, FeatureGroup): plain
// managed objects that keep their name, geometry, style and attributes; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Scene;

namespace DalnoLin.Data
{
    public partial class Feature
    {
        private static long _nextId;

        private readonly List<string> _attributeOrder = new List<string>();
        private readonly Dictionary<string, object> _attributes = new Dictionary<string, object>();
        private FeatureLayer _layer;

        public Feature()
        {
            Id = (ulong)System.Threading.Interlocked.Increment(ref _nextId);
            Show = true;
            Name = string.Empty;
            Description = string.Empty;
            _attributeMap = new FeatureAttributeMap(this);
        }

        public ulong Id { get; internal set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string LabelText { get; set; }

        public string UserDefinedAttribute { get; set; }

        private string[] _attachmentFiles;

        /// <summary>The feature's attachment files; a feature with none answers an empty list.</summary>
        public string[] AttachmentFiles
        {
            get => _attachmentFiles ?? new string[0];
            set => _attachmentFiles = value;
        }

        public bool Show { get; set; }

        public bool Highlight { get; set; }

        public float MinDisplayDistance { get; set; }

        public float MaxDisplayDistance { get; set; }

        public Geometry Geometry { get; set; }

        public Style Style { get; set; }

        public virtual FeatureType Type => FeatureType.Feature;

        /// <summary>The group that holds this feature, or null while it is in none.</summary>
        public FeatureGroup Parent { get; internal set; }

        /// <summary>The layer whose tree holds this feature (through its groups), or null.</summary>
        public FeatureLayer Layer
        {
            get
            {
                Feature top = this;
                while (top.Parent != null)
                {
                    top = top.Parent;
                }
                return top._layer;
            }
        }

        internal void AttachToLayer(FeatureLayer layer)
        {
            _layer = layer;
        }

        /// <summary>Gives a feature read from a layer file its saved id; ids handed out later stay above it.</summary>
        internal void RestoreId(ulong id)
        {
            Id = id;
            long current;
            while ((ulong)(current = System.Threading.Interlocked.Read(ref _nextId)) < id
                   && System.Threading.Interlocked.CompareExchange(ref _nextId, (long)id, current) != current)
            {
            }
        }

        public FeatureAttributeMap Attributes => _attributeMap;

        internal string[] AttributeNames => _attributeOrder.ToArray();

        /// <summary>Sets the attribute's value; true once it is stored.</summary>
        public bool SetAttribute(string name, object value)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            if (!_attributes.ContainsKey(name))
            {
                _attributeOrder.Add(name);
            }
            _attributes[name] = value;
            return true;
        }

        public void SetAttributeNull(string name)
        {
            SetAttribute(name, null);
        }

        public object GetAttributeValue(string name)
        {
            return name != null && _attributes.TryGetValue(name, out var value) ? value : null;
        }

        public bool HasAttribute(string name)
        {
            return name != null && _attributes.ContainsKey(name);
        }

        public void RemoveAttribute(string name)
        {
            if (name != null && _attributes.Remove(name))
            {
                _attributeOrder.Remove(name);
            }
        }

        /// <summary>Copies the attachment file of this feature (named as in AttachmentFiles) to the given file, as its callers then read it there.</summary>
        public void ExportAttachmentFile(string attachment, string outputPath)
        {
            if (string.IsNullOrEmpty(attachment) || AttachmentFiles == null || !AttachmentFiles.Contains(attachment))
            {
                return;
            }
            if (File.Exists(attachment) && !string.IsNullOrEmpty(outputPath))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(outputPath)));
                File.Copy(attachment, outputPath, true);
            }
        }

        /// <summary>Takes over the content (not the identity) of another feature.</summary>
        public void Assign(Feature other)
        {
            if (other == null || ReferenceEquals(other, this))
            {
                return;
            }
            CopyContentFrom(other);
        }

        public virtual Feature Clone()
        {
            var copy = new Feature();
            copy.CopyContentFrom(this);
            return copy;
        }

        protected void CopyContentFrom(Feature other)
        {
            Name = other.Name;
            Description = other.Description;
            LabelText = other.LabelText;
            UserDefinedAttribute = other.UserDefinedAttribute;
            AttachmentFiles = other.AttachmentFiles == null ? null : (string[])other.AttachmentFiles.Clone();
            Show = other.Show;
            Highlight = other.Highlight;
            MinDisplayDistance = other.MinDisplayDistance;
            MaxDisplayDistance = other.MaxDisplayDistance;
            Geometry = other.Geometry?.Clone();
            Style = other.Style?.Clone();
            _attributes.Clear();
            _attributeOrder.Clear();
            foreach (string key in other._attributeOrder)
            {
                SetAttribute(key, other._attributes[key]);
            }
        }

        private void hyw()
        {
            // The stand-in holds no native feature, so there is nothing to release.
        }
    }

    public partial class FeatureAttributeMap
    {
        public string[] Keys => _owner == null ? new string[0] : _owner.AttributeNames;

        public int Count => Keys.Length;
    }

    /// <summary>A feature that holds child features (and groups) by position: position 0 is the last child, an added
    /// child takes the next position, and the group is enumerated from its last position, as the layer tree shows it.</summary>
    public partial class FeatureGroup : Feature, IEnumerable<Feature>
    {
        private readonly List<Feature> _children = new List<Feature>();

        public FeatureGroup()
        {
        }

        public override FeatureType Type => FeatureType.Group;

        public int Length => _children.Count;

        public Feature this[int index] => _children[index];

        public bool Add(Feature feature)
        {
            if (feature == null)
            {
                return false;
            }
            Insert(_children.Count, feature);
            return true;
        }

        internal void Insert(int index, Feature feature)
        {
            if (feature == null)
            {
                throw new ArgumentNullException(nameof(feature));
            }
            for (FeatureGroup g = this; g != null; g = g.Parent)
            {
                if (ReferenceEquals(g, feature))
                {
                    throw new InvalidOperationException("A group cannot hold itself.");
                }
            }
            feature.Parent?.Remove(feature);
            index = Math.Max(0, Math.Min(index, _children.Count));
            _children.Insert(index, feature);
            feature.Parent = this;
        }

        public bool Remove(Feature feature)
        {
            if (feature != null && _children.Remove(feature))
            {
                feature.Parent = null;
                return true;
            }
            return false;
        }

        public void RemoveAll()
        {
            foreach (Feature child in _children)
            {
                child.Parent = null;
            }
            _children.Clear();
        }

        public int IndexOf(Feature feature) => _children.IndexOf(feature);

        public override Feature Clone()
        {
            var copy = new FeatureGroup();
            copy.CopyContentFrom(this);
            foreach (Feature child in _children)
            {
                copy.Add(child.Clone());
            }
            return copy;
        }

        public IEnumerator<Feature> GetEnumerator() => Enumerable.Reverse(_children).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
