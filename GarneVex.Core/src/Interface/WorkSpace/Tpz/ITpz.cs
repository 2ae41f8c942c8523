/*
 * Describes a Tpz item with id, caption, index, visibility and paths, and adds it to the globe.
 */
namespace GarneVex.Core.Interface.WorkSpace.Tpz
{
    public interface ITpz
    {
        string Id { get; set; }
        string Caption { get; set; }
        int Index { get; set; }
        string DataPath { get; set; }
        bool Visible { get; set; }
        string TpzPath { get; set; }

        void AddToGlobe();
    }
}
