/*
 * Shows the vertices of the first part of a polyline, polygon or water body, or of an arrow's
 * control line, in a four-column string table bound to the grid. Each vertex's position is printed
 * in the format chosen in cmblatlonType: decimal degrees, degrees-minutes, degrees-minutes-seconds
 * or projected metres. Valid cell edits are parsed back into longitude and latitude, written into
 * the geometry and pushed out through updateFeature. Rows inserted from the context menu stay
 * pending in listTempNodeIndex until all three cells parse. A cross marker in the globe's memory
 * layer follows the selected row. Globe vertex edits are copied back into the table, and the
 * bottom panel sets the altitude mode and changes every Z at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;

using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;

using GarneVex.CommonTools;
using GarneVex.CommonTools.Coordinate;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Feature.Class.AdvanceStyle;

namespace DalnoLin.Feature.UserControls
{
	/// <summary>
	/// 属性编辑-面几何体控件类
	/// </summary>
	public partial class CtrlSimpleLineSpaceInfo : UCBase
	{
		/// <summary>
		/// Only stores its arguments; the table, combo items and globe event handlers are set up
		/// later by Build.
		/// </summary>
		public CtrlSimpleLineSpaceInfo(GSOFeature feature, GSOGlobeControl globeControl, BaseGeometryStyleManager manager, Action<GSOFeature> linePointChanged = null)
		{
			InitializeComponent();
			m_manager = manager;
			m_GlobeControl = globeControl;
			mfeature = feature;
			m_Geometry = feature?.Geometry;
			this._linePointChanged = linePointChanged;
		}

		#region 接口
		public GSOGlobeControl m_GlobeControl;
		public GSOLayer mlayer = null;
		public GSOFeature mfeature = null;
		public GSOGeometry m_Geometry = null;

		/// <summary>
		/// Row index the marker follows; -1 means no row.
		/// </summary>
		private int m_nCurSelected = -1;
		/// <summary>
		/// Cross marker created lazily by CheckSelFeaturePoint and deleted when the control is
		/// unselected or its handle is destroyed.
		/// </summary>
		private GSOFeature m_FeatureSelPoint = null;

		/// <summary>
		/// All four columns use the default string type, so every value is stored as text and
		/// parsed again through isValueValid and getCellValue.
		/// </summary>
		private DataTable _table = null;

		public static GSOPipeLineStyle3D m_style = null;
		public static GSOPipeLineStyle3D m_oldStyle = null;

		private bool m_bInitialized = false;
		/// <summary>
		/// Called by updateFeature after every geometry change, whatever dataset the feature
		/// belongs to.
		/// </summary>
		private Action<GSOFeature> _linePointChanged;

		private bool m_isLoaded = false;
		public bool isLoaded { get => m_isLoaded; }
		private BaseGeometryStyleManager m_manager;

		/// <summary>
		/// 需要支持编辑添加节点
		/// 编辑状态，新添加节点
		/// </summary>
		private List<int> listTempNodeIndex = new List<int>();

		/// <summary>
		/// Prepares the control each time it is shown: it reloads the geometry, fills the altitude
		/// combo, builds the table on the first call, and refreshes the rows. It then puts the
		/// feature into vertex-edit mode and attaches the globe handlers, which AfterUnSelected and
		/// OnHandleDestroyed detach again.
		/// </summary>
		public override void Build()
		{
			// Reread here because UpdateFeature may have replaced the feature since the previous
			// call.
			m_Geometry = mfeature?.Geometry;

			LoadcomboBoxAltModeItem();

			// m_isLoaded makes the one-time table setup run only on the first Build.
			if (!m_isLoaded)
			{
				m_isLoaded = true;
				CtrlPolylineSpaceInfo_Load(null, null);
			}

			// On the first call initGridView has already filled the table, so this mainly matters
			// on later calls.
			if (_table != null)
				refreshGridView();

			SetFeatureEdit();

			m_GlobeControl.FeatureMouseClickEvent += M_GlobeControl_FeatureMouseClickEvent;
			m_GlobeControl.ObjectEditEvent += M_GlobeControl_ObjectEditEvent;
			//选中第一行，同时选中第一个点
			SetFirstRowSelected();

		}

		/// <summary>
		/// Copies a vertex dragged on the globe into the row with the same index. The point is read
		/// from part 0 of a polygon or polyline. For any other geometry type it stays
		/// GSOPoint3d.Empty.
		/// </summary>
		private void M_GlobeControl_ObjectEditEvent(object sender, ObjectEditEventArgs e)
		{
			if (e.Action == EnumAction3D.ActionVertexEdit && e.NodeIndex > -1)
			{
				GSOPoint3d pt = GSOPoint3d.Empty;
				if (e.Geometry is GSOGeoPolygon3D)
				{
					var pObj = e.Geometry as GSOGeoPolygon3D;
					pt = pObj[0][e.NodeIndex];
				}
				else if (e.Geometry is GSOGeoPolyline3D)
				{
					var pObj = e.Geometry as GSOGeoPolyline3D;
					pt = pObj[0][e.NodeIndex];
				}
				// Only updates a row that exists; the row index is taken to be the node index
				// directly.
				if (_table.Rows.Count > e.NodeIndex)
				{
					var pRow = _table.Rows[e.NodeIndex];
					string xstr = StringHelper.ToFormatDegree(pt.X);
					string ystr = StringHelper.ToFormatDegree(pt.Y);
					// Index 0 keeps the decimal-degree strings set just above; 1 and 2 give
					// degree-minute and degree-minute-second text; 3 gives projected metres in the
					// workspace coordinate system.
					switch (cmblatlonType.SelectedIndex)
					{
						case 1:
							xstr = DuFenMiaoHelper.ConvertDecimaltoDM(pt.X, out int xdegree, out double xdm);
							ystr = DuFenMiaoHelper.ConvertDecimaltoDM(pt.Y, out int ydegree, out double ydm);
							break;
						case 2:
							xstr = DuFenMiaoHelper.ConvertDecimaltoDMS(pt.X, out int xdegree1, out int xm, out double xs);
							ystr = DuFenMiaoHelper.ConvertDecimaltoDMS(pt.Y, out int ydegree1, out int ym, out double ys);
							break;
						case 3:
							var v = CoordinateHelper.LonLat2Local(pt, GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo);
							xstr = StringHelper.ToFormatMetre(v.X);
							ystr = StringHelper.ToFormatMetre(v.Y);
							break;
					}
					pRow[1] = xstr;
					pRow[2] = ystr;
					pRow[3] = StringHelper.ToFormatMetre(pt.Z);

					// The marker only moves when the edited vertex is the focused row.
					if (e.NodeIndex == gridView1.FocusedRowHandle)
					{
						SetFirstRowSelected();
					}
				}

			}
		}

		/// <summary>
		/// Despite its name it selects the currently focused row: it records that row and moves the
		/// marker to it.
		/// </summary>
		private void SetFirstRowSelected()
		{
			CheckOldAndSetCurSelItem(gridView1.FocusedRowHandle);
			CheckSelFeaturePoint();
		}

		/// <summary>
		/// Clicking the edited feature again on the globe puts it back into vertex-edit mode.
		/// </summary>
		private void M_GlobeControl_FeatureMouseClickEvent(object sender, FeatureMouseClickEventArgs e)
		{
			if (e.Feature != null)
			{
				if (SceneControlUtility.EqualsTX(e.Feature, mfeature))
				{
					SetFeatureEdit();
				}
			}
		}

		/// <summary>
		/// The selection is cleared before the vertex-edit action is set, so that only this feature
		/// is left selected and editable.
		/// </summary>
		private void SetFeatureEdit()
		{
			//设置选中
			m_GlobeControl.Globe.ClearSelection();
			DalnoLin.Core.MouseActionType.ActionType.SetAction(EnumAction3D.ActionVertexEdit, "", null);
			m_GlobeControl.Globe.AddFeatureToSelection(mfeature, true);
		}

		public void UpdateFeature(GSOFeature gSOFeature)
		{
			mfeature = gSOFeature;
			m_Geometry = gSOFeature?.Geometry;
		}

		/// <summary>
		/// Runs from Build on the first call and is also attached to the control's Load event.
		/// </summary>
		private void CtrlPolylineSpaceInfo_Load(object sender, EventArgs e)
		{
			initGridView();
			// Replaces the ±10000 limits set in the designer, so any decimal can be entered.
			textBoxAllZAdded.Properties.MaxValue = decimal.MaxValue;
			textBoxAllZAdded.Properties.MinValue = decimal.MinValue;

			LoadcomboBoxAltModeItem();

			//经纬度,去掉工程坐标系选项
			var crdSys = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
			// With no projection in the workspace, the fourth coordinate type ("工程平面坐标") is
			// removed; the Count check keeps a second call from removing another item.
			if(crdSys?.Project == null)
			{
				if (cmblatlonType.Properties.Items.Count > 3)
					cmblatlonType.Properties.Items.RemoveAt(3);
			}
		}

		/// <summary>
		/// Rebuilds the altitude items for the manager's current type and selects the item that
		/// matches the geometry's altitude mode. Indexes 0–3 match Absolute, ClampToGround,
		/// RelativeToGround and Attached, the same order comboBoxAltMode_SelectedIndexChanged uses.
		/// </summary>
		private void LoadcomboBoxAltModeItem()
		{
			if (m_manager != null)
			{
				// For "立面" and "体" only the first three modes are offered; with no manager the
				// designer's four items stay.
				if (m_manager.CurrentTypeName.Equals("立面") ||
					m_manager.CurrentTypeName.Equals("体"))
				{
					//不再提供依附
					comboBoxAltMode.Properties.Items.Clear();
					comboBoxAltMode.Properties.Items.AddRange(new[] {
					 "海拔高度",
					 "紧贴地表",
					 "相对地表"
					 });
				}
				else
				{
					comboBoxAltMode.Properties.Items.Clear();
					comboBoxAltMode.Properties.Items.AddRange(new[] {
					 "海拔高度",
					 "紧贴地表",
					 "相对地表",
					 "依附模型" });
				}
			}
			if (m_Geometry != null)
			{
				switch (m_Geometry.AltitudeMode)
				{
					case EnumAltitudeMode.Absolute:
						comboBoxAltMode.SelectedIndex = 0;
						break;
					case EnumAltitudeMode.ClampToGround:
						comboBoxAltMode.SelectedIndex = 1;
						break;
					case EnumAltitudeMode.RelativeToGround:
						comboBoxAltMode.SelectedIndex = 2;
						break;
					case EnumAltitudeMode.Attached:
						comboBoxAltMode.SelectedIndex = 3;
						break;
				}
			}
		}
		public void SetAltHide()
		{
			comboBoxAltMode.Visible = false;
			label19.Visible = false;

		}

		/// <summary>
		/// Creates the table, binds it to the grid and locks the sequence column against editing.
		/// It then fills the rows from the geometry.
		/// </summary>
		private void initGridView()
		{
			_table = new DataTable();
			_table.Columns.AddRange(new DataColumn[4] {
				new DataColumn("序号"),
				new DataColumn("经度(Lon)"),
				new DataColumn("纬度(Lat)"),
				new DataColumn("高度")});
			gridControl1.DataSource = _table;
			gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
			gridView1.Columns[0].OptionsColumn.ReadOnly = true;
			gridView1.Columns[0].OptionsColumn.AllowEdit = false;
			refreshGridView();
		}

		/// <summary>
		/// Undoes Build: detaches both globe handlers, clears the mouse action, deletes the marker
		/// and clears the selection.
		/// </summary>
		public override void AfterUnSelected()
		{

			m_GlobeControl.ObjectEditEvent -= M_GlobeControl_ObjectEditEvent;
			m_GlobeControl.FeatureMouseClickEvent -= M_GlobeControl_FeatureMouseClickEvent;
			ActionType.ClearKeyAndAction();
			m_FeatureSelPoint?.Delete();

			m_GlobeControl?.Refresh();
			m_GlobeControl.Globe.ClearSelection();
		}
		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			m_GlobeControl.ObjectEditEvent -= M_GlobeControl_ObjectEditEvent;
			m_GlobeControl.FeatureMouseClickEvent -= M_GlobeControl_FeatureMouseClickEvent;
			ActionType.ClearKeyAndAction();
			m_GlobeControl.Globe.ClearSelection();
			m_FeatureSelPoint?.Delete();
			m_GlobeControl?.Refresh();
		}
		/// <summary>
		/// Returns the first part's points, or null when there is no geometry, no part, or the type
		/// is none of polyline, polygon, water or arrow.
		/// </summary>
		private GSOPoint3ds getPointsFromGeometry()
		{
			GSOPoint3ds points = null;
			if (m_Geometry == null)
				return null;

			if (m_Geometry.Type == EnumGeometryType.GeoPolyline3D)
			{
				GSOGeoPolyline3D gp = m_Geometry as GSOGeoPolyline3D;
				if (gp.PartCount > 0)
				{
					points = gp[0];
				}
			}
			else if (m_Geometry.Type == EnumGeometryType.GeoPolygon3D || m_Geometry.Type == EnumGeometryType.GeoWater3D)
			{
				GSOGeoPolygon3D gp = m_Geometry as GSOGeoPolygon3D;
				if (gp.PartCount > 0)
				{
					points = gp[0];
					// For polygons and water bodies the last point of the ring is dropped from the
					// returned list, so the grid lists one point fewer than the ring holds.
					points.Remove(points.Count - 1);
				}
			}
			else if (m_Geometry.Type == EnumGeometryType.GeoArrow)
			{
				GSOGeoArrow gp = m_Geometry as GSOGeoArrow;
				GSOGeoPolyline3D gl = gp.ControlLine;
				if (gl.PartCount > 0)
				{
					points = gl[0];
				}
			}
			return points;
		}
		/// <summary>
		/// Writes points into part 0 of the same geometry types and then calls updateFeature. An
		/// arrow gets its control line assigned back so it takes the change.
		/// </summary>
		private void setGeometryPoints(GSOPoint3ds points)
		{
			if (m_Geometry == null)
				return;
			if (m_Geometry.Type == EnumGeometryType.GeoPolyline3D)
			{
				GSOGeoPolyline3D gp = m_Geometry as GSOGeoPolyline3D;
				if (gp.PartCount > 0)
				{
					gp[0] = points;
				}
			}
			else if (m_Geometry.Type == EnumGeometryType.GeoPolygon3D || m_Geometry.Type == EnumGeometryType.GeoWater3D)
			{
				GSOGeoPolygon3D gp = m_Geometry as GSOGeoPolygon3D;
				if (gp.PartCount > 0)
				{
					gp[0] = points;
				}
			}
			else if (m_Geometry.Type == EnumGeometryType.GeoArrow)
			{
				GSOGeoArrow gp = m_Geometry as GSOGeoArrow;
				GSOGeoPolyline3D gl = gp.ControlLine;
				if (gl.PartCount > 0)
				{
					gl[0] = points;
				}
				gp.ControlLine = gl;
			}
			updateFeature();
		}
		/// <summary>
		/// Rebuilds every row from the geometry in the current coordinate type and renames the X/Y
		/// headers to "X(东)"/"Y(北)" for projected mode. If the geometry yields no points the table
		/// is left as it was.
		/// </summary>
		private void refreshGridView()
		{
			GSOPoint3ds points = getPointsFromGeometry();
			if (points != null)
			{
				_table.Rows.Clear();
				for (int i = 0; i < points.Count; ++i)
				{
					string xstr = StringHelper.ToFormatDegree(points[i].X);
					string ystr = StringHelper.ToFormatDegree(points[i].Y);
					switch (cmblatlonType.SelectedIndex)
					{
						case 1:
							xstr = DuFenMiaoHelper.ConvertDecimaltoDM(points[i].X, out var xdegree, out var xdm);
							ystr = DuFenMiaoHelper.ConvertDecimaltoDM(points[i].Y, out var ydegree, out var ydm);
							break;
						case 2:
							xstr = DuFenMiaoHelper.ConvertDecimaltoDMS(points[i].X, out var xdegree1, out var xm, out var xs);
							ystr = DuFenMiaoHelper.ConvertDecimaltoDMS(points[i].Y, out var ydegree1, out var ym, out var ys);
							break;
						case 3:
							var v = CoordinateHelper.LonLat2Local(points[i], GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo);
							xstr = StringHelper.ToFormatMetre(v.X);
							ystr = StringHelper.ToFormatMetre(v.Y);
							break;
					}
					DataRow dr = _table.NewRow();
					dr[0] = (i + 1).ToString();
					dr[1] = xstr;
					dr[2] = ystr;
					dr[3] = StringHelper.ToFormatMetre(points[i].Z);
					_table.Rows.Add(dr);
				}
				// The column guard skips the caption and width updates if the grid has not yet
				// created its columns.
				if (gridView1.Columns.Count > 2)
				{
					gridView1.Columns[1].Caption = cmblatlonType.SelectedIndex == 3 ? "X(东)" : "经度(Lon)";
					gridView1.Columns[2].Caption = cmblatlonType.SelectedIndex == 3 ? "Y(北)" : "纬度(Lat)";
					gridControl1.RefreshDataSource();
					gridView1.BestFitColumns();
				}
			}
		}
		/// <summary>
		/// Places the marker at the selected row's position. It is skipped when m_nCurSelected is
		/// out of range, and left where it was if any of the three cells fails to parse.
		/// </summary>
		private void CheckSelFeaturePoint()
		{
			if (m_nCurSelected >= 0 && m_nCurSelected < _table.Rows.Count)
			{
				//说明合理，而且是整改点
				//增加选中效果
				//现查找当前视图是否存在选中对象
				if (m_FeatureSelPoint == null || m_FeatureSelPoint.IsDeleted)
				{
					// The marker takes the geometry's altitude mode so it sits at the same height
					// reference as the vertices.
					GSOMarkerStyle3D style = new GSOMarkerStyle3D();
					style.Align = EnumAlign.Center;
					style.IconPath = Path.Combine(ConfigPath.CurrentResourceImageDirPath, "CrossIcon.png");
					GSOGeoMarker marker = new GSOGeoMarker();
					marker.Style = style;
					m_FeatureSelPoint = new GSOFeature();
					m_FeatureSelPoint.Geometry = marker;
					m_FeatureSelPoint.Geometry.AltitudeMode = m_Geometry.AltitudeMode;
					m_GlobeControl?.Globe.MemoryLayer.AddFeature(m_FeatureSelPoint);
				}
				GSOGeoMarker geomarker = m_FeatureSelPoint.Geometry as GSOGeoMarker;
				DataRow dr = _table.Rows[m_nCurSelected];
				if (isValueValid(dr[1].ToString(), 1) && isValueValid(dr[2].ToString(), 2) && isValueValid(dr[3].ToString(), 3))
				{
					double xv = getCellValue(dr[1].ToString(), 1);
					double yv = getCellValue(dr[2].ToString(), 2);
					double zv = getCellValue(dr[3].ToString(), 3);
					// In projected mode the X/Y cells hold metres, so a row already in the
					// geometry uses its stored longitude and latitude instead. Pending rows keep
					// the parsed cell values.
					if (cmblatlonType.SelectedIndex == 3)
					{
						GSOPoint3ds pts = getPointsFromGeometry();
						int nPointIndex = getPointIndex(m_nCurSelected);
						if (pts != null && !listTempNodeIndex.Contains(m_nCurSelected) && nPointIndex < pts.Count)
						{
							xv = pts[nPointIndex].X;
							yv = pts[nPointIndex].Y;
						}
					}
					geomarker.X = xv;
					geomarker.Y = yv;
					geomarker.Z = zv;
				}

				m_GlobeControl?.Refresh();
			}
		}
		/// <summary>
		/// Maps a row to its vertex by subtracting the pending rows above it; for example, with
		/// pending rows {1, 3}, row 4 maps to point 2.
		/// </summary>
		private int getPointIndex(int rowIndex)
		{
			return rowIndex - listTempNodeIndex.Count(i => i < rowIndex);
		}

		private void CheckOldAndSetCurSelItem(int nCurItemIndex)
		{
			if (m_nCurSelected != nCurItemIndex)
			{
				m_nCurSelected = nCurItemIndex;
			}
		}

		/// <summary>
		/// Focuses a row and moves the marker to it. A negative index is ignored, and a too-large
		/// one is clamped to the last row, so with 5 rows index 7 becomes 4. On an empty table the
		/// clamp gives -1 and nothing is selected.
		/// </summary>
		private void SelectItem(int nItemIndex)
		{
			if (nItemIndex < 0)
				return;
			int nAfterChanged = nItemIndex;
			if (nAfterChanged > _table.Rows.Count - 1)
			{
				nAfterChanged = _table.Rows.Count - 1;
			}
			CheckOldAndSetCurSelItem(nAfterChanged);
			CheckSelFeaturePoint();
			gridView1.FocusedRowHandle = nAfterChanged;
		}

		/// <summary>
		/// Maps the chosen index to an altitude mode, applies it to the geometry and the marker,
		/// then repositions the marker and pushes the feature update.
		/// </summary>
		private void comboBoxAltMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_Geometry == null)
				return;
			switch (comboBoxAltMode.SelectedIndex)
			{
				case 0:
					m_Geometry.AltitudeMode = EnumAltitudeMode.Absolute;
					break;
				case 1:
					m_Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
					break;
				case 2:
					m_Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
					break;
				case 3:
					m_Geometry.AltitudeMode = EnumAltitudeMode.Attached;
					break;
			}
			//同时修改整改点模型的高度参考方式
			if (m_FeatureSelPoint?.Geometry != null)
				m_FeatureSelPoint.Geometry.AltitudeMode = m_Geometry.AltitudeMode;
			CheckSelFeaturePoint();
			updateFeature();
			m_GlobeControl?.Refresh();
		}
		/// <summary>
		/// Projected mode is refused when the workspace has no projection: the combo is put back to
		/// decimal degrees and this call returns without refreshing.
		/// </summary>
		private void cmblatlonType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmblatlonType.SelectedIndex == 3)
			{
				//工程坐标
				var crdSys = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
				if (crdSys?.Project == null)
				{
					//无工程坐标
					cmblatlonType.SelectedIndex = 0;
					return;
				}
			}

			refreshGridView();
		}
		/// <summary>
		/// Only features in a memory dataset are updated and redrawn here. The callback runs for
		/// all features.
		/// </summary>
		private void updateFeature()
		{
			_linePointChanged?.Invoke(mfeature);
			if (mfeature?.Dataset?.Type == EnumDatasetType.Memory)
			{
				mfeature.Update(EnumFeaturePart.ALL);
				m_GlobeControl?.Refresh();
			}
		}
		/// <summary>
		/// In add mode (index 0) the whole geometry is shifted with MoveZ. Otherwise every vertex
		/// of every part, or of the arrow's control line, is given Z = v. The height column is then
		/// changed the same way, without rereading the geometry; for example, in add mode "12.5"
		/// with v = 3 becomes "15.5".
		/// </summary>
		private void buttonMoveAllZ_Click(object sender, EventArgs e)
		{
			if (m_Geometry == null)
				return;
			double v = 0;
			try
			{
				v = Convert.ToDouble(textBoxAllZAdded.Value.ToString());

				if (cmbZHeight.SelectedIndex == 0)
				{
					m_Geometry.MoveZ(v);
				}
				else
				{
					//直接使用偏移会只局限于人工处理后的模型也，突破点
					if (m_Geometry.Type == EnumGeometryType.GeoPolyline3D)
					{
						var gl = m_Geometry as GSOGeoPolyline3D;
						for (int j = 0; j < gl.PartCount; j++)
						{
							GSOPoint3ds poss = gl[j];
							for (int i = 0; i < poss.Count; i++)
							{
								GSOPoint3d pos = poss[i];
								pos.Z = v;
								poss[i] = pos;
							}
							gl[j] = poss;
						}
					}
					else if (m_Geometry.Type == EnumGeometryType.GeoPolygon3D)
					{
						var gl = m_Geometry as GSOGeoPolygon3D;
						for (int j = 0; j < gl.PartCount; j++)
						{
							GSOPoint3ds poss = gl[j];
							for (int i = 0; i < poss.Count; i++)
							{
								GSOPoint3d pos = poss[i];
								pos.Z = v;
								poss[i] = pos;
							}
							gl[j] = poss;
						}
					}
					else if (m_Geometry.Type == EnumGeometryType.GeoWater3D)
					{
						var gl = m_Geometry as GSOGeoWater;
						for (int j = 0; j < gl.PartCount; j++)
						{
							GSOPoint3ds poss = gl[j];
							for (int i = 0; i < poss.Count; i++)
							{
								GSOPoint3d pos = poss[i];
								pos.Z = v;
								poss[i] = pos;
							}
							gl[j] = poss;
						}
					}
					else if (m_Geometry.Type == EnumGeometryType.GeoArrow)
					{
						var gp = m_Geometry as GSOGeoArrow;
						var gl = gp.ControlLine;
						for (int j = 0; j < gl.PartCount; j++)
						{
							GSOPoint3ds poss = gl[j];
							for (int i = 0; i < poss.Count; i++)
							{
								GSOPoint3d pos = poss[i];
								pos.Z = v;
								poss[i] = pos;
							}
							gl[j] = poss;
						}
						gp.ControlLine = gl;
					}
				}
				updateFeature();

				bool bAdd = cmbZHeight.SelectedIndex == 0;
				// Any exception, including a height cell that does not parse as a double, is
				// logged and ends the method, leaving the rows after it unchanged.
				for (int i = 0; i < _table.Rows.Count; ++i)
				{
					DataRow dr = _table.Rows[i];
					if (bAdd)
						dr[3] = (double.Parse(dr[3].ToString()) + v).ToString();
					else
						dr[3] = v.ToString();

				}
				//保证当前选中
				SelectItem(m_nCurSelected);
				//重新刷新地图
				m_GlobeControl?.Refresh();
			}
			catch (Exception ex)
			{
				// Errors are only logged; nothing is shown to the user.
				GarneVex.Instance.LogManager.Logger.Error(ex);
			}
		}

		/// <summary>
		/// Pressing Enter in the value box applies it just as the button does.
		/// </summary>
		private void textBoxAllZAdded_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				buttonMoveAllZ_Click(null, null);
			}
		}

		/// <summary>
		/// Checks whether a cell can be parsed in the current coordinate type. Degree-minute
		/// formats need IsDMS text for X and Y only, and an unknown type index such as -1 always
		/// fails.
		/// </summary>
		private bool isValueValid(string cellValue, int columnIndex = 0)
		{
			switch (cmblatlonType.SelectedIndex)
			{
				case 0:
				case 3:
					return double.TryParse(cellValue, out double _);
				case 1:
				case 2:
					switch (columnIndex)
					{
						case 1:
						case 2:
							return DuFenMiaoHelper.IsDMS(cellValue);
						default: return double.TryParse(cellValue, out double _);
					}
				default: return false;
			}
		}

		/// <summary>
		/// Parses a cell the same way isValueValid checks it. A failed double.TryParse leaves 0, a
		/// null DMS conversion becomes 0, and an unknown type index returns double.MaxValue.
		/// </summary>
		private double getCellValue(string cellValue, int columnIndex = 0)
		{
			double result = double.MaxValue;
			switch (cmblatlonType.SelectedIndex)
			{
				case 0:
				case 3:
					double.TryParse(cellValue, out result);
					break;
				case 1:
				case 2:
					if (columnIndex == 1 || columnIndex == 2)
					{
						result = DuFenMiaoHelper.ConvertDMSToDecimal(cellValue) ?? 0;
					}
					else
					{
						double.TryParse(cellValue, out result);
					}
					break;
			}
			return result;
		}

		/// <summary>
		/// The grid column handle is used directly as the table column index, which relies on both
		/// keeping the order sequence, X, Y, height.
		/// </summary>
		private void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{

			if (!this.isValueValid(e.Value.ToString(), e.Column.ColumnHandle))
			{
				_table.Rows[e.RowHandle].SetColumnError(e.Column.ColumnHandle, "数据格式错误");
			}
			else
			{
				// A valid value clears every error on the row, including errors on its other
				// cells.
				_table.Rows[e.RowHandle].ClearErrors();

				int nActCurChangeIndex = getPointIndex(e.RowHandle);

				//////说明是编辑错的，已经添加的点位，直接在点位模型集合中添加一个坐标
				if (listTempNodeIndex.Contains(e.RowHandle))
				{
					// A pending row with any cell still invalid stays pending, and the geometry is
					// left untouched until a later edit completes it.
					if (isValueValid(_table.Rows[e.RowHandle][1].ToString(), 1)
						&& isValueValid(_table.Rows[e.RowHandle][2].ToString(), 2) && isValueValid(_table.Rows[e.RowHandle][3].ToString(), 3))
					{
						double x = getCellValue(_table.Rows[e.RowHandle][1].ToString(), 1);
						double y = getCellValue(_table.Rows[e.RowHandle][2].ToString(), 2);
						double z = getCellValue(_table.Rows[e.RowHandle][3].ToString(), 3);
						GSOPoint3d pt = new GSOPoint3d(x, y, z);
						// A projected X and Y are turned back into longitude and latitude (the inverse of
						// LonLat2Local for a coordinate system without shift parameters).
						if (cmblatlonType.SelectedIndex == 3)
							GSOGeoTransform.ProjectedToGeodetic(pt, GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo.Project.Proj4.Proj4Str, out pt);
						int nPointIndex = getPointIndex(e.RowHandle);
						// Removing the row from the pending list does not change nPointIndex,
						// because getPointIndex only counts pending rows above the row.
						listTempNodeIndex.Remove(e.RowHandle);
						GSOPoint3ds points = getPointsFromGeometry();
						if (points != null)
						{
							if (nPointIndex > -1
								&& points.Count >= nPointIndex)
							{
								// The point is inserted at the index of its row among the non-pending
								// rows and only once all three cells parse.
								if (nPointIndex == points.Count)
									points.Add(pt);
								else
									points.Insert(nPointIndex, pt);
								this.setGeometryPoints(points);
								m_GlobeControl?.Refresh();
							}
						}
					}

				}
				else
				{
					GSOPoint3ds points = getPointsFromGeometry();
					if (points != null)
					{
						// For a row already in the geometry, only the edited coordinate of the
						// mapped vertex changes. For example, with pending row 1, editing row 3
						// changes point 2.
						if (nActCurChangeIndex > -1
							&& points.Count > nActCurChangeIndex)
						{
							// The value is read in the current coordinate type. A projected X or Y goes into
							// the vertex taken into the plane, which is then turned back into longitude and
							// latitude.
							double v = this.getCellValue(e.Value.ToString(), e.Column.ColumnHandle);
							GSOPoint3d d = points[nActCurChangeIndex];
							CoordinateInfo coordinateInfo = GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo;
							bool projected = cmblatlonType.SelectedIndex == 3 && e.Column.ColumnHandle != 3;
							if (projected)
								d = CoordinateHelper.LonLat2Local(d, coordinateInfo);
							if (e.Column.ColumnHandle == 1)
							{
								//修改了X坐标
								d.X = v;
							}
							else if (e.Column.ColumnHandle == 2)
							{
								//修改了Y坐标
								d.Y = v;
							}
							else if (e.Column.ColumnHandle == 3)
							{
								//修改了Z左边
								d.Z = v;
							}
							if (projected)
								GSOGeoTransform.ProjectedToGeodetic(d, coordinateInfo.Project.Proj4.Proj4Str, out d);
							points[nActCurChangeIndex] = d;
							setGeometryPoints(points);
							//保证当前选中
							SelectItem(m_nCurSelected);
							//重新刷新地图
							m_GlobeControl?.Refresh();
						}
					}
				}
			}
		}

		/// <summary>
		/// Flies to the marker, which after the double-click's focus change stands at the selected
		/// row.
		/// </summary>
		private void gridControl1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			var info = gridView1.CalcHitInfo(e.Location);
			if (info != null && info.RowHandle > -1
				&& m_FeatureSelPoint != null)
			{
				m_GlobeControl.Globe.FlyToFeature(m_FeatureSelPoint);
			}
		}

		/// <summary>
		/// Negative row handles are ignored, so the marker only follows real data rows.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (gridView1.FocusedRowHandle >= 0)
			{
				CheckOldAndSetCurSelItem(gridView1.FocusedRowHandle);
				CheckSelFeaturePoint();
			}
		}
		/// <summary>
		/// Reselecting after validation keeps the focused row and marker at m_nCurSelected.
		/// </summary>
		private void gridControl1_Validated(object sender, EventArgs e)
		{
			SelectItem(m_nCurSelected);
		}

		/// <summary>
		/// The menu opens only on a right-click while a data row is focused.
		/// </summary>
		private void GridView1_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
		{
			if (gridView1.FocusedRowHandle < 0 || e.Button != MouseButtons.Right)
				return;
			contextMenuStrip1.Show(gridControl1, e.Location);
		}
		/// <summary>
		/// X and Y are copied as displayed in the current coordinate type.
		/// </summary>
		private void CopyLine_Click(object sender, EventArgs e)
		{
			if (gridView1.FocusedRowHandle > -1)
			{
				var x = _table.Rows[gridView1.FocusedRowHandle][1].ToString();
				var y = _table.Rows[gridView1.FocusedRowHandle][2].ToString();
				// The height goes through decimal.Parse, so a cell that isn't a plain number
				// throws here.
				var z = decimal.Parse(_table.Rows[gridView1.FocusedRowHandle][3].ToString()).ToString();
				Clipboard.SetText($"{x},{y},{z}");
			}
		}
		/// <summary>
		/// Exports the grid's rows in their current display format to the chosen CSV file.
		/// </summary>
		private void ExportGrid_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "*.csv|*.csv";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				gridControl1.ExportToCsv(dialog.FileName);
			}
		}

		/// <summary>
		/// Inserts an empty row above the focused one, with height "0", and renumbers all rows. The
		/// geometry is unchanged until GridView1_CellValueChanged finds all three cells valid.
		/// </summary>
		private void InsertNode_Click(object sender, EventArgs e)
		{
			//判断是否有数据游湖
			if (gridView1.FocusedRowHandle < 0)
			{
				return;
			}
			int index = gridView1.FocusedRowHandle;
			DataRow r = _table.NewRow();
			////保证编辑未提交也能选中
			r[3] = "0";
			_table.Rows.InsertAt(r, index);
			for (int i = 0; i < _table.Rows.Count; ++i)
			{
				_table.Rows[i][0] = (i + 1).ToString();
			}
			// Pending rows at or below the insert point move down by one; for example, pending {2,
			// 5} with an insert at 3 becomes {2, 6, 3}.
			for (int i = 0; i < listTempNodeIndex.Count; ++i)
			{
				if (listTempNodeIndex[i] >= index)
				{
					//原来是第五个的，现在变成第六个了
					listTempNodeIndex[i] = listTempNodeIndex[i] + 1;
				}
			}
			listTempNodeIndex.Add(index);
			gridControl1.RefreshDataSource();
		}

		/// <summary>
		/// A pending row is just forgotten, and the pending rows below it move up by one. For any
		/// other row, its mapped vertex is removed from the geometry.
		/// </summary>
		private void RemoveNode_Click(object sender, EventArgs e)
		{
			//判断是否有数据游湖
			if (gridView1.FocusedRowHandle < 0)
			{
				return;
			}
			int index = gridView1.FocusedRowHandle;

			if (listTempNodeIndex.Contains(index))
			{
				//该点位存在了，只需要移除
				listTempNodeIndex.Remove(index);

				for (int i = 0; i < listTempNodeIndex.Count; ++i)
				{
					if (listTempNodeIndex[i] > index)
					{
						listTempNodeIndex[i] = listTempNodeIndex[i] - 1;
					}
				}
			}
			else
			{
				GSOPoint3ds points = getPointsFromGeometry();
				if (points != null)
				{
					// Pending rows above this one are skipped when mapping the row to its point.
					int nPointIndex = getPointIndex(index);
					if (points.Count > nPointIndex)
					{
						//支持删除
						points.Remove(nPointIndex);
						this.setGeometryPoints(points);
						//重新刷新地图
						m_GlobeControl?.Refresh();
					}
				}
			}


			// The row is removed in both cases, then the sequence numbers are rewritten and the
			// selection is clamped back into range by SelectItem.
			_table.Rows.RemoveAt(index);
			for (int i = 0; i < _table.Rows.Count; ++i)
			{
				_table.Rows[i][0] = (i + 1).ToString();
			}
			gridControl1.RefreshDataSource();
			//保证当前选中
			SelectItem(m_nCurSelected);
		}
		#endregion
	}
}
