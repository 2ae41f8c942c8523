/*
 * Turns a bookmark node into a timeline step that waits the node's DelyTime, then runs its
 * SetVisible, and keeps the node and book for event handlers.
 */
using System;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMTimeNode : DalnoLin.CommonTools.TaskCyc.TimeNode
    {
        public BIMNode BIMNode { get; set; }

        public BIMBook BIMBook { get; set; }

        public BIMTimeNode(BIMNode node,BIMBook bimBook) {
            BIMBook = bimBook;
            BIMNode = node;
            Delay = node.DelyTime;
            Method = new Action(node.SetVisible);
        }
    }
}
