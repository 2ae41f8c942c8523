// Stand-in for GeoScene.Globe.GSOTerrainGroup (GeoScene globe engine, not served): a group of terrains (the globe's terrain list is the root group).
using System.Collections.Generic;
using System.IO;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOTerrainGroup : GSOTerrain
    {
        private readonly List<GSOTerrain> _terrains = new List<GSOTerrain>();
        private readonly GSOGlobe _globe;

        public GSOTerrainGroup()
        {
        }

        internal GSOTerrainGroup(GSOGlobe globe)
        {
            _globe = globe;
        }

        public int Count => _terrains.Count;

        public GSOTerrain this[int index] => _terrains[index];

        /// <summary>Opens a terrain on a data file; the path is kept, no elevation is read.</summary>
        public GSOTerrain Add(string path)
        {
            GSOTerrain terrain = new GSOTerrain
            {
                Name = path,
                Caption = Path.GetFileNameWithoutExtension(path ?? string.Empty),
                Dataset = new GSORasterDataset { Name = path },
                Parent = this
            };
            _terrains.Add(terrain);
            _globe?.Control.RaiseAfterTerrainAdd(terrain);
            return terrain;
        }

        public GSOTerrain GetTerrainByPath(string path)
        {
            foreach (GSOTerrain terrain in _terrains)
            {
                if (terrain is GSOTerrainGroup group)
                {
                    GSOTerrain found = group.GetTerrainByPath(path);
                    if (found != null)
                        return found;
                }
                else if (string.Equals(terrain.Name, path, System.StringComparison.OrdinalIgnoreCase))
                    return terrain;
            }
            return null;
        }

        public int GetIndexInGroup(GSOTerrain terrain) => _terrains.IndexOf(terrain);

        public void MoveTo(int from, int to)
        {
            if (from < 0 || from >= _terrains.Count)
                return;
            GSOTerrain terrain = _terrains[from];
            _terrains.RemoveAt(from);
            _terrains.Insert(System.Math.Max(0, System.Math.Min(to, _terrains.Count)), terrain);
        }

        public void Remove(GSOTerrain terrain)
        {
            if (terrain == null || !_terrains.Contains(terrain))
                return;
            _globe?.Control.RaiseBeforeTerrainRemove(terrain);
            _terrains.Remove(terrain);
            terrain.Parent = null;
        }

        public void RemoveAll()
        {
            foreach (GSOTerrain terrain in _terrains.ToArray())
                Remove(terrain);
        }
    }
}
