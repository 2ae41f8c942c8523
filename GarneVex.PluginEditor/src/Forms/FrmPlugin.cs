using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.PluginEditor.Class;

namespace GarneVex.PluginEditor.Forms
{
    /// <summary>
    /// 插件管理: lists the standard plug-ins of PluginInfoManager (those of the inventory under
    /// StdPlugin) and installs, enables, disables and removes them. Installing copies the folder of
    /// the chosen plug-in DLL into StdPlugin and assembles it at once; enabling and disabling show or
    /// hide its ribbon items; removing takes its items and actions out of the program. Every change
    /// is written to the inventory file.
    /// </summary>
    public class FrmPlugin : XtraFormBase
    {
        private ListView listViewPlugins;
        private ColumnHeader columnName;
        private ColumnHeader columnVersion;
        private ColumnHeader columnAuthor;
        private ColumnHeader columnStatus;
        private ColumnHeader columnDescription;
        private PanelControl panelButtons;
        private SimpleButton simpleButtonInstall;
        private SimpleButton simpleButtonEnable;
        private SimpleButton simpleButtonDisable;
        private SimpleButton simpleButtonRemove;
        private SimpleButton simpleButtonClose;

        public FrmPlugin()
        {
            InitializeComponent();
            Load += (s, e) => RefreshList();
        }

        private static PluginInfoManager Manager
        {
            get { return PluginInfoManager.Instance; }
        }

        private static string StatusText(PluginStatus status)
        {
            switch (status)
            {
                case PluginStatus.Normal: return "已注册";
                case PluginStatus.Deactivate: return "已禁用";
                case PluginStatus.Removed: return "已删除";
                default: return "异常";
            }
        }

        private void RefreshList()
        {
            listViewPlugins.BeginUpdate();
            listViewPlugins.Items.Clear();
            foreach (var info in Manager.PluginList)
            {
                var item = new ListViewItem(new[]
                {
                    info.PluginName ?? "",
                    info.Version ?? "",
                    info.Author ?? "",
                    StatusText(info.Status),
                    info.Description ?? ""
                });
                item.Tag = info;
                listViewPlugins.Items.Add(item);
            }
            listViewPlugins.EndUpdate();
            UpdateButtons();
        }

        private PluginInfo SelectedPlugin
        {
            get
            {
                return listViewPlugins.SelectedItems.Count > 0 ? listViewPlugins.SelectedItems[0].Tag as PluginInfo : null;
            }
        }

        private void UpdateButtons()
        {
            var info = SelectedPlugin;
            simpleButtonEnable.Enabled = info != null && info.Status == PluginStatus.Deactivate;
            simpleButtonDisable.Enabled = info != null && info.Status == PluginStatus.Normal;
            simpleButtonRemove.Enabled = info != null && info.Status != PluginStatus.Removed;
        }

        /// <summary>
        /// 安装插件: the chosen DLL's folder becomes StdPlugin\&lt;folder name&gt;; the menu file is the
        /// folder's XML file named like the DLL, else its first XML file.
        /// </summary>
        private void simpleButtonInstall_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "插件(*.dll)|*.dll";
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;

