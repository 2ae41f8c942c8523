/*
 * Runs the startup sequence: reads the menu configuration, decides from its start info whether a
 * splash is enabled, and if so runs the splash form on a pool thread with its own message loop.
 * The caller's skin, initialization and start-up delegates then run in that order on the calling
 * thread, each stage timed and logged. Stop ends the splash; the flag it sets is also checked on
 * the splash thread, so a Stop that comes before or while the splash opens still closes it.
 */
using DevExpress.LookAndFeel;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using GarneVex.CommonTools;
using GarneVex.CommonTools.StopWatch;
using GarneVex.Controls.Classes;
using GarneVex.Controls.Entity;
using GarneVex.Controls.Entity.ImageIcon;
using GarneVex.Core;
using GarneVex.Core.Classes;
using Application = System.Windows.Forms.Application;
using Button = System.Windows.Forms.Button;

namespace GarneVex.Frame
{
    public class StartAnimation
    {
        /// <summary>
        /// Set by Start and read by Stop, so Stop acts only when the splash was enabled.
        /// </summary>
        private static bool? isStartInfoEnable = null;
        /// <summary>
        /// Written by Stop on the calling thread and read on the splash thread, hence volatile; it
        /// is never reset, so Stop acts at most once.
        /// </summary>
        private static volatile bool isExist = false;

        public static void Start(
            Action skinAction,
            Func<MenuConfigHandle, Tuple<UpdateApiConfig, FormMain>> initFunc,
            Action<UpdateApiConfig, FormMain, MenuConfigHandle, SplashForm> startUp)
        {
            StopWatchTime total = TimeFactory.StartNew();
            var logger = VelviVio.Instance.LogManager.Logger;

            //启动耗时，第1段：读取菜单配置(MenuConfigHandle) → 解析启动信息(AnalysisConfig)
            StopWatchTime t1 = TimeFactory.StartNew();
            MenuConfigHandle configHandle = new MenuConfigHandle();
            logger.Debug($"启动耗时-读取菜单配置(MenuConfigHandle)，{t1.GetMillisecondStop()}ms");

            t1 = TimeFactory.StartNew();
            FrameElement element = configHandle.AnalysisConfig() as FrameElement;
            TxStartInfo startInfo = element?.BaseSetting?.StartInfo;
            isStartInfoEnable = startInfo?.Enable;
            logger.Debug($"启动耗时-解析启动信息(AnalysisConfig)，{t1.GetMillisecondStop()}ms");

            //启动耗时，第2段：创建闪屏(SplashForm) → Task内寻找图片(FindIconDec) → 闪屏线程(Application.Run)
            t1 = TimeFactory.StartNew();
            SplashForm form = new SplashForm();
            logger.Debug($"启动耗时-创建闪屏(SplashForm)，{t1.GetMillisecondStop()}ms");

            // Holds only when start info exists and Enable is true; otherwise no splash runs, but
            // the unshown form is still handed to startUp.
            if (isStartInfoEnable.HasValue && isStartInfoEnable.Equals(true))
            {
                // Task.Run 保证闪屏完全在后台线程，不阻塞主线程
                Task.Run(() =>
                {
                    Stopwatch threadSw = Stopwatch.StartNew();
                    try
                    {
                        if (!String.IsNullOrEmpty(startInfo.ImageUrl))
                        {
                            Stopwatch sp = Stopwatch.StartNew();
                            // The image is loaded and DPI-scaled on this thread before
                            // Application.Run creates the window here.
                            form.Image = ICONHelper.FindIconDec(startInfo.ImageUrl);
                            logger.Debug($"启动耗时-闪屏图标(FindIconDec)，{sp.ElapsedMilliseconds}ms");
                        }
                        // Covers a Stop that lands after the check below but before the window
                        // appears: the form closes as soon as it is shown.
                        form.Shown += (s, e) => { if (isExist) form.Close(); };
                        if (!isExist)
                        {
                            // Blocks this pool thread in the splash's message loop until
                            // Application.Exit from Stop or the Shown handler ends it.
                            Application.Run(form);
                        }
                    }
                    finally
                    {
                        logger.Debug($"启动耗时-闪屏线程(Application.Run)，{threadSw.ElapsedMilliseconds}ms");
                    }
                });
                logger.Debug("启动耗时-闪屏Task已启动(后台，不阻塞主线程)");
            }

            //启动耗时，第3段：注册皮肤(skinAction)
            t1 = TimeFactory.StartNew();
            skinAction?.Invoke();
            logger.Debug($"启动耗时-注册皮肤(skinAction)，{t1.GetMillisecondStop()}ms");

            //启动耗时，第4段：主窗体初始化(initFunc)
            t1 = TimeFactory.StartNew();
            var initResult = initFunc?.Invoke(configHandle);
            logger.Debug($"启动耗时-主窗体初始化(initFunc)，{t1.GetMillisecondStop()}ms");

            //启动耗时，第5段：启动主窗体(startUp)
            t1 = TimeFactory.StartNew();
            // In this program startUp runs the main form's message loop, so this stage and the
            // total below span the whole session.
            startUp?.Invoke(initResult.Item1, initResult.Item2, configHandle, form);
            logger.Debug($"启动耗时-启动主窗体(startUp)，{t1.GetMillisecondStop()}ms");

            logger.Info($"启动耗时-StartAnimation总计，{total.GetMillisecondStop()}ms");
        }

        public static void Stop()
        {
            if (isStartInfoEnable.HasValue && isStartInfoEnable.Equals(true))
            {
                if (!isExist)
                {
                    isExist = true;
                    // Application.Exit asks running message loops to end, which returns the splash
                    // thread from Application.Run; StartUp calls this before the main form's loop
                    // begins.
                    Application.Exit();
                }
            }
        }
    }
}
