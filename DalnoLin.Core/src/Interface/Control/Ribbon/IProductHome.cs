using System;
using System.Windows.Forms;
using GarneVex.CommonTools;

namespace DalnoLin.Core.Interface.Control.Ribbon
{
    /// <summary>
    /// 切换前事件
    /// </summary>
    public class RibbonChangingArgs : EventArgs
    {
        /// <summary>
        /// CurrentRibbonPage
        /// </summary>
        public IRibbonPage CurrentPage { get; set; }
        /// <summary>
        /// TargetRibbonPage
        /// </summary>
        public IRibbonPage TargetPage { get; set; }
    }

    /// <summary>
    /// 切换后事件
    /// </summary>
    public class RibbonChangedArgs : EventArgs
    {
        /// <summary>
        /// OldRibbonPage
        /// </summary>
        public IRibbonPage OldPage { get; set; }



        /// <summary>
        /// NewRibbonPage
        /// </summary>
        public IRibbonPage NewPage { get; set; }
    }
}