            string sourceDir = Path.GetDirectoryName(dlg.FileName);
            string dirName = Path.GetFileName(sourceDir);
            string dllName = Path.GetFileName(dlg.FileName);
            if (Manager.PluginList.Any(o => o.Status != PluginStatus.Removed && string.Equals(o.PluginDirPath, dirName, StringComparison.OrdinalIgnoreCase)))
            {
                XtraMessageBox.Show(this, "该插件已安装！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string configName = Directory.GetFiles(sourceDir, "*.xml")
                .Select(Path.GetFileName)
                .OrderBy(o => string.Equals(Path.GetFileNameWithoutExtension(o), Path.GetFileNameWithoutExtension(dllName), StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .FirstOrDefault();
            if (configName == null)
            {
                XtraMessageBox.Show(this, "插件目录中没有菜单配置文件(*.xml)！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string targetDir = Path.Combine(PluginEditorConfigPath.StdPluginDirPath, dirName);
            try
            {
                CopyFolder(sourceDir, targetDir);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, "插件复制失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var info = new PluginInfo
            {
                PluginId = Guid.NewGuid().ToString(),
                PluginName = Path.GetFileNameWithoutExtension(dllName),
                PluginDirPath = dirName,
                DllName = dllName,
                PluginConfig = configName,
                DeveloPTime = File.GetLastWriteTime(dlg.FileName),
                Status = PluginStatus.Normal
            };
            int countBefore = Manager.PluginList.Count;
            Enabled = false;
            Manager.LoadPlugins(new List<PluginInfo> { info }, true, () =>
            {
                Enabled = true;
                if (Manager.PluginList.Count == countBefore)
                {
                    // The DLL held no plug-in class (or one without the right to load).
                    XtraMessageBox.Show(this, "该文件不是可加载的插件！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The plug-in's own attribute names it when it has one.
                var attr = info.Plugins.FirstOrDefault()?.GetAttribute();
                if (!string.IsNullOrEmpty(attr?.Name))
                    info.PluginName = attr.Name;
                if (!string.IsNullOrEmpty(attr?.Describe))
                    info.Description = attr.Describe;
                Manager.WriteData();
                RefreshList();
            });
        }

        private static void CopyFolder(string sourceDir, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            foreach (string file in Directory.GetFiles(sourceDir))
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(sourceDir))
                CopyFolder(dir, Path.Combine(targetDir, Path.GetFileName(dir)));
        }

        private void simpleButtonEnable_Click(object sender, EventArgs e)
        {
            var info = SelectedPlugin;
            if (info == null)
                return;
            info.Status = PluginStatus.Normal;
            info.SetControlVisible(true);
            Manager.WriteData();
            RefreshList();
        }

        private void simpleButtonDisable_Click(object sender, EventArgs e)
        {
            var info = SelectedPlugin;
            if (info == null)
                return;
            info.Status = PluginStatus.Deactivate;
            info.SetControlVisible(false);
            Manager.WriteData();
            RefreshList();
        }

        /// <summary>
        /// 删除插件: its items and actions leave the program now; the entry stays in the inventory
        /// as removed, so it is not assembled again.
        /// </summary>
        private void simpleButtonRemove_Click(object sender, EventArgs e)
        {
            var info = SelectedPlugin;
            if (info == null)
                return;
            if (XtraMessageBox.Show(this, "是否删除插件“" + info.PluginName + "”？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;
            info.RemoveControl();
            info.Status = PluginStatus.Removed;
            Manager.WriteData();
            RefreshList();
        }

        private void InitializeComponent()
        {
            this.listViewPlugins = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnVersion = new System.Windows.Forms.ColumnHeader();
            this.columnAuthor = new System.Windows.Forms.ColumnHeader();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonInstall = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEnable = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDisable = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // listViewPlugins
            // 
            this.columnName.Text = "名称";
            this.columnName.Width = 160;
            this.columnVersion.Text = "版本";
            this.columnVersion.Width = 70;
            this.columnAuthor.Text = "作者";
            this.columnAuthor.Width = 90;
            this.columnStatus.Text = "状态";
            this.columnStatus.Width = 70;
            this.columnDescription.Text = "描述";
            this.columnDescription.Width = 250;
            this.listViewPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName, this.columnVersion, this.columnAuthor, this.columnStatus, this.columnDescription});
            this.listViewPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPlugins.FullRowSelect = true;
            this.listViewPlugins.HideSelection = false;
            this.listViewPlugins.MultiSelect = false;
            this.listViewPlugins.Name = "listViewPlugins";
            this.listViewPlugins.View = System.Windows.Forms.View.Details;
            this.listViewPlugins.SelectedIndexChanged += (s, e) => UpdateButtons();
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.simpleButtonInstall);
            this.panelButtons.Controls.Add(this.simpleButtonEnable);
            this.panelButtons.Controls.Add(this.simpleButtonDisable);
            this.panelButtons.Controls.Add(this.simpleButtonRemove);
            this.panelButtons.Controls.Add(this.simpleButtonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(660, 44);
            SetButton(this.simpleButtonInstall, "安装", 10, this.simpleButtonInstall_Click);
            SetButton(this.simpleButtonEnable, "启用", 105, this.simpleButtonEnable_Click);
            SetButton(this.simpleButtonDisable, "停用", 200, this.simpleButtonDisable_Click);
            SetButton(this.simpleButtonRemove, "删除", 295, this.simpleButtonRemove_Click);
            SetButton(this.simpleButtonClose, "关闭", 565, (s, e) => Close());
            this.simpleButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // FrmPlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 400);
            this.Controls.Add(this.listViewPlugins);
            this.Controls.Add(this.panelButtons);
            this.Name = "FrmPlugin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "插件管理";
            this.ResumeLayout(false);
        }

        private static void SetButton(SimpleButton button, string text, int x, EventHandler click)
        {
            button.Location = new System.Drawing.Point(x, 10);
            button.Size = new System.Drawing.Size(85, 26);
            button.Text = text;
            button.Click += click;
        }
    }
}
