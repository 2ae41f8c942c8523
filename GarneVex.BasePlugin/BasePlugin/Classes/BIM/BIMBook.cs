/*
 * Holds an ordered, named set of BIM nodes. Clone copies Id, Index and Name and fills a fresh list
 * with each node's own Clone, so adding or removing nodes on the copy leaves the original list
 * untouched.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GarneVex.BasePlugin.Classes.BIM
{
    public class BIMBook
    {
        public BIMBook()
        {
            this.BIMNodes = new List<BIMNode>();
        }

        public int Id { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }

        public List<BIMNode> BIMNodes { get; set; }

        public BIMBook Clone()
        {
            BIMBook bIMBook = new BIMBook
            {
                Id = Id,
                Index = Index,
                Name = Name,
                BIMNodes = new List<BIMNode>(),
            };
            foreach (var node in BIMNodes)
            {
                bIMBook.BIMNodes.Add(node.Clone());
            }
            return bIMBook;
        }
    }
}
