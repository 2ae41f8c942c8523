using System;

namespace DalnoLin.Core
{
    /// <summary>
    /// 插件用的特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActionAttr : Attribute
    {
        /// <summary>
        /// 版本
        /// </summary>
        public string version = "1.1.0.1";

        /// <summary>
        /// 插件名称
        /// </summary>
        public string name;

        /// <summary>
        /// 显示标题
        /// </summary>
        public string caption;

        /// <summary>
        /// 显示分组
        /// </summary>
        public string group;

        /// <summary>
        /// 快捷键-Key类型
        /// </summary>
        public string shortcutKey;

        /// <summary>
        /// 按钮大图
        /// </summary>
        public string bigImagePath;

        /// <summary>
        /// 按钮小图
        /// </summary>
        public string smallImagePath;

        /// <summary>
        /// 鼠标提示
        /// </summary>
        public string tips;

        /// <summary>
        /// 启用
        /// </summary>
        public bool enable = false;

        /// <summary>
        /// 选中
        /// </summary>
        public bool check = false;

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool visible = true;

        /// <summary>
        /// 配置信息--菜单和按钮
        /// </summary>
        public string config;

        /// <summary>
        /// 配置类型
        /// </summary>
        public string configType;

        /// <summary>
        /// 卡片编号
        /// </summary>
        public string tabControlKey;

        public Type ctrAction;

        public ActionAttr()
        {
        }

        /// <summary>
        /// Name and description, as the actions give them: [ActionAttr("name", "description")].
        /// </summary>
        public ActionAttr(string name, string describe = null)
        {
            this.name = name;
            this.Describe = describe;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }
    }
}
