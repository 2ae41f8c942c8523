/*
 * Base panel that either applies a property change immediately or, in batch mode, queues it under
 * a key to run later. SetValueAction picks between these two paths by IsBatch. Queued actions live
 * in FeaureProtyName until SetFeatureStyle runs them or FeatureStyleClear or RemoveAction drops
 * them.
 */
using System;
using System.Collections.Generic;

namespace GarneVex.Features.UserControl.FeatureStyleControl.TxFeature
{
    public class TxStyleBaseControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 是否批量
        /// </summary>
        public bool IsBatch { get; set; }

        /// <summary>
        /// 矢量的绑定数据
        /// </summary>

        public Dictionary<string, Action> FeaureProtyName = new Dictionary<string, Action>();
        public TxStyleBaseControl()
        {

        }
        public TxStyleBaseControl(bool isBatch)
        {
            IsBatch = isBatch;
        }
        public virtual void FeatureStyleClear()
        {
            FeaureProtyName.Clear();
        }

        /// <summary>
        /// This runs every queued action in the dictionary's enumeration order. It does not clear
        /// the queue, so a later call runs the same actions again.
        /// </summary>
        public virtual void SetFeatureStyle()
        {
            foreach (var act in FeaureProtyName)
            {
                act.Value();
            }
        }

        /// <summary>
        /// Adding a key that is already present replaces its action, so only the last change for
        /// each property is kept.
        /// </summary>
        public virtual void AddFeaureProty(string key, Action action)
        {
            if (FeaureProtyName.ContainsKey(key))
                FeaureProtyName[key] = action;
            else
                FeaureProtyName.Add(key, action);
        }

        /// <summary>
        /// When not in batch mode, a null action is ignored. In batch mode, the action is stored
        /// whether or not it is null.
        /// </summary>
        public void SetValueAction(string key, Action action)
        {
            if (IsBatch)
                AddFeaureProty(key, action);
            else
            {
                if (action == null) return;
                action();
            }
        }

        /// <summary>
        /// 批量修改时需要移除不需要的属性
        /// </summary>
        /// <param name="key"></param>
        public void RemoveAction(string key)
        {
            if (FeaureProtyName.ContainsKey(key))
                FeaureProtyName.Remove(key);
        }
    }
}
