/*
 * Holds two settable delegates: an action on a string and a tree node, and a string predicate.
 */
using System;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core.Scene
{
    public class DataExcute
    {
        public Action<string,ITxNode> ExcuteAction { get; set; }

        public Func<string, bool> DataDetermination { get; set; }
    }
}
