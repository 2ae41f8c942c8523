/*
 * A DevExpress panel that lists 3D models from a local JSON library, keeps that library in step
 * with an online index and places the chosen models on the globe. Init must run first: it creates
 * the scratch layer, wires globe and key events, merges or seeds the local library file, then
 * either shows the tabs at once or runs a background update with a progress panel. Clicking a tile
 * downloads and unzips the model if needed and starts point placement. From then on a preview
 * feature follows the cursor until a click hands a new feature to the editor. The drop-down button
 * instead lays copies of the model along a polyline that is drawn or picked. All handlers share
 * localModelLibraty, curFeature, isAddModel and currentModelPath.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.Controls.Classes;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class;
using GarneVex.Features.Forms;
using GarneVex.Frame;
using Path = System.IO.Path;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// The constructor only hides the two panels and skins the button; nothing is usable until Init
    /// runs. The library file is saved through the Disposed handler that Init attaches, not in
    /// Dispose.
    /// </summary>
    public class CtrlModelLibrary : DevExpress.XtraEditors.XtraUserControl
    {
        // ================================
        // 字段
        // ================================
        private ModelLibrary localModelLibraty;
        /// <summary>
        /// Created by Init and added to the scene's layers; it holds the cursor preview and the
        /// polylines cloned for along-line placement.
        /// </summary>
        private FeatureLayer tempLayer;
        private DevExpress.XtraEditors.SearchControl searchControl1;
        private DevExpress.XtraEditors.PanelControl panelUpdate;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage pageAllModel;
        private DevExpress.XtraEditors.LabelControl labelCtrlCancel;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.DropDownButton BtnSetModelAlongLine;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem 选择沿线摆放;

        /// <summary>
        /// One shared helper serves the index download, the cover image downloads and the model
        /// archive downloads.
        /// </summary>
        private HttpHelp httpHelp = new HttpHelp();
        /// <summary>
        /// Default address of the online index; Init replaces it with its argument before any
        /// request is made.
        /// </summary>
        private string onlineModelInfoFileUrl = "http://update.vendor.example/OnlineModelLibrary/ModelLibrary.json";
        /// <summary>
        /// The online index is saved to this file inside the temporary library folder, and Init
        /// deletes it first so an index left from an earlier session is never read.
        /// </summary>
        private string currentOnlineFilePath = Path.Combine(ConfigPathCommon.TempLocalModelLibraryDirPath, "temp.json");
        /// <summary>
        /// Relative URLs from the index are appended with plain string concatenation, so this
        /// prefix must already end with a path separator.
        /// </summary>
        private string baseUrl = "http://update.vendor.example/OnlineModelLibrary/";
        /// <summary>
        /// Local file of the most recently selected model; CreateFeature, AddModel and the
        /// along-line form all load this path.
        /// </summary>
        private string currentModelPath = string.Empty;
        /// <summary>
        /// The preview feature that follows the cursor during placement; it is null whenever no
        /// preview exists, and each handler that removes it from its parent also resets it.
        /// </summary>
        private Feature curFeature = null;
        /// <summary>
        /// True from a tile click until a placement ends or Escape is pressed; the mouse-move and
        /// mouse-enter handlers do nothing while it is false.
        /// </summary>
        private bool isAddModel = false;
        /// <summary>
        /// Public and only read inside this class; while it is false the Escape handler and the
        /// preview recreation on mouse enter both do nothing.
        /// </summary>
        public bool barVisible = false;
        /// <summary>
        /// Both flags are set on the UI thread by the cancel link and read by the update worker.
        /// Pause holds the worker in its wait loops until the dialog closes. Stop makes the worker
        /// return false at its next check.
        /// </summary>
        private bool isStopUpdate = false;
        private bool isPauseUpdate = false;
        /// <summary>
        /// Screen position at which the preview was last moved; it is the reference for the
        /// 10-pixel movement threshold in GlobeControl_MouseMove.
        /// </summary>
        private System.Drawing.Point lastPoint = new System.Drawing.Point(0, 0);
        /// <summary>
        /// Geographic position of the last placed model; a new preview starts here, and AddModel
        /// falls back to it when the picked point has zero latitude and longitude.
        /// </summary>
        private GeoPoint lastAddPoint = new GeoPoint(0, 0, 0);
        /// <summary>
        /// Terrain point from the last globe click while an along-line action is active; its height
        /// may be passed to the placement form.
        /// </summary>
        private GeoPoint point3d = default(GeoPoint);
        private System.ComponentModel.IContainer components = null;

        // ================================
        // 构造
        // ================================
        public CtrlModelLibrary()
        {
            // The designer builds the controls first; the skin colours below override the fixed
            // designer colours only when a skin setting exists.
            InitializeComponent();
            this.panelUpdate.Visible = false;
            this.xtraTabControl1.Visible = false;
            if (SkinEditor.SkinSetting != null)
            {
                this.BtnSetModelAlongLine.AppearanceDropDown.BackColor = SkinEditor.SkinSetting.BtnColor;
                this.BtnSetModelAlongLine.Appearance.BackColor = SkinEditor.SkinSetting.BtnColor;
                this.BtnSetModelAlongLine.Appearance.ForeColor = Color.White;
                this.BtnSetModelAlongLine.AppearanceDisabled.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Both properties are read through the application singleton on every call, so they follow
        /// whatever main form is current at the moment of use.
        /// </summary>
        private IFormMain main
        {
            get { return VelviVio.Instance.MainForm; }
        }

        /// <summary>
        /// The 3D scene control that receives the preview layer, the mouse handlers and every
        /// placement action.
        /// </summary>
        private TxSceneControl globeControl
        {
            get { return VelviVio.Instance.MainForm.GlobeControl; }
        }


        // ================================
        // 初始化模型库
        // ================================
        /// <summary>
        /// 初始化模型库
        /// </summary>
        /// <param name="baseUri">模型库路径</param>
        /// <param name="onlineModelInfoFileUri">在线模型库信息文件路径</param>
        public void Init(string baseUri, string onlineModelInfoFileUri)
        {
            try
            {
                // The tab control and the update panel are both shown here; which one is actually
                // visible is decided later by splitContainerControl1.PanelVisibility.
                this.panelUpdate.Visible = true;
                this.xtraTabControl1.Visible = true;
                if (SkinEditor.SkinSetting != null)
                {
                    this.BtnSetModelAlongLine.AppearanceDropDown.BackColor = SkinEditor.SkinSetting.BtnColor;
                    this.BtnSetModelAlongLine.AppearancePressed.ForeColor = SkinEditor.SkinSetting.BtnColor;
                }

                baseUrl = baseUri;
                onlineModelInfoFileUrl = onlineModelInfoFileUri;
                tempLayer = new FeatureLayer();
                // The layer is added to the scene on every call, so each Init call gives the
                // preview a fresh layer.
                globeControl.Scene.Layers.Add(tempLayer);

                // 每次打开清除临时模型
                if (File.Exists(currentOnlineFilePath))
                {
                    File.Delete(currentOnlineFilePath);
                }
                // Clearing the whole temporary folder also removes cover images and archives left
                // by an update that never finished.
                FileHelper.DeleteFiles(ConfigPathCommon.TempLocalModelLibraryDirPath);

                isStopUpdate = false;
                // The handlers are removed before they are added, so calling Init again does not
                // make each mouse event run twice. Disposed, on the next lines, is only added.
                globeControl.MouseMove -= GlobeControl_MouseMove;
                globeControl.MouseEnter -= GlobeControl_MouseEnter;
                globeControl.MouseLeave -= GlobeControl_MouseLeave;
                (main as FormMain).KeyUp -= CtrlModelLibrary_KeyUp;
                this.globeControl.MouseMove += new System.Windows.Forms.MouseEventHandler(GlobeControl_MouseMove);
                this.globeControl.MouseEnter += new EventHandler(GlobeControl_MouseEnter);
                this.globeControl.MouseLeave += new EventHandler(GlobeControl_MouseLeave);
                (main as FormMain).KeyUp += new KeyEventHandler(CtrlModelLibrary_KeyUp);
                this.Disposed += CtrlModelLibrary_Disposed;
                // On first run the bundled default library is copied into place. On later runs a
                // default file that is present is merged and then deleted, so each shipped default
                // is merged only once.
                if (!File.Exists(ConfigPathCommon.LocalModelLibraryInfoFilePath))
                {
                    if (File.Exists(ConfigPathCommon.LocalModelLibraryInfoDefaultFilePath))
                    {
                        File.Copy(ConfigPathCommon.LocalModelLibraryInfoDefaultFilePath, ConfigPathCommon.LocalModelLibraryInfoFilePath);
                    }

                }
                else
                {
                    if (File.Exists(ConfigPathCommon.LocalModelLibraryInfoDefaultFilePath))
                    {
                        CompareDefaultModelFile();
                        File.Delete(ConfigPathCommon.LocalModelLibraryInfoDefaultFilePath);
                    }
                }


                // 1. 获取本地模型库文件
                localModelLibraty = File.Exists(ConfigPathCommon.LocalModelLibraryInfoFilePath) ?
                                    JsonHelp.Readjson<ModelLibrary>(ConfigPathCommon.LocalModelLibraryInfoFilePath) :
                                    new ModelLibrary();

                // 2. 请求在线模型库文件
                bool isDownloadSucess = httpHelp.DownLoadFile(VelviVio.Instance.MainForm.ProxyInfo, onlineModelInfoFileUrl, currentOnlineFilePath, "", 5000, 2000);
                if (isDownloadSucess)
                {
                    // 3. 判断更新文件，进行提示更新
                    // 读取下载的临时文件
                    ModelLibrary onlineModelLibrary = JsonHelp.Readjson<ModelLibrary>(currentOnlineFilePath);
                    // A local library with a null version also counts as different, so it always
                    // goes through the update.
                    if (localModelLibraty.version?.Equals(onlineModelLibrary.version) != true)
                    {
                        // 展示加载界面
                        splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
                        // The update runs on a thread-pool thread. Its UI work goes through
                        // BeginInvoke, and the grid is built only after control returns to the UI
                        // thread.
                        Task.Run(() =>
                        {
                            // 更新本地模型库文件，并将临时文件清理
                            bool isSucess = UpdateModelLibrary(onlineModelLibrary);
                            // After a failed or cancelled update the library is read again from
                            // disk, which drops the half-merged entries left in memory. Only
                            // models added before the failure was written stay, and
                            // UpdateModelLibrary writes the file only at its very end.
                            if (!isSucess)
                            {
                                // 如果没有点击取消，则提示更新失败
                                if (!isStopUpdate)
                                {
                                    XtraMessageBox.Show("网络连接失败，请检查网络环境。", "提示");
                                }
                                // 返回到默认库版本
                                localModelLibraty = JsonHelp.Readjson<ModelLibrary>(ConfigPathCommon.LocalModelLibraryInfoFilePath);
                            }
                            // InitModelLibrary touches the tab and grid controls, so it must run
                            // on the UI thread even though it is queued from the worker.
                            this.BeginInvoke((Action)(() =>
                            {
                                // 关闭加载界面
                                splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                                InitModelLibrary();
                            }));
                        });
                    }
                    else
                    {
                        // With the versions equal, or when the index could not be downloaded, the
                        // local library is shown at once with no update panel.
                        splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                        InitModelLibrary();
                    }
                }
                else
                {
                    splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel1;
                    InitModelLibrary();
                }

            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }

            // These statements run after the try block, on the UI thread, before any background
            // update has finished. The along-line button stays disabled until a model tile is
            // clicked.
            this.BtnSetModelAlongLine.Enabled = false;
            this.BtnSetModelAlongLine.Appearance.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.BtnSetModelAlongLine.Text = "绘制沿线摆放";
        }

        /// <summary>
        /// 比较默认模型库文件
        /// </summary>
        private void CompareDefaultModelFile()
        {
            // The local file is loaded again here because this runs before localModelLibraty is
            // assigned in Init. The method returns early in effect when both versions are equal.
            ModelLibrary defaultModelLibrary = JsonHelp.Readjson<ModelLibrary>(ConfigPathCommon.LocalModelLibraryInfoDefaultFilePath);
            localModelLibraty = JsonHelp.Readjson<ModelLibrary>(ConfigPathCommon.LocalModelLibraryInfoFilePath);
            if (!defaultModelLibrary.version.Equals(localModelLibraty?.version))
            {
                // Each default entry is marked as a temporary file. Entries flagged for removal
                // are dropped locally only when their model file is not on disk, so a model the
                // user already downloaded survives.
                foreach (var item in defaultModelLibrary.models)
                {
                    item.isTempFile = true;
                    if (item.isOnlineRemove)
                    {
                        ModelsItem model = localModelLibraty.models.Where(a => a.id == item.id)?.FirstOrDefault();
                        if (model != null)
                        {
                            if (!File.Exists(model.localModelPath))
                            {
                                localModelLibraty.models.Remove(model);
                            }
                        }
                    }
                    else
                    {
                        // New ids are appended. For known ids the download flag is only ever
                        // raised here, never cleared, so a local download is not forgotten.
                        ModelsItem model = localModelLibraty.models.Where(a => a.id == item.id)?.FirstOrDefault();
                        if (model == null)
                        {
                            localModelLibraty.models.Add(item);
                        }
                        else
                        {
                            if (item.isDownload && !model.isDownload)
                            {
                                model.isDownload = true;
                            }
                        }
                    }
                }

                // Label types are merged in two passes. First every default label is added. Then
                // local labels that the default lacks are removed, but only if no model still uses
                // them. ToList takes a copy so the list can be changed while it is being walked.
                foreach (string item in defaultModelLibrary.modelLabelType)
                {
                    if (!localModelLibraty.modelLabelType.Contains(item))
                    {
                        localModelLibraty.modelLabelType.Add(item);
                    }
                }
                foreach (string item in localModelLibraty.modelLabelType.ToList())
                {
                    if (!defaultModelLibrary.modelLabelType.Contains(item))
                    {
                        List<ModelsItem> list = localModelLibraty.models.Where(a => a.labelType == item)?.ToList();
                        if (list == null || list.Count == 0)
                        {
                            localModelLibraty.modelLabelType.Remove(item);
                        }
                    }
                }
                // The version is written last, so the next Init sees equal versions and skips this
                // merge.
                localModelLibraty.version = defaultModelLibrary.version;
                JsonHelp.Writejson(localModelLibraty, ConfigPathCommon.LocalModelLibraryInfoFilePath);
            }
        }

        /// <summary>
        /// Taking the preview off the globe when the cursor leaves keeps a stray model from staying
        /// at the edge of the view; GlobeControl_MouseEnter builds it again.
        /// </summary>
        private void GlobeControl_MouseLeave(object sender, EventArgs e)
        {
            if (curFeature != null)
            {
                curFeature?.Parent.Remove(curFeature);
                curFeature = null;
            }
        }

        /// <summary>
        /// A preview is rebuilt only while a model is still being placed, the panel flag is on and
        /// the globe is in point-add mode.
        /// </summary>
        private void GlobeControl_MouseEnter(object sender, EventArgs e)
        {
            if (isAddModel && barVisible && globeControl.CurrentAction?.MouseAction == EnumMouseAction.DrawPointToAddModel)
            {
                CreateFeature();
            }
        }

        /// <summary>
        /// Removes the preview from its parent and ends add mode; curFeature itself keeps its
        /// reference.
        /// </summary>
        private void AfterClearAction(object sender, EventArgs e)
        {
            if (curFeature != null)
            {
                curFeature.Parent.Remove(curFeature);
                isAddModel = false;
            }
        }

        /// <summary>
        /// This handler is attached to the main form's KeyUp by Init. Escape removes the preview
        /// from both the scratch layer root and its actual parent, then stops any model editing in
        /// progress.
        /// </summary>
        private void CtrlModelLibrary_KeyUp(object sender, KeyEventArgs e)
        {
            if (!barVisible)
                return;
            if (e.KeyCode == Keys.Escape)
            {
                if (curFeature != null)
                {
                    tempLayer?.Root?.Remove(curFeature);
                    curFeature.Parent?.Remove(curFeature);
                    curFeature = null;
                }
                isAddModel = false;
                globeControl.ModelEditor.StopEditing();
            }
        }
        /// <summary>
        /// The in-memory library, including download flags set since Init, is written back when the
        /// control is disposed; a write failure is logged, not raised.
        /// </summary>
        private void CtrlModelLibrary_Disposed(object sender, EventArgs e)
        {
            try
            {
                JsonHelp.Writejson(localModelLibraty, ConfigPathCommon.LocalModelLibraryInfoFilePath);
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Escape resets the cursor, drops the preview from the scratch layer and returns the globe
        /// to rectangle selection.
        /// </summary>
        private void CtrlModelLibrary_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                VelviVio.Instance.MainForm.GlobeControl.SetDefaultCur();
                if (curFeature != null)
                {
                    tempLayer.Root.Remove(curFeature);
                    curFeature = null;
                }
                isAddModel = false;
                globeControl.SetAction(EnumMouseAction.SelectRectangleObject, null, "", null, false);
                VelviVio.Instance.RefreshRibbonChildControlStatus();
            }
        }
        /// <summary>
        /// The preview is moved only when it is a point feature with a model symbol and add mode is
        /// on. Any exception from picking is swallowed, so a bad pick simply leaves the preview
        /// where it was.
        /// </summary>
        private void GlobeControl_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (curFeature?.Geometry?.Type == GeometryType.Point &&
                (curFeature.Style as PointStyle).ModelSymbol != null &&
                isAddModel)
                {
                    // Updates are throttled to moves of at least 10 pixels on either axis. From a
                    // last point of (100,100), a move to (105,108) is ignored and a move to
                    // (111,100) moves the preview. lastPoint changes only when an update happens.
                    if (Math.Abs(lastPoint.X - e.X) >= 10 || Math.Abs(lastPoint.Y - e.Y) >= 10)
                    {
                        // Leaving point-add mode ends add mode. The preview is still moved this
                        // one time, after which the outer condition blocks further moves.
                        if (globeControl.CurrentAction?.MouseAction != EnumMouseAction.DrawPointToAddModel)
                        {
                            isAddModel = false;
                        }
                        if (curFeature != null)
                        {
                            GeoPoint point3d = new GeoPoint();
                            // A null pick, such as a cursor pointing at empty sky, leaves the
                            // preview at its previous position.
                            ValueType pos = globeControl.Scene.PickPosition(e.X, e.Y, true);
                            if (pos != null)
                            {
                                point3d = (GeoPoint)pos;
                                (curFeature.Geometry as PointGeometry).Position = point3d;
                            }
                        }

                        lastPoint = new System.Drawing.Point(e.X, e.Y);
                    }

                }

            }
            catch (Exception)
            {
            }


        }


        // ================================
        // 模型库树形结构初始化数据、方法
        // ================================
        #region 模型库TabControls、TreeStructure创建及展示
        /// <summary>
        /// 初始化模型库数据
        /// </summary>
        private void InitModelLibrary()
        {
            try
            {
                // The tabs are rebuilt from scratch: the designer's all-models page first, then
                // one page for each label type that has at least one model.
                this.xtraTabControl1.TabPages.Clear();
                this.xtraTabControl1.TabPages.Add(pageAllModel);
                this.pageAllModel.Text = "全\n部\n模\n型";
                this.pageAllModel.Tag = "全部模型";
                // The page count is passed as a suffix so that each grid gets a distinct control
                // name.
                CreateGridControl(pageAllModel, this.xtraTabControl1.TabPages.Count, localModelLibraty.models);
                ((pageAllModel.Controls[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
                // Pages follow the order of modelLabelType; labels with no models get no page.
                foreach (string item in localModelLibraty.modelLabelType)
                {
                    List<ModelsItem> data = localModelLibraty.models.Where(a => a.labelType.Equals(item))?.ToList();

                    // 类型下存在数据，生成选项卡
                    if (data != null && data.Count() > 0)
                    {
                        XtraTabPage page = CreateTabPage(item);
                        CreateGridControl(page, this.xtraTabControl1.TabPages.Count, data);
                    }

                }
                this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
                this.searchControl1.TextChanged += new EventHandler(this.searchControl1_TextChanged);
                // Selecting index 0 puts the all-models page in front after every rebuild.
                this.xtraTabControl1.SelectedTabPageIndex = 0;
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }

        }

        /// <summary>
        /// Builds a vertical caption by putting a newline after every character except the last, so
        /// "abc" becomes "a\nb\nc". That suits the tab headers, which are placed on the left.
        /// </summary>
        private XtraTabPage CreateTabPage(string labelName)
        {
            // 将名称以竖向排列
            char[] chars = labelName.ToCharArray();
            StringBuilder stringBuilder = new StringBuilder();
            int count = 0;
            foreach (char item in chars)
            {
                // No newline after the final character avoids an empty line at the bottom of the
                // header.
                if (count == chars.Length - 1)
                {
                    stringBuilder.Append(item);
                }
                else
                    stringBuilder.Append(item + "\n");
                count++;
            }


            // The page's Tag keeps the plain label, which GetCurrentLabelModelList later compares
            // against.
            XtraTabPage page = new XtraTabPage
            {
                Name = "pageControl" + (this.xtraTabControl1.TabPages.Count + 1).ToString(),
                Text = stringBuilder.ToString(),
            };
            page.Tag = labelName;
            this.xtraTabControl1.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// 创建关连ListView
        /// </summary>
        private void CreateGridControl(XtraTabPage page, int count, List<ModelsItem> models)
        {
            // Every tab gets its own grid and explorer view, bound to a fixed list of library
            // items; later refreshes replace DataSource on the selected page's first control.
            GridControl gridControl1 = new GridControl();
            DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView winExplorerView1 = new DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView();

            //
            // gridControl1
            //
            gridControl1.Name = "gridControl" + count.ToString();
            //
            // winExplorerView1
            //
            winExplorerView1.Appearance.EmptySpace.BackColor = System.Drawing.SystemColors.Control;
            winExplorerView1.Appearance.EmptySpace.Options.UseBackColor = true;
            winExplorerView1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = "title"
            });
            winExplorerView1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = "coverImage"
            });
            winExplorerView1.Columns.Add(new DevExpress.XtraGrid.Columns.GridColumn()
            {
                FieldName = "id"
            });
            // The title, cover image and id columns feed the tile's text, large image and
            // description slots; the id read back in the click handler comes from the row object
            // itself.
            winExplorerView1.ColumnSet.ExtraLargeImageColumn = winExplorerView1.Columns["coverImage"];
            winExplorerView1.ColumnSet.TextColumn = winExplorerView1.Columns["title"];
            winExplorerView1.ColumnSet.DescriptionColumn = winExplorerView1.Columns["id"];
            winExplorerView1.GridControl = gridControl1;
            winExplorerView1.Name = "winExplorerView1";
            winExplorerView1.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.ExtraLarge;
            winExplorerView1.OptionsViewStyles.ExtraLarge.ContentMargins = new System.Windows.Forms.Padding(2);
            winExplorerView1.OptionsViewStyles.ExtraLarge.HorizontalIndent = 10;
            // Cover images are drawn at 72×72 pixels in the extra-large tile style.
            winExplorerView1.OptionsViewStyles.ExtraLarge.ImageSize = new System.Drawing.Size(72, 72);
            winExplorerView1.OptionsViewStyles.ExtraLarge.VerticalIndent = 2;
            winExplorerView1.ViewCaptionHeight = 10;
            winExplorerView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = winExplorerView1;
            // Every grid shares the one click handler, which finds the model through the clicked
            // row.
            winExplorerView1.ItemClick += winExplorerView1_ItemClick;
            // 将下载到本库的模型排在前面
            var list = models.Where(a => a.isDownload).OrderBy(a => a.title).ToList()
                .Union(models.Where(a => !a.isDownload).OrderBy(a => a.title).ToList()).ToList();
            // Union joins the sorted downloaded models and the sorted remaining models. It keeps
            // the first sequence's order and then appends unseen items, so downloaded titles A and
            // C come before undownloaded B.
            gridControl1.DataSource = list;
            gridControl1.Dock = DockStyle.Fill;
            page.Controls.Add(gridControl1);
            // Clearing focus means no tile starts out selected, so a tile is chosen only by an
            // explicit click.
            winExplorerView1.FocusInvalidRow();
        }

        /// <summary>
        /// 选中模型
        /// </summary>
        private void winExplorerView1_ItemClick(object sender, DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewItemClickEventArgs e)
        {

            // Any preview left from an earlier selection is removed first, so only one preview
            // exists at a time.
            DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView item = (sender as DevExpress.XtraGrid.Views.WinExplorer.WinExplorerView);
            if (curFeature != null)
            {
                curFeature.Parent.Remove(curFeature);
                curFeature = null;
            }
            // The lookup goes back into localModelLibraty by id instead of using the row object
            // directly, and the changes below are made to that library entry.
            string desciption = (e.ItemInfo.Row.RowKey as ModelsItem).id;
            if (!string.IsNullOrEmpty(desciption))
            {
                ModelsItem mode = localModelLibraty.models.Where(a => a.id.Equals(desciption)).FirstOrDefault();
                if (mode != null)
                {
                    isAddModel = true;
                    
                    // A model needs fetching when its file is missing or has zero length; a
                    // zero-length file can remain after an interrupted download.
                    if (!File.Exists(mode.localModelPath) ||
                        (File.Exists(mode.localModelPath)&& new FileInfo(mode.localModelPath).Length == 0))
                    {
                        // The archive path keeps only the file-name part of the title, with dots
                        // trimmed. A title of "sub\Tree." becomes "sub/Tree.", then "Tree.", then
                        // "Tree.zip" inside localModelDir.
                        string downloadUrl = baseUrl + mode.downloadUrl;
                        // 标题来自在线模型库，只取其文件名，压缩包及其解压目录才留在模型目录内
                        string saveZipPath = Path.Combine(mode.localModelDir, Path.GetFileName(mode.title.Replace('\\', '/')).Trim('.') + ".zip");
                        // An archive already on disk is unpacked without a new download. Wait
                        // blocks the UI thread until the archive is extracted, then the archive is
                        // deleted.
                        if (File.Exists(saveZipPath))
                        {

                            ZipHelper zipHelper = new ZipHelper();
                            zipHelper.UnZipFile(saveZipPath, "", "", true).Wait();
                            File.Delete(saveZipPath);
                            this.Cursor = Cursors.Default;
                            mode.isDownload = true;
                            // 更新模型库单元
                            int rowhandle = RefreshCurrentPageGridDatasource(mode);
                            ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
                            ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView).FocusedRowHandle = rowhandle;
                        }
                        else
                        {
                            // The model folder must exist before HttpHelp writes the archive into
                            // it.
                            if (!Directory.Exists(mode.localModelDir))
                            {
                                Directory.CreateDirectory(mode.localModelDir);
                            }

                            // On failure focus is cleared so the tile does not look selected, and
                            // the method returns before the mode changes; DownLoadSelectModel has
                            // already shown the error.
                            bool isDownLoad = DownLoadSelectModel(downloadUrl, saveZipPath, mode);
                            if (!isDownLoad)
                            {
                                ((WinExplorerView)sender).FocusInvalidRow();
                                return;
                            }
                        }
                        //埋点-模型下载
                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                        {
                            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5019, true);
                        });
                    }
                    // The download flag is saved at once, so the library file stays in step even
                    // if the control is never disposed.
                    mode.isDownload = true;
                    JsonHelp.Writejson(localModelLibraty, ConfigPathCommon.LocalModelLibraryInfoFilePath);
                    // Both the point editor and the preview use ClampTo3DTile, so the preview and
                    // the placed model sit at the same height.
                    globeControl.PointEditor.Style.HeightReference = HeightReference.ClampTo3DTile;
                    currentModelPath = mode.localModelPath;
                    // AddModel becomes the callback for the next point drawn in point-add mode.
                    // The preview itself is built by GlobeControl_MouseEnter the next time the
                    // cursor enters the globe.
                    globeControl.SetAction(EnumMouseAction.DrawPointToAddModel, AddModel, "");
                    isAddModel = true;
                    this.BtnSetModelAlongLine.Enabled = true;
                    this.BtnSetModelAlongLine.Appearance.BackColor = SkinEditor.SkinSetting?.BtnColor==null? 
                        Color.FromArgb(43, 87, 154)
                        : SkinEditor.SkinSetting.BtnColor;
                }


            }

        }
        #endregion
        #region 创建模型Feature 及 根据鼠标移动动态设置Feature位置
        /// <summary>
        /// 创建模型Feature
        /// </summary>
        private void CreateFeature()
        {
            globeControl.ModelEditor.StopEditing();
            // A null layer is replaced here but is not added to the scene, unlike the one made in
            // Init.
            if (tempLayer == null)
            {
                tempLayer = new FeatureLayer();
            }

            // 移除及创建
            if (curFeature == null || curFeature?.Style == null || (curFeature?.Style as PointStyle).ModelSymbol == null)
            {
                curFeature = new Feature();
                ModelSymbol m = new ModelSymbol();
                m.Model = currentModelPath;
                // 不允许拾取
                m.SetAllowPicking(false);
                // A new preview starts at the last placed position until the first mouse move puts
                // it under the cursor.
                PointGeometry g = new PointGeometry();
                g.Position = lastAddPoint;
                curFeature.Style = new PointStyle()
                {
                    ModelSymbol = m,
                    HeightReference = HeightReference.ClampTo3DTile
                };
                curFeature.Geometry = g;
                curFeature.Name = Path.GetFileNameWithoutExtension(currentModelPath);
                tempLayer.Root.Add(curFeature);
            }
            else
            {
                // An existing preview is reused: only its model path and position change, and its
                // style and layer membership stay as they are.
                ModelSymbol m = (curFeature.Style as PointStyle).ModelSymbol;
                m.Model = currentModelPath;
                GeoPoint g = new GeoPoint(lastAddPoint.Longitude, lastAddPoint.Latitude, lastAddPoint.Height);
                (curFeature.Geometry as PointGeometry).Position = g;
            }
        }
        #endregion

        #region 地球内Add模型
        /// <summary>
        /// 地球内Add模型
        /// </summary>
        /// <param name="obj"></param>
        private void AddModel(MouseActionEventArgs obj)
        {

            // Only the position is taken from the drawn feature; the feature that is placed is
            // always built fresh below.
            if (obj.Feature == null)
                return;
            // The work is queued onto the main form, and the preview check is repeated inside
            // because the preview may be gone by the time the queued work runs.
            VelviVio.Instance.MainForm.BeginInvokeTask(() =>
            {
                if (curFeature == null ||
                    ((curFeature.Style as PointStyle).ModelSymbol == null))
                    return;
                curFeature.Show = true;
                // 添加到地球
                Feature addFeature = new Feature();
                ModelSymbol symbol = (curFeature.Style as PointStyle).ModelSymbol;
                ModelSymbol m = new ModelSymbol();
                string newlModelPath = currentModelPath;
                // A point with zero latitude and longitude counts as a failed pick, and the
                // previous placement position is used instead. Otherwise the picked point becomes
                // the new lastAddPoint.
                GeoPoint g = (obj.Feature.Geometry as PointGeometry).Position.GetValue();
                if (g.Latitude == 0 && g.Longitude == 0)
                {
                    (curFeature.Geometry as PointGeometry).Position = lastAddPoint;
                }
                else
                {
                    lastAddPoint = g;
                    (curFeature.Geometry as PointGeometry).Position = g;
                }

                // The placed feature gets its own geometry and a new symbol instead of sharing the
                // preview's, so removing the preview next leaves the placed model untouched.
                PointGeometry pointGeometry = new PointGeometry();
                pointGeometry.Position = lastAddPoint;
                m.Model = newlModelPath;
                addFeature.Name = Path.GetFileNameWithoutExtension(newlModelPath);
                addFeature.Geometry = pointGeometry;
                addFeature.Style = new PointStyle() { ModelSymbol = m, HeightReference = HeightReference.ClampTo3DTile };
                // The preview is removed before the feature is handed on; after this, curFeature
                // is null until the next preview is built.
                curFeature.Parent.Remove(curFeature);
                curFeature = null;
                Unity.drawEndWithFeatureInfoForm(addFeature, true);

                // Switching back to rectangle selection ends point-add mode, so a second click
                // does not place another copy.
                globeControl.SetAction(EnumMouseAction.SelectRectangleObject, null, "");
                VelviVio.Instance.RefreshRibbonChildControlStatus();
                // The new feature is opened in the model editor straight away so it can be moved
                // or rotated.
                globeControl.ModelEditor.StartEditing(addFeature);
            });
        }
        #endregion

        #region 选择模型库根据ID下载相应模型
        /// <summary>
        /// 选择模型库根据ID下载相应模型
        /// </summary>
        /// <param name="downloadUrl">模型下载地址</param>
        /// <param name="saveZipPath">压缩包保存路径</param>
        /// <param name="item">模型项</param>
        public bool DownLoadSelectModel(string downloadUrl, string saveZipPath, ModelsItem item)
        {
            try
            {

                // The wait cursor is reset to the default on every exit path, the exception path
                // included.
                this.Cursor = Cursors.WaitCursor;

                // The archive goes straight to saveZipPath, and on success it is unpacked and
                // deleted the same way as an archive already on disk.
                bool isSuccess = httpHelp.DownLoadFile(VelviVio.Instance.MainForm.ProxyInfo, downloadUrl, saveZipPath, "", 5000, 2000);
                if (isSuccess)
                {
                    ZipHelper zipHelper = new ZipHelper();
                    zipHelper.UnZipFile(saveZipPath, "", "", true).Wait();
                    File.Delete(saveZipPath);
                    this.Cursor = Cursors.Default;
                    item.isDownload = true;
                    // 更新模型库单元
                    int rowhandle = RefreshCurrentPageGridDatasource(item);
                    ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
                    ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView).FocusedRowHandle = rowhandle;
                    // Focus moves to the item's row in the refreshed grid; a refresh result of -1
                    // means the item is not in the filtered list.
                    return true;
                }
                else
                {
                    // A failed download shows the message here, so the caller only has to stop.
                    this.Cursor = Cursors.Default;
                    XtraMessageBox.Show(this, "网络环境请求失败，请检查网络连接情况后重新尝试", "提示");
                    return false;
                }

            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
                this.Cursor = Cursors.Default;
                return false;
            }

        }

        #endregion

        #region 更新模型库
        /// <summary>
        /// 更新模型库
        /// </summary>
        public bool UpdateModelLibrary(ModelLibrary onlineModelLibrary)
        {

            // Called on a background thread by Init; every control access therefore goes through
            // BeginInvoke. It returns false on cancel or on an exception.
            try
            {
                // 修改为实际长度
                this.BeginInvoke((Action)(() =>
                {
                    // The bar range is the online model count plus both label counts. For 50
                    // models, 8 online labels and 6 local labels the maximum is 64.
                    progressBarControl1.Properties.Maximum = onlineModelLibrary.models.Count + onlineModelLibrary.modelLabelType.Count + localModelLibraty.modelLabelType.Count;
                }));
                // addCount counts processed models only. The progress lambdas read its current
                // value when they run on the UI thread, not the value at the time they were
                // queued.
                int addCount = 0;
                foreach (ModelsItem item in onlineModelLibrary.models)
                {
                    while (isPauseUpdate == true) ;
                    // Cancellation is checked once per model, once per label and once before
                    // saving, so a cancel takes effect at the next item.
                    if (isStopUpdate)
                    {
                        return false;
                    }
                    // Online entries start out marked as temporary files; the flag is cleared only
                    // for models newly added to the local library.
                    item.isTempFile = true;
                    // 在本地库存取，然后删除
                    if (item.isOnlineRemove)
                    {
                        // A removal flag for an unknown id is skipped. A known model is removed
                        // only if its file was never downloaded.
                        ModelsItem model = localModelLibraty.models.Where(a => a.id == item.id)?.FirstOrDefault();
                        if (model == null)
                        {
                            continue;
                        }
                        if (!File.Exists(model.localModelPath))
                        {
                            localModelLibraty.models.Remove(model);
                        }

                    }
                    else
                    {
                        // 将图片下载到临时文件
                        ModelsItem model = localModelLibraty.models.Where(a => a.id == item.id)?.FirstOrDefault();
                        if (model == null)
                        {
                            // Cover images for a new model are downloaded to its local paths, and
                            // their results are not checked; a failed image does not stop the
                            // model from being added.
                            httpHelp.DownLoadFile(VelviVio.Instance.MainForm.ProxyInfo, baseUrl + item.coverImageUrl, item.localCoverImgPath, "", 5000, 2000);
                            httpHelp.DownLoadFile(VelviVio.Instance.MainForm.ProxyInfo, baseUrl + item.maskCoverImageUrl, item.localMaskCoverImgPath, "", 5000, 2000);
                            item.isTempFile = false;
                            localModelLibraty.models.Add(item);
                        }
                        else
                        {
                            // For a known model only missing cover images are fetched again, and
                            // the local entry itself is left as it is.
                            if (!File.Exists(model.localCoverImgPath))
                            {
                                httpHelp.DownLoadFile(VelviVio.Instance.MainForm.ProxyInfo, baseUrl + item.coverImageUrl, item.localCoverImgPath, "", 5000, 2000);
                            }
                            if (!File.Exists(model.localMaskCoverImgPath))
                            {
                                httpHelp.DownLoadFile(VelviVio.Instance.MainForm.ProxyInfo, baseUrl + item.maskCoverImageUrl, item.localMaskCoverImgPath, "", 5000, 2000);
                            }
                        }
                    }


                    // 更新界面
                    addCount++;
                    this.BeginInvoke((Action)(() =>
                    {
                        // The increment is skipped when fewer than three steps of the range are
                        // left above addCount. The two final steps after the copy and delete are
                        // always added.
                        if (progressBarControl1.Properties.Maximum - addCount > 2)
                        {
                            progressBarControl1.Position++;
                        }
                    }));
                }
                foreach (string item in onlineModelLibrary.modelLabelType)
                {
                    while (isPauseUpdate == true) ;
                    if (isStopUpdate)
                    {
                        return false;
                    }
                    // Same label merge as CompareDefaultModelFile: online labels are added first,
                    // then unused local labels missing from the index are removed.
                    if (!localModelLibraty.modelLabelType.Contains(item))
                    {
                        localModelLibraty.modelLabelType.Add(item);
                    }
                    // 更新界面
                    this.BeginInvoke((Action)(() =>
                    {
                        if (progressBarControl1.Properties.Maximum - addCount > 2)
                        {
                            progressBarControl1.Position++;
                        }
                    }));
                }
                // 移除本地库多余的系列
                foreach (string item in localModelLibraty.modelLabelType.ToList())
                {
                    while (isPauseUpdate == true) ;
                    if (isStopUpdate)
                    {
                        return false;
                    }
                    if (!onlineModelLibrary.modelLabelType.Contains(item))
                    {
                        List<ModelsItem> list = localModelLibraty.models.Where(a => a.labelType == item)?.ToList();
                        if (list == null || list.Count == 0)
                        {
                            localModelLibraty.modelLabelType.Remove(item);
                        }
                    }
                    // 更新界面
                    this.BeginInvoke((Action)(() =>
                    {
                        if (progressBarControl1.Properties.Maximum - addCount > 2)
                        {
                            progressBarControl1.Position++;
                        }
                    }));
                }
                // The version is set in memory before the temporary models folder is copied into
                // the library folder and the temporary folder is cleared.
                localModelLibraty.version = onlineModelLibrary.version;
                FileHelper.CopyFolder(ConfigPathCommon.TempLocalModelLibraryModelsDirPath, ConfigPathCommon.LocalModelLibraryDirPath);
                this.BeginInvoke((Action)(() =>
                {
                    // 更新界面
                    progressBarControl1.Position++;
                }));
                FileHelper.DeleteFiles(ConfigPathCommon.TempLocalModelLibraryDirPath);
                this.BeginInvoke((Action)(() =>
                {
                    // 更新界面
                    progressBarControl1.Position++;
                }));
                while (isPauseUpdate == true) ;
                // A final cancel check before saving leaves the file untouched, and Init then
                // reloads it from disk.
                if (isStopUpdate)
                {
                    return false;
                }
                JsonHelp.Writejson(localModelLibraty, ConfigPathCommon.LocalModelLibraryInfoFilePath);
                return true;
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
                // On an exception only the temporary models folder is removed; the library file is
                // not written.
                FileHelper.DeleteFiles(ConfigPathCommon.TempLocalModelLibraryModelsDirPath);
                return false;
            }

        }
        #endregion
        #region 取消更新模型库信息
        /// <summary>
        /// Pause is raised before the dialog appears, so the worker waits while the user decides.
        /// Any answer other than OK sets stop. Pause is lowered afterwards in every case, which
        /// lets the worker reach its stop check.
        /// </summary>
        private void labelCtrlCancel_Click(object sender, EventArgs e)
        {
            isPauseUpdate = true;
            XtraMessageBoxArgs args = new XtraMessageBoxArgs
            {
                Caption = "提示",
                Text = "是否取消更新？",
                Buttons = new DialogResult[] { DialogResult.Cancel, DialogResult.OK },
            };
            args.Showing += Args_Showing;
            DialogResult dialog = XtraMessageBox.Show(args);
            if (dialog != DialogResult.OK)
            {
                isStopUpdate = true;
            }
            isPauseUpdate = false;
        }

        /// <summary>
        /// The message box's buttons are found by their DialogResult, widened to 100 pixels and
        /// given their own captions.
        /// </summary>
        private void Args_Showing(object sender, XtraMessageShowingArgs e)
        {
            foreach (var ctrl in e.Form.Controls)
            {
                if (ctrl is SimpleButton)
                {
                    SimpleButton btn = ctrl as SimpleButton;
                    btn.Width = 100;
                    // The DialogResult's enum name picks the caption, so only the OK and Cancel
                    // buttons are renamed.
                    switch (btn.DialogResult.ToString())
                    {
                        case "OK":
                            btn.Text = "继续";
                            break;
                        case "Cancel":
                            btn.Text = "取消";
                            break;
                    }
                }
            }
        }

        #endregion

        #region 搜索当前类型查找对应的datasource
        /// <summary>
        /// 搜索当前类型查找对应的datasource
        /// </summary>
        /// <returns></returns>
        private List<ModelsItem> GetCurrentLabelModelList()
        {
            // 获取当前年类型
            string labelType = xtraTabControl1.SelectedTabPage.Tag.ToString();

            // The selected page's Tag holds the plain label text that CreateTabPage stored.
            List<ModelsItem> list = new List<ModelsItem>();
            // The all-models page is recognised by its Tag value set in InitModelLibrary, not by
            // its position.
            if (labelType.Equals("全部模型"))
            {
                list = localModelLibraty.models.Where(a => a.isDownload).OrderBy(a => a.title).ToList()
                .Union(localModelLibraty.models.Where(a => !a.isDownload).OrderBy(a => a.title).ToList()).ToList();
            }
            else
            {
                list = localModelLibraty.models.Where(a => a.labelType.Equals(labelType))?.ToList();
                if (list == null)
                {
                    list = new List<ModelsItem>();
                }
                else
                {
                    // This uses the same ordering as CreateGridControl: downloaded models by title
                    // first, then the rest by title.
                    list = list.Where(a => a.isDownload).OrderBy(a => a.title).ToList().Union(list.Where(a => !a.isDownload).OrderBy(a => a.title).ToList()).ToList();

                }
            }

            return list;

        }
        /// <summary>
        /// 刷新selectTabPage的datasource
        /// </summary>
        /// <param name="item">被选中项</param>
        /// <returns></returns>
        public int RefreshCurrentPageGridDatasource(ModelsItem item = null)
        {
            // 获取当前类型数据
            List<ModelsItem> list = GetCurrentLabelModelList();

            //Searchcontrol搜索数据
            if (!string.IsNullOrEmpty(searchControl1.Text))
            {
                // Filtering is a case-sensitive substring test on the title, applied after the
                // page's own filter.
                string searchStr = searchControl1.Text;
                list = list.Where(a => a.title.Contains(searchStr))?.ToList();
                if (list == null)
                {
                    list = new List<ModelsItem>();
                }
            }


            // 将数据添加进去
            if (xtraTabControl1.SelectedTabPage.Controls.Count == 0)
                return -1;
            (xtraTabControl1.SelectedTabPage.Controls[0] as GridControl).DataSource = list;
            (xtraTabControl1.SelectedTabPage.Controls[0] as GridControl).Refresh();
            // Returns -1 when the selected page has no grid. With no item it returns 0. Otherwise
            // it returns the item's index in the filtered list, which is -1 when the search text
            // hides it.
            if (item == null)
            {
                return 0;
            }
            else
            {
                return list.IndexOf(item);
            }

        }
        #endregion

        #region 搜索框的绑定修改事件

        /// <summary>
        /// Each keystroke rebuilds the selected page's list from the library.
        /// </summary>
        private void searchControl1_TextChanged(object sender, EventArgs e)
        {
            RefreshCurrentPageGridDatasource();
        }
        #region tabControl选项卡的选中内容修改
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Switching tabs reapplies the current search to the new page. It also disables the
            // along-line button and resets its caption, so a new tile click is needed before lines
            // can be drawn.
            this.RefreshCurrentPageGridDatasource();
            ((xtraTabControl1.SelectedTabPage.Controls?[0] as GridControl).MainView as WinExplorerView).FocusInvalidRow();
            this.BtnSetModelAlongLine.Enabled = false;
            this.BtnSetModelAlongLine.Appearance.BackColor = Color.FromArgb(0, 0, 0, 0);
            this.BtnSetModelAlongLine.Text = "绘制沿线摆放";

        }
        #endregion
        /// <summary>
        /// Moving to page 1 first makes the switch to 0 a real page change, so SelectedPageChanged
        /// runs its refresh even when page 0 was already selected.
        /// </summary>
        public void setSelectPage(int index)
        {
            if (index == 0)
            {
                xtraTabControl1.SelectedTabPageIndex = 1;
            }
            xtraTabControl1.SelectedTabPageIndex = index;
        }

        /// <summary>
        /// Removes only the three globe mouse handlers; the main form's KeyUp handler stays
        /// attached.
        /// </summary>
        public void UnRegistGlobeEvent()
        {
            globeControl.MouseMove -= GlobeControl_MouseMove;
            globeControl.MouseEnter -= GlobeControl_MouseEnter;
            globeControl.MouseLeave -= GlobeControl_MouseLeave;
        }
        #endregion

        #region 按钮
        /// <summary>
        /// Only acts while the caption is the draw-along-line text set in Init and in the
        /// page-change handler. Any model edit is stopped first so the new polyline action starts
        /// cleanly.
        /// </summary>
        private void BtnSetModelAlongLine_Click(object sender, EventArgs e)
        {
            globeControl.ModelEditor.StopEditing();
            if (this.BtnSetModelAlongLine.Text.Equals("绘制沿线摆放"))
            {
                globeControl.PolylineEditor.Style = new Core.Scene.FeatureStyle.TxPolyLineStyle();
                globeControl.SetAction(EnumMouseAction.DrawPolyline, SetModelAlongLine, "绘制模型摆放线路，双击结束", null, false);
                // 设置线路样式
                globeControl.PolylineEditor.Style = new Core.Scene.FeatureStyle.TxPolyLineStyle();
                // The click handler is removed and then added, so repeated clicks keep a single
                // subscription; it records terrain height while the line is drawn.
                globeControl.MouseClick -= Globe_MouseClick;
                globeControl.MouseClick += Globe_MouseClick;
            }
        }

        /// <summary>
        /// Shared callback for both the draw and the select actions. A polyline becomes a clone in
        /// the scratch layer, and the placement form opens with a suggested spacing.
        /// </summary>
        private void SetModelAlongLine(MouseActionEventArgs args)
        {
            bool isSetDrawAction = false;

            bool isAllZero;
            Feature lineFeature;
            double interval;

            if (args.Feature == null)
            {
                return;
            }

            // Drawing mode is noted so that a non-polyline result stays silent while drawing and
            // produces a message only in select mode.
            if (globeControl.CurrentAction?.MouseAction == EnumMouseAction.DrawPolyline)
            {
                isSetDrawAction = true;
            }
            else
            {
                isSetDrawAction = false;
            }
            PolylineGeometry polylineGeometry = args.Feature.Geometry as PolylineGeometry;
            // Height capture stops once the callback fires, so point3d keeps the last click made
            // before the line was completed.
            globeControl.MouseClick -= Globe_MouseClick;
            if (polylineGeometry == null)
            {
                if (!isSetDrawAction)
                {
                    VelviVio.Instance.MainForm.Output("请选择线要素进行模型摆放，ESC取消选择", InfoType.Info);
                    VelviVio.Instance.MainForm.GlobeControl.Focus();
                }
            }
            else
            {
                // 添加线要素
                lineFeature = args.Feature.Clone();

                // A clone goes into the scratch layer so the source feature is left unchanged; the
                // clone is deleted again if the limit check fails.
                tempLayer.Root.Add(lineFeature);
                // 获取线要素长度
                double length = (lineFeature.Geometry as PolylineGeometry).GetSpaceLength();
                // 通过间隔计算最终个数，若超过200个则提醒不能超过200个
                interval = 0;
                // Lines up to one unit long get a spacing equal to their length cut to two
                // decimals, for example 0.567 becomes 0.56. Longer lines get the square root
                // rounded to two decimals, for example 250 gives 15.81.
                if (length <= 1)
                {
                    interval = Math.Floor(length * 100) / 100;//1m转厘米
                }
                else
                {
                    interval = Math.Round(Math.Sqrt(length), 2);
                }

                // With the square-root spacing, length divided by spacing is about the square root
                // of the length, so lines longer than about 40000 units exceed 200 copies and are
                // rejected.
                if (length / interval > 200)
                {
                    // 总个数不能超过200个
                    VelviVio.Instance.MainForm.Output("模型已超过200个，请重新设置间隔大小或重新绘制线路", InfoType.Info);
                    lineFeature.Delete();
                    return;
                }
                // When every vertex has zero height, the form receives the height of the last
                // terrain click instead of 0.
                isAllZero = true;
                for (int i = 0; i < (lineFeature.Geometry as PolylineGeometry).Positions.Length; i++)
                {
                    GeoPoint p = (lineFeature.Geometry as PolylineGeometry).Positions[i];
                    if (p.Height != 0)
                    {
                        isAllZero = false;
                        break;
                    }
                }
                // 关闭绘制线要素事件，将回调函数制空
                globeControl.SetAction(EnumMouseAction.SelectEditObject, null, "");
                
                // The form is opened through BeginInvoke, after the action has been switched to
                // object editing with no callback, so this callback does not fire again.
                this.BeginInvoke((Action)(() =>
                {

                    if (isAllZero)
                    {
                        // 设置模型摆放窗体 及线要素id
                        FormSetModelAlongLine frm = new FormSetModelAlongLine(lineFeature, currentModelPath, interval, point3d.Height);
                        frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                    }
                    else
                    {
                        // 设置模型摆放窗体 及线要素id
                        FormSetModelAlongLine frm = new FormSetModelAlongLine(lineFeature, currentModelPath, interval, 0);
                        frm.FrmShow(VelviVio.Instance.MainForm.GlobeControl, EnumLocation.Center);
                    }
                }));




            }
        }

        /// <summary>
        /// The popup item's caption chooses between drawing a new line and picking an existing one;
        /// both paths use SetModelAlongLine and the terrain-height click handler.
        /// </summary>
        private void 选择沿线摆放_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarButtonItem item = (e.Item as BarButtonItem);
            globeControl.ModelEditor.StopEditing();
            globeControl.PolylineEditor.Style = new Core.Scene.FeatureStyle.TxPolyLineStyle();

            if (item.Caption.Equals("绘制沿线摆放"))
            {
                globeControl.SetAction(EnumMouseAction.DrawPolyline, SetModelAlongLine, "绘制模型摆放线路，双击结束", null, false);
                globeControl.MouseClick -= Globe_MouseClick;
                globeControl.MouseClick += Globe_MouseClick;
            }
            else if (item.Caption.Equals("选择沿线摆放"))
            {
                globeControl.SetAction(EnumMouseAction.SelectObject, SetModelAlongLine, "请选择模型摆放线路", null, false);
                globeControl.MouseClick -= Globe_MouseClick;
                globeControl.MouseClick += Globe_MouseClick;
            }
        }

        #region 获取地形高程
        /// <summary>
        /// 获取地形高程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Globe_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that hits nothing leaves the previous height in place.
            ValueType pos = globeControl.Scene.PickPosition(e.X, e.Y, true);
            if (pos == null)
                return;
            point3d = (GeoPoint)pos;
            // Heights above 10000 or below 0 are treated as bad picks and replaced with 0.
            if (point3d.Height > 10000 || point3d.Height < 0)
                point3d.Height = 0;
        }
        #endregion

        /// <summary>
        /// Keeps the button text white when it is enabled and grey when it is disabled.
        /// </summary>
        private void BtnSetModelAlongLine_EnabledChanged(object sender, EventArgs e)
        {
            if (BtnSetModelAlongLine.Enabled)
            {
                BtnSetModelAlongLine.Appearance.ForeColor = Color.White;
            }
            else
            {
                BtnSetModelAlongLine.AppearanceDisabled.ForeColor = Color.Gray;
            }
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's container of components is disposed here; grids created at
            // runtime belong to their tab pages.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// Panel1 of the vertical split holds the along-line button, the search box and the tab
        /// control, and Panel2 holds the update progress panel that Init switches to. The popup
        /// menu links only the select-along-line item, and search input is limited to 10
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.searchControl1 = new DevExpress.XtraEditors.SearchControl();
            this.panelUpdate = new DevExpress.XtraEditors.PanelControl();
            this.labelCtrlCancel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.pageAllModel = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.BtnSetModelAlongLine = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.选择沿线摆放 = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUpdate)).BeginInit();
            this.panelUpdate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // searchControl1
            // 
            this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl1.Location = new System.Drawing.Point(5, 6);
            this.searchControl1.Name = "searchControl1";
            this.searchControl1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.searchControl1.Properties.MaxLength = 10;
            this.searchControl1.Properties.NullValuePrompt = "请输入关键字";
            this.searchControl1.Size = new System.Drawing.Size(200, 20);
            this.searchControl1.TabIndex = 0;
            // 
            // panelUpdate
            // 
            this.panelUpdate.Controls.Add(this.labelCtrlCancel);
            this.panelUpdate.Controls.Add(this.labelControl1);
            this.panelUpdate.Controls.Add(this.progressBarControl1);
            this.panelUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUpdate.Location = new System.Drawing.Point(0, 0);
            this.panelUpdate.Name = "panelUpdate";
            this.panelUpdate.Size = new System.Drawing.Size(340, 257);
            this.panelUpdate.TabIndex = 1;
            // 
            // labelCtrlCancel
            // 
            this.labelCtrlCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCtrlCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Underline);
            this.labelCtrlCancel.Appearance.Options.UseFont = true;
            this.labelCtrlCancel.Location = new System.Drawing.Point(153, 215);
            this.labelCtrlCancel.Name = "labelCtrlCancel";
            this.labelCtrlCancel.Size = new System.Drawing.Size(24, 14);
            this.labelCtrlCancel.TabIndex = 2;
            this.labelCtrlCancel.Text = "取消";
            this.labelCtrlCancel.Click += new System.EventHandler(this.labelCtrlCancel_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(101, 135);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(132, 14);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "模型库更新中，请稍候...";
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(35, 105);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(275, 18);
            this.progressBarControl1.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Horizontal;
            this.xtraTabControl1.Location = new System.Drawing.Point(5, 33);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(8, 3, 8, 14);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.pageAllModel;
            this.xtraTabControl1.Size = new System.Drawing.Size(330, 189);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageAllModel});
            // 
            // pageAllModel
            // 
            this.pageAllModel.Name = "pageAllModel";
            this.pageAllModel.Size = new System.Drawing.Size(313, 187);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(1);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.BtnSetModelAlongLine);
            this.splitContainerControl1.Panel1.Controls.Add(this.searchControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.xtraTabControl1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.panelUpdate);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(340, 489);
            this.splitContainerControl1.SplitterPosition = 222;
            this.splitContainerControl1.TabIndex = 2;
            // 
            // BtnSetModelAlongLine
            // 
            this.BtnSetModelAlongLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSetModelAlongLine.AppearanceDropDown.BackColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.BtnSetModelAlongLine.AppearanceDropDown.Options.UseBackColor = true;
            this.BtnSetModelAlongLine.AppearancePressed.BackColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.BtnSetModelAlongLine.AppearancePressed.Options.UseBackColor = true;
            this.BtnSetModelAlongLine.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.SplitButton;
            this.BtnSetModelAlongLine.DropDownControl = this.popupMenu1;
            this.BtnSetModelAlongLine.Location = new System.Drawing.Point(215, 5);
            this.BtnSetModelAlongLine.Name = "BtnSetModelAlongLine";
            this.BtnSetModelAlongLine.Size = new System.Drawing.Size(120, 24);
            this.BtnSetModelAlongLine.TabIndex = 2;
            this.BtnSetModelAlongLine.Text = "绘制沿线摆放";
            this.BtnSetModelAlongLine.Click += new System.EventHandler(this.BtnSetModelAlongLine_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.选择沿线摆放)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // 选择沿线摆放
            // 
            this.选择沿线摆放.Caption = "选择沿线摆放";
            this.选择沿线摆放.Id = 3;
            this.选择沿线摆放.Name = "选择沿线摆放";
            this.选择沿线摆放.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.选择沿线摆放_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.选择沿线摆放});
            this.barManager1.MaxItemId = 4;
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(340, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 489);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(340, 20);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 489);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(340, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 489);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "绘制沿线摆放";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "选择沿线摆放";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "绘制沿线摆放";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // CtrlModelLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CtrlModelLibrary";
            this.Size = new System.Drawing.Size(340, 509);
            ((System.ComponentModel.ISupportInitialize)(this.searchControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUpdate)).EndInit();
            this.panelUpdate.ResumeLayout(false);
            this.panelUpdate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
