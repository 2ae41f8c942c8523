/*
 * Lets the user choose one image file and opens the ground-overlay window in pick mode, with no
 * placement point and true as the last constructor argument. Run first records a usage event. It
 * then stops if a FormGroundOverlay is already open or the scene has no positive resolution, and
 * otherwise shows a file dialog filtered to jpg, jpeg, png and bmp. OpenWithPickMode then requires
 * an existing file of at most 50 MB that decodes as an image before it creates the window.
 */
using System.IO;
using System.Drawing;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Controls.FormBase;
using GarneVex.Features.Forms.GroundOverlay;
using GarneVex.CommonTools;
using System.Windows.Forms;
namespace GarneVex.Features.CtrlActions
{
    /// <summary>图片叠加：选择图片后以拾点模式打开地面贴图窗口</summary>
    [ActionAttr("图片叠加", "将规划图、老地图等图片通过控制点配准到地图，实现图片与地理位置对应。")]
    public class OnGroundOverlayPickCtrlAction : _CtrlAction
    {
        private const long MaxImageBytes = 50 * 1024 * 1024;

        public override void Run(params object[] data)
        {
            // The ?. skips the usage record when BuriedMgr is null. Otherwise the record runs
            // inside CatchBuriedException, and it runs before any of the early returns below.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5201, true, null);
            });

            // The single-window and resolution checks run before the dialog opens, so the user is
            // not asked for a file that would then be ignored.
            foreach (Form form in Application.OpenForms)
            {
                if (form is FormGroundOverlay && !form.IsDisposed)
                    return;
            }

            if (Globe?.Scene == null || Globe.Scene.Resolution <= 0)
            {
                Main.Output("当前视角无法自动放置，请将视角拉近至地面后再操作。", InfoType.Failed);
                return;
            }

            // 选择图片文件
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "选择图片";
                dialog.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp";
                dialog.Multiselect = false;

                // Cancelling ends the action without a message. The using block disposes the
                // dialog once OpenWithPickMode returns.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                OpenWithPickMode(dialog.FileName);
            }
        }

        /// <summary>校验图片后以拾点模式打开地面贴图窗口（不传放置点）</summary>
        private void OpenWithPickMode(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                Main.Output("无法访问文件：" + path, InfoType.Warning);
                return;
            }

            // Files over 52,428,800 bytes are rejected before any decoding is attempted.
            if (new FileInfo(path).Length > MaxImageBytes)
            {
                Main.Output("最大支持50MB图片", InfoType.Failed);
                return;
            }
            if (!CanLoadImage(path))
            {
                Main.Output("图片加载失败，请重新选择。", InfoType.Failed);
                return;
            }

            // The null point and the true flag open pick mode; the drop path in
            // OnGroundOverlayCtrlAction passes false here.
            var popupForm = new FormGroundOverlay(path, Globe, null, true);
            popupForm.FrmShow(Globe, Controls.FormBase.EnumLocation.TopLeft);
        }

        /// <summary>
        /// Works like the check in OnGroundOverlayCtrlAction but uses ImgHelper.FromFileStream. An
        /// exception from the first load escapes to OpenWithPickMode, while one from the second
        /// load returns false. Both images are disposed afterwards.
        /// </summary>
        private bool CanLoadImage(string path)
        {
            var image = ImgHelper.FromFileStream(path);
            if (image == null)
                return false;
            Image streamImage = null;
            try
            {
                streamImage = ImgHelper.FromFileStream(path);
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
