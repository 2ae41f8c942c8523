/*
 * Opens the ground-overlay window for an image that comes either from a selection popup panel or
 * from a file dropped onto the globe. The constructor subscribes to Main.FormLoaded. When that
 * event fires, the two static delegates on GroundOverlayFileDropBridge are pointed at this
 * instance, so drops and panel submissions both reach OpenNewOverlay. Run itself only shows the
 * panel at the mouse position. OpenNewOverlay refuses to open a second window and requires a
 * positive scene resolution, plus an existing file of at most 50 MB that decodes as an image. For
 * a drop, it also needs a pickable globe position under the drop point.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using DalnoLin.Data;
using DalnoLin.Controls;
using GarneVex.Core;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Features.Forms.GroundOverlay;
using GarneVex.Features.UserControl;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 地面贴图：弹出选图面板，或将拖放到地图上的图片作为地面贴图打开
    /// </summary>
    public class OnGroundOverlayCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 50 * 1024 * 1024 = 52,428,800 bytes. Only files strictly larger are rejected, so a file
        /// of exactly this size passes.
        /// </summary>
        private const long MaxImageBytes = 50 * 1024 * 1024;

        public OnGroundOverlayCtrlAction()
        {
            // The bridge delegates are not set by this class until the main form raises FormLoaded
            // after this instance has been constructed.
            Main.FormLoaded += Main_FormLoaded;
        }

        private void Main_FormLoaded(object sender, EventArgs e)
        {
            // Plain assignment replaces whatever delegate was stored before, so the handler that
            // runs last owns both entry points.
            GroundOverlayFileDropBridge.OpenDroppedImage = OpenFromGlobeDrop;
            GroundOverlayFileDropBridge.OpenFromSelect = OpenFromSelect;
        }

        private void OpenFromGlobeDrop(string path, int clientX, int clientY)
        {
            // The client coordinates of the drop are kept so that OpenNewOverlay can pick the
            // geographic point under them.
            OpenNewOverlay(path, clientX, clientY, true);
        }

        /// <summary>选图面板递交图片后开启地面贴图窗口（无放置点）</summary>
        private void OpenFromSelect(string path)
        {
            // The 0, 0 coordinates are never used, because useDropCenter is false.
            OpenNewOverlay(path, 0, 0, false);
        }

        public override void Run(params object[] data)
        {
            var panel = FindSelectImg();
            // Without the panel or its popup container there is nothing to show, so the action
            // only outputs a warning.
            if (panel == null || panel.PopupControlContainer == null)
            {
                Main.Output("地面贴图选图面板未加载。", InfoType.Warning);
                return;
            }
            // Control.MousePosition is in screen coordinates, so the popup opens at the cursor.
            panel.ShowPopup(Control.MousePosition);
        }

        private CtrlGroundoverlaySelectImg FindSelectImg()
        {
            // The first CtrlGroundoverlaySelectImg among the calling control's children wins. The
            // registry lookup by key is used only when none is found there, or when ControlCall or
            // its child list is null.
            if (ControlCall != null && ControlCall.childControls != null)
            {
                for (int i = 0; i < ControlCall.childControls.Count; i++)
                {
                    var p = ControlCall.childControls[i] as CtrlGroundoverlaySelectImg;
                    if (p != null) return p;
                }
            }
            return VelviVio.Instance.GetControlBykey<CtrlGroundoverlaySelectImg>("CtrlGroundoverlaySelectImg");
        }

        private void OpenNewOverlay(string path, int clientX, int clientY, bool useDropCenter)
        {
            // Only one ground-overlay window may exist. Any open, undisposed FormGroundOverlay
            // turns the request into a silent no-op, with no message.
            foreach (Form form in Application.OpenForms)
            {
                if (form is FormGroundOverlay && !form.IsDisposed)
                    return;
            }

            // A missing scene, or a Resolution of zero or less, is reported as a view too far from
            // the ground to place the image.
            if (Globe?.Scene == null || Globe.Scene.Resolution <= 0)
            {
                Main.Output("当前视角无法自动放置，请将视角拉近至地面后再操作。", InfoType.Failed);
                return;
            }

            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                Main.Output("无法访问文件：" + path, InfoType.Warning);
                return;
            }

            if (new FileInfo(path).Length > MaxImageBytes)
            {
                Main.Output("最大支持50MB图片", InfoType.Failed);
                return;
            }

            // Existence and size are checked first, so the file is only decoded once it is known
            // to exist and to be within the limit.
            if (!CanLoadImage(path))
            {
                Main.Output("图片加载失败，请重新选择图片。", InfoType.Failed);
                return;
            }

            // A drop needs a ground position. A null result from PickPosition, or an exception
            // from it, means the drop missed the map and no window opens.
            if (useDropCenter)
            {
                bool picked = false;
                GeoPoint geoPoint = default(GeoPoint);
                try
                {
                    var gp = Globe.Scene.PickPosition(clientX, clientY, true);
                    if (gp != null)
                    {
                        geoPoint = (GeoPoint)gp;
                        picked = true;
                    }
                }
                catch (Exception ex)
                {
                    // The pick error is only logged. The null-conditional chain skips logging if
                    // any part of the logger path is null.
                    VelviVio.Instance?.LogManager?.Logger?.Error(ex);
                    picked = false;
                }

                if (!picked)
                {
                    Main.Output("请将图片放置到地图区域。", InfoType.Failed);
                    return;
                }

                // The picked point becomes the placement, and false is passed as the last
                // argument, whereas the pick-mode action passes true.
                var dropForm = new FormGroundOverlay(path, Globe, geoPoint, false);
                dropForm.FrmShow(Globe, Controls.FormBase.EnumLocation.TopLeft);
                return;
            }

            // 选图递交：不传放置点
            {
                // Passing null opens the window with no placement point.
                var popupForm = new FormGroundOverlay(path, Globe, null, false);
                popupForm.FrmShow(Globe, Controls.FormBase.EnumLocation.TopLeft);
            }
        }

        /// <summary>
        /// Decodes the file twice with ImgHelper.FromFile. A throw or null from the first call
        /// happens outside the try, so a throw propagates to OpenNewOverlay. A throw from the
        /// second call returns false. Both images are disposed in the finally block, so only the
        /// yes/no result survives.
        /// </summary>
        private bool CanLoadImage(string path)
        {
            var image = ImgHelper.FromFile(path);
            if (image == null)
                return false;
            Image streamImage = null;
            try
            {
                streamImage = ImgHelper.FromFile(path);
                return streamImage != null;
            }
            catch
            {
                return false;
            }
            finally
            {
                image.Dispose();
                if (streamImage != null)
                    streamImage.Dispose();
            }
        }
    }
}
