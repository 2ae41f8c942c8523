/*
 * Shows the style templates of one feature kind in three WinExplorer grids: system, custom and
 * recently used. It lets the user draw, create, rename, edit, delete, import and export those
 * templates. The constructor parses the kind string into ftKind and featureKind. Load binds the
 * lists Sys, Cus and Rec to their grids and fills Sys, and every popup refills Cus and Rec through
 * LoadData. A left click in any grid draws that template after hiding the popup. A right click on
 * a custom item opens a menu whose actions read wevCustom's focused row and go through
 * FeatureTemplateManager.
 */
using DevExpress.Data;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Controls;
using GarneVex.Controls.Entity.Control.Ribbon;
using GarneVex.Core;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.Forms;
using GarneVex.Features.Properties;
using DalnoLin.Data;
using DalnoLin.Scene;
using System.Diagnostics;

namespace GarneVex.Features
{
    /// <summary>
    /// Drop-down panel listing system, custom and recently used style templates for one feature
    /// kind; the three lists are bound to their grids once on Load and refilled in place, so the
    /// grids only need RefreshDataSource after each reload.
    /// </summary>
    public class CtrlStyleTemplate : _RibbonDropDownCustom
    {
        /// <summary>
        /// Subkind filter set in the constructor. LoadSystemData and LoadData compare it with each
        /// template's FtKind for every kind except 立面 and 体.
        /// </summary>
        private FeatureKind featureKind;

        /// <summary>
        /// The accordion element last recorded as expanded. It starts as the System section and
        /// only AccordionControl_ExpandStateChanging changes it.
        /// </summary>
        private AccordionControlElement targetExpendElement;

        private AccordionControl accordionControl;

        private AccordionControlElement accordionControlElement1;

        private AccordionControlElement accordionCustom;

        private AccordionControlElement accordionSystem;

        private AccordionContentContainer accordionContentContainer1;

        private AccordionContentContainer accordionContentContainer3;

        private GridControl gridCustom;

        private WinExplorerView wevCustom;

        private GridColumn titleColumn;

        private GridColumn gridColumn8;

        private GridControl gridSys;

        private WinExplorerView wevSys;

        private GridColumn gridColumn1;

        private GridColumn gridColumn2;

        private GridControl gridRecentlyUsed;

        private WinExplorerView wevRecentlyUsed;

        private GridColumn gridColumn3;

        private GridColumn gridColumn4;

        private GridView gridView1;

        private GroupControl gcRecentlyUsed;

        private PanelControl panelControl1;

        private PanelControl panelControl2;

        private PanelControl panelControl3;

        /// <summary>
        /// Read through VelviVio.Instance.MainForm each time it is used. Only AddTemp uses it.
        /// </summary>
        private IFormMain main => VelviVio.Instance.MainForm;

        /// <summary>
        /// Id of the last clicked template, written by all three ItemClick handlers before they
        /// check which button was pressed.
        /// </summary>
        private string SelectedItem = "";

        /// <summary>
        /// Name of the view the last click came from: "WevSys", "WevRecentlyUsed" or "WevCustom".
        /// </summary>
        private string SelectedGroup = "";

        /// <summary>
        /// System templates after kind filtering. LoadSystemData clears and refills this same
        /// instance and never replaces it.
        /// </summary>
        private List<FeatureTemplate> Sys = new List<FeatureTemplate>();

        /// <summary>
        /// Custom templates for this kind, refilled by LoadData. AddTemp also reads it to number
        /// the names of new templates.
        /// </summary>
        private List<FeatureTemplate> Cus = new List<FeatureTemplate>();

        /// <summary>
        /// Recently used templates, refilled by LoadData together with Cus.
        /// </summary>
        private List<FeatureTemplate> Rec = new List<FeatureTemplate>();

        /// <summary>
        /// Context menu for custom templates, shown by WevCustom_ItemClick. CtrlStyleTemplate_Load
        /// creates its items.
        /// </summary>
        private ContextMenuStrip menuStrip = new ContextMenuStrip();

        /// <summary>
        /// The kind string passed to every FeatureTemplateManager lookup. Import also compares it
        /// with each feature's user-defined kind.
        /// </summary>
        private string ftKind = "";

        /// <summary>
        /// Exception messages collected by AddImportedTemplates during one import run.
        /// </summary>
        private List<string> listerr = new List<string>();

        /// <summary>
        /// Names of files that loaded but held no feature of ftKind during one import run.
        /// </summary>
        private List<string> listno = new List<string>();

