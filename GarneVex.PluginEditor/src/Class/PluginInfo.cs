using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GarneVex.PluginEditor.Class
{
    /// <summary>
    ///  插件状态
    /// </summary>
    public enum PluginStatus
    {
        /// <summary>
        ///  已注册
        /// </summary>
        Normal = 0,
        /// <summary>
        ///  已禁用
        /// </summary>
        Deactivate = 1,
        /// <summary>
        ///  已删除
        /// </summary>
        Removed = 2,
        /// <summary>
        ///  异常
        /// </summary>
        Abnormal = 3

    }

    /// <summary>
    /// 插件信息
    /// </summary>
    public class PluginInfo
    {
        /// <summary>
        /// Creates all three lists empty, so loading can add to them without a null check; the
        /// lists are JsonIgnore, so a deserialized item also gets them from this constructor.
        /// </summary>
        public PluginInfo()
        {
            this.Controls = new List<GarneVex.Core.IControl>();

            this.Actions = new List<GarneVex.Core.ICtrlAction>();

            this.Plugins = new List<GarneVex.Core.IPlugin>();
        }

        /// <summary>
        /// 插件ID
        /// </summary>
        public string PluginId { get; set; }

        /// <summary>
        /// 插件名称
        /// </summary>
        public string PluginName { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        public string Author { get; set; }

        /// <summary>
        /// 开发时间
        /// </summary>
        public DateTime DeveloPTime { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public PluginStatus Status { get; set; }

        /// <summary>
        /// 所在文件夹
        /// </summary>
        public string PluginDirPath { get; set; }

        /// <summary>
        /// 插件位置
        /// </summary>
        public string DllName { get; set; }

        /// <summary>
        /// 插件配置位置
        /// </summary>
        public string PluginConfig { get; set; }

        /// <summary>
        /// 插件菜单
        /// </summary>
        [JsonIgnore]
        public List<GarneVex.Core.IControl> Controls { get; set; }

        /// <summary>
        /// 插件菜单绑定的动作
        /// </summary>
        [JsonIgnore]
        public List<GarneVex.Core.ICtrlAction> Actions { get; set; }

        /// <summary>
        /// 插件本身
        /// </summary>
        [JsonIgnore]
        public List<GarneVex.Core.IPlugin> Plugins { get; set; }


        /// <summary>
        /// 是否已经装配
        /// </summary>
        [JsonIgnore]
        public bool IsCompose { get; set; } = false;

        /// <summary>
        /// Removes this plugin's ribbon items and takes each of its action keys out of the
        /// application's CtrlActions; keys already absent are skipped.
        /// </summary>
        public void RemoveControl()
        {
            //移除按钮
            if (this.Controls != null && this.Controls.Count > 0)
            {
                // The null and count check above guards only Controls; the loop over Actions below
                // assumes that list is not null.
                foreach (var control in this.Controls)
                {
                    control.removeItem();
                }
            }

            //移除动作
            foreach (var ka in this.Actions)
            {
                // A key that another plugin registered under the same name is also removed here,
                // since only the key is compared.
                if (GarneVex.Core.VelviVio.Instance.CtrlActions.ContainsKey(ka.Key))
                {
                    GarneVex.Core.VelviVio.Instance.CtrlActions.Remove(ka.Key);
                }
            }
        }


        /// <summary>
        /// Hides or shows the ribbon items without removing them or their actions, so a deactivated
        /// plugin can be shown again later.
        /// </summary>
        public void SetControlVisible(bool v)
        {
            //设置按钮可见性
            if (this.Controls != null && this.Controls.Count > 0)
            {
                foreach (var control in this.Controls)
                {
                    control.itemVisible = v;
                }
            }
        }
    }
}
