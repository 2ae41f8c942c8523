/*
 * Edits a Gauss-Kruger or UTM projected coordinate system and keeps the result in
 * _currentCoordinateEntity. The edits cascade: choosing a projection type fills the datum list,
 * choosing a datum fills the coordinate-system list, and choosing a coordinate system copies its
 * catalog parameters into the entity and the text boxes. Typing a meridian, elevation or false
 * offset writes that value into the entity and resets the coordinate-system choice to null, which
 * marks the entity as custom. Three flags decide which of these cascading events may act.
 * InitControls loads state from an EPSG code, a prj path, WKT text or an entity, and a globe pick
 * can recommend a zone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools.Coordinate;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.BasePlugins.UserControl;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.BasePlugin.UserControl
{
    public partial class Control_CoordinatePrjInfo : XtraUserControl
    {
        /// <summary>
        /// Returns the backing field itself, so callers and the edit handlers share one instance.
        /// </summary>
        public CoordinateEntity CurrentCoordinateEntity { get => _currentCoordinateEntity; }
        /// <summary>
        /// Raised only from picEditUsePrjCoord_Click, with the workspace's entity as sender and
        /// empty args. The control does not apply that entity itself; subscribers do any
        /// reinitialisation.
        /// </summary>
        public event EventHandler ReInitControl;

        /// <summary>
        /// Converts the entity again on every read. Null when the entity is null.
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo
        {
            get
            {
                return CurrentCoordinateEntity?.toCoordinateInfo();
            }
        }

        /// <summary>
        /// The edited state. Catalog selections copy into it, and manual text edits overwrite
        /// single fields of it.
        /// </summary>
        private CoordinateEntity _currentCoordinateEntity = new CoordinateEntity();
        /// <summary>
        /// Holds the key returned by ActionType.AddAction for a pending recommend pick, so that a
        /// projection-type change can cancel that pick.
        /// </summary>
        private string pickRecommendPntKey = "";
        /// <summary>
        /// While true, a datum change auto-selects the first coordinate system of that datum.
        /// InitControls sets it to false so the entity it is loading is not replaced by that first
        /// entry.
        /// </summary>
        private bool isInitNull = true;//标记控件初始化为null值，下拉坐标系会加载第一个坐标系
        /// <summary>
        /// While false, coordinate-system lookup changes are ignored. The prj import relies on this
        /// so catalog parameters do not overwrite the decoded ones.
        /// </summary>
        private bool isChangeValue = true;//标记是否响应坐标系下拉框的修改，导入prj文件时设为false
        /// <summary>
        /// Set while code fills the text boxes, so those writes are not treated as manual edits
        /// that reset the coordinate-system choice.
        /// </summary>
        private bool isIgnoreTextValueChanged = false;//是否忽略textEdit值修改后事件

        public Control_CoordinatePrjInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load handler. Picking Gauss raises the projection-type handler, which fills the datum
        /// list and so starts the cascade.
        /// </summary>
        private void Control_CoordinateSystemEntity_Load(object sender, EventArgs e)
        {
            // Recreates the entity if it was cleared before the control loaded.
            if ( _currentCoordinateEntity == null)
            {
                _currentCoordinateEntity = new CoordinateEntity();
            }

            //默认选择高斯投影
            radioGroupProjectType.SelectedIndex = 0;

            lookUpEditCoordinateSystem.Properties.ShowHeader = false;
            // The "use configured coordinate system" button is shown only when the workspace
            // already has coordinate info with a non-null Project.
            picEditUsePrjCoord.Visible = false;
            if (GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo != null)
            {
                if (GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo.Project != null)
                {
                    picEditUsePrjCoord.Visible = true;
                }
            }
         }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="prjFile"></param>
        /// <param name="epsg"></param>
        public void InitControls(string prjFile, int epsg = -1)
        {
            // epsg 和 prjFile 只能二选一

            // 仅使用epsg
            if (string.IsNullOrWhiteSpace(prjFile))
            {
                // The lookup is limited to type 0 catalog entries. With the default epsg of -1, or
                // with no match, coordInfo is null and the overload below resets the control to
                // Gauss defaults.
                CoordinateEntity coordInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == epsg);
                InitControls(coordInfo);
                return;
            } 

            // 使用prjFile
            // prj 文件可能是文件路径名，也可能是 wkt 的字符串，分类处理
            string wktStr = prjFile;
            // An existing path is read with the system default encoding; any other string is
            // passed on as WKT text.
            if (File.Exists(prjFile))
            { // 文件不存在，则认为是wkt的字符串
                wktStr = File.ReadAllText(prjFile, Encoding.Default);
            }
            // A null result from decoding also takes the reset path. Unlike the prj button, this
            // path keeps isChangeValue true, so a catalog match on en_name copies the catalog
            // parameters before the text boxes are rewritten from coordInfo.
            CoordinateEntity coordInfo1 = CoordinateHelper.decodeWKTstr(wktStr);
            InitControls(coordInfo1);

        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="coordInfo"></param>
        /// <param name="hideButton"></param>
        public void InitControls(CoordinateEntity coordInfo, bool hideButton = false)
        {
            // Moving to index 1 and then back to 0 makes SelectedIndexChanged fire even when Gauss
            // was already selected. The boxes are then cleared and the Gauss datum list reloaded.
            if (coordInfo == null)
            {
                radioGroupProjectType.SelectedIndex = 1;
                radioGroupProjectType.SelectedIndex = 0;
            }
            else
            {
                // Stops the datum cascade below from auto-selecting the first coordinate system
                // over the one being loaded.
                isInitNull = false;
                if(hideButton)
                {
                    picEditUsePrjCoord.Visible = false;
                }
                if(_currentCoordinateEntity == null)
                {
                    _currentCoordinateEntity = new CoordinateEntity();
                }
                // Copies the incoming values into the control's own entity.
                coordInfo.CopyTo(ref _currentCoordinateEntity);
                // UTM is chosen only when projection_real contains "UTM"; anything else, including
                // null, selects Gauss. The projection-type handler then clears the boxes and
                // resets the datum list.
                radioGroupProjectType.SelectedIndex = (coordInfo.projection_real != null && coordInfo.projection_real.Contains("UTM")) ? 1 : 0;
                // Fills a missing datum name from the catalog entry with the same en_name. The
                // name stays null when there is no such entry.
                if (coordInfo.datum_cn_name == null)
                {
                    var matched = CoordinateHelper.coordinates.Find(item => item.type == 0 && item.en_name == coordInfo.en_name);
                    coordInfo.datum_cn_name = matched?.datum_cn_name;
                }
                // Setting null first makes EditValueChanged fire even when the same datum is
                // already selected, so the coordinate-system list is rebuilt for it.
                lookUpEditDatum.EditValue = null;
                lookUpEditDatum.EditValue = coordInfo.datum_cn_name;
                // The coordinate system is selected only when the catalog has a type 0 entry with
                // this en_name. Otherwise it stays null, meaning custom.
                lookUpEditCoordinateSystem.EditValue = null;
                if(CoordinateHelper.coordinates.Find(item=>item.type == 0 && item.en_name == coordInfo.en_name) != null)
                {
                    lookUpEditCoordinateSystem.EditValue = coordInfo.en_name;
                }

                // These two writes are not guarded. Their handlers run and change the entity and
                // the selection only when the text differs from what the entity already holds.
                textEditCentralMeridian.Text = coordInfo.meridian.ToString();
                textEditDeltZ.Text = coordInfo.datum_vertical_altitude.ToString();
                // The guard keeps each degree, minute and second write from recomputing the
                // meridian from half-filled boxes.
                isIgnoreTextValueChanged = true;
                setDuFenMiao(coordInfo.meridian);
                isIgnoreTextValueChanged = false;
                textEditFalseEast.Text = coordInfo.false_east.ToString();
                textEditFalseNorth.Text = coordInfo.false_north.ToString();
                // Restores auto-selection for later, user-driven datum changes.
                isInitNull = true;
            }

        }

        #region 外部输入坐标系控件事件
        /// <summary>
        /// EPSG导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditImportEpsg_MouseClick(object sender, MouseEventArgs e)
        {
            // The dialog reports -1 when it has no code. Only type 0 catalog entries are accepted,
            // and any other code gets a warning.
            FrmInputEpsg frm = new FrmInputEpsg();
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (frm.epsg == -1) return;

                CoordinateEntity coordInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == frm.epsg);
                if (coordInfo == null)
                {
                    XtraMessageBox.Show("该坐标系非高斯投影或者UTM投影, 请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                InitControls(coordInfo);

            }

        }

        /// <summary>
        /// prj文件导入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditImportPrj_MouseClick(object sender, MouseEventArgs e)
        {
            // Reads the chosen prj file as WKT with the system default encoding. A null decode
            // result gets the same warning as an unknown EPSG code.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "投影文件(*.prj)|*.prj";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string wktStr = File.ReadAllText(openFileDialog.FileName, Encoding.Default);
                CoordinateEntity coordInfo = CoordinateHelper.decodeWKTstr(wktStr);
                if (coordInfo == null)
                {
                    XtraMessageBox.Show("该坐标系非高斯投影或者UTM投影, 请重新选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Turned off only for the load, so that selecting a matching catalog name keeps
                // the decoded parameters instead of copying the catalog's.
                isChangeValue = false;
                InitControls(coordInfo);
                isChangeValue = true;
            }
        }
        #endregion

        #region COntrol

        /// <summary>
        /// 投影类型转换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioGroupProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //清空目标坐标系信息 方便触发事件  
            textEditCentralMeridian.Text = "";
            // Clearing the boxes runs their handlers, but empty text fails to parse, so the entity
            // is left as it is.
            textEditCenterLonDu.Text = "";
            textEditCenterLonFen.Text = "";
            textEditCenterLonMiao.Text = "";
            textEditDeltZ.Text = "";
            textEditFalseEast.Text = "";
            textEditFalseNorth.Text = "";
            // A -1 value is looked up by en_name. When nothing matches, the coordinate-system
            // handler resets it to null and marks the entity custom.
            lookUpEditCoordinateSystem.EditValue = -1;
            // No projection type is selected, so the lists are left unchanged.
            if (radioGroupProjectType.SelectedIndex == -1) return;
            var isGauss = radioGroupProjectType.SelectedIndex == 0;

            // Cancels a pending recommend pick, but only if it is still the current mouse action.
            if (pickRecommendPntKey.Equals(ActionType.CurrentKey))
                ActionType.ClearKeyAndAction();

            var datumGauss = CoordinateHelper.getDatumCnNameDistinct("Gauss-Kruger");
            var datumUTM = CoordinateHelper.getDatumCnNameDistinct("UTM");

            // Setting the default datum raises the datum handler, which fills the
            // coordinate-system list. An empty list gives a null datum, and that handler stops
            // after clearing.
            lookUpEditDatum.Properties.DataSource = isGauss ? datumGauss : datumUTM;//椭球参数下拉列表数据源
            lookUpEditDatum.EditValue = isGauss ? datumGauss.FirstOrDefault() : datumUTM.FirstOrDefault();//椭球参数默认初始化值

            // A pick is matched only against whole 3-degree meridians, so it is offered for Gauss
            // only.
            picEditRecommend.Enabled = isGauss;//只有高斯投影可以推荐
        }

        /// <summary>
        /// 椭球参数下拉框修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lookUpEditDatum_EditValueChanged(object sender, EventArgs e)
        {
            //编辑投影坐标系，清空目标坐标系信息 方便触发事件 
            textEditCentralMeridian.Text = "";
            textEditCenterLonDu.Text = "";
            textEditCenterLonFen.Text = "";
            textEditCenterLonMiao.Text = "";
            textEditDeltZ.Text = "";
            textEditFalseEast.Text = "";
            textEditFalseNorth.Text = "";
            lookUpEditCoordinateSystem.EditValue = -1;
            // A null or blank datum leaves the coordinate-system list as it was.
            if (lookUpEditDatum.EditValue == null) return;
            string cnName = lookUpEditDatum.EditValue.ToString();
            if (string.IsNullOrWhiteSpace(cnName)) return;
            
            
            // Records the datum on the entity even if no coordinate system is chosen afterwards.
            if (_currentCoordinateEntity != null) _currentCoordinateEntity.datum_cn_name = cnName;

            // Lists the type 0 catalog entries that use this datum name, compared exactly.
            var lookupDatumSystem = CoordinateHelper.coordinates.Where(item => item.type == 0 && cnName.Equals(item.datum_cn_name)).ToList();
            if (lookupDatumSystem != null)
            {
                lookUpEditCoordinateSystem.Properties.DataSource = lookupDatumSystem;//坐标系下拉列表数据源

                // Shows the Chinese name and stores en_name, which the coordinate-system handler
                // looks up. The list has one column.
                lookUpEditCoordinateSystem.Properties.DisplayMember = "cn_name";
                lookUpEditCoordinateSystem.Properties.ValueMember = "en_name";
                lookUpEditCoordinateSystem.Properties.Columns.Clear();
                lookUpEditCoordinateSystem.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("cn_name"));

                // Auto-selects the first entry only outside InitControls.
                if (lookupDatumSystem.Count > 0 && isInitNull) lookUpEditCoordinateSystem.EditValue = lookupDatumSystem[0].en_name;
            }
        }

        /// <summary>
        /// 坐标系下拉框修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lookUpEditCoordinateSystem_EditValueChanged(object sender, EventArgs e)
        {
            // Ignored during prj import.
            if (!isChangeValue) return;
            if(lookUpEditCoordinateSystem.EditValue == null)
            {
                // A null selection is how manual edits mark the entity as custom.
                if (_currentCoordinateEntity != null) _currentCoordinateEntity.cn_name = "自定义";
            }
            else
            {
                // Matches en_name across the whole catalog, with no type filter.
                var coordInfo = CoordinateHelper.coordinates.FirstOrDefault(item => lookUpEditCoordinateSystem.EditValue.ToString().Equals(item.en_name));
                if (coordInfo == null)
                {
                    // An unknown value, such as the -1 set by the reset handlers, becomes null.
                    // That raises this handler again and takes the custom branch.
                    lookUpEditCoordinateSystem.EditValue = null;
                    return;
                }
                //设置当前信息
                if (_currentCoordinateEntity != null)
                {
                    // Replaces the entity's parameters with the catalog entry's.
                    _currentCoordinateEntity.CopyCoordinateInfo(coordInfo);
                }

                // The guard stops these writes from clearing the selection that was just made.
                isIgnoreTextValueChanged = true;
                textEditCentralMeridian.Text = coordInfo.meridian.ToString();
                setDuFenMiao(coordInfo.meridian);
                textEditDeltZ.Text = coordInfo.datum_vertical_altitude.ToString();
                textEditFalseEast.Text = coordInfo.false_east.ToString();
                textEditFalseNorth.Text = coordInfo.false_north.ToString();
                isIgnoreTextValueChanged = false;
            }
        }

        /// <summary>
        /// 中央子午度数(小数点形式)修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCentralMeridian_EditValueChanged(object sender, EventArgs e)
        {
            // Ignored while code fills the boxes.
            if (isIgnoreTextValueChanged) return;
            //如果手动修改中央子午线，就清除控件赋值
            if (_currentCoordinateEntity == null || textEditCentralMeridian.EditValue == null) return;
            if (double.TryParse(textEditCentralMeridian.EditValue.ToString(), out double val))
            {
                // Clamping rewrites the text, which re-raises this handler with the clamped value;
                // that nested call stores it.
                if (val > 180)
                {
                    textEditCentralMeridian.Text = "180";
                    return;
                }
                if (val < -180)
                {
                    textEditCentralMeridian.Text = "-180";
                    return;
                }
                // Equal values return early. For example, with the entity at 117, typing 117 keeps
                // the selected coordinate system, while typing 114 stores 114 and resets the
                // selection to custom.
                if (val.Equals(_currentCoordinateEntity.meridian)) return;
                _currentCoordinateEntity.meridian = val;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }

        /// <summary>
        /// Returns 0 when any of the three boxes fails to parse. For example, an empty minutes box
        /// gives 0 whatever the other boxes hold.
        /// </summary>
        private double getMeridian()
        {
            double meridian = 0;
            if (double.TryParse(textEditCenterLonDu.EditValue.ToString(), out double du) &&
                                   double.TryParse(textEditCenterLonFen.EditValue.ToString(), out double fen) &&
                                   double.TryParse(textEditCenterLonMiao.EditValue.ToString(), out double miao))
            {
                meridian = DuFenMiaoHelper.ConvertDMSToDecimal(du, fen, miao);
            }
            return meridian;
        }
        /// <summary>
        /// Seconds are written with two decimals. Every caller sets isIgnoreTextValueChanged around
        /// this, or each box's handler would recompute the meridian from partly updated boxes.
        /// </summary>
        private void setDuFenMiao(double meridian)
        {
            DuFenMiaoHelper.ConvertDecimaltoDMS(meridian, out int du, out int fen, out double miao);
            textEditCenterLonDu.Text = du.ToString();
            textEditCenterLonFen.Text = fen.ToString();
            textEditCenterLonMiao.Text = miao.ToString("0.00");
        }

        /// <summary>
        /// 中央子午度数(度分秒形式)改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 度修改事件
        private void textEditCenterLonDu_EditValueChanged(object sender, EventArgs e)
        {
            // The clamp rewrites the text, which raises this handler again. The current call then
            // goes on and reads all three boxes through getMeridian.
            if (isIgnoreTextValueChanged) return;
            if (_currentCoordinateEntity == null || textEditCenterLonDu.EditValue == null) return;
            if (double.TryParse(textEditCenterLonDu.EditValue.ToString(), out double du))
            {
                if (du > 180)
                    textEditCenterLonDu.Text = "180";
                if (du < -180)
                    textEditCenterLonDu.Text = "-180";
                var meridian= getMeridian();
                if (meridian.Equals(_currentCoordinateEntity.meridian)) return;
                _currentCoordinateEntity.meridian = meridian;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }

        /// <summary>
        /// 分修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCenterLonFen_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged) return;
            if (_currentCoordinateEntity == null || textEditCenterLonFen.EditValue == null) return;
            if (double.TryParse(textEditCenterLonFen.EditValue.ToString(), out double fen))
            {
                // Minutes are held to the 0 to 60 range in the same way that degrees are held to
                // ±180.
                if (fen > 60)
                    textEditCenterLonFen.Text = "60";
                if (fen < 0)
                    textEditCenterLonFen.Text = "0";
                var meridian = getMeridian();
                if (meridian.Equals(_currentCoordinateEntity.meridian)) return;
                _currentCoordinateEntity.meridian = meridian;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }

        /// <summary>
        /// 秒修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditCenterLonMiao_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged) return;
            if (_currentCoordinateEntity == null || textEditCenterLonMiao.EditValue == null) return;
            if (double.TryParse(textEditCenterLonMiao.EditValue.ToString(), out double miao))
            {
                // Seconds are held to 0 to 60, like minutes.
                if (miao > 60)
                    textEditCenterLonMiao.Text = "60";
                if (miao < 0)
                    textEditCenterLonMiao.Text = "0";
                var meridian = getMeridian();
                if (meridian.Equals(_currentCoordinateEntity.meridian)) return;
                _currentCoordinateEntity.meridian = meridian;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }

        /// <summary>
        /// 中央子午线度数形式转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureEditCenterLonChangeFormat_Click(object sender, EventArgs e)
        {
            // The guard makes switching formats only a change of display; it does not touch the
            // entity or the selection.
            isIgnoreTextValueChanged = true;
            if (panelControlDu.Visible)
            {
                panelControlDu.Visible = false;
                panelControlDuFenMiao.Visible = true;
                // Going to degrees, minutes and seconds, the values are derived from the decimal
                // text, and an unparsable text leaves the boxes as they were.
                if (double.TryParse(textEditCentralMeridian.EditValue.ToString(), out double val))
                {
                    setDuFenMiao(val);
                }
            }
            else
            {
                panelControlDu.Visible = true;
                panelControlDuFenMiao.Visible = false;
                // Going back to decimal degrees, getMeridian returns 0 when any of the three boxes
                // is empty or unparsable.
                var val = getMeridian();
                textEditCentralMeridian.EditValue = val;
            }
            isIgnoreTextValueChanged = false;
        }

        /// <summary>
        /// 投影面高程修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditDeltZ_EditValueChanged(object sender, EventArgs e)
        {
            // Stores the projection-plane elevation. A changed value resets the choice to custom.
            if (isIgnoreTextValueChanged) return;
            if (_currentCoordinateEntity == null || textEditDeltZ.EditValue == null) return;
            if (double.TryParse(textEditDeltZ.EditValue.ToString(), out double value))
            {
                if (value.Equals(_currentCoordinateEntity.datum_vertical_altitude)) return;
                _currentCoordinateEntity.datum_vertical_altitude = value;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }

        /// <summary>
        /// 当值达到10000000000m时,直接丢弃
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditFalseEast_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Shared by the false-east and false-north boxes. A new value that parses to
            // 10000000000 or more is rejected before it is applied, and unparsable text passes
            // through.
            if (double.TryParse(e.NewValue?.ToString(), out double value))
            {
                if (value >= 10000000000)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 假东修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditFalseEast_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged) return;
            if (_currentCoordinateEntity == null) return;
            // This reads Text rather than EditValue, so the masked text is what gets parsed.
            if (double.TryParse(textEditFalseEast.Text, out double val))
            {
                // The value is restored from the entity under the guard, so the restore is not
                // treated as an edit.
                if (val >= 10000000000)
                {
                    isIgnoreTextValueChanged = true;
                    textEditFalseEast.Text = _currentCoordinateEntity.false_east.ToString();
                    isIgnoreTextValueChanged = false;
                    return;
                }
                if (val.Equals(_currentCoordinateEntity.false_east)) return;
                _currentCoordinateEntity.false_east = val;
                lookUpEditCoordinateSystem.EditValue = null;

            }
        }

        /// <summary>
        /// 假北修改事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textEditFalseNorth_EditValueChanged(object sender, EventArgs e)
        {
            if (isIgnoreTextValueChanged) return;
            if (_currentCoordinateEntity == null) return;
            if (double.TryParse(textEditFalseNorth.Text, out double val))
            {
                // The restore here is not guarded. The handler runs again with the entity's own
                // value and returns at the equality check.
                if (val >= 10000000000)
                {
                    textEditFalseNorth.Text = _currentCoordinateEntity.false_north.ToString();
                    return;
                }
                if (val.Equals(_currentCoordinateEntity.false_north)) return;
                _currentCoordinateEntity.false_north = val;
                lookUpEditCoordinateSystem.EditValue = null;
            }
        }


        #endregion

        #region API
        /// <summary>
        /// Toggles editing of the inputs and the two import buttons. The recommend, use-workspace
        /// and format-toggle buttons are left as they are.
        /// </summary>
        public void readOnly(bool isReadOnly)
        {
            radioGroupProjectType.ReadOnly = isReadOnly;
            pictureEditImportEpsg.Enabled = !isReadOnly;
            pictureEditImportPrj.Enabled = !isReadOnly;
            lookUpEditDatum.Properties.ReadOnly = isReadOnly;
            lookUpEditCoordinateSystem.Properties.ReadOnly = isReadOnly;
            textEditFalseEast.ReadOnly = isReadOnly;
            textEditFalseNorth.ReadOnly = isReadOnly;
            textEditCentralMeridian.ReadOnly = isReadOnly;
            textEditCenterLonDu.ReadOnly = isReadOnly;
            textEditCenterLonFen.ReadOnly = isReadOnly;
            textEditCenterLonMiao.ReadOnly = isReadOnly;
            textEditDeltZ.ReadOnly = isReadOnly;
        }
        #endregion
        #region 自动推荐

        /// <summary>
        /// 获取点的经纬度
        /// </summary>
        /// <param name="e"></param>
        private void GetPointLoc(MouseActionEventArgs e)
        {
            try
            {
                // Takes the hit point's X as longitude and rounds it to the nearer whole 3-degree
                // meridian. For example, 116.2 gives the int division 116 / 3 = 38, and 114 is 2.2
                // away while 117 is 0.8 away, so the result is 117.
                var centerLong = e.point3D.X;
                // 计算一个接近的整3度经线
                var centerLongI = (int)centerLong / 3;
                var centerLong1 = Math.Abs(centerLongI * 3 - centerLong) > Math.Abs((centerLongI * 3 + 3) - centerLong) ? (centerLongI + 1) * 3 : centerLongI * 3;

                // Takes the first type 0 entry with exactly that meridian and a datum name
                // containing "2000".
                CoordinateEntity coordInfo = CoordinateHelper.coordinates.Find(item => item.type == 0 && item.meridian == centerLong1 && item.datum_cn_name.Contains("2000"));
                if (coordInfo != null)
                {
                    // Setting the datum rebuilds the coordinate-system list, and setting en_name
                    // afterwards copies that entry's parameters into the entity.
                    lookUpEditDatum.EditValue = coordInfo.datum_cn_name;
                    lookUpEditCoordinateSystem.EditValue = coordInfo.en_name;
                    return;
                }
                XtraMessageBox.Show(this,"所选区域超出推荐边界范围，请手动选择或导入投影文件！","提示");
            }
            catch
            {

            }
            finally
            {
                // Always runs, so each click of the recommend button allows one pick only.
                ActionType.ClearKeyAndAction();
            }
            
        }

        private void picEditRecommend_Click(object sender, EventArgs e)
        {
            // Sets a point-pick cursor and registers GetPointLoc for the next hit location. The
            // key is kept so a projection-type change can cancel the pick.
            ActionType.SetMouseIcon("", EnumCursorAction.PointPick, 24);
            pickRecommendPntKey = ActionType.AddAction(EnumMouseAction.GetNormalHitLoc, GetPointLoc, null, "");
        }

        #endregion

        /// <summary>
        /// 切换到当前已有坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picEditUsePrjCoord_Click(object sender, EventArgs e)
        {
            // Converts the workspace's coordinate info and hands it to the ReInitControl
            // subscribers.
            var coordinate = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo.toCoordinateEntity();
            ReInitControl?.Invoke(coordinate, new EventArgs());
        }
    }
}
