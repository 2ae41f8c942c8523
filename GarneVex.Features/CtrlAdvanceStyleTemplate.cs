/*
 * Drop-down panel that lists feature style templates in three WinExplorer grids (recently used,
 * custom, system) and lets the user draw, create, import, rename, edit, delete or export them.
 * Before each popup, ControlBeforePopup calls RefreshArgsValue, which derives pointKind and
 * pntKind from the args string and then runs InitControl; InitControl reloads the lists and sizes
 * the popup from their counts. Sys, Cus and Rec are bound once as grid data sources in the Load
 * handler and are later cleared and refilled in place, so each refill must be followed by
 * RefreshDataSource. SelectedGroup and SelectedItem remember the last clicked template so its
 * focus can be restored the next time the panel opens.
 */
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls;
using GarneVex.Controls.Entity.Control.Ribbon;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.Forms;

namespace GarneVex.Features
{
    public partial class CtrlAdvanceStyleTemplate : _RibbonDropDownCustom
    {
        private IFormMain main => VelviVio.Instance.MainForm;
        /// <summary>
        /// Id of the last clicked template; together with SelectedGroup it is used by
        /// ControlBeforePopup to refocus that item on the next popup.
        /// </summary>
        private string SelectedItem = "";
        /// <summary>
        /// Holds one of "WevSys", "WevRecentlyUsed" or "WevCustom", which must match the case
        /// labels in ControlBeforePopup exactly.
        /// </summary>
        private string SelectedGroup = "";
        /// <summary>
        /// Major kind string passed to the FeatureTemplateManager getters; the values "立面" and "体"
        /// switch off filtering by pntKind in LoadSystemData and LoadData.
        /// </summary>
        private string pointKind = "";
        /// <summary>
        /// Sub-kind set only when args carries a second ';' token; when args has no ';' it keeps
        /// whatever value it held before.
        /// </summary>
        private FeatureKind pntKind;
        public CtrlAdvanceStyleTemplate(string args)
        {
            // Screen scale is read from the DPI before InitializeComponent builds the child
            // controls.
            scale = GarneVex.CommonTools.WinFormCommonHelper.GetComputerScreenScaleByDpi();
            InitializeComponent();
        }
        public override void InitPopup()
        {
            base.InitPopup();
        }
        void RefreshArgsValue(string args)//改变传递参数
        {
            // Example: "点;dyn" splits into ["点","dyn"], so base.args and pointKind both become "点"
            // and pntKind becomes PointDynamics. A plain "面" yields one element, so only pointKind
            // is set.
            string[] dataArry = args.Split(';');
            if (dataArry.Length > 1)
            {
                // base.args is overwritten with the first token, so a later call with the same
                // base.args no longer sees a ';' and leaves pntKind unchanged.
                base.args = dataArry[0];
                if (base.args.Equals("点"))
                {
                    if (dataArry[1].Equals("static"))
                    {
                        pntKind = FeatureKind.PointStaticState;
                    }
                    else if (dataArry[1].Equals("dyn"))
                    {
                        pntKind = FeatureKind.PointDynamics;
                    }
                    else if (dataArry[1].Equals("eff"))
                    {
                        pntKind = FeatureKind.PointParticleEffects;
                    }
                }
                else if (base.args.Equals("面"))
                {
                    if (dataArry[1].Equals("dyn"))
                    {
                        pntKind = FeatureKind.PolygonDynamics;
                    }
                }
                else if (base.args.Equals("线"))
                {
                    if (dataArry[1].Equals("dyn"))
                    {
                        pntKind = FeatureKind.PolylineDynamics;
                    }
                }

                // A second token that matches no branch, such as "面;static", leaves pntKind at its
                // previous value while pointKind still changes.
                pointKind = dataArry[0];
            }
            else
                pointKind = args;
            //更新控件状态及数据
            InitControl();
        }
        /// <summary>
        /// Height added for each extra row of 8 icons in the system group.
        /// </summary>
        private int lineHeight = 105;//一行高度
        void InitControl()
        {
            // Base popup height when every list fits in one row; later steps only add to it.
            int ConHeight = 350;
            //填充系统模板数据
            LoadSystemData();
            //一行不超过8个，超过根据新增行数调整控件高度
            if (Sys.Count > 8)
            {
                // Example: 20 system templates pass the >8 and >16 checks, so the group becomes
                // 105+105+105 = 315 and ConHeight grows by 210. The growth stops at three extra
                // rows, even above 24 templates.
                int groupHeight = 105;
                groupHeight += lineHeight;
                ConHeight += lineHeight;
                if (Sys.Count > 16)
                {
                    groupHeight += lineHeight;
                    ConHeight += lineHeight;
                }
                if (Sys.Count > 24)
                {
                    groupHeight += lineHeight;
                    ConHeight += lineHeight;
                }
                this.gcSystem.Height = groupHeight;
            }
            //填充自定义、最近使用模板数据
            LoadData();
            // The custom group fills the remaining space, so only ConHeight grows here; 95 per
            // extra row is used instead of lineHeight.
            if (Cus.Count > 8)
            {
                // Ceiling of Cus.Count/8, capped at 4 rows, minus the first row. Example: 20
                // templates gives 2 rows with remainder 4, so 3 rows, then 2 extra rows and 190
                // added; 40 or more templates always adds 285.
                int lin = Cus.Count/8;
                if (Cus.Count % 8 > 0)
                {
                    lin += 1;
                }
                if (lin > 4)
                    lin = 4;
                lin -= 1;
                int addH = lin * 95;
                ConHeight += addH;
            }
            // The popup container is resized on every call, so adding or importing templates grows
            // the panel immediately.
            base.PopupControlContainer.Size = new Size(570, ConHeight);
            this.Dock = DockStyle.Fill;
        }
        /// <summary>
        /// These three lists are the live data sources of the grids; replacing them instead of
        /// refilling them would disconnect the grids.
        /// </summary>
        List<FeatureTemplate> Sys = new List<FeatureTemplate>();//系统
        List<FeatureTemplate> Cus = new List<FeatureTemplate>();//自定义
        List<FeatureTemplate> Rec = new List<FeatureTemplate>();//最近使用
        /// <summary>
        /// Context menu for custom templates; it is filled once in the Load handler and shown by
        /// WevCustom_ItemClick on right click.
        /// </summary>
        ContextMenuStrip menuStrip = new ContextMenuStrip();
        float scale;
        private void CtrlAdvanceStyleTemplate_Load(object sender, EventArgs e)
        {
            // Binding is done once here. LoadSystemData and LoadData later mutate these same list
            // instances.
            gridSys.DataSource = Sys;
            gridCustom.DataSource = Cus;
            gridRecentlyUsed.DataSource = Rec;
            wevCustom.ItemClick += WevCustom_ItemClick;
            wevRecentlyUsed.ItemClick += WevRecentlyUsed_ItemClick;
            wevSys.ItemClick += WevSys_ItemClick;
            //titleColumn限制可输入字数
            RepositoryItemTextEdit repository = titleColumn.RealColumnEdit as RepositoryItemTextEdit;
            // The 10-character limit applies only when the title column's real editor is a text
            // edit; otherwise only AllowEdit is set.
            if (repository != null)
                repository.MaxLength = 10;
            //允许编辑这一列
            titleColumn.OptionsColumn.AllowEdit = true;
            //监听用来重命名
            wevCustom.HiddenEditor += WevCustom_HiddenEditor;
            // ShowingEditor always clears Cancel, so the editor can open whenever BtnRename_Click
            // asks for it.
            wevCustom.ShowingEditor += WevCustom_ShowingEditor;

            ToolStripMenuItem btnRename = new ToolStripMenuItem("重命名");
            btnRename.Click += BtnRename_Click;
            menuStrip.Items.Add(btnRename);
            ToolStripMenuItem btnEdit = new ToolStripMenuItem("编辑");
            btnEdit.Click += BtnEdit_Click;
            menuStrip.Items.Add(btnEdit);
            ToolStripMenuItem btnDelete = new ToolStripMenuItem("删除");
            btnDelete.Click += BtnDelete_Click;
            menuStrip.Items.Add(btnDelete);
            ToolStripMenuItem btnExport = new ToolStripMenuItem("导出");
            btnExport.Click += BtnExport_Click;
            menuStrip.Items.Add(btnExport);
            //取消初始选中;刷新控件
            wevCustom.FocusInvalidRow();
            wevRecentlyUsed.FocusInvalidRow();
            wevSys.FocusInvalidRow();
        }
        private void BtnExport_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            // Export works on the focused custom row, which WevCustom_ItemClick sets on the right
            // click that opened the menu.
            FeatureTemplate ft = wevCustom.FocusedRowObject as FeatureTemplate;
            if (ft != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "模板文件|*.txd";
                saveFileDialog.Title = "导出模板";
                saveFileDialog.FileName = ft.Name;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string path = saveFileDialog.FileName;
                    // Export returns false on failure, which shows an error and skips the
                    // open-folder prompt.
                    bool isTrue = ft.Export(path);
                    if (!isTrue)
                    {
                        XtraMessageBox.Show(GarneVex.Core.VelviVio.Instance.MainForm as Form, "导出失败！请检查模板内容。如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
                        return;
                    }
                    XtraMessageBoxArgs args = MessageArgs.GetYesCancel(this, "模板", "导出成功！是否打开所在文件夹？", MessageBoxIcon.None, "是", "否");
                    DialogResult result = XtraMessageBox.Show(args);
                    if (result == DialogResult.Yes)
                    {
                        // Explorer's "/select," switch opens the folder with the exported file
                        // highlighted; the path is quoted so that spaces in it keep it as one
                        // argument.
                        System.Diagnostics.Process.Start("explorer.exe", "/select," + "\"" + path + "\"");
                    }
                }
            }
        }
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            FeatureTemplate ft = wevCustom.FocusedRowObject as FeatureTemplate;
            if (ft != null)
            {
                // Deletion needs an explicit OK; any other result leaves the template untouched.
                DialogResult result = XtraMessageBox.Show(this, "是否删除模板，删除后将不可恢复！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.OK)
                {
                    //删除对应接口
                    FeatureTemplateManager.DeleteFeatureTemplate(ft);
                    //重新加载数据
                    LoadData();
                    //取消选中
                    wevCustom.FocusInvalidRow();
                    // After the reload the focused handles may point at other rows, so focus is
                    // cleared in every grid.
                    wevRecentlyUsed.FocusInvalidRow();
                    wevSys.FocusInvalidRow();
                }
            }
        }
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            var curModelData = FeatureTemplateManager.customLayer.Root.Length;
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            FeatureTemplate ft = wevCustom.FocusedRowObject as FeatureTemplate;
            if (ft != null)
            {
                // The feature is cloned before the dialog so its Style can be restored if the user
                // cancels, because the dialog edits ft.CurFeature in place through bf.
                var ftClone = ft.CurFeature.Clone();
                BaseGeometryCtrls bf = FeatureTemplateManager.GetFeatureManagerByFeature(ft.CurFeature);
                FormFeatureAdvancedStyle form = new FormFeatureAdvancedStyle(bf, true);
                form.TemplateImg = ft.ImageIcon;
                Form forms = VelviVio.Instance.MainForm as Form;
                form.StartPosition = FormStartPosition.CenterParent;
                // The popup is closed before the modal dialog so that the dialog is not hidden
                // behind it.
                HidePopup();
                if (form.ShowDialog(forms) == DialogResult.OK)
                {
                    FeatureTemplateManager.UpdateFeatureTemplate(ft, form.TemplateImg);
                }
                else
                {
                    // Only Style is copied back from the clone; other feature properties changed
                    // in a cancelled dialog stay as they are.
                    ft.CurFeature.Style = ftClone.Style;
                }
            }
        }
        private void WevCustom_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
        }
        //重命名保存
        private void WevCustom_HiddenEditor(object sender, EventArgs e)
        {
            // Runs when the rename editor closes; the custom layer is saved as a whole, so the new
            // name set by the grid edit is written out.
            FeatureTemplateManager.customLayer.Save();
            // The recently used grid is refreshed and unfocused so its display is redrawn after
            // the edit.
            gridRecentlyUsed.RefreshDataSource();
            wevRecentlyUsed.FocusInvalidRow();
        }
        private void BtnRename_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            // Opens the inline editor on the focused cell of the custom view; the title column is
            // the editable one.
            wevCustom.ShowEditor();
        }
        private void WevSys_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            // The clicked row handle is used instead of the focused row, so a click on an
            // unfocused item still gets its template.
            int selectedRow = e.ItemInfo.Row.RowHandle;
            FeatureTemplate ft = wevSys.GetRow(selectedRow) as FeatureTemplate;
            SelectedItem = ft.Id;
            SelectedGroup = "WevSys";
            wevCustom.FocusInvalidRow();
            wevRecentlyUsed.FocusInvalidRow();
            // Right clicks only record the selection; a left click also records a usage event
            // through BuriedMgr and starts drawing.
            if (e.MouseInfo.Button == MouseButtons.Left)
            {
                // BuriedMgr is null-checked before the call, and the recording runs inside
                // CatchBuriedException.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>
                    {
                        { "templateName", ft.Name }
                    });
                });
                // DrawFeature hides the popup before drawing, so the panel closes on every left
                // click on a template.
                DrawFeature(ft);
            }
        }
        private void WevRecentlyUsed_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            int selectedRow = e.ItemInfo.Row.RowHandle;
            FeatureTemplate ft = wevRecentlyUsed.GetRow(selectedRow) as FeatureTemplate;
            SelectedItem = ft.Id;
            SelectedGroup = "WevRecentlyUsed";
            wevCustom.FocusInvalidRow();
            wevSys.FocusInvalidRow();
            if (e.MouseInfo.Button == MouseButtons.Left)
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>
                    {
                        { "templateName", ft.Name }
                    });
                });
                DrawFeature(ft);
            }
        }
        private void WevCustom_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            int selectedRow = e.ItemInfo.Row.RowHandle;
            FeatureTemplate ft = wevCustom.GetRow(selectedRow) as FeatureTemplate;
            SelectedItem = ft.Id;
            SelectedGroup = "WevCustom";
            wevRecentlyUsed.FocusInvalidRow();
            wevSys.FocusInvalidRow();
            // Only the custom group gets a context menu, and the menu opens only when a template
            // sits under the cursor.
            if (e.MouseInfo.Button == MouseButtons.Right)
            {
                if (ft != null)
                {
                    // Past x = 190 the menu opens leftwards from the cursor, otherwise rightwards.
                    if (e.MouseInfo.Location.X > 190)
                        menuStrip.Show(gridCustom, e.MouseInfo.Location, ToolStripDropDownDirection.AboveLeft);
                    else
                        menuStrip.Show(gridCustom, e.MouseInfo.Location, ToolStripDropDownDirection.AboveRight);
                }
            }
            else if (e.MouseInfo.Button == MouseButtons.Left)
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, true, new Dictionary<string, string>
                    {
                        { "templateName", ft.Name }
                    });
                });
                DrawFeature(ft);
            }
        }
        void DrawFeature(FeatureTemplate ft)
        {
            if (ft != null)
            {
                // The popup is hidden first so drawing happens on the main view with the panel
                // closed.
                HidePopup();
                ft.DrawFeature();
            }
        }
        private void groupControl3_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            HidePopup();
            // The captions compared here are the header button captions set on gcCustom, so
            // renaming a button there means changing these strings too.
            if (e.Button.Properties.Caption == "新建")
            {
                AddTemplate();
            }
            else if (e.Button.Properties.Caption == "导入")
            {
                ImportTemplate();
            }
        }
        //新建模板
        void AddTemplate()
        {
            // A new feature of the current base.args kind is created as the starting point for the
            // template.
            var f = FeatureTemplateManager.GetFeatureByKind(base.args, base.args ?? "");

            List<Feature> fs = new List<Feature>();
            Cus.Select(o => o.CurFeature).ForEach(o => fs.Add(o));
            // The suffix is the count returned for same-type features among the custom templates,
            // plus one. Example: if 2 are counted, a base name "点" becomes "点3".
            var nameNumber = Unity.getFeatureNameNumFromSameType(fs, f) + 1;
            f.Name = $"{f.Name}{nameNumber}";
            BaseGeometryCtrls bf = FeatureTemplateManager.GetFeatureManagerByFeature(f);
            FormFeatureAdvancedStyle form = new FormFeatureAdvancedStyle(bf, true);
            form.TemplateImg = FeatureTemplateManager.GetDefaultIcon(base.args);
            form.StartPosition = FormStartPosition.CenterParent;
            // The template is saved only on OK; the feature is simply dropped on cancel.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                FeatureTemplateManager.SaveFeatureTemplate(f, base.args, form.TemplateImg, false);
            }
            // The lists and popup size are reloaded even after a cancel.
            InitControl();
        }
        //导入模板
        private async void ImportTemplate()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "模板文件|*.txd";
            openFileDialog.Title = "导入模板";
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // 从选定的文件路径或者多个文件路径列表读取
                listerr.Clear();
                listno.Clear();
                string[] filePaths = openFileDialog.FileNames;
                foreach (var item in filePaths)
                {
                    AddImportedTemplates(item);
                    // InitControl runs after every file, so the popup height tracks each file's
                    // added templates.
                    InitControl();
                }
                // The four branches cover every pairing of empty and non-empty lists: full
                // success, read errors only, wrong kind only, or both.
                if (listerr.Count == 0 && listno.Count == 0)
                {
                    XtraMessageBox.Show(GarneVex.Core.VelviVio.Instance.MainForm as Form, "导入成功！请在模板列表查看。", "提示", MessageBoxButtons.OK);
                }
                else if (listerr.Count > 0 && listno.Count == 0)
                {
                    XtraMessageBox.Show(GarneVex.Core.VelviVio.Instance.MainForm as Form, String.Join(",", listerr) + "导入失败！请检查模板文件！如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
                }
                else if (listerr.Count == 0 && listno.Count > 0)
                {
                    XtraMessageBox.Show(GarneVex.Core.VelviVio.Instance.MainForm as Form, String.Join(",", listno) + "文件不包含" + base.args + "类型模板，请选择正确模板！", "提示", MessageBoxButtons.OK);
                }
                else if (listerr.Count > 0 && listno.Count > 0)
                {
                    XtraMessageBox.Show(GarneVex.Core.VelviVio.Instance.MainForm as Form, String.Join(",", listno) + "文件不包含" + base.args + "类型模板；" + String.Join(",", listerr) + "文件内容不正确。如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
                }
            }
        }
        /// <summary>
        /// Gets the exception message, not the file name, when a file fails to load.
        /// </summary>
        List<string> listerr = new List<string>();//读取txd文件错误的列表
        /// <summary>
        /// Gets the file names of files that loaded but held no template of the current kind.
        /// </summary>
        List<string> listno = new List<string>();//读取txd文件没有对应类型的列表
        string loadFile = "";
        //添加导入的模板
        void AddImportedTemplates(string txdPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(txdPath))
                {
                    // File name only, used in the listno message.
                    loadFile = System.IO.Path.GetFileName(txdPath);
                    string imgPath = "";
                    FeatureLayer featureLayer = new FeatureLayer(txdPath);
                    FeatureGroup featureGroup = featureLayer.Root;
                    int importedCount = 0;
                    if (featureGroup.Length > 0)
                    {
                        //添加要素
                        foreach (Feature item in featureGroup)
                        {
                            //txd里的中文内容
                            UserDefineInfo info = FeatureMethEx.GetUserDefineInfo(item);
                            // Only features whose user-defined kind equals base.args are saved.
                            // importedCount counts them, and a file with none goes into listno.
                            if (info != null && info.FeatureKind == base.args)
                            {
                                importedCount++;
                                Image image = null;
                                // The preview image is written next to the txd file under the
                                // feature Id with a ".png" extension.
                                imgPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(txdPath), item.Id + ".png");
                                if (item.AttachmentFiles.Length > 0)
                                {
                                    // Only the first attachment is used as the image; a feature
                                    // with no attachments is saved with a null image.
                                    item.ExportAttachmentFile(item.AttachmentFiles[0], imgPath);
                                    image = CommonTools.ImgHelper.FromFileStream(imgPath);
                                }
                                // A clone is saved, so the template does not depend on
                                // featureLayer, which is disposed below.
                                FeatureTemplate model = FeatureTemplateManager.SaveFeatureTemplate(item.Clone(), base.args, image, false);
                            }
                            // Runs for every feature, matched or not, before the temporary png is
                            // deleted.
                            Thread.Sleep(100);
                            // imgPath keeps the last matched feature's path, so this check may
                            // find and delete a file written on an earlier pass.
                            if (System.IO.File.Exists(imgPath))
                            {
                                System.IO.File.Delete(imgPath);
                            }
                        }
                    }
                    if (importedCount == 0)
                    {
                        listno.Add(loadFile);
                    }
                    // Dispose is reached only when no exception is thrown; the catch block only
                    // logs and records the message.
                    featureLayer.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and collected so that one bad file does not stop the import of
                // the remaining files.
                VelviVio.Instance.LogManager.Logger.Error(ex);
                listerr.Add(ex.Message);
            }
        }
        //控件弹出前事件
        public override void ControlBeforePopup(object sender, CancelEventArgs e)
        {
            //从底层传过来的点线面只有大类，需要根据大类&动静态场景效果，重新设置pntKind 点线面的小类，
            RefreshArgsValue(base.args);
            //取消选中
            wevCustom.FocusInvalidRow();
            // Focus is cleared in every view first; only the remembered item is then refocused.
            wevRecentlyUsed.FocusInvalidRow();
            wevSys.FocusInvalidRow();
            // An empty SelectedGroup means no template has been clicked yet, so nothing is
            // refocused.
            if (!string.IsNullOrEmpty(SelectedGroup))
            {
                switch (SelectedGroup)
                {
                    case "WevSys":
                        // The item is found again by Id because the lists were refilled by
                        // RefreshArgsValue and hold new entries; a template no longer listed is
                        // skipped.
                        FeatureTemplate ft = Sys.Where(o => o.Id == SelectedItem).FirstOrDefault();
                        if (ft != null)
                            wevSys.FocusedRowHandle = wevSys.GetRowHandle(Sys.IndexOf(ft));
                        break;
                    case "WevRecentlyUsed":
                        FeatureTemplate ft1 = Rec.Where(o => o.Id == SelectedItem).FirstOrDefault();
                        if (ft1 != null)
                            wevRecentlyUsed.FocusedRowHandle = wevRecentlyUsed.GetRowHandle(Rec.IndexOf(ft1));
                        break;
                    case "WevCustom":
                        FeatureTemplate ft2 = Cus.Where(o => o.Id == SelectedItem).FirstOrDefault();
                        if (ft2 != null)
                            wevCustom.FocusedRowHandle = wevCustom.GetRowHandle(Cus.IndexOf(ft2));
                        break;
                }
            }
        }
        void LoadSystemData()
        {
            try
            {
                //系统的
                Sys.Clear();
                // The manager returns every system template of the major kind; filtering to the
                // sub-kind happens below.
                var lst = FeatureTemplateManager.GetSyetemFeatureTemplate(pointKind);
                // For "立面" and "体" the whole list is shown, since pntKind is not set for them in
                // RefreshArgsValue.
                if (pointKind != "立面" && pointKind != "体")
                {
                    var lst1 = new List<FeatureTemplate>();
                    foreach (var item in lst)
                    {
                        if (item.FtKind == pntKind)
                        {
                            lst1.Add(item);
                        }
                    }
                    Sys.AddRange(lst1);
                }
                else
                {
                    // Any exception leaves Sys in its partly filled state with no grid refresh or
                    // message.
                    Sys.AddRange(lst);
                }
                //更新数据
                gridSys.RefreshDataSource();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Recent and custom templates are fetched before the lists are cleared, so an exception in
        /// either fetch leaves the old contents in place.
        /// </summary>
        void LoadData()
        {
            try
            {
                //最近使用的
                var lstRecent = FeatureTemplateManager.GetRecentlyFeatureTemplate(pointKind);
                //自定义的
                var lstCus = FeatureTemplateManager.GetCustomFeatureTemplate(pointKind);
                Cus.Clear();
                Rec.Clear();
                // Uses the same sub-kind rule as LoadSystemData so all three groups show the same
                // kind of template.
                if (pointKind != "立面" && pointKind != "体")
                {
                    foreach (var item in lstRecent)
                    {
                        if (item.FtKind == pntKind)
                        {
                            Rec.Add(item);
                        }
                    }
                    foreach (var item in lstCus)
                    {
                        if (item.FtKind == pntKind)
                        {
                            Cus.Add(item);
                        }
                    }
                }
                else
                {
                    Cus.AddRange(lstCus);
                    Rec.AddRange(lstRecent);
                }
                //更新数据
                gridCustom.RefreshDataSource();
                // Both refreshes are needed because the grids hold the list instances and do not
                // notice changes on their own.
                gridRecentlyUsed.RefreshDataSource();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reloads custom and recent templates each time the popup shows, but not the system list
        /// or the popup size.
        /// </summary>
        public override void ControlPopup(object sender, EventArgs e)
        {
            //重新加载数据
            LoadData();
        }
        public override void ControlCloseUp(object sender, EventArgs e)
        {
            // Closes any rename editor still open when the popup closes, which ends the rename.
            wevCustom.HideEditor();
        }
    }
}
