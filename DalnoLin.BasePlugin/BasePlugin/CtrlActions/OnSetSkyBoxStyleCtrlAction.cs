/*
 * A skybox style action in which each ribbon control carries a style name in ControlCall.args. The
 * name is a folder under the resources 天空盒 directory holding six face images. Running applies that
 * folder to the globe's skybox, stores the name in BaseSettingConfig.SkyBoxStyle and marks the
 * workspace edited. After a project opens, the stored name is applied again. Check marks the
 * control whose args equal the stored style, so several buttons act as one choice.
 */
namespace DalnoLin.BasePlugin.CtrlActions
{
    using Core;
    using System;
    using System.Windows.Forms;
    using DalnoLin.Core.WorkSpace;

    /// <summary>
    /// 天空盒样式
    /// </summary>
    [ActionAttr("天空", "")]
    public class OnSetSkyBoxStyleCtrlAction : _CtrlAction
    {
        public OnSetSkyBoxStyleCtrlAction()
        {
            Main.WorkSpaceMgr.AfterOpenProject += WorkSpaceMgr_AfterOpenProject;
        }

        void WorkSpaceMgr_AfterOpenProject(object sender, EventArgs e)
        {
            string str = Main.WorkSpaceMgr.BaseSettingConfig.SkyBoxStyle;
            SetSky(str);
            this.RefreshStatus();
        }
        public override CheckState Check()
        {
            // Checked only when args and the stored style are both non-empty and equal; e.g. args
            // Sunny with stored Sunny checks, and an empty stored style falls back to
            // base.Check().
            if (!string.IsNullOrEmpty(this.ControlCall?.args))
            {
                string param = Main?.WorkSpaceMgr?.BaseSettingConfig?.SkyBoxStyle;
                if (!string.IsNullOrEmpty(param))
                {
                    if (ControlCall?.args == param)
                    {
                        return CheckState.Checked;
                    }
                }
            }
            return base.Check();
        }

        public override void Run(params object[] data)
        {
            // A null or empty name leaves the skybox unchanged in SetSky but is still stored in
            // the config.
            string param = this.ControlCall.args as string;
            SetSky(param);
            Main.WorkSpaceMgr.BaseSettingConfig.SkyBoxStyle = param;
            Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
            RefreshStatus();
        }

        private void SetSky(string param)
        {
            try
            {
                if (!string.IsNullOrEmpty(param))
                {
                    // E.g. style X resolves to <resources>/天空盒/X. A missing folder is skipped
                    // silently and the current sky stays.
                    string path = System.IO.Path.Combine(ConfigPath.CurrentResourcesDirPath, "天空盒", param);
                    if (System.IO.Directory.Exists(path))
                    {
                        // Each face takes a fixed file name: R, L, D, B, F and U .png for right,
                        // left, down, back, front and up. The files themselves are not checked for
                        // existence.
                        Globe.Globe.SkyBox.RTImage = System.IO.Path.Combine(path, "R.png");
                        Globe.Globe.SkyBox.LFImage = System.IO.Path.Combine(path, "L.png");
                        Globe.Globe.SkyBox.DNImage = System.IO.Path.Combine(path, "D.png");
                        Globe.Globe.SkyBox.BKImage = System.IO.Path.Combine(path, "B.png");
                        Globe.Globe.SkyBox.FRImage = System.IO.Path.Combine(path, "F.png");
                        Globe.Globe.SkyBox.UPImage = System.IO.Path.Combine(path, "U.png");
                        Globe.Refresh();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is passed to Main.Output instead of reaching the caller.
                Main.Output(e);
            }
        }
    }
}
