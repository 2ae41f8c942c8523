/*
 * Event data for an edited tree-list node. The constructor stores the node and reads the display
 * text of column 0 into Text; OldTex is not set here.
 */
using System;

namespace DalnoLin.BasePlugin.Classes
{
    public class AfterNodeEditChangedArgs : EventArgs
    {
        public DevExpress.XtraTreeList.Nodes.TreeListNode ListNode { get; set; }
        public string Text { get; set; }
        public string OldTex { get; set; }
        public AfterNodeEditChangedArgs(
             DevExpress.XtraTreeList.Nodes.TreeListNode listNode)
        {
            ListNode = listNode;
            Text =ListNode.GetDisplayText(0);
            
        }
    }
}
