/*
 * Edits a point feature whose position follows a route. On load it adds a temporary layer to the
 * scene, draws the route there as a yellow ground-clamped polyline, and builds a style page and a
 * spatial-info page for it. Vertex edits on the spatial page flow back into the route through
 * LinePointChanged. The user can pick another polyline in the scene to replace the route, or
 * delete the route so the point sits at its first vertex. Save commits the pages and the layer on
 * a background task while the form and globe are disabled. Closing commits or cancels each page,
 * removes the temporary layer and reports the result through the callback.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Forms;
using GarneVex.Features.UserControl.Point;
using GarneVex.Features.UserControls;
using DrawCommond = GarneVex.Core.Scene.MouseAction.EnumMouseAction;

namespace GarneVex.Features.Forms
{
    public partial class FrmFeatureDynamicRoute : XtraFormBase
    {
        /// <summary>
        /// 修改前的要素
        /// </summary>
        private DalnoLin.Data.Feature m_OldFeture = null;

        /// <summary>
        /// 处理后的要素
        /// </summary>
        private DalnoLin.Data.Feature m_Feature = null;

        /// <summary>
        /// Called from FormClosed with the form's DialogResult and the edited feature; null means
        /// nobody is notified.
        /// </summary>
        private Action<DialogResult, DalnoLin.Data.Feature> m_formClosed = null;
        /// <summary>
        /// 构件要素
        /// </summary>
        Feature featureLine;
        /// <summary>
        /// 点的SimpleLineSpaceInfo界面
        /// </summary>
        CtrlSimpleLineSpaceInfo tabSpaceInfoPolyline;

        /// <summary>
        /// Created in Load and removed from the scene in FormClosed; it holds only the drawn route
        /// line, so the user's layers are left untouched.
        /// </summary>
        FeatureLayer tempLayer = null;

        /// <summary>
        /// Saved after the pages commit in Save; when null, the layer save is skipped.
        /// </summary>
        FeatureLayer m_layer;

        public GarneVex.Core.Scene.TxSceneControl SceneGlobe => VelviVio.Instance.MainForm.GlobeControl;

        private bool m_isCreate = false;

        public FrmFeatureDynamicRoute()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取要素
        /// </summary>
        /// <returns></returns>
        public DalnoLin.Data.Feature GetFeature()
        {
            // Returns the same instance passed to the constructor, which the pages edit in place.
            return m_Feature;
        }

        public FrmFeatureDynamicRoute(DalnoLin.Data.Feature feature, DalnoLin.Scene.FeatureLayer layer, bool isCreate = false, Action<DialogResult, DalnoLin.Data.Feature> formClosed = null)
        {
            InitializeComponent();
            m_formClosed = formClosed;
            // Kept from feature.Clone() before any edit so btnDeleteLine_Click can restore Style
            // from it.
            m_OldFeture = feature.Clone();
            // The caller's object itself, so every page edit and route change is visible to the
            // caller even on Cancel unless a page undoes it in BtnCancel.
            m_Feature = feature;
            m_layer = layer;
            m_isCreate = isCreate;
        }

        private void FrmFeatureDynamicRoute_Load(object sender, EventArgs e)
        {
            // The layer must exist before LoadPage, because AddLine adds the route line to
            // tempLayer.Root.
            tempLayer = new FeatureLayer();
            SceneGlobe.Scene.Layers.Add(tempLayer);
            LoadPage();
        }

        void LoadPage()
        {
            // Cleared first so a second call does not leave duplicate pages.
            tabControlMain.Pages.Clear();
            //判断类型路径类型
            var position = (m_Feature.Geometry as PointGeometry).Position;
            // Requires Geometry to be a PointGeometry. The check is an exact type match, so a
            // subclass of AlongRoutePositionProperty gets no pages at all.
            if (position.GetType() == typeof(AlongRoutePositionProperty))
            {
                //添加线
                AddLine();
                AddNewCtrlPage(new CtrlRouteModelStyleInfo(m_Feature), "tabStyleDynamicRoute", "设置", "");
                // The spatial page edits featureLine and reports each change through
                // LinePointChanged.
                tabSpaceInfoPolyline = new CtrlSimpleLineSpaceInfo(featureLine, LinePointChanged);
                tabSpaceInfoPolyline.SetAltHide();
                AddNewCtrlPage(
                    tabSpaceInfoPolyline,
                    "tabSpaceInfoPolyline",
                    "空间信息",
                    ""
                    );
            }
        }
        /// <summary>
        /// Writes the edited line's Positions into the point's route. This assumes the position is
        /// still an AlongRoutePositionProperty; after a route delete it is not.
        /// </summary>
        void LinePointChanged(Feature feature)
        {
            ((m_Feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty).Route
                = (feature.Geometry as PolylineGeometry).Positions;
        }

        /// <summary>
        /// Removes any previous line, then draws a new polyline whose Positions is the route
        /// itself. It also stores the line in m_Feature.Tag, which DrawMotionLine later hands to
        /// the spatial page.
        /// </summary>
        private void AddLine()
        {
            //先移除，防止出现双线的情况
            featureLine?.Parent?.Remove(featureLine);
            var route = ((m_Feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty).Route;
            featureLine = new DalnoLin.Data.Feature();
            PolylineGeometry polylineGeo = new PolylineGeometry();
            polylineGeo.Positions = route;
            featureLine = new Feature
            {
                Geometry = polylineGeo,
                Style = new PolylineStyle
                {
                    LineSymbol = new LineSymbol
                    {
                        Material = new ColorMaterial
                        {
                            Color = System.Drawing.Color.FromArgb(255, 250, 220, 25)//黄色
                        },
                        Width = 1f
                    },
                    HeightReference = HeightReference.ClampToGround
                },
            };
            // Tag links the point to its drawn line; DrawMotionLine reads it back after calling
            // this method.
            m_Feature.Tag = featureLine;
            tempLayer.Root.Add(featureLine);
        }


        /// <summary>
        /// 页切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlMain_SelectedPageChanged(object sender, SelectedPageChangedEventArgs e)
        {
            // Takes the old page out of edit mode, clears the highlight, then activates the new
            // page. Controls[0] relies on each page holding a control, which InitPage guarantees.
            if (e.OldPage != null)
            {
                if ((e.OldPage as DevExpress.XtraBars.Navigation.TabNavigationPage)?.Controls[0] is IFeaturesUc oldPage)
                {
                    //旧的页面取消编辑状态
                    oldPage.UnSelected();
                }
            }
            //取消高亮
            if (m_Feature != null)
            {
                m_Feature.Highlight = false;
            }
            if (e.Page != null)
            {
                if (((e.Page as DevExpress.XtraBars.Navigation.TabNavigationPage)?.Controls[0]) is not IFeaturesUc newPage) return;
                newPage.Selected();
            }
        }

        private void AddNewCtrlPage(Control newCtrlPage, string key, string text, string toolTipStr = "")
        {
            // InitPage names the page after its caption; the key below then replaces that name.
            TabNavigationPage newTabPage = InitPage(newCtrlPage, text);
            newTabPage.Name = key;
            if (!string.IsNullOrEmpty(toolTipStr))
            {
                newTabPage.ToolTip = toolTipStr;
            }
            tabControlMain.Pages.Add(newTabPage);
            //控件充满选择器
            newCtrlPage.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="control"></param>
        private TabNavigationPage InitPage(Control control, string text)
        {
            TabNavigationPage findTabPage = new TabNavigationPage();
            findTabPage.Name = text;
            findTabPage.Caption = text;
            findTabPage.Controls.Add(control);
            return findTabPage;
        }

        /// <summary>
        /// Runs after FormClosing has committed or cancelled the pages. It resets the cursor and
        /// removes the line and temporary layer before the callback, so the caller sees a scene
        /// without them.
        /// </summary>
        private void FrmFeatureSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            SceneGlobe.SetDefaultCur();
            if (featureLine != null) featureLine.Parent?.Remove(featureLine);
            if (tempLayer != null) SceneGlobe.Scene.Layers.Remove(tempLayer);
            m_formClosed?.Invoke(this.DialogResult, m_Feature);
        }
        #region 在途路线继续添加的工具
        private void btnSelectLine_Click(object sender, EventArgs e)
        {
            // Switches the scene to object selection; each pick is passed to DrawMotionLine.
            SceneGlobe.SetAction(DrawCommond.SelectObject, DrawMotionLine);
        }

        private void DrawMotionLine(MouseActionEventArgs args)
        {
            // A click that picks nothing is ignored.
            if (args.Feature == null) return;
            var polyline = args.Feature.Geometry as PolylineGeometry;
            if (polyline == null)
            {
                // A picked feature that is not a polyline only produces a message. Focus goes back
                // to the scene so the ESC key can cancel selection.
                VelviVio.Instance.MainForm.Output("请选择线要素生成运动轨迹，ESC取消选择", InfoType.Information);
                SceneGlobe.Focus();
                return;
            }
            if (XtraMessageBox.Show("已选中新轨迹，是否替换现有轨迹", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            //重新赋值
            if (featureLine != null) featureLine?.Parent?.Remove(featureLine);

            // This Tag is replaced by AddLine below, so UpdateFeature receives the newly drawn
            // yellow line rather than this clone.
            m_Feature.Tag = args.Feature.Clone();
            ((m_Feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty).Route = polyline.Positions;
            AddLine();

            tabSpaceInfoPolyline?.UpdateFeature((m_Feature.Tag as Feature));
            // Re-selects the spatial page only when it is the active tab, so its edit state
            // follows the new line.
            if (tabControlMain.SelectedPage.Controls[0] == tabSpaceInfoPolyline)
            {
                tabSpaceInfoPolyline.Selected();
            }
        }

        private void btnDeleteLine_Click(object sender, EventArgs e)
        {
            if ((m_Feature.Geometry as PointGeometry).Position is AlongRoutePositionProperty)
            {
                if (XtraMessageBox.Show("是否删除当前模型的运动轨迹？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    progressPanel.Visible = true;
                    this.Enabled = false;
                    var route = ((m_Feature.Geometry as PointGeometry).Position as AlongRoutePositionProperty).Route;
                    //还原要素
                    (m_Feature.Geometry as PointGeometry).Position = route[0];
                    if (featureLine != null) featureLine.Parent?.Remove(featureLine);
                    m_Feature.Style = m_OldFeture.Style;
                    // OK makes the closed callback report the route deletion as an accepted
                    // change.
                    DialogResult = DialogResult.OK;
                    try
                    {
                        // Close is posted, so it runs on the UI thread after this handler returns.
                        // The re-enable in finally is posted after it and runs after the close.
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.Close();
                        }));
                    }
                    catch (Exception exception)
                    {
                        VelviVio.Instance.LogManager.Logger.Error(exception);
                    }
                    finally
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            progressPanel.Visible = false;
                            this.Enabled = true;
                        }));
                    }
                }
            }
        }
        #endregion

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The callback runs only when Save finishes without an exception.
            Save(() =>
            {
                DialogResult = DialogResult.OK;
                this.Close();
            });
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="callback"></param>
        public void Save(Action callback = null)
        {
            progressPanel.Visible = true;
            this.Enabled = false;
            // The globe is disabled too, so scene interaction cannot change the feature while
            // pages commit.
            GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.Enabled = false;
            Task.Run(() =>
            {
                try
                {
                    // Runs on a thread-pool thread, so each page's BtnOk and the layer save run
                    // off the UI thread. Pages are visited in tab order, and those without an
                    // IFeaturesUc control are skipped.
                    tabControlMain.Pages.ForEach(p =>
                    {
                        if ((p as DevExpress.XtraBars.Navigation.TabNavigationPage)?.Controls[0] is not IFeaturesUc uc) return;
                        uc.BtnOk();
                    });

                    m_layer?.Save();
                }
                catch (Exception exception)
                {
                    VelviVio.Instance.LogManager.Logger.Error(exception);
                    return;
                }
                finally
                {
                    // Control state may only be touched on the UI thread, hence BeginInvoke. It
                    // runs whether or not the save failed.
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.Enabled = true;
                        progressPanel.Visible = false;
                        this.Enabled = true;
                    }));
                }
                // This is posted after the restore in finally, so the callback runs on the UI
                // thread with the form enabled again. It does not run after a failed save, which
                // leaves the dialog open.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    callback?.Invoke();
                }));
            });
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// For each page holding an IFeaturesUc, edit mode ends and the page commits on OK or
        /// cancels on any other result. After buttonOk's Save, BtnOk is therefore called a second
        /// time here.
        /// </summary>
        private void FrmFeatureDynamicRoute_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (var item in tabControlMain.Pages)
            {
                // Pages with no control are skipped rather than indexing Controls[0].
                if (item.Controls.Count > 0)
                {
                    if (item.Controls[0] is not IFeaturesUc control) continue;
                    control.UnSelected();
                    if (DialogResult == DialogResult.OK) control.BtnOk();
                    else control.BtnCancel();
                }
            }
        }
    }
}
