/*
 * Lets the user enter a target point on the globe in one of three latitude/longitude formats
 * (decimal, degree-minute-second, degree-minute) or as projected engineering coordinates, and
 * either fly to it or save it as a landmark. The combo box and the two checkboxes choose which of
 * four input panels is moved into the group box. LongLatDMSTransfer reads the active panel into a
 * seven-value degree/minute/second array, and FillCoordInfo writes such an array into another
 * panel, so switching formats carries the typed values across. CreateFeature turns the current
 * input into a marker in a temporary layer that Load creates and FormClosing deletes. Edit
 * handlers wrap out-of-range angles and carry minutes or seconds of 60 or more into the next
 * larger unit.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System.Drawing;
using System.Reflection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DalnoLin.Core;
using GarneVex.CommonTools;
using DalnoLin.DataProcessingBuilder;
using System.IO;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FormCoordinateLocation : DalnoLin.Controls.FormBase.XtraFormBase
    {
        public FormCoordinateLocation()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Sizes the form for the screen scale, starts in decimal format, creates the temporary
        /// layer used by CreateFeature, and adds Delete-key handling to the degree and minute boxes
        /// alongside the designer's handlers.
        /// </summary>
        private void FormCoordinateQuery_Load(object sender, EventArgs e)
        {
            float scale = WinFormCommonHelper.GetComputerScreenScale();
            // The base size is multiplied by the screen scale, so a scale of 1.5 gives 469 by 510.
            this.Size= new Size((int)(313 * scale), (int)(340 * scale));

            cbxFormatEdit.EditValue = "小数";
            tempMemoryLayer = GarneVex.Instance.MainForm.GlobeControl.CreateTempLayer();
            // coordinateEntity stays null when the workspace has no projected coordinate info, and
            // CreateFeature then refuses engineering input until btnCoordSetting supplies one.
            if (GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.Project != null)
                coordinateEntity = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.toCoordinateEntity();

            txtDMLong.KeyDown += TxtDMLong_KeyDown;
            txtDMLat.KeyDown += TxtDMLong_KeyDown;
            txtDMSLat.KeyDown += TxtDMLong_KeyDown;
            txtDMSLatM.KeyDown += TxtDMLong_KeyDown;
            txtDMSLongM.KeyDown += TxtDMLong_KeyDown;
            txtDMSLong.KeyDown += TxtDMLong_KeyDown;
        }
        /// <summary>
        /// Marks the Delete key as handled on the DM and DMS degree and minute boxes only; the
        /// seconds and height boxes are not hooked.
        /// </summary>
        private void TxtDMLong_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Delete)
                e.Handled = true;
        }

        /// <summary>
        /// Takes the last marker out of the temporary layer and then removes the layer created in
        /// Load.
        /// </summary>
        private void FormCoordinateQuery_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (feature != null)
            {
                tempMemoryLayer.RemoveFeatureByID(feature.ID);
            }
            GarneVex.Instance.MainForm.GlobeControl.DeleteTempLayer(tempMemoryLayer);
        }


        /// <summary>
        /// Rebuilds the marker from the current input and, if one was made, renames it and adds the
        /// same feature object to the layer of the destination tree node, then saves that layer.
        /// </summary>
        private void btnSaveAsMarker_Click(object sender, EventArgs e)
        {
            CreateFeature();
            if (feature != null)
            {
                feature.Name = "我的地标";

                feature.Geometry.AltitudeMode = EnumAltitudeMode.AltitudeModeRelativeToGround;
                // When the destination node's handle is not a LayerHandle, nothing is saved, but
                // the marker still stays in the temporary layer.
                var handle = GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle as LayerHandle;
                if (handle != null)
                {
                    handle.AddFeature(feature);
                    handle.SaveLayer();
                }
                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
        }

        private void btnCoordSetting_Click(object sender, EventArgs e)
        {
            var frmCoordLocation = new Builder.FormCoordinateSetting();
            frmCoordLocation.StartPosition = FormStartPosition.CenterScreen;
            if (coordinateEntity != null)
            {
                frmCoordLocation.CurrentCoordinateEntity = coordinateEntity;
            }
            // The entity is replaced only when the dialog returns OK, so cancelling keeps the
            // previous system.
            if (frmCoordLocation.ShowDialog() == DialogResult.OK)
            {
                coordinateEntity = frmCoordLocation.CurrentCoordinateEntity;
            }
        }

        /// <summary>
        /// Writes a degree/minute/second set into the panel of the format now chosen in the combo
        /// box, showing that panel in the group box if it is hidden.
        /// </summary>
        private void FillCoordInfo(double longtitude,double longm,double longs, 
            double latitude, double latm,double lats,double height)
        {
            switch (cbxFormatEdit.EditValue.ToString())
            {
                case "小数":
                    if (!panelDecimalCtrl.Visible)
                    {
                        panelDecimalCtrl.Parent = grpLatLongtitude;
                        panelDecimalCtrl.Location = new Point(5, 26);
                        panelDecimalCtrl.Visible = true;
                    }
                    // For example 120°, 26′, 35.425361″ becomes 120 + (26 + 35.425361/60)/60 =
                    // 120.443173711.
                    txtDecimalLong.Text = Math.Round(longtitude + (longm + longs / 60.0) / 60.0, 9).ToString("f9");
                    txtDecimalLat.Text = Math.Round(latitude + (latm + lats / 60.0) / 60.0, 9).ToString("f9");
                    txtDecimalHeight.Text = height.ToString();
                    break;
                case "度分秒":
                    if (!panelPrjCoordCtrl.Visible)
                    {
                        panelDMSCtrl.Parent = grpLatLongtitude;
                        panelDMSCtrl.Location = new Point(5, 26);
                        panelDMSCtrl.Visible = true;
                    }
                    // Degrees and minutes are shown as whole numbers and seconds with six
                    // decimals.
                    txtDMSLong.Text =$"{Math.Floor(longtitude )}";
                    txtDMSLongM.Text = $"{Math.Floor(longm)}";
                    txtDMSLongS.Text = longs.ToString("f6");
                    txtDMSLat.Text = $"{Math.Floor(latitude)}";
                    txtDMSLatM.Text = $"{Math.Floor(latm)}";
                    txtDMSLatS.Text = lats.ToString("f6");
                    txtDMSHeight.Text = height.ToString();
                    break;
                case "度分":
                    if (!panelDMCtrl.Visible)
                    {
                        panelDMCtrl.Parent = grpLatLongtitude;
                        panelDMCtrl.Location = new Point(5, 26);
                        panelDMCtrl.Visible = true;
                    }
                    txtDMLong.Text = longtitude.ToString();
                    // Seconds fold into fractional minutes, so 26′ 35.425361″ shows as
                    // 26.59042268.
                    txtDMLongM.Text = (longm + longs / 60.0).ToString("f8");
                    txtDMLat.Text = $"{Math.Floor(latitude)}";
                    txtDMLatM.Text = (latm + lats / 60.0).ToString("f8");
                    txtDMHeight.Text = height.ToString();
                    break;
            }
        }

        /// <summary>
        /// Keeps the two checkboxes opposite, allows a format choice only in latitude/longitude
        /// mode, and shows the coordinate-system button only in engineering mode.
        /// </summary>
        private void chkUseLatLong_CheckedChanged(object sender, EventArgs e)
        {
            chkEngineerCoord.Checked = !chkUseLatLong.Checked;
            cbxFormatEdit.Enabled = chkUseLatLong.Checked;
            btnCoordSetting.Visible=!chkUseLatLong.Checked;
        }

        /// <summary>
        /// Reads the panel of the given format and returns { longitude degrees, minutes, seconds,
        /// latitude degrees, minutes, seconds, height }, or null for a format name not listed.
        /// Empty degree and height boxes count as 0.
        /// </summary>
        private double[] LongLatDMSTransfer(string format)
        {
            double[] coordInfoArray=null;
            double longtitude, longm, longs,latitude,  latm,  lats,  height;
            switch (format)
            {
                case "小数":
                     longtitude = string.IsNullOrEmpty(txtDecimalLong.Text) ? 0 : double.Parse(txtDecimalLong.Text);
                     latitude = string.IsNullOrEmpty(txtDecimalLat.Text) ? 0 : double.Parse(txtDecimalLat.Text);
                    // Decimal degrees are split with Math.Floor, so -10.5 gives -11° and 30′, and
                    // -11 + 30/60 brings back -10.5 when CreateFeature recombines them.
                    longm = (longtitude - Math.Floor(longtitude)) * 60;
                    longs = (longm - Math.Floor(longm)) * 60;
                    latm = (latitude - Math.Floor(latitude)) * 60;
                    lats = (latm - Math.Floor(latm)) * 60;
                    coordInfoArray = new double[] { Math.Floor(longtitude) ,Math.Floor(longm), longs,
                        Math.Floor(latitude), Math.Floor(latm), lats ,
                        string.IsNullOrEmpty(txtDecimalHeight.Text) ? 0 : double.Parse(txtDecimalHeight.Text) };
                    break;
                case "度分秒":
                     longtitude = string.IsNullOrEmpty(txtDMSLong.Text) ? 0 : double.Parse(txtDMSLong.Text);
                     // Minute and second boxes have no empty check, so empty text makes
                     // double.Parse throw a FormatException here.
                     longm = double.Parse(txtDMSLongM.Text);
                     longs = double.Parse(txtDMSLongS.Text);
                     latitude = string.IsNullOrEmpty(txtDMSLat.Text)? 0 : double.Parse(txtDMSLat.Text);
                     latm = double.Parse(txtDMSLatM.Text);
                     lats = double.Parse(txtDMSLatS.Text);
                    coordInfoArray = new double[] { longtitude, longm, longs,   latitude,latm,lats,
                        string.IsNullOrEmpty(txtDMSHeight.Text) ? 0 :double.Parse(txtDMSHeight.Text)   };
                    break;
                case "度分":
                    longtitude = string.IsNullOrEmpty(txtDMLong.Text)? 0 : double.Parse(txtDMLong.Text);
                    longm = double.Parse(txtDMLongM.Text);
                    // The fractional part of the minutes becomes seconds: 26.5′ gives 26′ and 30″.
                    longs = (longm - Math.Floor(longm)) * 60;
                    latitude = string.IsNullOrEmpty(txtDMLat.Text) ? 0 : double.Parse(txtDMLat.Text);
                    latm = double.Parse(txtDMLatM.Text);
                    lats = (latm - Math.Floor(latm)) * 60;
                    coordInfoArray = new double[] { longtitude,  Math.Floor(longm), longs, latitude, Math.Floor(latm), lats,
                        string.IsNullOrEmpty(txtDMHeight.Text) ? 0 : double.Parse(txtDMHeight.Text)  };
                    break;
            }
            return coordInfoArray;
        }

        /// <summary>
        /// Builds the marker from the current input and flies the globe to it; nothing happens if
        /// no marker was made.
        /// </summary>
        private void btnFlytoLoc_Click(object sender, EventArgs e)
        {
            CreateFeature();
            if (feature != null)
                GarneVex.Instance.MainForm.GlobeControl.Globe.FlyToFeature(feature);
        }

        /// <summary>
        /// Replaces the previous marker with a new one built from the input, stored in the feature
        /// field and added to the temporary layer. feature is left null when the input cannot be
        /// turned into a point.
        /// </summary>
        private void CreateFeature()
        {
            //将现有的要素移除
            if (feature != null)
            {
                tempMemoryLayer.RemoveFeatureByID(feature.ID);
            }
            //定义样式
            GSOMarkerStyle3D markerStyle = new GSOMarkerStyle3D();
            //设置图标路径
            markerStyle.IconPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Icon", "十字加号.png");
            //定义点要素
            GSOGeoMarker pData = new GSOGeoMarker();
            markerStyle.Align = EnumAlign.AlignBottom;
            // Engineering input needs a projected coordinate system, so the user is told to set
            // one and the method returns before adding anything to the layer.
            if (chkEngineerCoord.Checked && coordinateEntity == null)
            {
                XtraMessageBox.Show("使用工程坐标系时请设置坐标系！");
                feature = null;
                return;
            }
            if (chkEngineerCoord.Checked)
            {
                GSOPoint3d gs = new GSOPoint3d(double.Parse(txtCoordXEast.Text),
                   double.Parse(txtCoordYNorth.Text), double.Parse(txtCoordZ.Text));
                // Converts the projected X/Y/Z to longitude/latitude through coordinateEntity; if
                // the conversion fails, feature is set to null.
                if (CoordTransformation.Prj2LatLong(coordinateEntity, gs, out GSOPoint3d tpoint))
                {
                    //新建临时Feature
                    feature = new GSOFeature();
                    //设置几何图形
                    pData.Position = tpoint;
                    //设置几何图形样式
                    pData.Style = markerStyle;
                    pData.AltitudeMode = EnumAltitudeMode.AltitudeModeRelativeToGround;
                    feature.Geometry = pData;
                }
                else
                    feature = null;
            }
            else
            {
                var coordInfoArray = LongLatDMSTransfer(cbxFormatEdit.EditValue.ToString());
                if (coordInfoArray != null)
                {
                    //新建临时Feature
                    feature = new GSOFeature();
                    GSOPoint3d point3D = new GSOPoint3d();
                    // Each axis is rebuilt as degrees + (minutes + seconds/60)/60, the inverse of
                    // the split in LongLatDMSTransfer.
                    point3D.X = coordInfoArray[0] + (coordInfoArray[1] + coordInfoArray[2] / 60.0) / 60.0;
                    point3D.Y = coordInfoArray[3] + (coordInfoArray[4] + coordInfoArray[5] / 60.0) / 60.0;
                    point3D.Z = coordInfoArray[6];
                    //设置几何图形
                    pData.Position = point3D;
                    //设置几何图形样式
                    pData.Style = markerStyle;
                    pData.AltitudeMode = EnumAltitudeMode.AltitudeModeRelativeToGround;
                    feature.Geometry = pData;
                }
                else
                    feature = null;
            }


            tempMemoryLayer.AddFeature(feature);
        }

        /// <summary>
        /// Marks Ctrl+V as handled on every input box.
        /// </summary>
        private void txtLong_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyValue == (int)Keys.V)
                    e.Handled = true;
            }
        }

        /// <summary>
        /// Engineering mode hides the three latitude/longitude panels and shows the projected
        /// panel. Leaving it shows the panel for the current combo format again.
        /// </summary>
        private void chkEngineerCoord_CheckedChanged(object sender, EventArgs e)
        {
            chkUseLatLong.Checked = !chkEngineerCoord.Checked;
            if (chkEngineerCoord.Checked)
            {
                panelDMSCtrl.Visible = false;
                panelDMCtrl.Visible = false;
                panelDecimalCtrl.Visible = false;
                // The panels are laid out beside the form's visible area, so each one is moved
                // into the group box at (5, 26) when it is shown.
                panelPrjCoordCtrl.Parent = grpLatLongtitude;
                panelPrjCoordCtrl.Location = new Point(5, 26);
                panelPrjCoordCtrl.Visible = true;
            }
            else
            {
                switch (cbxFormatEdit.EditValue)
                {
                    case "小数":
                        panelDMSCtrl.Visible = false;
                        panelDMCtrl.Visible = false;
                        panelPrjCoordCtrl.Visible = false;
                        panelDecimalCtrl.Parent = grpLatLongtitude;
                        panelDecimalCtrl.Location = new Point(5, 26);
                        panelDecimalCtrl.Visible = true;
                        break;
                    case "度分秒":
                        panelDecimalCtrl.Visible = false;
                        panelDMCtrl.Visible = false;
                        panelPrjCoordCtrl.Visible = false;
                        panelDMSCtrl.Parent = grpLatLongtitude;
                        panelDMSCtrl.Location = new Point(5, 26);
                        panelDMSCtrl.Visible = true;
                        break;
                    case "度分":
                        panelDMSCtrl.Visible = false;
                        panelDecimalCtrl.Visible = false;
                        panelPrjCoordCtrl.Visible = false;
                        panelDMCtrl.Parent = grpLatLongtitude;
                        panelDMCtrl.Location = new Point(5, 26);
                        panelDMCtrl.Visible = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Wraps a typed longitude beyond ±180 back into range, and a latitude beyond ±85 by
        /// subtracting whole turns of 180, using the box name to tell the two apart. Writing the
        /// new value raises this handler again, and that second pass finds the value in range.
        /// </summary>
        private void txtLong_EditValueChanged(object sender, EventArgs e)
        {
            // The sign comes from the text, so the correction is subtracted from positive values
            // and added to negative ones.
            int tempInt = (sender as UnShortTextEdit).Text.Contains("-")? -1 : 1;

            // Nothing is done while the text is not a number, for example when it is empty or just "-".
            if (!double.TryParse((sender as UnShortTextEdit).Text, out double tempValue))
                return;
            if ((sender as UnShortTextEdit).Name.Contains("Long"))
            {
                if (Math.Abs(tempValue) > 180)
                {
                    // For 190 the quotient is 1, which is odd, so x = 1 and the result is 190 -
                    // 360 = -170. For 400 the quotient is 2, so x = 1 and the result is 40. For
                    // -190 the result is 170.
                    int x = (int)(Math.Abs(tempValue) / 180) % 2 == 0 ? (int)(Math.Abs(tempValue) / 180) / 2 : (int)(Math.Abs(tempValue) / 180) / 2 + 1;
                    (sender as UnShortTextEdit).Text = (tempValue - tempInt * x * 360).ToString("f9");
                }
            }
            else if((sender as UnShortTextEdit).Name.Contains("Lat"))
            {
                if (Math.Abs(tempValue) > 85)
                {
                    // For 100 the quotient is 1, so x = 1 and the value becomes -80. For 200 the
                    // quotient is 2, so x = 1 and the value becomes 20.
                    int x = (int)(Math.Abs(tempValue) / 90) % 2 == 0 ? (int)(Math.Abs(tempValue) / 90) / 2 : (int)(Math.Abs(tempValue) / 90) / 2 + 1;
                    // Between 85 and 90 the quotient is 0, so the value is held at ±85.
                    if (x == 0)
                    {
                        (sender as UnShortTextEdit).EditValue = (tempInt * 85).ToString("f9");
                        return;
                    }
                    (sender as UnShortTextEdit).EditValue = (tempValue - tempInt * x * 180).ToString("f9");
                }
            }
        }
        /// <summary>
        /// Shows only the panel for the newly chosen format, then moves the values typed in the old
        /// format into it.
        /// </summary>
        private void cbxFormatEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            panelDecimalCtrl.Visible = false;
            panelDMCtrl.Visible = false;
            panelDMSCtrl.Visible = false;
            panelPrjCoordCtrl.Visible = false;
            switch (cbxFormatEdit.EditValue)
            {
                case "小数":
                        panelDecimalCtrl.Parent = grpLatLongtitude;
                        panelDecimalCtrl.Location = new Point(5, 26);
                        panelDecimalCtrl.Visible = true;
                        break;
                case "度分秒":
                        panelDMSCtrl.Parent = grpLatLongtitude;
                        panelDMSCtrl.Location = new Point(5, 26);
                        panelDMSCtrl.Visible = true;
                        break;
                case "度分":
                        panelDMCtrl.Parent = grpLatLongtitude;
                        panelDMCtrl.Location = new Point(5, 26);
                        panelDMCtrl.Visible = true;
                        break;
            }

            // coordFormat still holds the previous format here, so the old panel is read before
            // its values are written into the new panel.
            var coordInfoArray = LongLatDMSTransfer(coordFormat);
            if (coordInfoArray != null)
            {
                double longtitude = coordInfoArray[0] 
                ,longm = coordInfoArray[1] 
                , longs = coordInfoArray[2]
                ,latitude = coordInfoArray[3]
                , latm = coordInfoArray[4]
                ,lats = coordInfoArray[5]
                , height = coordInfoArray[6];
                FillCoordInfo(longtitude, longm, longs, latitude, latm, lats, height);
                // Updated only after a successful fill, so the next switch reads from the panel
                // now on screen.
                coordFormat = cbxFormatEdit.EditValue.ToString();
            }
        }

        /// <summary>
        /// Minutes of 60 or more are carried into degrees: 75.5′ becomes 15.5′ and the degree box
        /// goes up by 1. A degree value with "-" goes down by 1 instead.
        /// </summary>
        private void txtDMLongM_Validating(object sender, CancelEventArgs e)
        {
            var text = (sender as UnShortTextEdit).Text;
            double minutes = double.Parse(text);
            if (minutes >= 60)
            {
                int p = (int)minutes / 60;
                (sender as UnShortTextEdit).Text = (minutes - p * 60).ToString();
                // Dropping the last letter of the box name gives its degree box, so txtDMLongM
                // maps to txtDMLong and txtDMSLatM to txtDMSLat. The search also looks inside the
                // panels.
                Control tCnl = this.Controls.Find((sender as UnShortTextEdit).Name.Remove((sender as UnShortTextEdit).Name.Length - 1 ), true)[0];
                if (tCnl.Text.Contains("-"))
                {
                    p = -p;
                }
                tCnl.Text = (double.Parse(tCnl.Text) + p).ToString();
            }
        }

        /// <summary>
        /// Seconds of 60 or more are carried into the minutes box of the same axis: 130″ becomes
        /// 10″ and 2 more minutes.
        /// </summary>
        private void txtDMSLongS_Validating(object sender, CancelEventArgs e)
        {
            var text = (sender as UnShortTextEdit).Text;
            double seconds = double.Parse(text);
            if (seconds >= 60)
            {
                int p = (int)seconds / 60;
                (sender as UnShortTextEdit).Text = (seconds - p * 60).ToString();
                // The name is mapped by swapping the last letter for M, so txtDMSLongS maps to
                // txtDMSLongM.
                Control tCnl = this.Controls.Find((sender as UnShortTextEdit).Name.Remove((sender as UnShortTextEdit).Name.Length - 1) + "M", true)[0];
                tCnl.Text = (double.Parse(tCnl.Text) + p).ToString();
            }
        }

        /// <summary>
        /// Caps the height and Z boxes that use this handler at 99999999.999; lower values,
        /// including negative ones, are left as typed.
        /// </summary>
        private void txtCoordZ_Validating(object sender, CancelEventArgs e)
        {
            if (double.Parse((sender as UnShortTextEdit).Text) > 99999999.999)
            {
                (sender as UnShortTextEdit).Text = 99999999.999.ToString();
            }
        }
    }
}
