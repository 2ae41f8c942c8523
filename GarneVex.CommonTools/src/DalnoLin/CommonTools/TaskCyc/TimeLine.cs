/*
 * Runs a list of nodes one after another in Index order. Before each node it waits that node's
 * Delay in milliseconds, counted from when the previous node finished, then raises ProcessEvent
 * and invokes the node's action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DalnoLin.CommonTools.TaskCyc
{
    public class TimeLine
    {
        public List<ITimeNode> TimeNodes { get; set; }

        public event EventHandler<TimeNodeEventArgs> ProcessEvent;

        public virtual async Task Start()
        {
            if (TimeNodes != null)
            {
                // Delays add up: delays of 100 and 200 run the nodes at about 100 ms and 300 ms. A
                // null list completes at once.
                foreach (var item in TimeNodes.OrderBy(o => o.Index))
                {
                    await Task.Delay(item.Delay);
                    this.ProcessEvent?.Invoke(this, new TimeNodeEventArgs { Node = item });
                    item.Method();
                }
            }
        }


    }

    public class TimeNode : ITimeNode
    {
        public int Index { get; set; }

        public int Delay { get; set; }

        public Action Method { get; set; }
    }

    public class TimeNodeEventArgs : EventArgs
    {
        public ITimeNode Node { get; set; }
    }


}
