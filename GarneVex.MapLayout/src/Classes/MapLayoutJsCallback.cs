/*
 * Exposes the methods that a script page calls by name on the global object, each forwarding to
 * one layout control or to app-wide services. Most calls are queued onto the main form through
 * RunOnUi. The disposal check is repeated inside each queued action because the control can be
 * disposed before the action runs. Save and the three temp-file export methods run directly on the
 * calling thread, and the export methods hand their results straight back to the caller. An export
 * gets a path from beginExportTemp, passes that path to appendExportTemp for each chunk, then ends
 * with exportComplete or abandonExportTemp.
 */
using System;
using DevExpress.XtraEditors;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.MapLayout.UserControl;

namespace GarneVex.MapLayout.Classes
{
    /// <summary>
    /// 供 JS 调用的布局回调对象，注册为 JS 全局变量 MapLayoutJs。
    /// 方法名大小写需与 JS 端一致。
    /// </summary>
    public class MapLayoutJsCallback
    {
        /// <summary>JS 端 MapLayoutJs，供 C# EvalScriptFunction 调用</summary>
        public const string JsObjectName = "MapLayoutJs";

        /// <summary>
        /// Target of every forwarding call; it is set once, and each method checks it for null and
        /// disposal before using it.
        /// </summary>
        private readonly MapLayoutControl _layoutControl;

        public MapLayoutJsCallback(MapLayoutControl layoutControl)
        {
            _layoutControl = layoutControl;
        }

        /// <summary>
        /// 更新 3D 地球截图（地球 1 PNG：推送尺寸信息）
        /// </summary>
        /// <param name="width">截图宽度（px）</param>
        /// <param name="height">截图高度（px）</param>
        public void updateGlobeImg(int width, int height)
        {
            // The check inside the lambda runs at execution time, not at queue time, so a control
            // disposed while the action waited is skipped.
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.UpdateGlobeImg(width, height);
            });
        }

        /// <summary>
        /// 设置地球截图在画布坐标系中的位置与大小（地球 2 PNG：推送定位信息）
        /// </summary>
        /// <param name="json">JSON：{ "left":0, "top":0, "width":1920, "height":1080 }</param>
        public void setGlobeImgLocandSize(string json)
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.SetGlobeImgLocAndSize(json);
            });
        }

        /// <summary>
        /// 设置画布安全边距区域（与 JS addCanvasSafeArea 一致）。
        /// </summary>
        /// <param name="json">JSON：{"top":0,"left":0,"width":7016,"height":4961}，单位为画布像素</param>
        public void setCanvasSafeRect(string json)
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.SetCanvasSafeRect(json);
            });
        }

        /// <summary>
        /// 设置地球属性栏是否可见
        /// </summary>
        /// <param name="show">true 显示，false 隐藏</param>
        public void setGlobeVisibility(bool show)
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.SetGlobeVisibility(show);
            });
        }

        /// <summary>保存布局</summary>
        /// <param name="payloadJson">可选 JSON 快照</param>
        public void saveLayout(string payloadJson)
        {
            // Unlike most methods here, this is not marshalled, so SaveLayoutFromJs runs on
            // whichever thread invoked the callback.
            if (_layoutControl == null || _layoutControl.IsDisposed) return;
            _layoutControl.SaveLayoutFromJs(payloadJson);
        }
        /// <summary>选择图片图元图像（JS 地址栏上传按钮触发）</summary>
        public void pickLayoutImage(string itemId)
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.PickLayoutImage(itemId);
            });
        }
        /// <summary>退出 UC 布局编辑（先停 CEF）</summary>
        public void exitMapLayout()
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.ExitMapLayout();
            });
        }
        /// <summary>开始一次大图导出：返回临时文件路径（静默失败返回空串）</summary>
        public string beginExportTemp(string extension)
        {
            // Runs synchronously because the path is the return value; an empty string stands for
            // "no export" when the control is gone.
            if (_layoutControl == null || _layoutControl.IsDisposed) return string.Empty;
            return _layoutControl.BeginExportTemp(extension);
        }
        /// <summary>追加一段 base64 到临时文件；失败返回 false</summary>
        public bool appendExportTemp(string tempPath, string base64Chunk)
        {
            // tempPath is the value returned by beginExportTemp; false is returned without
            // touching the file if the control is gone.
            if (_layoutControl == null || _layoutControl.IsDisposed) return false;
            return _layoutControl.AppendExportTemp(tempPath, base64Chunk);
        }
        /// <summary>放弃本次大图导出（删除临时文件）</summary>
        public void abandonExportTemp(string tempPath)
        {
            // When the control is gone this returns without calling into it, so no temp-file
            // cleanup happens on that path.
            if (_layoutControl == null || _layoutControl.IsDisposed) return;
            _layoutControl.AbandonExportTemp(tempPath);
        }
        /// <summary>完成大图导出</summary>
        public void exportComplete(string payloadJson)
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.ExportComplete(payloadJson);
            });
        }
        /// <summary>导出后打开文件所在文件夹（选中文件）</summary>
        public void revealExportFile(string filePath)
        {
            RunOnUi(() =>
            {
                if (_layoutControl == null || _layoutControl.IsDisposed) return;
                _layoutControl.RevealExportFile(filePath);
            });
        }

        public void addExportImageBuried()
        {
            // If there is no BuriedMgr, nothing is recorded; the enum member is cast to int as the
            // record key.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)OnOpenMapLayout.ExportImage, true);
            });
        }

        public void addBuyVipBuried()
        {
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL((int)OnOpenMapLayout.MapLayoutBuyVip, true);
            });
        }

        public void openBuyVip(string targetVipLevel)
        {
            RunOnUi(() =>
            {
                // Without a main form or its Authority object, the request is dropped silently.
                var mainForm = VelviVio.Instance?.MainForm;
                if (mainForm == null || mainForm.Authority == null) return;

                // The default covers null, empty and unknown input. For example, " PRO " trims and
                // lowercases to "pro" and maps to SuperVip, while "gold" stays IntroductionVip.
                var level = EnumVipType.IntroductionVip;
                var normalized = targetVipLevel?.Trim().ToLowerInvariant() ?? "";
                switch (normalized)
                {
                    case "intro":
                        level = EnumVipType.IntroductionVip;
                        break;
                    case "basic":
                        level = EnumVipType.SimpleVip;
                        break;
                    case "pro":
                        level = EnumVipType.SuperVip;
                        break;
                }

                // The main form is passed as the owner window; `as` yields null if it does not
                // implement IWin32Window.
                mainForm.Authority.OpenBrowserBuySimpleVip(BuyType.None, mainForm as System.Windows.Forms.IWin32Window, level);
            });
        }

        /// <summary>
        /// With a main form, the action is queued via BeginInvokeTask, so the caller returns before
        /// it runs. Without a main form, it runs inline on the current thread. A null action is
        /// ignored.
        /// </summary>
        private void RunOnUi(Action action)
        {
            if (action == null) return;
            var mainForm = VelviVio.Instance?.MainForm;
            if (mainForm != null)
                mainForm.BeginInvokeTask(action);
            else
                action();
        }
    }
}
