/*
 * Describes a timed task node: an index, a delay and an action to run.
 */
using System;

namespace DalnoLin.CommonTools.TaskCyc
{
    public interface ITimeNode
    {
        int Index { get; set; }
        int Delay { get; set; }
        Action Method { get; set; }
    }
}
