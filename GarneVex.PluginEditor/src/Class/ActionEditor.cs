/*
 * Wraps an action object so that its attribute name and description, and the names of its runtime
 * type, can be read as plain string properties.
 */
using GarneVex.Core;
using GarneVex.PluginEditor.CtrlActions;

namespace GarneVex.PluginEditor.Class
{
    /// <summary>
    /// 操作按钮项编辑器
    /// </summary>
    public class ActionEditor
    {
        public ICtrlAction CtrlAction { get; set; }
        public ActionEditor(ICtrlAction ctrlAction)
        {
            CtrlAction = ctrlAction;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string AttributeName
        {
            get
            {
                // A null attribute gives null here, but an attribute that is not a CommonAttr
                // throws InvalidCastException at the cast.
                return ((CommonAttr)CtrlAction.GetAttribute())?.Name;
            }
        }

        public string Description
        {
            get
            {
                return ((CommonAttr)CtrlAction.GetAttribute())?.Describe;
            }
        }

        public string FullKeyName
        {
            get
            {
                // Includes the namespace of the runtime type, while KeyName gives only the bare
                // type name.
                return CtrlAction.GetType().FullName;
            }
        }

        public string KeyName
        {
            get
            {
                return CtrlAction.GetType().Name;
            }
        }
    }
}
