using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace GarneVex.Controls.UserControl
{
    /// <summary>
    /// 节点类
    /// </summary>
    public interface ITxTreeNode
    {
        int Id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 勾选状态
        /// </summary>
        CheckState CheckState { get; set; }

        /// <summary>
        /// 节点图标
        /// </summary>
        string ImageKey { get; set; }
        /// <summary>
        /// Child nodes are ITxTreeNode themselves, so a tree nests to any depth.
        /// </summary>
        List<ITxTreeNode> Nodes { get; set; }
        /// <summary>
        /// 对应的树节点
        /// </summary>
        TreeListNode TreeListNode { get; set; }
        /// <summary>
        /// 双击事件
        /// </summary>
        void DoubleClick();
    }
}