        /// <summary>
        /// Name of the file currently being imported, without its directory. This is the value
        /// listno records.
        /// </summary>
        private string loadFile = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// args is either a plain kind string or "kind;subkind". With two or more parts,
        /// featureKind is set only for the kind and subkind pairs matched below; any other pair
        /// leaves it at the enum default, so the kind filters in LoadSystemData and LoadData match
        /// only templates whose FtKind equals that default.
        /// </summary>
        public CtrlStyleTemplate(string args)
        {
            // InitializeComponent must run first, because the next lines set accordion elements
            // that it creates.
            InitializeComponent();
            // Custom starts collapsed and System expanded. Recording System as the target matches
            // that state, so a first attempt to collapse System re-opens it.
            accordionCustom.Expanded = false;
            accordionSystem.Expanded = true;
            targetExpendElement = accordionSystem;
            // Grid binding, handler wiring and the system list are deferred to the Load event
            // instead of running during construction.
            Load += CtrlStyleTemplate_Load;
            // An args string without ';' yields a one-element array, so the else branch stores it
            // whole in ftKind and featureKind is never set.
            string[] array = args.Split(';');
            // Example: "点;dyn" splits into ["点","dyn"], so base.args becomes "点" and featureKind
            // becomes PointDynamics. "面;static" matches no pair and leaves featureKind at its
            // default.
            if (array.Length > 1)
            {
                // Only this branch overwrites base.args, and it writes the kind part alone.
                base.args = array[0];
                if (base.args.Equals("点"))
                {
                    if (array[1].Equals("static"))
                    {
                        featureKind = FeatureKind.PointStaticState;
                    }
                    else if (array[1].Equals("dyn"))
                    {
                        featureKind = FeatureKind.PointDynamics;
                    }
                    else if (array[1].Equals("eff"))
                    {
                        featureKind = FeatureKind.PointParticleEffects;
                    }
                }
                else if (base.args.Equals("面"))
                {
                    // For 面, only the dyn subkind sets a kind.
                    if (array[1].Equals("dyn"))
                    {
                        featureKind = FeatureKind.PolygonDynamics;
                    }
                }
                else if (base.args.Equals("线") && array[1].Equals("dyn"))
                {
                    // For 线, only dyn sets a kind; any other 线 subkind leaves featureKind
                    // unchanged.
                    featureKind = FeatureKind.PolylineDynamics;
                }
                // ftKind keeps only the part before the first ';', and that is the value passed to
                // FeatureTemplateManager calls, so the subkind only affects filtering by
                // featureKind.
                ftKind = array[0];
            }
            else
            {
                ftKind = args;
            }
        }

        /// <summary>
        /// Handlers are wired here rather than in the constructor, so each one is attached once per
        /// control instance, after InitializeComponent has built the views.
        /// </summary>
        private void CtrlStyleTemplate_Load(object sender, EventArgs e)
        {
            // The handler is attached here, after the constructor has set the initial expand
            // states, so those assignments never reach it.
            accordionControl.ExpandStateChanging += AccordionControl_ExpandStateChanging;
            gridSys.DataSource = Sys;
            gridCustom.DataSource = Cus;
            gridRecentlyUsed.DataSource = Rec;
            // Each of the three ItemClick handlers clears focus in the other two views, so a
            // selection in one list drops the others' highlight.
            wevCustom.ItemClick += WevCustom_ItemClick;
            wevRecentlyUsed.ItemClick += WevRecentlyUsed_ItemClick;
            wevSys.ItemClick += WevSys_ItemClick;
            // RealColumnEdit is only a RepositoryItemTextEdit when the column uses a text editor;
            // for any other editor the 10-character limit on renamed titles does not apply.
            if (titleColumn.RealColumnEdit is RepositoryItemTextEdit repositoryItemTextEdit)
            {
                repositoryItemTextEdit.MaxLength = 10;
            }
            // Only the custom title column is made editable. The System view's name column has
            // AllowEdit false, so renaming works only in wevCustom.
            titleColumn.OptionsColumn.AllowEdit = true;
            // HiddenEditor runs whenever an editor closes in wevCustom, and that is the point at
            // which a rename gets saved.
            wevCustom.HiddenEditor += WevCustom_HiddenEditor;
            wevCustom.ShowingEditor += WevCustom_ShowingEditor;
            // All four menu handlers act on wevCustom's focused row, not on the clicked item that
            // WevCustom_ItemClick received.
            ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem("重命名");
            toolStripMenuItem.Click += BtnRename_Click;
            menuStrip.Items.Add(toolStripMenuItem);
            ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem("编辑");
            toolStripMenuItem2.Click += BtnEdit_Click;
            menuStrip.Items.Add(toolStripMenuItem2);
            ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem("删除");
            toolStripMenuItem3.Click += BtnDelete_Click;
            menuStrip.Items.Add(toolStripMenuItem3);
            ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem("导出");
            toolStripMenuItem4.Click += BtnExport_Click;
            menuStrip.Items.Add(toolStripMenuItem4);
            // Clearing focus in all three views means no template starts out highlighted, so a
            // focused row always comes from a click.
            wevCustom.FocusInvalidRow();
            wevRecentlyUsed.FocusInvalidRow();
            wevSys.FocusInvalidRow();
            // System templates are loaded once per Load, while custom and recent templates are
            // reloaded on every popup in ControlBeforePopup, since only those two change from
            // inside this panel.
            LoadSystemData();
        }

        /// <summary>
        /// Keeps one section open at all times: if the element being collapsed is the one last
        /// expanded (or none has been recorded yet), the System section is re-expanded.
        /// </summary>
        private void AccordionControl_ExpandStateChanging(object sender, ExpandStateChangingEventArgs e)
        {
            // Trace: with System recorded and expanded, collapsing System reaches the inner branch
            // and re-expands it. Expanding Custom takes the else branch and records Custom, after
            // which collapsing Custom re-opens System.
            if (e.Element.Expanded)
            {
                // Collapsing an element other than the recorded one, such as System after Custom
                // was opened, passes through with no change.
                if (targetExpendElement == null || targetExpendElement.Equals(e.Element))
                {
                    if (e.NewState == AccordionElementState.Collapsed)
                    {
                        // ExpandElement is posted with BeginInvoke so it runs after this state
                        // change has finished, not in the middle of it.
                        BeginInvoke((MethodInvoker)delegate
                        {
                            accordionControl.ExpandElement(accordionSystem);
                        });
                    }
                }
            }
            else if (e.NewState == AccordionElementState.Expanded)
            {
                // Records the section that was just opened, so the check above treats it as the
                // current one.
                targetExpendElement = e.Element;
            }
        }

