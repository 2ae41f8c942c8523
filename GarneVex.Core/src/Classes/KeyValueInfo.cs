using System.Collections.Generic;

namespace GarneVex.Core.Classes
{
    /// <summary>
    /// XML 根本对象
    /// </summary>
    public sealed class KeyValueInfo
    {
        /// <summary>
        /// Null until set or filled when read; callers should check before enumerating.
        /// </summary>
        public List<KeyShortcutBinding> Bindings { get; set; }
    }

    /// <summary>
    /// 快捷键信息：对应 XML 中 <Bindings> 下的每一个 <KeyShortcut> 节点
    /// </summary>
    public sealed class KeyShortcutBinding
    {
        public string CommandId { get; set; } = string.Empty;
        public string ShortcutText { get; set; } = string.Empty;
    }
}
