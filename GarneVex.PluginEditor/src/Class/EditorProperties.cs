using DevExpress.XtraTreeList.Nodes;
using GarneVex.Core;

namespace GarneVex.PluginEditor.Class
{
    /// <summary>
    /// 按钮显示的编辑器,主要是为了传单列表和按钮Item之间的参数，方便在做单击，双击，右键菜单，编辑等操作的时候传递编辑参数
    /// </summary>
    public class EditorProperties
    {
        /// <summary>
        /// 添加的项目的节点类型
        /// </summary>
        public EnumNodeType NodeType { get; set; } = EnumNodeType.None;
        /// <summary>
        /// 双击添加按钮标签
        /// </summary>
        public bool AllowEdit { get; set; } = false;
        /// <summary>
        /// 允许改变图标
        /// </summary>
        public bool AllowChangeImg { get; set; } = false;
        /// <summary>
        /// 编辑列表节点对象：可以说module，也可以是tab页，也可以是group
        /// </summary>
        public TreeListNode Node { get; set; }
        /// <summary>
        /// 编辑菜单项tab项目下的标签：如RibbonPageGroup，RibbonButton
        /// </summary>
        public IElement RibbonItem { get; set; }
    }
}