        /// <summary>
        /// Runs before each popup opens. It leaves e untouched, so it never cancels the popup, and
        /// it does not reload Sys.
        /// </summary>
        public override void ControlBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Sys is cleared before the fetch. If GetSyetemFeatureTemplate throws, the empty catch
        /// leaves Sys empty and gridSys is not refreshed.
        /// </summary>
        private void LoadSystemData()
        {
            try
            {
                Sys.Clear();
                List<FeatureTemplate> syetemFeatureTemplate = FeatureTemplateManager.GetSyetemFeatureTemplate(ftKind);
                // The facade ("立面") and volume ("体") kinds have no subkind, so every template
                // returned for them is listed; all other kinds are filtered down to featureKind.
                if (ftKind != "立面" && ftKind != "体")
                {
                    // Example: for ftKind "点" with featureKind PointDynamics, a returned list that
                    // mixes PointStaticState and PointDynamics templates keeps only the
                    // PointDynamics ones.
                    List<FeatureTemplate> list = new List<FeatureTemplate>();
                    foreach (FeatureTemplate item in syetemFeatureTemplate)
                    {
                        if (item.FtKind == featureKind)
                        {
                            list.Add(item);
                        }
                    }
                    Sys.AddRange(list);
                }
                else
                {
                    Sys.AddRange(syetemFeatureTemplate);
                }
                // A List<T> raises no change notifications, so the grid shows the refilled list
                // only after this call.
                gridSys.RefreshDataSource();
            }
            catch (Exception)
            {
            }
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            // The as cast yields null when no row is focused or the row is not a FeatureTemplate.
            FeatureTemplate featureTemplate = wevCustom.FocusedRowObject as FeatureTemplate;
            ExPort(featureTemplate);
        }

