// Program D's plug-in manager window, missing from DalnoLin.BasePlugin: written from its caller (the plug-in manager action shows it
// modally) over the plug-in inventory PluginHelper keeps (StdPlugin\PluginInventory.json, read at start by
// ThirdPlugin); program G's manager (GarneVex.PluginEditor FrmPlugin) does the same job on G's core.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 插件管理: lists the plug-ins of the inventory and installs, enables, disables and removes them. Installing
    /// copies the folder of the chosen plug-in DLL into StdPlugin and assembles it at once; the other changes are
    /// written to the inventory and take effect at the next start (only plug-ins in the normal state are loaded, and
    /// the folders of the others are cleared then).
    /// </summary>
    public class FrmPlugin : XtraFormBase
    {
        private readonly ListView listViewPlugins = new ListView();
        private readonly SimpleButton simpleButtonInstall = new SimpleButton();
        private readonly SimpleButton simpleButtonEnable = new SimpleButton();
        private readonly SimpleButton simpleButtonDisable = new SimpleButton();
        private readonly SimpleButton simpleButtonRemove = new SimpleButton();
        private readonly SimpleButton simpleButtonClose = new SimpleButton();

        public FrmPlugin()
        {
            BuildLayout();
            Load += (s, e) => RefreshList();
        }

        private static string StatusText(PluginInfo info)
        {
            switch (info.Status)
            {
                case PluginStatus.Normal: return info.IsCompose ? "运行中" : "已启用";
                case PluginStatus.Deactivate: return "已停用";
                case PluginStatus.Removed: return "已删除";
                default: return "异常";
            }
        }

        private void RefreshList()
        {
            listViewPlugins.BeginUpdate();
            listViewPlugins.Items.Clear();
            foreach (var info in PluginHelper.PluginList ?? new List<PluginInfo>())
            {
                var item = new ListViewItem(new[] { info.PluginName ?? "", info.Version ?? "", info.Author ?? "", StatusText(info), info.Description ?? "" });
                item.Tag = info;
                listViewPlugins.Items.Add(item);
            }
            listViewPlugins.EndUpdate();
            UpdateButtons();
        }

        private PluginInfo SelectedPlugin
        {
            get { return listViewPlugins.SelectedItems.Count > 0 ? listViewPlugins.SelectedItems[0].Tag as PluginInfo : null; }
        }

        private void UpdateButtons()
        {
            var info = SelectedPlugin;
            simpleButtonEnable.Enabled = info != null && info.Status == PluginStatus.Deactivate;
            simpleButtonDisable.Enabled = info != null && info.Status == PluginStatus.Normal;
            simpleButtonRemove.Enabled = info != null && info.Status != PluginStatus.Removed;
        }

        /// <summary>
        /// 安装插件: the chosen DLL's folder becomes StdPlugin\&lt;folder name&gt;; its menu file is the folder's XML file
        /// named like the DLL, else its first XML file. Name, version, author and description come from the DLL's
        /// version information.
        /// </summary>
        private void simpleButtonInstall_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog { Filter = "插件(*.dll)|*.dll" };
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            if (PluginHelper.PluginList == null)
                PluginHelper.PluginList = new List<PluginInfo>();
            string sourceDir = Path.GetDirectoryName(dlg.FileName);
            string dirName = Path.GetFileName(sourceDir);
            string dllName = Path.GetFileName(dlg.FileName);
            if (PluginHelper.PluginList.Any(o => o.Status != PluginStatus.Removed && string.Equals(o.PluginDirPath, dirName, StringComparison.OrdinalIgnoreCase)))
            {
                XtraMessageBox.Show(this, "该插件已安装！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string configName = Directory.GetFiles(sourceDir, "*.xml").Select(Path.GetFileName)
                .OrderBy(o => string.Equals(Path.GetFileNameWithoutExtension(o), Path.GetFileNameWithoutExtension(dllName), StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .FirstOrDefault();
            if (configName == null)
            {
                XtraMessageBox.Show(this, "插件目录中没有菜单配置文件(*.xml)！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                CopyFolder(sourceDir, Path.Combine(ConfigPathBase.StdPluginDirPath, dirName));
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, "插件复制失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(dlg.FileName);
            var info = new PluginInfo
            {
                PluginId = Guid.NewGuid().ToString(),
                PluginName = string.IsNullOrEmpty(version.ProductName) ? Path.GetFileNameWithoutExtension(dllName) : version.ProductName,
                Description = version.FileDescription,
                Version = version.FileVersion,
                Author = version.CompanyName,
                DeveloPTime = File.GetLastWriteTime(dlg.FileName),
                Status = PluginStatus.Normal,
                PluginDirPath = dirName,
                DllName = dllName,
                PluginConfig = configName,
            };
            PluginHelper.PluginList.Add(info);
            PluginHelper.WriteData();
            RefreshList();
            Enabled = false;
            PluginHelper.InitThirdPlugin(new List<PluginInfo> { info }).ContinueWith(t => BeginInvoke(new Action(() =>
            {
                Enabled = true;
                if (!info.IsCompose)
                {
                    // Not kept in the inventory; its copied folder is cleared at the next start.
                    PluginHelper.PluginList.Remove(info);
                    PluginHelper.WriteData();
                    XtraMessageBox.Show(this, "该文件不是可加载的插件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                RefreshList();
            })));
        }

        private static void CopyFolder(string sourceDir, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            foreach (string file in Directory.GetFiles(sourceDir))
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(sourceDir))
                CopyFolder(dir, Path.Combine(targetDir, Path.GetFileName(dir)));
        }

        private void SetStatus(PluginStatus status, string message)
        {
            var info = SelectedPlugin;
            if (info == null)
                return;
            info.Status = status;
            PluginHelper.WriteData();
            RefreshList();
            XtraMessageBox.Show(this, message, "提示");
        }

        private void BuildLayout()
        {
            SuspendLayout();
            listViewPlugins.Columns.Add("名称", 160);
            listViewPlugins.Columns.Add("版本", 70);
            listViewPlugins.Columns.Add("作者", 90);
            listViewPlugins.Columns.Add("状态", 70);
            listViewPlugins.Columns.Add("描述", 250);
            listViewPlugins.Dock = DockStyle.Fill;
            listViewPlugins.FullRowSelect = true;
            listViewPlugins.HideSelection = false;
            listViewPlugins.MultiSelect = false;
            listViewPlugins.View = View.Details;
            listViewPlugins.SelectedIndexChanged += (s, e) => UpdateButtons();
            var buttons = new PanelControl { Dock = DockStyle.Bottom, Height = 44, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder };
            SetButton(buttons, simpleButtonInstall, "安装", 10, simpleButtonInstall_Click);
            SetButton(buttons, simpleButtonEnable, "启用", 105, (s, e) => SetStatus(PluginStatus.Normal, "插件已启用，重启软件后生效。"));
            SetButton(buttons, simpleButtonDisable, "停用", 200, (s, e) => SetStatus(PluginStatus.Deactivate, "插件已停用，重启软件后生效。"));
            SetButton(buttons, simpleButtonRemove, "删除", 295, (s, e) =>
            {
                if (XtraMessageBox.Show(this, "是否删除插件“" + SelectedPlugin.PluginName + "”？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    SetStatus(PluginStatus.Removed, "插件已删除，重启软件后生效。");
            });
            SetButton(buttons, simpleButtonClose, "关闭", 565, (s, e) => Close());
            Controls.Add(listViewPlugins);
            Controls.Add(buttons);
            ClientSize = new Size(660, 400);
            Text = "插件管理";
            ResumeLayout(false);
        }

        private static void SetButton(Control parent, SimpleButton button, string text, int x, EventHandler click)
        {
            button.Location = new Point(x, 10);
            button.Size = new Size(85, 26);
            button.Text = text;
            button.Click += click;
            parent.Controls.Add(button);
        }
    }
}
