/*
 * A menu-strip container whose children serve as its menu buttons; it reports a fixed control
 * type, hands itself out as an IControl, and forwards enable and visibility requests to each child
 * instead of applying them to itself.
 */
using DevExpress.XtraBars;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 浮动菜单栏容器
    /// </summary>
    public class _FloatMenuStrip : BaseControl, IFloatMenuStrip
    {
        #region IControl Implements
        public override ControlTypeEnum controlType
        {
            // A fixed type tag, returned whatever the strip holds.
            get { return ControlTypeEnum.FloatMenuStrip; }
        }

        #endregion

        #region IFloatMenuStrip Implements
        /// <summary>
        /// Null until a child is added.
        /// </summary>
        public IList<IControl> MenuButtons
        {
            get
            {
                // Callers must handle a null result, as setEnable and setVisible do.
                return childControls;
            }
        }

        public IControl ConvertToControl()
        {
            // BaseControl already makes this instance an IControl, so nothing is wrapped or
            // converted.
            return this;
        }
        #endregion

        #region Override
        /// <summary>
        /// 控件使能
        /// </summary>
        /// <param name="flag"></param>
        public override void setEnable(bool flag)
        {
            // childControls starts null until a child is added.
            if (childControls == null)
                return;
            foreach (IControl child in childControls)
            {
                // Only the children change; this method does not touch the container's own enabled
                // state.
                child.setEnable(flag);
            }
        }

        /// <summary>
        /// 控件可见
        /// </summary>
        /// <param name="flag"></param>
        public override void setVisible(bool flag)
        {
            // With no children, the call does nothing.
            if (childControls == null)
                return;
            foreach (IControl child in childControls)
            {
                // Each child gets the flag in turn; this method leaves the strip's own visibility
                // as it is.
                child.setVisible(flag);
            }
        }
        #endregion
    }
}
