/*
 * Shows the coordinates of a clicked globe point in two panels: WGS84 longitude, latitude and
 * height, and projected X, Y and Z. On load the form registers GetPointCoord as a mouse action
 * under currentKey and creates a temp layer. Each click replaces the single marker feature in that
 * layer and refills both panels. The format combo rewrites the longitude and latitude text from
 * the format recorded in coordFormat to the newly chosen one, parsing the shown strings rather
 * than the feature. The settings window swaps coordinateEntity and recomputes X, Y and Z, and
 * closing the form clears the mouse action, the marker and the temp layer.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis; 
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormCoordinateQuery : XtraFormBase
    {
        /// <summary>
        /// 坐标系
        /// </summary>
        private CoordinateEntity coordinateEntity;
        /// <summary>
        /// 坐标系设置窗体
        /// </summary>
        private Builder.FormCoordinateSetting formCoordinateSetting;
        /// <summary>
        /// 坐标显示格式
        /// </summary>
        private List<String> formatList = new List<string> { "小数格式", "度分秒格式", "度分格式" };
        /// <summary>
        /// 要素
        /// </summary>
        private GSOFeature feature = null;
        /// <summary>
        /// 坐标格式
        /// </summary>
        private string coordFormat = "小数格式";
        /// <summary>
        /// Layer that holds only the latest click marker; created in FormCoordinateQuery_Load and
        /// deleted in FormCoordinateQuery_FormClosing.
        /// </summary>
        private GSOLayer tempMemoryLayer = null;
        /// <summary>
        /// Key returned when GetPointCoord was registered; FormCoordinateSetting_FormClosed
        /// compares it with the active key to decide whether the handler must be registered again.
        /// </summary>
        private string currentKey = "";
        public FormCoordinateQuery()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCoordinateQuery_Load(object sender, EventArgs e)
        {
            // Every hit on the globe from now on is routed to GetPointCoord until
            // FormCoordinateQuery_FormClosing calls ClearKeyAndAction.
            currentKey = MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetPointCoord);
            // coordinateEntity stays null unless the workspace carries a projection, so no
            // projected system is chosen by default.
            if (GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.Project != null)
                coordinateEntity = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.toCoordinateEntity();

            // The cursor icon is looked up in an Icon folder next to the running assembly.
            string strFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Icon", "focuscross128.ico");
            GarneVex.Instance.MainForm.GlobeControl.SetActionCursor(GSOGlobeControl.EnumCursorAction.Cross, 64, 64, strFileName);

            // Starts in decimal format, which matches the initial coordFormat value, so the first
            // format switch converts from decimal.
            this.cbxFormatEdit.SelectedItem = "小数格式";

            // Created after the action is registered but still inside Load, before any click can
            // reach GetPointCoord.
            tempMemoryLayer = GarneVex.Instance.MainForm.GlobeControl.CreateTempLayer();
        }
        /// <summary>
        /// 获取点击点的坐标
        /// </summary>
        /// <param name="obj"></param>
        private void GetPointCoord(MouseActionEventArgs obj)
        {
            #region 将鼠标点击点添加为一个标记
            // Only one marker is kept: the previous click's feature is removed by its ID before
            // the new one is built.
            if (feature != null)
            {
                tempMemoryLayer.RemoveFeatureByID(feature.ID);
            }
            GSOMarkerStyle3D style = new GSOMarkerStyle3D();
            style.IconPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Icon", "十字加号.png");
            style.Align = EnumAlign.BottomCenter;

            // The event's feature is cloned and then deleted, so the form owns only the clone and
            // can remove it later by ID.
            feature = obj.Feature.Clone();
            obj.Feature.Delete();

            // The temp marker shows no text; btnSaveAsMarker_Click sets the text only on the copy
            // it saves.
            feature.Name = "我的地标";
            feature.Geometry.Name = "我的地标";
            (feature.Geometry as GSOGeoMarker).Text = "";
            (feature.Geometry as GSOGeoMarker).Style = style;
            #endregion

            #region 听读坐标值
            GSOPoint3d coordinate3D = new GSOPoint3d();
            string errorInfo = string.Empty;
            // The projected boxes are written only when the transformation succeeds; on failure
            // they keep the previous click's values.
            if (CoordTransformation.LatLong2Prj(coordinateEntity, feature.Geometry.GeoCenterPoint, out coordinate3D))//获取投影坐标系下的坐标
            {
                txtXCoord.Text = Math.Round(coordinate3D.X, 3).ToString();
                txtYCoord.Text = Math.Round(coordinate3D.Y, 3).ToString();
                txtZCoord.Text = Math.Round(coordinate3D.Z, 3).ToString();
            }

            double x = feature.Geometry.GeoCenterPoint.X;
            double y = feature.Geometry.GeoCenterPoint.Y;
            double h = feature.Geometry.GeoCenterPoint.Z;
            // The sign of each angle is held apart so the degree, minute and second parts can be
            // built from the absolute value and the sign put back on the degrees only.
            int symbleX = (int)(x / Math.Abs(x));
            int symbleY = (int)(y / Math.Abs(y));
            x = Math.Abs(x);
            y = Math.Abs(y);
            // Reads the combo's selected item directly, so new clicks always appear in the current
            // format regardless of coordFormat.
            switch (cbxFormatEdit.SelectedItem)
            {
                case "小数格式":
                    txtLongtitude.Text = (symbleX * Math.Round(x, 9))+ "°";
                    txtLatitude.Text = (symbleY * Math.Round(y, 9)) + "°";
                    txtHeight.Text = Math.Round(h, 3).ToString();
                    break;
                case "度分秒格式":
                    // Example: x = 116.2525 gives fraction 0.2525 × 60 = 15.15 minutes, floor 15,
                    // then 0.15 × 60 = 9 seconds, shown as 116°15′9″.
                    double sx_m = (x - Math.Floor(x)) * 60;
                    double sy_m = (y - Math.Floor(y)) * 60;
                    double sx = (sx_m - Math.Floor(sx_m)) * 60;
                    double sy = (sy_m - Math.Floor(sy_m)) * 60;
                    txtLongtitude.Text = string.Format("{0}°{1}′{2}″", symbleX * Math.Floor(x), Math.Floor(sx_m), Math.Round(sx, 6));
                    txtLatitude.Text = string.Format("{0}°{1}′{2}″", symbleY * Math.Floor(y), Math.Floor(sy_m), Math.Round(sy, 6));
                    txtHeight.Text = Math.Round(h, 3).ToString();
                    break;
                case "度分格式":
                    // Example: y = 30.2583333 gives 0.2583333 × 60 ≈ 15.5 minutes, shown as
                    // 30°15.5′ with minutes rounded to 8 decimals.
                    double ssx = (x - Math.Floor(x)) * 60;
                    double ssy = (y - Math.Floor(y)) * 60;
                    txtLongtitude.Text = string.Format("{0}°{1}′", symbleX * Math.Floor(x), Math.Round(ssx, 8));
                    txtLatitude.Text = string.Format("{0}°{1}′", symbleY * Math.Floor(y), Math.Round(ssy, 8));
                    txtHeight.Text = Math.Round(h, 3).ToString();
                    break;
            }

            // The marker is added only after the boxes are filled, and the globe refresh makes it
            // visible at once.
            tempMemoryLayer.AddFeature(feature);
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
            #endregion
        }
        /// <summary>
        /// 复制经纬度坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyLatLongCoord_Click(object sender, EventArgs e)
        {
            // If any box is empty the clipboard is cleared instead of keeping whatever it held
            // before.
            if (string.IsNullOrEmpty(txtLongtitude.Text) || string.IsNullOrEmpty(txtLatitude.Text) || string.IsNullOrEmpty(txtHeight.Text))
            {
                Clipboard.Clear();
                return;
            }
            // Copies the texts as shown, so the clipboard follows the format currently chosen in
            // the combo.
            Clipboard.SetDataObject(string.Format("经度:{0}; 纬度:{1}; 高度:{2}", txtLongtitude.Text, txtLatitude.Text, txtHeight.Text));
        }
        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCoordinateQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Restores the cursor by passing zero size and an empty icon path.
            GarneVex.Instance.MainForm.GlobeControl.SetActionCursor(GSOGlobeControl.EnumCursorAction.Cross, 0, 0, "");
            MouseActionType.ActionType.ClearKeyAndAction();
            // The marker is removed before its layer is deleted; both checks allow closing before
            // any click or before Load finished.
            if(feature != null)
            {
                tempMemoryLayer.RemoveFeatureByID(feature.ID);
            }
            if(tempMemoryLayer != null)
            {
                GarneVex.Instance.MainForm.GlobeControl.DeleteTempLayer(tempMemoryLayer);
            }
        }
        /// <summary>
        /// 复制工程坐标/平面坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyPrjCoord_Click(object sender, EventArgs e)
        {
            // Same rule as the longitude and latitude copy: an empty projected box clears the
            // clipboard.
            if (string.IsNullOrEmpty(txtXCoord.Text) || string.IsNullOrEmpty(txtYCoord.Text) || string.IsNullOrEmpty(txtZCoord.Text))
            {
                Clipboard.Clear();
                return;
            }
            Clipboard.SetDataObject(string.Format("X:{0}; Y:{1}; Z:{2}", txtXCoord.Text, txtYCoord.Text, txtZCoord.Text));
        }
        /// <summary>
        /// 保存为标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveAsMarker_Click(object sender, EventArgs e)
        {
            #region 根据点击的坐标点添加一个标记
            // Does nothing until at least one point has been clicked.
            if (feature != null)
            {
                // Works on a clone, so the temp marker stays on the globe and can still be
                // replaced by the next click.
                GSOFeature newFeature = feature.Clone();
                newFeature.Name = "我的地标";
                newFeature.SetUserDefineTemplateInfo("点");

                (newFeature.Geometry as GSOGeoMarker).Text = "我的地标";
                // The target is the destination layer node; if its handle is not a LayerHandle
                // nothing is added, though the globe is still refreshed.
                LayerHandle layerHandle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;
                if (layerHandle != null)
                {
                    /***************针对要素夹的处理*************/
                    FeatureFolderHandle featureFolderHandle = GarneVex.Instance.MainForm.TreeView.FocusNode?.LayerHandle as FeatureFolderHandle;
                    // When the focused node is a feature folder, the code walks up from it until
                    // some node's parent is the destination layer node.
                    if (featureFolderHandle != null)
                    {
                        bool inFolder = false;
                        var t = GarneVex.Instance.MainForm.TreeView;
                        for (ITreeNode node = t.FocusNode; node.ParentTreeNode != null; node = node.ParentTreeNode)
                        {
                            if (node.ParentTreeNode.Equals(t.DestLayerNode))
                            {
                                inFolder = true;
                                break;
                            }
                        }

                        // The feature goes into the folder only if that walk reached the
                        // destination layer; a folder under another layer is ignored and the layer
                        // itself receives the feature.
                        if (inFolder) featureFolderHandle.AddFeature(newFeature);
                        else layerHandle.AddFeature(newFeature);
                    }
                    else
                    {
                        layerHandle.AddFeature(newFeature);
                    }
                    // The layer is saved in both the folder and the direct case.
                    layerHandle.SaveLayer();
                }
                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
            #endregion
        }
        /// <summary>
        /// 显示坐标系设置窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCoordSetting_Click(object sender, EventArgs e)
        {
            // Only one settings window exists at a time; a second click while it is open returns
            // without doing anything.
            if (formCoordinateSetting == null)
            {
                formCoordinateSetting = new Builder.FormCoordinateSetting();
            }
            else
            {
                return;
            }
            formCoordinateSetting.StartPosition = FormStartPosition.CenterScreen;
            // The current system is passed in only when one is set, leaving the window's own
            // default otherwise.
            if (coordinateEntity != null)
            {
                formCoordinateSetting.CurrentCoordinateEntity = coordinateEntity;
            }
            // All follow-up work, recomputing coordinates and re-registering the mouse action,
            // happens in FormCoordinateSetting_FormClosed.
            formCoordinateSetting.FormClosed += FormCoordinateSetting_FormClosed;
            formCoordinateSetting.HideUserCoordBtn = true;
            formCoordinateSetting.FrmShow(GarneVex.Instance.MainForm.GlobeControl, EnumLocation.Centre);
        }
        /// <summary>
        /// 坐标系设置窗体关闭函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Any result other than OK leaves coordinateEntity and the projected boxes untouched.
            if ((sender as Form).DialogResult == DialogResult.OK)
            {
                coordinateEntity = (sender as Builder.FormCoordinateSetting).CurrentCoordinateEntity;
                // A chosen system is discarded when the workspace has no projection, which then
                // clears the projected boxes below.
                if (GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.Project == null)
                {
                    coordinateEntity = null;
                }

                GSOPoint3d coordinate3D = new GSOPoint3d();
                // Recomputes X, Y and Z for the current marker with the new system; with no system
                // or no marker the boxes are emptied.
                if (coordinateEntity != null && feature != null)
                {
                    if (CoordTransformation.LatLong2Prj(coordinateEntity, feature.Geometry.GeoCenterPoint, out coordinate3D))
                    {
                        txtXCoord.Text = Math.Round(coordinate3D.X, 3).ToString();
                        txtYCoord.Text = Math.Round(coordinate3D.Y, 3).ToString();
                        txtZCoord.Text = Math.Round(coordinate3D.Z, 3).ToString();
                    }
                }
                else
                {
                    txtXCoord.Text = string.Empty;
                    txtYCoord.Text = string.Empty;
                    txtZCoord.Text = string.Empty;
                }
            }
            // If the settings window replaced the active mouse action, GetPointCoord is registered
            // again and the cross cursor restored, storing the new key.
            if (!(MouseActionType.ActionType.CurrentKey.Equals(currentKey)))
            {
                currentKey = MouseActionType.ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetPointCoord);
                string strFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Icon", "focuscross128.ico");
                GarneVex.Instance.MainForm.GlobeControl.SetActionCursor(GSOGlobeControl.EnumCursorAction.Cross, 64, 64, strFileName);
            }
            // Clearing the reference lets btnCoordSetting_Click open a new settings window.
            formCoordinateSetting = null;
        }
        /// <summary>
        /// 格式类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxFormatEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no coordinates shown there is nothing to convert, so only the new format is
            // recorded, falling back to the old one if the combo value is null.
            if (string.IsNullOrEmpty(txtLongtitude.Text) || string.IsNullOrEmpty(txtLatitude.Text))
            {
                coordFormat = cbxFormatEdit.EditValue?.ToString() ?? coordFormat;
                return;
            }
            else
            {
                try
                {
                    // Switches on the old format, the one the text is in now, and converts to the
                    // new combo value; coordFormat is updated only after a conversion succeeds.
                    switch (coordFormat)
                    {
                        case "小数格式":
                            //获取符号,用于在生成结果时添加正负号
                            double x = double.Parse(txtLongtitude.Text.Replace("°", ""));
                            double y = double.Parse(txtLatitude.Text.Replace("°", ""));
                            int symbleX = (int)(x / Math.Abs(x));
                            int symbleY = (int)(y / Math.Abs(y));

                            x = Math.Abs(x);
                            y = Math.Abs(y);

                            if (cbxFormatEdit.EditValue.Equals("度分秒格式"))
                            {
                                double sx_m = (x - Math.Floor(x)) * 60;
                                double sy_m = (y - Math.Floor(y)) * 60;
                                double sx = (sx_m - Math.Floor(sx_m)) * 60;
                                double sy = (sy_m - Math.Floor(sy_m)) * 60;
                                txtLongtitude.Text = string.Format("{0}°{1}′{2}″", symbleX * Math.Floor(x), Math.Floor(sx_m), Math.Round(sx, 6));
                                txtLatitude.Text = string.Format("{0}°{1}′{2}″", symbleY * Math.Floor(y), Math.Floor(sy_m), Math.Round(sy, 6));
                            }
                            else if (cbxFormatEdit.EditValue.Equals("度分格式"))
                            {
                                double sx = (x - Math.Floor(x)) * 60;
                                double sy = (y - Math.Floor(y)) * 60;
                                txtLongtitude.Text = string.Format("{0}°{1}′", symbleX * Math.Floor(x), Math.Round(sx, 8));
                                txtLatitude.Text = string.Format("{0}°{1}′", symbleY * Math.Floor(y), Math.Round(sy, 8));
                            }
                            break;
                        case "度分秒格式":
                            // Example: "-116°15′9″" splits to degrees -116, sign -1, absolute 116;
                            // removing "116°" and "-" leaves "15′9″", giving minutes 15 and
                            // seconds 9.
                            double sx_d = double.Parse(txtLongtitude.Text.Split('°')[0]);
                            double sy_d = double.Parse(txtLatitude.Text.Split('°')[0]);
                            int symbleX_d = (int)(sx_d / Math.Abs(sx_d));
                            int symbleY_d = (int)(sy_d / Math.Abs(sy_d));
                            sx_d = Math.Abs(sx_d);
                            sy_d = Math.Abs(sy_d);

                            double m_sx_d = double.Parse(txtLongtitude.Text.Replace(sx_d + "°", "").Replace("-", "").Split('′')[0]);
                            double s_sx_d = double.Parse(txtLongtitude.Text.Split('′')[1].Split('″')[0]);

                            double m_sy_d = double.Parse(txtLatitude.Text.Replace(sy_d + "°", "").Replace("-", "").Split('′')[0]);
                            double s_sy_d = double.Parse(txtLatitude.Text.Split('′')[1].Split('″')[0]);

                            if (cbxFormatEdit.EditValue.Equals("小数格式"))
                            {
                                // Continuing the example: 116 + (15 + 9/60) / 60 = 116.2525, times
                                // the sign gives -116.2525°.
                                txtLongtitude.Text = (symbleX_d * Math.Round(sx_d + (m_sx_d + s_sx_d / 60) / 60, 9)).ToString() + "°";
                                txtLatitude.Text = (symbleY_d * Math.Round(sy_d + (m_sy_d + s_sy_d / 60) / 60, 9)).ToString() + "°";
                            }
                            else if (cbxFormatEdit.EditValue.Equals("度分格式"))
                            {
                                // Folds seconds into fractional minutes: 15 + 9/60 = 15.15, shown
                                // as -116°15.15′.
                                txtLongtitude.Text = string.Format("{0}°{1}′", symbleX_d * sx_d, Math.Round(m_sx_d + s_sx_d / 60, 8));
                                txtLatitude.Text = string.Format("{0}°{1}′", symbleY_d * sy_d, Math.Round(m_sy_d + s_sy_d / 60, 8));
                            }
                            break;
                        case "度分格式":
                            // The degree-minute text is parsed the same way as the
                            // degree-minute-second text, but with no seconds part.
                            double sx_f = double.Parse(txtLongtitude.Text.Split('°')[0]);
                            double sy_f = double.Parse(txtLatitude.Text.Split('°')[0]);
                            int symbleX_f = (int)(sx_f / Math.Abs(sx_f));
                            int symbleY_f = (int)(sy_f / Math.Abs(sy_f));
                            sx_f = Math.Abs(sx_f);
                            sy_f = Math.Abs(sy_f);

                            double m_sx_f = double.Parse(txtLongtitude.Text.Replace(sx_f + "°", "").Replace("-", "").Split('′')[0]);
                            double s_sy_f = double.Parse(txtLatitude.Text.Replace(sy_f + "°", "").Replace("-", "").Split('′')[0]);

                            if (cbxFormatEdit.EditValue.Equals("小数格式"))
                            {
                                // Example: 30°15.5′ becomes 30 + 15.5/60 = 30.258333333° after
                                // rounding to 9 decimals.
                                txtLongtitude.Text = (symbleX_f * Math.Round(sx_f + m_sx_f / 60, 9)).ToString() + "°";
                                txtLatitude.Text = (symbleY_f * Math.Round(sy_f + s_sy_f / 60, 9)).ToString() + "°";
                            }
                            else if (cbxFormatEdit.EditValue.Equals("度分秒格式"))
                            {
                                // The fractional minutes become seconds: 15.5′ gives 15′ and 0.5 ×
                                // 60 = 30″.
                                double m_sx2_d = (m_sx_f - Math.Floor(m_sx_f)) * 60;
                                double m_sy2_d = (s_sy_f - Math.Floor(s_sy_f)) * 60;
                                txtLongtitude.Text = string.Format("{0}°{1}′{2}″", symbleX_f * sx_f, Math.Floor(m_sx_f), Math.Round(m_sx2_d, 6));
                                txtLatitude.Text = string.Format("{0}°{1}′{2}″", symbleY_f * sy_f, Math.Floor(s_sy_f), Math.Round(m_sy2_d, 6));
                            }
                            break;
                    }

                    // Reached only when parsing succeeded, so coordFormat always names the format
                    // of the text now shown.
                    coordFormat = cbxFormatEdit.EditValue.ToString();
                }
                catch (Exception ex)
                {
                    // On a parse failure the error is logged, the text keeps its old format and
                    // coordFormat is unchanged, so the displayed text and the combo can differ.
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            }
        }
    }
}
