/*
 * Ribbon toggle that fixes or frees the globe's top-down view, with its checked state read from
 * Globe.TxTopViewFixed.
 */
using System;
using System.Windows.Forms;
using DalnoLin.Controls;
using GarneVex.Core;
using GarneVex.GlobeEngineExtension;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 锁定垂直视角
    /// </summary>
    [ActionAttr("锁定垂直视角", "")]
    public class OnLockVerticalViewCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public OnLockVerticalViewCtrlAction()
        {

            // Keeps the button's check state in step when the top-view flag is changed from
            // anywhere else.
            Globe.TopViewFixedChanged += Globe_TopViewFixedChanged;

        }

        private void Globe_TopViewFixedChanged(object sender, EventArgs e)
        {
            this.RefreshStatus();
        }

        public override CheckState Check()
        {
            // Without a manipulator the flag is not read and the base state is returned.
            if (Globe.GlobeManipulator != null)
            {
                return Globe.TxTopViewFixed ? CheckState.Checked : CheckState.Unchecked;
            }
            return base.Check();
        }

        public override void Run(params object[] data)
        {
            // Flips the flag and refreshes at once rather than waiting on the change event.
            Globe.TxTopViewFixed = !Globe.TxTopViewFixed;
            this.RefreshStatus();

        }
    }
}
