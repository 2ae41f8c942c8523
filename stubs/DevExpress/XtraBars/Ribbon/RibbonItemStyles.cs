// Stand-in for DevExpress.XtraBars.Ribbon.RibbonItemStyles (DevExpress is not served): the sizes a bar item may take in a ribbon group.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2,
        SmallWithoutText = 4,
        All = Large | SmallWithText | SmallWithoutText
    }
}
