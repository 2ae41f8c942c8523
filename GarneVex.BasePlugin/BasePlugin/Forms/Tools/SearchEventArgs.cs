using System;

namespace GarneVex.BasePlugin.Forms.Tools
{
    /// <summary>
    /// Defaults describe a case-insensitive search over the 全局 range, starting at the first match
    /// and not wrapping around.
    /// </summary>
    public class SearchEventArgs : EventArgs
    {
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchContent { get; set; }
        /// <summary>
        /// 搜索范围
        /// <para>集合、全局、标绘集合 ...</para>
        /// </summary>
        public string SearchRange { get; set; } = "全局";
        /// <summary>
        /// 搜索顺序
        /// <para>0第一个地址/1递增/2递减</para>
        /// </summary>
        public int SearchOrder { get; set; } = 0;
        /// <summary>
        /// 循环搜索
        /// <para>true 不进行循环搜索</para>
        /// <para>false 进行循环搜索</para>
        /// </summary>
        public bool SingleSearch { get; set; } = true;
        /// <summary>
        /// 大小写敏感
        /// <para>true选择大小写敏感</para>
        /// </summary>
        public bool CaseSensitive { get; set; } = false;

        /// <summary>
        /// Stays false unless set explicitly; assigning SearchContent does not change it.
        /// </summary>
        public bool SearchContentChanged { get; set; } = false;


    }
}
