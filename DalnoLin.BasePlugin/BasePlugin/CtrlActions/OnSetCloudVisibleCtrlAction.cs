/*
 * A toggle action for cloud visibility that keeps the globe and the workspace's
 * BaseSettingConfig.Cloud in step. After a project opens, it applies the saved visibility and
 * altitude to the globe. Each run flips the globe's visibility, stores the new value, reapplies
 * the altitude and marks the workspace edited. Check reports the globe's state so the ribbon
 * toggle matches it.
 */
namespace DalnoLin.BasePlugin.CtrlActions
{
    using Core;
    using System;
    using System.Windows.Forms;
    using DalnoLin.Core.WorkSpace;

    /// <summary>
    /// 是否显示云层
    /// </summary>
    [ActionAttr("云", "")]
    public class OnSetCloudVisibleCtrlAction : _CtrlAction
    {
        public OnSetCloudVisibleCtrlAction()
        {
            // Subscribed in the constructor, so project loads restore cloud settings only once
            // this action exists.
            Main.WorkSpaceMgr.AfterOpenProject += WorkSpaceMgr_AfterOpenProject;
        }

        void WorkSpaceMgr_AfterOpenProject(object sender, EventArgs e)
        {
            // A missing Cloud section is replaced with a default CloudSet before any field is
            // read.
            if (Main.WorkSpaceMgr.BaseSettingConfig.Cloud == null)
            {
                Main.WorkSpaceMgr.BaseSettingConfig.Cloud = new CloudSet();
            }
            this.Globe.Globe.Clouds.Visible = Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Visible;

            // Alt of -1 leaves the globe's altitudes as they are; any other value goes to both the
            // cirrus and the cumulus congestus layers.
            if (Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt!=-1)
            {
                Globe.Globe.Clouds.CirrusCloudsAlt = Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt;
                Globe.Globe.Clouds.CumulusCongestusCloudsAlt = Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt;
            }

            this.RefreshStatus();
        }

        public override void Run(params object[] data)
        {
            if (Main.WorkSpaceMgr.BaseSettingConfig.Cloud == null)
            {
                Main.WorkSpaceMgr.BaseSettingConfig.Cloud = new CloudSet();
            }
            // The globe's state is flipped first and then copied into the config, so the two
            // cannot drift apart here.
            this.Globe.Globe.Clouds.Visible = !this.Globe.Globe.Clouds.Visible;
            Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Visible = this.Globe.Globe.Clouds.Visible;

            if (Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt != -1)
            {
                Globe.Globe.Clouds.CirrusCloudsAlt = Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt;
                Globe.Globe.Clouds.CumulusCongestusCloudsAlt = Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt;
            }

            // Marks the workspace as edited after the config change.
            Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
            this.RefreshStatus();
        }

        public override CheckState Check()
        {
            if (this.Globe.Globe.Clouds.Visible)
                return CheckState.Checked;
            else
                return CheckState.Unchecked;
        }
    }
}
