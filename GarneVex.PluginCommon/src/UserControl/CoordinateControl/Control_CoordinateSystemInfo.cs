/*
 * Shows a coordinate system in two parts: the projection is edited in a child projection panel,
 * and the ellipsoid conversion parameters (four or seven) are shown in read-only boxes owned by
 * this control. The shared state is _currentCoordinateInfo, which the InitControls overloads
 * replace, the handlers fill in lazily, the parameter dialog updates, and the
 * CurrentCoordinateInfo getter merges with the child panel's projection before returning it. On
 * Load, the handlers are detached, defaults are set, the handlers are run by hand, and then each
 * is attached once. The checkbox handler must run before the radio handler because only it makes
 * sure a parameter object exists.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using GarneVex.PluginCommon;
using DalnoLin.CommonTools;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    public partial class Control_CoordinateSystemInfo : XtraUserControl
    {
        public Control_CoordinateSystemInfo()
        {
            // InitializeComponent must come first because panelControlPrjInfo, which hosts the
            // child panel, is created there.
            InitializeComponent();

            // The child panel fills the 188-pixel top strip and takes care of all projection
            // editing; this control keeps only the ellipsoid parameters.
            _coordinatePrjInfo = new Control_CoordinatePrjInfo();
            _coordinatePrjInfo.Dock = DockStyle.Fill;
            panelControlPrjInfo.Controls.Add(_coordinatePrjInfo);


        }

        /// <summary>
        /// Child projection editor; every InitControls overload passes its data here and
        /// CurrentCoordinateInfo reads it back.
        /// </summary>
        Control_CoordinatePrjInfo _coordinatePrjInfo;

        /// <summary>
        /// 当前选择坐标系
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo
        {
            get
            {

                if (_currentCoordinateInfo != null)
                {
                    // Once a cached object exists, everything except the ellipsoid parameters is
                    // copied in from the child panel, so parameters set through this control
                    // survive edits the user makes to the projection.
                    _currentCoordinateInfo.CopyExceptEllipsoidParam(_coordinatePrjInfo.CurrentCoordinateInfo);
                }
                else
                {
                    // With nothing cached yet, the cache starts from whatever the child panel
                    // returns.
                    _currentCoordinateInfo = _coordinatePrjInfo.CurrentCoordinateInfo;
                }
                if (_currentCoordinateInfo == null)
                {
                    // If neither this control nor the child panel has a coordinate system, the
                    // getter still returns a non-null object with an empty Project, so callers
                    // need no null check.
                    _currentCoordinateInfo = new CoordinateInfo();
                    _currentCoordinateInfo.Project = new Project();
                }
                return _currentCoordinateInfo;

            }

        }
        /// <summary>
        /// Null until an InitControls call, the getter or the checkbox handler fills it;
        /// InitControls with null input leaves the previous value in place.
        /// </summary>
        CoordinateInfo _currentCoordinateInfo = null;

        private void Control_CoordinateSystemEntity_Load(object sender, EventArgs e)
        {
            // The designer already attached these handlers, so they are removed here; otherwise
            // the two assignments below would fire them before setup is done.
            unsubscribeEvent();
            checkEditUseParamConvert.Checked = false;
            radioGroupParamConvertType.SelectedIndex = 0;
            _coordinatePrjInfo.ReInitControl += _coordinatePrjInfo_ReInitControl;

            // Run by hand because the handlers are detached. This call creates
            // _currentCoordinateInfo and its parameter object, which the radio handler on the next
            // line dereferences.
            checkEditUseParamConvert_CheckedChanged(null, null);
            // The designer lays out the seven-parameter view (index 1), so switching to index 0
            // here shrinks the layout by 132 - 70 = 62 pixels: the group goes from 225 to 163 and
            // the control from 417 to 355.
            radioGroupParamConvertType_SelectedIndexChanged(null, null);
            // Attaches exactly one copy of each handler, replacing the designer's copies removed
            // above.
            SubscribeEvent();
        }

        private void _coordinatePrjInfo_ReInitControl(object sender, EventArgs e)
        {
            // The child panel raises this event with its new data as sender; if the sender is not
            // CoordinateSQLData, the cast gives null and the parameter boxes are cleared.
            InitControls(sender as CoordinateSQLData, false);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="prjFile">坐标系文件的路径</param>
        /// <param name="epsg"></param>
        public void InitControls(string prjFile, int epsg = -1)
        {
            // A blank string means the lookup is by EPSG code among entries of type 0; with the
            // default epsg of -1 or no match, the search gives null and the controls are cleared.
            if (string.IsNullOrWhiteSpace(prjFile))
            {
                var de = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == 0 && item.epsg == epsg);
                InitControls(de, false);
            }
            else
            {
                // A string that is not the path of an existing file is decoded as WKT text as it
                // stands.
                string wkt = prjFile;
                if (System.IO.File.Exists(prjFile))
                {
                    // The file is read with the system's default ANSI code page, not UTF-8.
                    wkt = System.IO.File.ReadAllText(prjFile, Encoding.Default); ;
                }
                var de = CoordinateHelper.decodeWKTstr(wkt);
                InitControls(de, false);
            }
        }

        public void InitControls(CoordinateInfo coordInfo, bool hideButton = false)
        {
            // The child panel works on the SQL-data form, so the object is converted first; null
            // passes through as null.
            _coordinatePrjInfo.InitControls(coordInfo?.ToSQLCoordinateData(), hideButton);
            if (coordInfo == null)
            {
                // With no coordinate system, the parameter boxes are cleared and the checkbox
                // unticked, but the cached object is kept.
                updateParamConvertControls(null);
            }
            else
            {
                _currentCoordinateInfo = coordInfo;
                updateParamConvertControls(coordInfo.EllipsoidTransParam);
            }
        }

        public void InitControls(CoordinateSQLData coordInfo, bool hideButton = false)
        {
            _coordinatePrjInfo.InitControls(coordInfo, hideButton);

            if (coordInfo == null)
            {
                updateParamConvertControls(null);
            }
            else
            {
                // The cache holds a converted CoordinateInfo, while the parameters shown come from
                // the SQL data directly.
                _currentCoordinateInfo = coordInfo.ToCoordinateInfo();
                updateParamConvertControls(coordInfo.getEllipsoidTransParam());
            }
        }

        private void SubscribeEvent()
        {
            checkEditUseParamConvert.CheckedChanged += checkEditUseParamConvert_CheckedChanged;
            simpleButtonCalculateParam.Click += btnCalculateParam_Click;
            radioGroupParamConvertType.SelectedIndexChanged += radioGroupParamConvertType_SelectedIndexChanged;
        }

        private void unsubscribeEvent()
        {
            checkEditUseParamConvert.CheckedChanged -= checkEditUseParamConvert_CheckedChanged;
            simpleButtonCalculateParam.Click -= btnCalculateParam_Click;
            radioGroupParamConvertType.SelectedIndexChanged -= radioGroupParamConvertType_SelectedIndexChanged;
        }

        #region 启用地理坐标转换参数

        /// <summary>
        /// 切换是否启用椭球转换参数
        /// </summary>
        private void checkEditUseParamConvert_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = checkEditUseParamConvert.Checked;
            simpleButtonCalculateParam.Enabled = enable;
            radioGroupParamConvertType.Enabled = enable;
            // A read-only control never lets the calculator button be enabled, even while
            // conversion is switched on.
            if (checkEditUseParamConvert.ReadOnly)
                simpleButtonCalculateParam.Enabled = false;

            if (_currentCoordinateInfo == null)
            {
                // Built lazily, so the handler also works when it runs during Load before any
                // InitControls call.
                _currentCoordinateInfo = new CoordinateSQLData().ToCoordinateInfo();
                _currentCoordinateInfo.Project = new Project();
                _currentCoordinateInfo.EllipsoidTransParam = new EllipsoidTransParam();
            }
            // A coordinate system loaded without parameters gets an empty set to hold them too.
            if (_currentCoordinateInfo.EllipsoidTransParam == null)
                _currentCoordinateInfo.EllipsoidTransParam = new EllipsoidTransParam();
            // Index 0 of the radio group means four parameters; any other index means seven.
            var type = radioGroupParamConvertType.SelectedIndex == 0 ? EllipsoidTransParamType.FourParam : EllipsoidTransParamType.SevenParam;
            // The enabled flag is stored as an integer, 1 or 0, not as a bool.
            _currentCoordinateInfo.EllipsoidTransParam.Enabled = enable ? 1 : 0;
            _currentCoordinateInfo.EllipsoidTransParam.Type = type;
        }

        /// <summary>
        /// 计算地理坐标系变换参数
        /// </summary>
        private void btnCalculateParam_Click(object sender, EventArgs e)
        {
            // The calculator needs a projection, so it refuses to open until the child panel has a
            // coordinate system with a Project.
            if (_coordinatePrjInfo.CurrentCoordinateInfo == null || _coordinatePrjInfo.CurrentCoordinateInfo.Project == null)
            {
                XtraMessageBox.Show("请设置坐标系", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Here the enum is built as index + 1, unlike the explicit mapping in the checkbox
            // handler.
            var transType = (EllipsoidTransParamType)(radioGroupParamConvertType.SelectedIndex + 1);
            // The getter merges the child panel's projection into the cached object before the
            // dialog receives it.
            FrmParamCalculate frmCalcuator = new FrmParamCalculate(CurrentCoordinateInfo, transType);
            if ((frmCalcuator.ShowDialog(this) == DialogResult.OK))
            {
                // On OK the dialog's parameters replace the cached ones outright; on Cancel
                // nothing changes.
                _currentCoordinateInfo.EllipsoidTransParam = frmCalcuator.transParam;
                updateParamConvertControls(frmCalcuator.transParam);
            }
        }
        #endregion

        /// <summary>
        /// 参数类型切换后事件
        /// </summary>
        public event AfterParamConvertTypeChangedHandle AfterParamConvertTypeChanged;
        /// <summary>
        /// 切换参数类型的处理事件
        /// </summary>
        private void radioGroupParamConvertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only one of the two parameter groups is visible at a time; both sit at the same
            // place in the layout.
            bool param4Enable = radioGroupParamConvertType.SelectedIndex == 0;
            groupControlParam4.Visible = param4Enable;
            groupControlParam7.Visible = !param4Enable;
            _currentCoordinateInfo.EllipsoidTransParam.Type = param4Enable ? EllipsoidTransParamType.FourParam : EllipsoidTransParamType.SevenParam;

            // The two group heights are 132 and 70, so deltaY is 62. Because the change is made
            // relative to the current height, the sizes stay right only while calls switch between
            // the two types.
            int deltaY = groupControlParam7.Height - groupControlParam4.Height;
            groupControlParamConvert.Height += param4Enable ? -deltaY : deltaY;
            this.Height += param4Enable ? -deltaY : deltaY;

            updateParamConvertControls(this._currentCoordinateInfo.EllipsoidTransParam);
            // Subscribers get the new type and the height change so they can resize their own
            // layout to match; sender is null when this runs from Load.
            AfterParamConvertTypeChanged?.Invoke(sender, new AfterParamConvertTypeChangedEventArgs(param4Enable, deltaY));
        }

        #region 更新地理坐标系转换参数界面
        /// <summary>
        /// 更新属性面板参数参数控件
        /// </summary>
        private void updateParamConvertControls(EllipsoidTransParam transParam)
        {
            // A null parameter object clears all eleven boxes and also unticks the checkbox.
            if (transParam == null)
            {
                this.textEditMoveXParam4.Text = "";
                this.textEditMoveYParam4.Text = "";
                this.textEditRotateParam4.Text = "";
                this.textEditScaleParam4.Text = "";
                this.textEditMoveX.Text = "";
                this.textEditMoveY.Text = "";
                this.textEditMoveZ.Text = "";
                this.textEditRotateX.Text = "";
                this.textEditRotateY.Text = "";
                this.textEditRotateZ.Text = "";
                this.textEditScale.Text = "";
                checkEditUseParamConvert.Checked = false;
            }
            else
            {
                // Once the handlers are attached, these two assignments can raise the checkbox and
                // radio handlers, which write the enabled flag and type back into the cached
                // parameters.
                checkEditUseParamConvert.Checked = transParam.Enabled == 1;
                radioGroupParamConvertType.SelectedIndex = (transParam.Type == EllipsoidTransParamType.FourParam ? 0 : 1);


                //为了显示效果，保留多位小数
                switch (transParam.Type)
                {
                    case EllipsoidTransParamType.Empty:
                        this.textEditMoveXParam4.Text = "";
                        this.textEditMoveYParam4.Text = "";
                        this.textEditRotateParam4.Text = "";
                        this.textEditScaleParam4.Text = "";
                        this.textEditMoveX.Text = "";
                        this.textEditMoveY.Text = "";
                        this.textEditMoveZ.Text = "";
                        this.textEditRotateX.Text = "";
                        this.textEditRotateY.Text = "";
                        this.textEditRotateZ.Text = "";
                        this.textEditScale.Text = "";
                        break;
                    case EllipsoidTransParamType.FourParam:
                        // Four parameters that are all zero, scale included, are treated as unset
                        // and shown blank.
                        if (transParam.Param4.deltaX == 0 && transParam.Param4.deltaY == 0 && transParam.Param4.rotate == 0 && transParam.Param4.scale == 0)
                        {
                            this.textEditMoveXParam4.Text = "";
                            this.textEditMoveYParam4.Text = "";
                            this.textEditRotateParam4.Text = "";
                            this.textEditScaleParam4.Text = "";
                        }
                        else
                        {
                            this.textEditMoveXParam4.Text = transParam.Param4.deltaX.ToString();
                            this.textEditMoveYParam4.Text = transParam.Param4.deltaY.ToString();
                            this.textEditRotateParam4.Text = transParam.Param4.rotate.ToString();
                            this.textEditScaleParam4.Text = transParam.Param4.scale.ToString();
                        }
                        break;
                    case EllipsoidTransParamType.SevenParam:
                        // Seven parameters count as unset when they are the identity transform: no
                        // shift, no rotation and scale 1. For example, a shift of (0, 0, 0), a
                        // rotation of (0, 0, 0) and a scale of 1 show blank boxes.
                        if (transParam.Param7.delta.X == 0 && transParam.Param7.delta.Y == 0 && transParam.Param7.delta.Z == 0 && transParam.Param7.rotate.X == 0 && transParam.Param7.rotate.Y == 0 && transParam.Param7.rotate.Z == 0 && transParam.Param7.scale == 1)
                        {
                            this.textEditMoveX.Text = "";
                            this.textEditMoveY.Text = "";
                            this.textEditMoveZ.Text = "";
                            this.textEditRotateX.Text = "";
                            this.textEditRotateY.Text = "";
                            this.textEditRotateZ.Text = "";
                            this.textEditScale.Text = "";
                        }
                        else
                        {
                            // The values are formatted with plain ToString in the current culture;
                            // the F3 display format applies only to the three shift boxes.
                            this.textEditMoveX.Text = transParam.Param7.delta.X.ToString();
                            this.textEditMoveY.Text = transParam.Param7.delta.Y.ToString();
                            this.textEditMoveZ.Text = transParam.Param7.delta.Z.ToString();
                            this.textEditRotateX.Text = transParam.Param7.rotate.X.ToString();
                            this.textEditRotateY.Text = transParam.Param7.rotate.Y.ToString();
                            this.textEditRotateZ.Text = transParam.Param7.rotate.Z.ToString();
                            this.textEditScale.Text = transParam.Param7.scale.ToString();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        public void readOnly(bool isReadOnly)
        {
            // The child panel is locked as well, so projection and parameters are both read-only
            // together.
            _coordinatePrjInfo.readOnly(isReadOnly);
            checkEditUseParamConvert.ReadOnly = isReadOnly;
            radioGroupParamConvertType.ReadOnly = isReadOnly;
            // The button is enabled only if conversion is ticked and the control is editable, the
            // same rule the checkbox handler applies.
            simpleButtonCalculateParam.Enabled = (checkEditUseParamConvert.Checked && !isReadOnly);
        }
    }
}
