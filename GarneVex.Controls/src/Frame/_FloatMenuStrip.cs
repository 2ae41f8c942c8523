/*
 * A floating menu strip whose buttons are its childControls list, exposed as MenuButtons.
 */
using System.Collections.Generic;
using GarneVex.Core;

namespace GarneVex.Frame
{
    public class _FloatMenuStrip :BaseControl, IFloatMenuStrip
    {
        public override ControlTypeEnum controlType
        {
            get
            {
                return ControlTypeEnum.FloatMenuStrip;
            }
        }

        public IList<IControl> MenuButtons
        {
            get
            {
                return childControls;
            }
        }

        public IControl ConvertToControl()
        {
            return this;
        }

        /// <summary>
        /// Enable and visibility changes are fanned out to each child button without calling the
        /// base implementation. childControls must be non-null here, or the foreach throws
        /// NullReferenceException.
        /// </summary>
        public override void setEnable(bool flag)
        {
            foreach (var item in childControls)
            {
                item.setEnable(flag);
            }
        }

        public override void setVisible(bool flag)
        {
            foreach (var item in childControls)
            {
                item.setVisible(flag);
            }
        }
    }
}