        /// <summary>
        /// Export does nothing when ft is null, which happens when no custom row is focused.
        /// </summary>
        private void ExPort(FeatureTemplate ft)
        {
            // SetDefaultCur runs before the null check, so the globe cursor resets even when
            // nothing is exported.
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            if (ft != null)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "模板文件|*.txd";
                saveFileDialog.Title = "导出模板";
                saveFileDialog.FileName = ft.Name;
                // Cancelling the save dialog ends the export silently, with no message.
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    // Export returning false shows the failure message and stops, so the prompt to
                    // open the folder appears only after a successful export.
                    bool exported = ft.Export(fileName);
                    if (!exported)
                    {
                        XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "导出失败！请检查模板内容。如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
                        return;
                    }
                    XtraMessageBoxArgs messageArgs = MessageArgs.GetYesCancel(this, "模板", "导出成功！是否打开所在文件夹？", MessageBoxIcon.None, "是", "否");
                    DialogResult dialogResult = XtraMessageBox.Show(messageArgs);
                    // Explorer's /select argument opens the containing folder with the file
                    // highlighted. The path is quoted so that paths with spaces stay one argument.
                    if (dialogResult == DialogResult.Yes)
                    {
                        //打开文件所在文件夹
                        Process.Start("explorer.exe", "/select,\"" + fileName + "\"");
                    }
                }
            }
        }

        private void BtnDelete_Click(object sender, EventArgs e)
        {
            FeatureTemplate featureTemplate = wevCustom.FocusedRowObject as FeatureTemplate;
            Delete(featureTemplate);
        }

        /// <summary>
        /// A delete is confirmed first; after deleting, the lists are reloaded and focus is cleared
        /// so no view keeps pointing at the removed row.
        /// </summary>
        private void Delete(FeatureTemplate ft)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            if (ft != null)
            {
                // Only OK proceeds. Cancel or closing the box leaves the template in place.
                DialogResult dialogResult = XtraMessageBox.Show(this, "是否删除模板，删除后将不可恢复！", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                if (dialogResult == DialogResult.OK)
                {
                    // LoadData then drops the deleted template from Cus and Rec. Sys is not
                    // reloaded.
                    FeatureTemplateManager.DeleteFeatureTemplate(ft);
                    LoadData();
                    wevCustom.FocusInvalidRow();
                    wevRecentlyUsed.FocusInvalidRow();
                    wevSys.FocusInvalidRow();
                }
            }
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            // length is read but never used.
            int length = FeatureTemplateManager.customLayer.Root.Length;
            FeatureTemplate featureTemplate = wevCustom.FocusedRowObject as FeatureTemplate;
            Edit(featureTemplate);
        }

        /// <summary>
        /// The template's feature gets a fresh geometry for its kind, copied from a clone, with the
        /// saved display distances carried over, so the style form edits against default geometry.
        /// Only Style is rolled back on cancel, so the replaced geometry stays on ft.CurFeature
        /// either way.
        /// </summary>
        private void Edit(FeatureTemplate ft)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            if (ft == null)
            {
                return;
            }
            // This clone is taken before the form edits the style in place, so it is the only copy
            // that can restore the style on cancel.
            Feature oldFeature = ft.CurFeature.Clone();
            // GetFeatureByKind receives ftKind for both of its arguments. Its geometry is cloned,
            // so the template gets its own geometry object rather than that feature's.
            Feature feature = FeatureTemplateManager.GetFeatureByKind(ftKind, ftKind);
            Geometry geometry = feature.Geometry.Clone();
            // Example: a template saved with MinDisplayDistance 100 and MaxDisplayDistance 5000
            // keeps those two values on the replacement geometry. Every other geometry setting
            // comes from the fresh feature.
            geometry.MaxDisplayDistance = ft.CurFeature.Geometry.MaxDisplayDistance;
            geometry.MinDisplayDistance = ft.CurFeature.Geometry.MinDisplayDistance;
            ft.CurFeature.Geometry = geometry;
            // The manager is looked up after the geometry swap, so it is built from the feature
            // carrying its new geometry.
            BaseGeometryCtrls featureManagerByFeature = FeatureTemplateManager.GetFeatureManagerByFeature(ft.CurFeature);
            FormFeatureAdvancedStyle formFeatureAdvancedStyle = new FormFeatureAdvancedStyle(featureManagerByFeature, _editTemplate: true);
            // The form starts from the template's current icon. Its TemplateImg after OK is the
            // image that UpdateFeatureTemplate stores.
            formFeatureAdvancedStyle.TemplateImg = ft.ImageIcon;
            IFormMain mainFormInstance = VelviVio.Instance.MainForm;
            formFeatureAdvancedStyle.StartPosition = FormStartPosition.CenterParent;
            // The popup is closed before the style form is shown, so the form is not covered by
            // the drop-down.
            HidePopup();
            // The OK result is handled in FormClosing, so the template is updated or the style
            // restored before the form finishes closing.
            formFeatureAdvancedStyle.FormClosing += delegate (object s, FormClosingEventArgs e)
            {
                if (formFeatureAdvancedStyle.DialogResult == DialogResult.OK)
                {
                    FeatureTemplateManager.UpdateFeatureTemplate(ft, formFeatureAdvancedStyle.TemplateImg);
                }
                else
                {
                    ft.CurFeature.Style = oldFeature.Style;
                }
            };
            // FrmShow is passed the globe control. All work after the form closes lives in the
            // FormClosing handler attached above.
            formFeatureAdvancedStyle.FrmShow(mainFormInstance.GlobeControl);
        }

        private void BtnRename_Click(object sender, EventArgs e)
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            // This opens the in-place editor in wevCustom. WevCustom_ShowingEditor lets it
            // through, and WevCustom_HiddenEditor saves once it closes.
            wevCustom.ShowEditor();
        }

        /// <summary>
        /// Always allows the editor, so a rename is not blocked by this view's own check.
        /// </summary>
        private void WevCustom_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Editing the title writes straight into the bound FeatureTemplate, so saving the custom
        /// layer persists the new name. The recent grid is refreshed because it can list the same
        /// template.
        /// </summary>
        private void WevCustom_HiddenEditor(object sender, EventArgs e)
        {
            // The whole custom layer is saved each time the editor closes, whether or not the
            // title actually changed.
            FeatureTemplateManager.customLayer.Save();
            gridRecentlyUsed.RefreshDataSource();
            wevRecentlyUsed.FocusInvalidRow();
        }

        /// <summary>
        /// Any click records the selection and clears focus in the other two views; only a left
        /// click logs usage and draws.
        /// </summary>
        private void WevSys_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            // The row handle comes from the clicked item, so the template read here is the clicked
            // one, not necessarily the focused one.
            int rowHandle = e.ItemInfo.Row.RowHandle;
            FeatureTemplate featureTemplate = wevSys.GetRow(rowHandle) as FeatureTemplate;
            // featureTemplate is dereferenced before any null check, so GetRow must return a
            // FeatureTemplate for the clicked row.
            SelectedItem = featureTemplate.Id;
            SelectedGroup = "WevSys";
            wevCustom.FocusInvalidRow();
            wevRecentlyUsed.FocusInvalidRow();
            if (e.MouseInfo.Button == MouseButtons.Left)
            {
                // The ?. skips logging entirely when BuriedMgr is null. The logged id and the
                // templateName key are the same in all three click handlers.
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(delegate
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, addPrjID: true, new Dictionary<string, string>
                    {
                    {
                        "templateName",
                        featureTemplate.Name
                    }
                    });
                });
                // DrawFeature hides the popup before drawing.
                DrawFeature(featureTemplate);
            }
        }

        private void WevRecentlyUsed_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            int rowHandle = e.ItemInfo.Row.RowHandle;
            FeatureTemplate featureTemplate = wevRecentlyUsed.GetRow(rowHandle) as FeatureTemplate;
            // As in WevSys_ItemClick, Id is read before DrawFeature's null check runs.
            SelectedItem = featureTemplate.Id;
            SelectedGroup = "WevRecentlyUsed";
            wevCustom.FocusInvalidRow();
            wevSys.FocusInvalidRow();
            if (e.MouseInfo.Button == MouseButtons.Left)
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(delegate
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, addPrjID: true, new Dictionary<string, string>
                    {
                    {
                        "templateName",
                        featureTemplate.Name
                    }
                    });
                });
                DrawFeature(featureTemplate);
            }
        }

        /// <summary>
        /// A right click opens the Rename/Edit/Delete/Export menu; a left click draws the template.
        /// </summary>
        private void WevCustom_ItemClick(object sender, WinExplorerViewItemClickEventArgs e)
        {
            int rowHandle = e.ItemInfo.Row.RowHandle;
            FeatureTemplate featureTemplate = wevCustom.GetRow(rowHandle) as FeatureTemplate;
            SelectedItem = featureTemplate.Id;
            SelectedGroup = "WevCustom";
            wevRecentlyUsed.FocusInvalidRow();
            wevSys.FocusInvalidRow();
            // A middle or extra mouse button matches neither branch. It only records the selection
            // and clears focus in the other views.
            if (e.MouseInfo.Button == MouseButtons.Right)
            {
                if (featureTemplate != null)
                {
                    // Clicks past x=190 open the menu up and to the left, so it stays inside the
                    // narrow panel.
                    if (e.MouseInfo.Location.X > 190)
                    {
                        menuStrip.Show(gridCustom, e.MouseInfo.Location, ToolStripDropDownDirection.AboveLeft);
                    }
                    else
                    {
                        menuStrip.Show(gridCustom, e.MouseInfo.Location, ToolStripDropDownDirection.AboveRight);
                    }
                }
            }
            else if (e.MouseInfo.Button == MouseButtons.Left)
            {
                VelviVio.Instance.BuriedMgr?.CatchBuriedException(delegate
                {
                    VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5119, addPrjID: true, new Dictionary<string, string>
                    {
                    {
                        "templateName",
                        featureTemplate.Name
                    }
                    });
                });
                DrawFeature(featureTemplate);
            }
        }

        private void DrawFeature(FeatureTemplate ft)
        {
            if (ft != null)
            {
                // The popup closes only when there is a template to draw; a null ft leaves it open
                // and draws nothing.
                HidePopup();
                ft.DrawFeature();
            }
        }

        /// <summary>
        /// Wired in InitializeComponent to the "新建" context button on the custom section header.
        /// </summary>
        private void CustomAddButton_Click(object sender, DevExpress.Utils.ContextItemClickEventArgs e)
        {
            AddTemp();
        }

        /// <summary>
        /// Wired in InitializeComponent to the "导入" context button on the custom section header.
        /// </summary>
        private void CustomExportButton_Click(object sender, DevExpress.Utils.ContextItemClickEventArgs e)
        {
            ExportTemp();
        }

        /// <summary>
        /// New templates are named from the kind's default feature name plus a number one above the
        /// count of same-type names among custom templates, e.g. a default "Point" with 2 matches
        /// becomes "Point3".
        /// </summary>
        private void AddTemp()
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            HidePopup();
            Feature feature = FeatureTemplateManager.GetFeatureByKind(ftKind, ftKind);
            List<Feature> fs = new List<Feature>();
            // Gathers the CurFeature of every template currently in Cus as the pool for name
            // counting. Templates that LoadData filtered out of Cus never raise the number.
            Cus.Select((FeatureTemplate o) => o.CurFeature).ForEach(delegate (Feature o)
            {
                fs.Add(o);
            }
            );
            int nameNumber = Unity.getFeatureNameNumFromSameType(fs, feature, false) + 1;
            feature.Name = string.Format("{0}{1}", feature.Name, nameNumber);
            BaseGeometryCtrls featureManagerByFeature = FeatureTemplateManager.GetFeatureManagerByFeature(feature);
            FormFeatureAdvancedStyle formFeatureAdvancedStyle = new FormFeatureAdvancedStyle(featureManagerByFeature, _editTemplate: true);
            // A new template starts with the kind's default icon. The form may replace it before
            // SaveFeatureTemplate stores TemplateImg.
            formFeatureAdvancedStyle.TemplateImg = FeatureTemplateManager.GetDefaultIcon(ftKind);
            formFeatureAdvancedStyle.StartPosition = FormStartPosition.CenterParent;
            formFeatureAdvancedStyle.FormClosing += delegate (object s, FormClosingEventArgs e)
            {
                if (formFeatureAdvancedStyle.DialogResult == DialogResult.OK)
                {
                    // The template is saved only when the form returns OK; cancelling drops the
                    // new feature.
                    FeatureTemplateManager.SaveFeatureTemplate(feature, ftKind, formFeatureAdvancedStyle.TemplateImg);
                }
            };
            // This method does not reload Cus after the save. The new template shows up at the
            // next popup through ControlBeforePopup.
            formFeatureAdvancedStyle.FrmShow(main.GlobeControl);
        }

        /// <summary>
        /// Despite its name, this imports templates. Errors and files with no matching kind are
        /// gathered across all chosen files, then summed up in a single message.
        /// </summary>
        private void ExportTemp()
        {
            VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
            HidePopup();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "模板文件|*.txd";
            openFileDialog.Title = "导入模板";
            // Multiselect lets one run import several files, each passed in turn to
            // AddImportedTemplates.
            openFileDialog.Multiselect = true;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Both lists are cleared so this message covers only the files picked in this
                // dialog.
                listerr.Clear();
                listno.Clear();
                string[] fileNames = openFileDialog.FileNames;
                foreach (string txdPath in fileNames)
                {
                    AddImportedTemplates(txdPath);
                }
                // Example: with three files where one loads fine, one throws and one holds no
                // matching kind, the last branch runs. It lists the no-match file name first and
                // the error message after it.
                if (listerr.Count == 0 && listno.Count == 0)
                {
                    XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "导入成功！请在模板列表查看。", "提示", MessageBoxButtons.OK);
                }
                else if (listerr.Count > 0 && listno.Count == 0)
                {
                    // listerr holds exception messages, so this text joins messages rather than
                    // file names.
                    XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, string.Join(",", listerr) + "导入失败！请检查模板文件！如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
                }
                else if (listerr.Count == 0 && listno.Count > 0)
                {
                    XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, string.Join(",", listno) + "文件不包含" + ftKind + "类型模板，请选择正确模板！", "提示", MessageBoxButtons.OK);
                }
                else if (listerr.Count > 0 && listno.Count > 0)
                {
                    XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, string.Join(",", listno) + "文件不包含" + ftKind + "类型模板；" + string.Join(",", listerr) + "文件内容不正确。如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Imports every feature whose user-defined kind equals ftKind. The first attachment is
        /// written out as a temporary PNG beside the source file to serve as the icon, then
        /// deleted.
        /// </summary>
        private void AddImportedTemplates(string txdPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(txdPath))
                {
                    loadFile = System.IO.Path.GetFileName(txdPath);
                    string imgPath = "";
                    // Opening the file as a FeatureLayer can throw. The catch below then logs it
                    // and adds the message to listerr.
                    FeatureLayer featureLayer = new FeatureLayer(txdPath);
                    FeatureGroup root = featureLayer.Root;
                    int importedCount = 0;
                    if (root.Length > 0)
                    {
                        foreach (Feature item in root)
                        {
                            UserDefineInfo userDefineInfo = item.GetUserDefineInfo();
                            // Features with no user-defined info, or with a different kind, are
                            // not imported. They still go through the pause and cleanup below.
                            if (userDefineInfo != null && userDefineInfo.FeatureKind == ftKind)
                            {
                                importedCount++;
                                Image image = null;
                                // The PNG is named after the feature's Id and placed in the .txd
                                // file's directory, so that directory must be writable.
                                imgPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(txdPath), item.Id.ToString() + ".png");
                                // A feature with no attachments keeps image null, and
                                // SaveFeatureTemplate receives a null icon.
                                if (item.AttachmentFiles.Length != 0)
                                {
                                    item.ExportAttachmentFile(item.AttachmentFiles[0], imgPath);
                                    image = CommonTools.ImgHelper.FromFileStream(imgPath);
                                }
                                // A clone is saved rather than the layer's own feature, since
                                // featureLayer is disposed once the loop ends.
                                FeatureTemplate featureTemplate = FeatureTemplateManager.SaveFeatureTemplate(item.Clone(), ftKind, image, false);
                            }
                            // The pause happens for every feature, matching or not, so importing a
                            // large file is slow.
                            System.Threading.Thread.Sleep(100);
                            // imgPath keeps the last PNG path from an earlier matching feature, so a
                            // non-matching feature can retry deleting a file that is already gone.
                            if (System.IO.File.Exists(imgPath))
                            {
                                System.IO.File.Delete(imgPath);
                            }
                        }
                    }
                    // A file that loads but contains no template of this kind is reported
                    // separately from files that fail with an exception.
                    if (importedCount == 0)
                    {
                        // A file with no features at all also lands here, because root.Length > 0
                        // skips the loop and importedCount stays 0.
                        listno.Add(loadFile);
                    }
                    // On an exception this Dispose is skipped, and the exception's message, not
                    // the file name, is added to listerr.
                    featureLayer.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and collected, and ExportTemp's loop still goes on to the
                // next file.
                VelviVio.Instance.LogManager.Logger.Error(ex);
                listerr.Add(ex.Message);
            }
        }

        /// <summary>
        /// Recent and custom templates are both fetched before either list is cleared, so an
        /// exception in those calls leaves the grids showing their previous contents.
        /// </summary>
        private void LoadData()
        {
            try
            {
                List<FeatureTemplate> recentlyFeatureTemplate = FeatureTemplateManager.GetRecentlyFeatureTemplate(ftKind);
                List<FeatureTemplate> customFeatureTemplate = FeatureTemplateManager.GetCustomFeatureTemplate(ftKind);
                Cus.Clear();
                Rec.Clear();
                // The same kind rule as in LoadSystemData applies: 立面 and 体 list everything, and
                // other kinds keep only templates whose FtKind equals featureKind.
                if (ftKind != "立面" && ftKind != "体")
                {
                    foreach (FeatureTemplate item in recentlyFeatureTemplate)
                    {
                        if (item.FtKind == featureKind)
                        {
                            Rec.Add(item);
                        }
                    }
                    foreach (FeatureTemplate customTemplate in customFeatureTemplate)
                    {
                        if (customTemplate.FtKind == featureKind)
                        {
                            Cus.Add(customTemplate);
                        }
                    }
                }
                else
                {
                    Cus.AddRange(customFeatureTemplate);
                    Rec.AddRange(recentlyFeatureTemplate);
                }
                // Both grids are refreshed only after both lists are rebuilt, so neither shows a
                // half-filled list.
                gridCustom.RefreshDataSource();
                gridRecentlyUsed.RefreshDataSource();
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here. Child controls are released through base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the recent grid, docked at the top inside a group box, and below it an accordion
        /// whose Custom and System items hold the other two grids. Each WinExplorer view shows Name
        /// as its text and ImageIcon as its image. The custom header gets the import and new
        /// context buttons.
        /// </summary>
        private void InitializeComponent()
        {
            AccordionContextButton exportContextButton = new AccordionContextButton();
            AccordionContextButton addContextButton = new AccordionContextButton();
            exportContextButton.Click += CustomExportButton_Click;
            addContextButton.Click += CustomAddButton_Click;
            accordionControl = new AccordionControl();
            accordionContentContainer1 = new AccordionContentContainer();
            panelControl3 = new PanelControl();
            gridCustom = new GridControl();
            wevCustom = new WinExplorerView();
            titleColumn = new GridColumn();
            gridColumn8 = new GridColumn();
            accordionContentContainer3 = new AccordionContentContainer();
            panelControl2 = new PanelControl();
            gridSys = new GridControl();
            wevSys = new WinExplorerView();
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            accordionControlElement1 = new AccordionControlElement();
            accordionCustom = new AccordionControlElement();
            accordionSystem = new AccordionControlElement();
            gridRecentlyUsed = new GridControl();
            wevRecentlyUsed = new WinExplorerView();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridView1 = new GridView();
            gcRecentlyUsed = new GroupControl();
            panelControl1 = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)accordionControl).BeginInit();
            accordionControl.SuspendLayout();
            accordionContentContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridCustom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)wevCustom).BeginInit();
            accordionContentContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridSys).BeginInit();
            ((System.ComponentModel.ISupportInitialize)wevSys).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridRecentlyUsed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)wevRecentlyUsed).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gcRecentlyUsed).BeginInit();
            gcRecentlyUsed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // accordionControl
            // 
            accordionControl.Controls.Add(accordionContentContainer1);
            accordionControl.Controls.Add(accordionContentContainer3);
            accordionControl.Dock = DockStyle.Fill;
            accordionControl.Elements.AddRange(new AccordionControlElement[] { accordionControlElement1 });
            accordionControl.ItemHeight = 20;
            accordionControl.Location = new System.Drawing.Point(0, 88);
            accordionControl.Name = "accordionControl";
            accordionControl.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Hidden;
            accordionControl.Size = new System.Drawing.Size(510, 366);
            accordionControl.TabIndex = 0;
            // 
            // accordionContentContainer1
            // 
            accordionContentContainer1.Controls.Add(panelControl3);
            accordionContentContainer1.Name = "accordionContentContainer1";
            accordionContentContainer1.Size = new System.Drawing.Size(508, 292);
            accordionContentContainer1.SizeMode = AccordionContentContainerSizeMode.Stretch;
            accordionContentContainer1.TabIndex = 1;
            // 
            // panelControl3
            // 
            panelControl3.Appearance.BackColor = System.Drawing.Color.White;
            panelControl3.Appearance.Options.UseBackColor = true;
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(gridCustom);
            panelControl3.Dock = DockStyle.Fill;
            panelControl3.Location = new System.Drawing.Point(0, 0);
            panelControl3.Name = "panelControl3";
            panelControl3.Padding = new Padding(0, 10, 0, 0);
            panelControl3.Size = new System.Drawing.Size(508, 292);
            panelControl3.TabIndex = 5;
            // 
            // gridCustom
            // 
            gridCustom.Dock = DockStyle.Fill;
            gridCustom.Font = new System.Drawing.Font("Tahoma", 9F);
            gridCustom.Location = new System.Drawing.Point(0, 10);
            gridCustom.MainView = wevCustom;
            gridCustom.Name = "gridCustom";
            gridCustom.Size = new System.Drawing.Size(508, 282);
            gridCustom.TabIndex = 4;
            gridCustom.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { wevCustom });
            // 
            // wevCustom
            // 
            wevCustom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            wevCustom.Columns.AddRange(new GridColumn[] { titleColumn, gridColumn8 });
            wevCustom.ColumnSet.LargeImageColumn = gridColumn8;
            wevCustom.ColumnSet.MediumImageColumn = gridColumn8;
            wevCustom.ColumnSet.TextColumn = titleColumn;
            wevCustom.GridControl = gridCustom;
            wevCustom.Name = "wevCustom";
            wevCustom.OptionsView.Style = WinExplorerViewStyle.Large;
            wevCustom.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(-1, -1);
            wevCustom.OptionsViewStyles.Large.ContentMargins = new Padding(0);
            wevCustom.OptionsViewStyles.Large.HorizontalIndent = 5;
            wevCustom.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(55, 25);
            wevCustom.OptionsViewStyles.Large.VerticalIndent = 10;
            wevCustom.ViewCaptionHeight = 0;
            // 
            // titleColumn
            // 
            titleColumn.Caption = "名称";
            titleColumn.FieldName = "Name";
            titleColumn.Name = "titleColumn";
            titleColumn.Visible = true;
            titleColumn.VisibleIndex = 0;
            // 
            // gridColumn8
            // 
            gridColumn8.Caption = "图片";
            gridColumn8.FieldName = "ImageIcon";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 1;
            // 
            // accordionContentContainer3
            // 
            accordionContentContainer3.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer3.Appearance.Options.UseBackColor = true;
            accordionContentContainer3.Controls.Add(panelControl2);
            accordionContentContainer3.Name = "accordionContentContainer3";
            accordionContentContainer3.Size = new System.Drawing.Size(508, 146);
            accordionContentContainer3.SizeMode = AccordionContentContainerSizeMode.Stretch;
            accordionContentContainer3.TabIndex = 3;
            // 
            // panelControl2
            // 
            panelControl2.Appearance.BackColor = System.Drawing.Color.White;
            panelControl2.Appearance.Options.UseBackColor = true;
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(gridSys);
            panelControl2.Dock = DockStyle.Fill;
            panelControl2.Location = new System.Drawing.Point(0, 0);
            panelControl2.Name = "panelControl2";
            panelControl2.Padding = new Padding(0, 10, 0, 0);
            panelControl2.Size = new System.Drawing.Size(508, 146);
            panelControl2.TabIndex = 5;
            // 
            // gridSys
            // 
            gridSys.Dock = DockStyle.Fill;
            gridSys.Font = new System.Drawing.Font("Tahoma", 9F);
            gridSys.Location = new System.Drawing.Point(0, 10);
            gridSys.MainView = wevSys;
            gridSys.Name = "gridSys";
            gridSys.Padding = new Padding(0, 10, 0, 0);
            gridSys.Size = new System.Drawing.Size(508, 136);
            gridSys.TabIndex = 4;
            gridSys.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { wevSys });
            // 
            // wevSys
            // 
            wevSys.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            wevSys.Columns.AddRange(new GridColumn[] { gridColumn1, gridColumn2 });
            wevSys.ColumnSet.LargeImageColumn = gridColumn2;
            wevSys.ColumnSet.MediumImageColumn = gridColumn2;
            wevSys.ColumnSet.TextColumn = gridColumn1;
            wevSys.GridControl = gridSys;
            wevSys.Name = "wevSys";
            wevSys.OptionsView.Style = WinExplorerViewStyle.Large;
            wevSys.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(-1, -1);
            wevSys.OptionsViewStyles.Large.ContentMargins = new Padding(0);
            wevSys.OptionsViewStyles.Large.HorizontalIndent = 5;
            wevSys.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(55, 25);
            wevSys.OptionsViewStyles.Large.VerticalIndent = 10;
            wevSys.ViewCaptionHeight = 0;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "名称";
            gridColumn1.FieldName = "Name";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "图片";
            gridColumn2.FieldName = "ImageIcon";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            // 
            // accordionControlElement1
            // 
            accordionControlElement1.Elements.AddRange(new AccordionControlElement[] { accordionCustom, accordionSystem });
            accordionControlElement1.Expanded = true;
            accordionControlElement1.HeaderVisible = false;
            accordionControlElement1.Name = "accordionControlElement1";
            accordionControlElement1.Text = "模板";
            // 
            // accordionCustom
            // 
            accordionCustom.Appearance.Default.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            accordionCustom.Appearance.Default.Font = new System.Drawing.Font("Tahoma", 8F);
            accordionCustom.Appearance.Default.Options.UseBackColor = true;
            accordionCustom.Appearance.Default.Options.UseFont = true;
            accordionCustom.ContentContainer = accordionContentContainer1;
            exportContextButton.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Center;
            exportContextButton.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
            exportContextButton.Caption = "导入";
            exportContextButton.Id = new Guid("7b2a0127-8957-4a2c-8285-811efea834b2");
            exportContextButton.ImageOptionsCollection.ItemNormal.Image = Resources.导入;
            exportContextButton.Name = "export";
            exportContextButton.Visibility = DevExpress.Utils.ContextItemVisibility.Visible;
            addContextButton.AlignmentOptions.Panel = DevExpress.Utils.ContextItemPanel.Center;
            addContextButton.AlignmentOptions.Position = DevExpress.Utils.ContextItemPosition.Far;
            addContextButton.Caption = "新建";
            addContextButton.Id = new Guid("9eafd9dc-7d5b-40e3-9697-50090792e08b");
            addContextButton.ImageOptionsCollection.ItemNormal.Image = Resources.新建;
            addContextButton.Name = "add";
            addContextButton.Visibility = DevExpress.Utils.ContextItemVisibility.Visible;
            accordionCustom.ContextButtons.Add(exportContextButton);
            accordionCustom.ContextButtons.Add(addContextButton);
            accordionCustom.Name = "accordionCustom";
            accordionCustom.Style = ElementStyle.Item;
            accordionCustom.Text = "自定义模板";
            // 
            // accordionSystem
            // 
            accordionSystem.Appearance.Default.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            accordionSystem.Appearance.Default.Font = new System.Drawing.Font("Tahoma", 8F);
            accordionSystem.Appearance.Default.Options.UseBackColor = true;
            accordionSystem.Appearance.Default.Options.UseFont = true;
            accordionSystem.ContentContainer = accordionContentContainer3;
            accordionSystem.Expanded = true;
            accordionSystem.Name = "accordionSystem";
            accordionSystem.Style = ElementStyle.Item;
            accordionSystem.Text = "系统模板";
            // 
            // gridRecentlyUsed
            // 
            gridRecentlyUsed.Dock = DockStyle.Fill;
            gridRecentlyUsed.Font = new System.Drawing.Font("Tahoma", 9F);
            gridRecentlyUsed.Location = new System.Drawing.Point(0, 3);
            gridRecentlyUsed.MainView = wevRecentlyUsed;
            gridRecentlyUsed.Name = "gridRecentlyUsed";
            gridRecentlyUsed.Size = new System.Drawing.Size(506, 60);
            gridRecentlyUsed.TabIndex = 4;
            gridRecentlyUsed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { wevRecentlyUsed, gridView1 });
            // 
            // wevRecentlyUsed
            // 
            wevRecentlyUsed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            wevRecentlyUsed.Columns.AddRange(new GridColumn[] { gridColumn3, gridColumn4 });
            wevRecentlyUsed.ColumnSet.LargeImageColumn = gridColumn4;
            wevRecentlyUsed.ColumnSet.MediumImageColumn = gridColumn4;
            wevRecentlyUsed.ColumnSet.TextColumn = gridColumn3;
            wevRecentlyUsed.GridControl = gridRecentlyUsed;
            wevRecentlyUsed.Name = "wevRecentlyUsed";
            wevRecentlyUsed.OptionsView.Style = WinExplorerViewStyle.Large;
            wevRecentlyUsed.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(-1, -1);
            wevRecentlyUsed.OptionsViewStyles.Large.ContentMargins = new Padding(0);
            wevRecentlyUsed.OptionsViewStyles.Large.HorizontalIndent = 2;
            wevRecentlyUsed.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(55, 25);
            wevRecentlyUsed.ViewCaptionHeight = 0;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "名称";
            gridColumn3.FieldName = "Name";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 0;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "图片";
            gridColumn4.FieldName = "ImageIcon";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 1;
            // 
            // gridView1
            // 
            gridView1.GridControl = gridRecentlyUsed;
            gridView1.Name = "gridView1";
            // 
            // gcRecentlyUsed
            // 
            gcRecentlyUsed.Appearance.BackColor = System.Drawing.Color.White;
            gcRecentlyUsed.Appearance.Options.UseBackColor = true;
            gcRecentlyUsed.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            gcRecentlyUsed.AppearanceCaption.Options.UseFont = true;
            gcRecentlyUsed.Controls.Add(panelControl1);
            gcRecentlyUsed.Dock = DockStyle.Top;
            gcRecentlyUsed.Location = new System.Drawing.Point(0, 0);
            gcRecentlyUsed.Name = "gcRecentlyUsed";
            gcRecentlyUsed.Size = new System.Drawing.Size(510, 88);
            gcRecentlyUsed.TabIndex = 1;
            gcRecentlyUsed.Text = "最近使用";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(gridRecentlyUsed);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(2, 23);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new Padding(0, 3, 0, 0);
            panelControl1.Size = new System.Drawing.Size(506, 63);
            panelControl1.TabIndex = 5;
            // 
            // CtrlStyleTemplate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(accordionControl);
            Controls.Add(gcRecentlyUsed);
            height = 454;
            Name = "CtrlStyleTemplate";
            Size = new System.Drawing.Size(510, 454);
            width = 510;
            ((System.ComponentModel.ISupportInitialize)accordionControl).EndInit();
            accordionControl.ResumeLayout(false);
            accordionContentContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridCustom).EndInit();
            ((System.ComponentModel.ISupportInitialize)wevCustom).EndInit();
            accordionContentContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridSys).EndInit();
            ((System.ComponentModel.ISupportInitialize)wevSys).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridRecentlyUsed).EndInit();
            ((System.ComponentModel.ISupportInitialize)wevRecentlyUsed).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gcRecentlyUsed).EndInit();
            gcRecentlyUsed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
