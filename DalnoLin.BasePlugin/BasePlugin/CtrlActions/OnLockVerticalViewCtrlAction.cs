/*
 * Toggles a vertical-view lock on the main globe. While the lock is on, a handler running before
 * each scene render resets the camera tilt to 0 whenever its magnitude exceeds 0.3. Check reports
 * the lock as the ribbon's check state.
 */
using GeoScene.Globe;
using System;
using System.Windows.Forms;

using DalnoLin.Core;

namespace DalnoLin.BasePlugin.CtrlActions
{
    [ActionAttr("锁定垂直视角", "")]
    public class OnLockVerticalViewCtrlAction : _CtrlAction
    {
        private bool isCheck = false;

        public override CheckState Check()
        {
            CheckState state = CheckState.Unchecked;
            if (isCheck)
            {
                state = CheckState.Checked;
            }
            return state;
        }

        private void GlobeControlOnBeforeSceneRenderEvent(object sender, BeforeSceneRenderEventArgs e)
        {
            //通知地球刷新前，校正相机为垂直视角  
            if (isCheck)
            {
                // A tilt of 0.2 is left alone, while a tilt of 0.5 or -0.5 is set back to 0.0.
                if (Math.Abs(Globe.Globe.CameraState.Tilt) > 0.3)
                    Main.GlobeControl.Globe.SetCenterTilt(0.0);
            }
        }

        public override void Run(params object[] data)
        {
            if (!isCheck)
            {
                isCheck = true;
                // The handler is attached only when the lock turns on and detached when it turns
                // off, which keeps isCheck and the subscription in step; Refresh renders at once,
                // so the correction applies immediately.
                Main.GlobeControl.BeforeSceneRenderEvent += GlobeControlOnBeforeSceneRenderEvent;
                Main.GlobeControl.Refresh();
            }
            else
            {
                isCheck = false;
                Main.GlobeControl.BeforeSceneRenderEvent -= GlobeControlOnBeforeSceneRenderEvent;
                Main.GlobeControl.Refresh();
            }

            //刷新ribbon主窗体界面上的控件
            GarneVex.Instance.RefreshRibbonChildControlStatus();
        }

    }
}
