/*
 * Symbol-level counterpart of the feature style base: it records named actions that copy edited
 * values onto a symbol. The Enabled setter writes to the wrapped symbol, if there is one, and
 * registers an action; subclasses such as the extrusion style add their own actions through
 * AddSymbolProty. SetSymbolStyle replays every recorded action on a given symbol, and
 * RemoveSymbolProty drops one so it is no longer pushed. InitData loads fields without recording
 * edits, SetValueNull empties them, and Clear empties the action map.
 */
using SymbolEx = DalnoLin.Data.Symbol;
using System;
using System.Collections.Generic;




using TxLayer = GarneVex.Core.Scene.TxLayer;


using DalnoLin.Data;

using DevExpress.XtraEditors;
using DalnoLin.CommonTools;

namespace GarneVex.Features.Class.FeatureStyle
{
    public abstract class BaseSymbolStyle
    {
        private SymbolEx _symbol;
        /// <summary>
        /// Public, so outside code can also read or change which properties are pushed.
        /// </summary>
        public Dictionary<string, Action<SymbolEx>> SymbolProtyName = new Dictionary<string, Action<SymbolEx>>();

        public BaseSymbolStyle(SymbolEx symbol) 
        {
            _symbol = symbol;
        }
        #region 属性区

        private bool? _enabled;
        /// <summary>
        /// 是否启用状态
        /// </summary>
        public bool? Enabled
        {
            get => _enabled;

            set
            {
                _enabled = value;
                if (_symbol != null) _symbol.Enabled = _enabled.Value;
                AddSymbolProty(nameof(Enabled), (f) =>
                {
                    // f is already typed as the base symbol, so no cast is needed here, unlike in
                    // subclass actions.
                    f.Enabled = Enabled.Value;
                });
            }
        }
        #endregion
        #region 方法区
        /// <summary>
        /// 设置符号样式
        /// </summary>
        public virtual void SetSymbolStyle(SymbolEx sb)
        {
            foreach (var item in SymbolProtyName)
            {
                // Actions run in dictionary enumeration order; each touches only its own property.
                item.Value.Invoke(sb);
            }
        }
        /// <summary>
        /// 添加符号集合项目
        /// </summary>
        /// <param name="key"></param>
        /// <param name="action"></param>
        public virtual void AddSymbolProty(string key, Action<SymbolEx> action)
        {
            if (SymbolProtyName.ContainsKey(key))
                SymbolProtyName[key] = action;
            else
                SymbolProtyName.Add(key, action);
        }
        /// <summary>
        /// 移除符号集合项目
        /// </summary>
        /// <param name="key"></param>
        public virtual void RemoveSymbolProty(string key)
        {
            // Removing a key that is not present does nothing.
            if (SymbolProtyName.ContainsKey(key))
                 SymbolProtyName.Remove(key);
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="symbol"></param>
        public virtual void InitData(SymbolEx symbol)
        {
            if (symbol != null)
            {
                // Loading does not register an action, so an initialised value is not treated as
                // an edit.
                _enabled = symbol.Enabled;
            }
        }
        /// <summary>
        /// 要素符号为空则清除相关数据
        /// </summary>
        public virtual void SetValueNull()
        {
            _enabled = null;
        }
        /// <summary>
        /// 释放内存
        /// </summary>
        public virtual void Clear()
        {
            SymbolProtyName.Clear();
        }
        #endregion
    }
}
