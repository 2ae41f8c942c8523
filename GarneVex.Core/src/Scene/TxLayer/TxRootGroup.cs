/*
 * Top node of the layer tree: XmlRoot names it RootGroup when serialized, and it keeps the group
 * behaviour while reporting NodeType.RootGroup and the root icon and menu key.
 */
using GarneVex.Core.Interface.Control.TreeView;
using System.Xml.Serialization;

///<summary>
/// 根结点
/// group 类型的节点的容器
///</summary>
namespace GarneVex.Core.Scene.TxLayer
{
    [XmlRoot("RootGroup")]
    public class TxRootGroup : TxLayerGroup
    {
        public TxRootGroup() { }
        [XmlIgnore]
        public override NodeType TxNodeType
        {
            get
            {
                return NodeType.RootGroup;
            }
        }
        string _menuKey = "RootGroupMenuKey";
        [XmlIgnore]
        public override string StripMenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
            }
        }
        [XmlIgnore]
        public override string ImageKey
        {
            get
            {
                return LayerImage.图层key;//"图层";
            }
        }
        public override void DoubleClick()
        {
            // Double-click toggles expansion, and Rename is empty, so the root cannot be renamed
            // from the tree.
            if (GetExpandedStat()) Collapse();
            else Expend();
        }
        public override void Rename()
        {

        }
    }
}
