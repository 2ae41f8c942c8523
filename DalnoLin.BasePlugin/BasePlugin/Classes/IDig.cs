/*
 * Declares what a tree-listed item exposes: a read-only key, an editable name, its tree node, and
 * the SetName, UpdateDesc, Checked, Delete and Poition actions.
 */
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Data;
using GeoScene.Geometry;

namespace DalnoLin.BasePlugin.Classes
{
    public interface IDig
    {
        string Key { get; }
        string Name { get; set; }
        TreeListNode Node { get; set; }
        void SetName(string text);
        void UpdateDesc();

        void Checked(bool @checked);
        void Delete();
        void Poition();
    }
}
