/*
 * Builds a composite screenshot of the scene with the presentation page on top. The offscreen
 * browser's screenshot is drawn onto a transparent 1920x1080 canvas. The globe then writes its own
 * screenshot to a randomly named PNG in the plugin directory, and that file is loaded back. The
 * canvas is resized to the scene image when the sizes differ, the scene is drawn first with the
 * page over it, and the result is saved to a second randomly named PNG.
 */
using CefSharp.OffScreen;
using GeoScene.Globe;
using NLog.Layouts;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT
{
    class OnSnapShotCtrlAction : _CtrlAction
    {
        public async override void Run(params object[] data)
        {
            string savePath = Path.Combine(PluginResourceFilePaths.PluginDirectoryPath, Guid.NewGuid().ToString("N") + ".PNG");
            // The canvas size is fixed, so the page image is scaled below when the scene
            // screenshot has a different size.
            Bitmap bitmap = new Bitmap(1920, 1080);
            Bitmap bit1;
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                Stopwatch sw1 = Stopwatch.StartNew();
                // The browser image is drawn at the origin without scaling, so any part beyond
                // 1920x1080 is cut off.
                g.DrawImage(await PPTWebViewHelper.pptWebUI?.mBrowser.ScreenshotAsync(false, PopupBlending.Popup), 0, 0);
                Debug.WriteLine(sw1.Elapsed.TotalMilliseconds);
                bit1 = bitmap;
            }
            Stopwatch sw = Stopwatch.StartNew();
            Globe.Globe.OutputScreenPic(savePath, false, true);
            Debug.WriteLine(sw.Elapsed.TotalMilliseconds);
            sw.Stop();


            // A bitmap loaded from a file keeps that file open until it is disposed, which for
            // bit2 happens at the end.
            Bitmap bit2 = new Bitmap(savePath);
            savePath = Path.Combine(PluginResourceFilePaths.PluginDirectoryPath, Guid.NewGuid().ToString("N") + ".PNG");

            // 确保两张图片大小相同
            if (bit1.Size != bit2.Size)
            {
                // For a 1280x720 scene, the 1920x1080 canvas is scaled down to 1280x720 so that
                // both layers line up pixel for pixel.
                Bitmap scaled = new Bitmap(bit1, bit2.Size);
                bit1.Dispose();
                bit1 = scaled;
            }
            // 创建一个新的位图作为结果
            using (Bitmap resultImage = new Bitmap(bit1.Width, bit1.Height))
            {
                using (Graphics g = Graphics.FromImage(resultImage))
                {
                    // The order matters: the scene is the bottom layer, and transparent areas of
                    // the page let it show through.
                    g.DrawImage(bit2, 0, 0, bit2.Width, bit2.Height);
                    g.DrawImage(bit1, 0, 0, bit1.Width, bit1.Height);
                    resultImage.Save(savePath);
                }
            }
            // bit1 refers either to the canvas or, after scaling, to its copy, since the unscaled
            // canvas was already disposed.
            bit1.Dispose();
            bit2.Dispose();
        }
    }
}
