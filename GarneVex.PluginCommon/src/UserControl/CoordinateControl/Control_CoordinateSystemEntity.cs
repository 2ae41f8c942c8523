/*
 * Edits one coordinate system record through a name box, a description memo and an embedded
 * Control_CoordinateSystemInfo that holds the remaining parameters. InitControls fills these
 * editors and copies the given record into the private cached record. The two edit handlers then
 * write the name and description back into that cache. Reading CurrentCoordinateSqlData overwrites
 * the cache with the embedded control's parameters but puts back the name and description saved
 * just before. When the embedded control changes its conversion type, this control resizes itself
 * and forwards the event.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
	public partial class Control_CoordinateSystemEntity : DevExpress.XtraEditors.XtraUserControl
	{
		private CoordinateSQLData _currentcoordinateSqlData = null;
		public CoordinateSQLData CurrentCoordinateSqlData
		{
			get
			{
				if (_currentcoordinateSqlData == null)
				{
					_currentcoordinateSqlData = new CoordinateSQLData();
				}
				// Name and description are saved first because CopyTo overwrites the whole cached
				// record with the embedded control's data, which would otherwise discard the
				// user's text.
				string cn_name = _currentcoordinateSqlData.cn_name, desc = _currentcoordinateSqlData.desc;
				controlCoordinateInfo.CurrentCoordinateInfo.ToSQLCoordinateData().CopyTo(ref _currentcoordinateSqlData);
				_currentcoordinateSqlData.cn_name = cn_name;
				_currentcoordinateSqlData.desc = desc;
				return _currentcoordinateSqlData;
			}
		}

		public CoordinateInfo CurrentCoordinateInfo
		{
			get
			{
				return CurrentCoordinateSqlData?.ToCoordinateInfo();
			}
		}

		Control_CoordinateSystemInfo controlCoordinateInfo = null;
		public Control_CoordinateSystemEntity()
		{
			InitializeComponent();

			//增加坐标系常规属性界面
			controlCoordinateInfo = new Control_CoordinateSystemInfo();
			controlCoordinateInfo.Dock = DockStyle.Fill;
			controlCoordinateInfo.AfterParamConvertTypeChanged += ControlInfo_AfterParamConvertTypeChanged;
			groupControl1.Controls.Add(controlCoordinateInfo);
		}

		private void ControlInfo_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
		{
			bool isParam4 = (sender as RadioGroup)?.SelectedIndex == 0;

			// Shrinks by e.deltaHeight for the four-parameter mode and grows otherwise; e.g.
			// Height 600 with deltaHeight 80 becomes 520.
			Height = Height + (e.isParam4 ? -e.deltaHeight : e.deltaHeight);
			// While subscribers handle the event, a resize they cause moves the description group
			// instead of stretching it; full anchoring is restored afterwards.
			groupControlDesc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			AfterParamConvertTypeChanged?.Invoke(sender, e);
			groupControlDesc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		private void Control_CoordinateSystemEntity_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// prjFile may be the path of an existing file or the coordinate text itself. When it is
		/// blank, the record with type 0 and the given epsg is used, and no match clears the
		/// editors through the null branch.
		/// </summary>
		public void InitControls(string prjFile, int epsg = -1)
		{
			if (string.IsNullOrWhiteSpace(prjFile))
			{
				CoordinateSQLData currentCoordinate = CoordinateHelper.coordinates.FirstOrDefault(item => { return item.type == 0 && item.epsg == epsg; });
				InitControls(currentCoordinate);
			}
			else
			{
				//检查prjFile是文件or 坐标系字符串
				string content = prjFile;
				if (System.IO.File.Exists(prjFile))
				{
					content = System.IO.File.ReadAllText(prjFile, System.Text.Encoding.Default);
				}
				CoordinateSQLData currentCoordinate = CoordinateHelper.decodeWKTstr(content);

				InitControls(currentCoordinate);
			}
		}

		public event AfterParamConvertTypeChangedHandle AfterParamConvertTypeChanged;

		/// <summary>
		/// A null entity clears the name and description boxes but leaves the cached record
		/// untouched, so a later read still returns the previous name and description.
		/// </summary>
		public void InitControls(CoordinateSQLData entity)
		{
			if (entity == null)
			{
				textEditName.Text = "";
				memoEditDesc.Text = "";
				controlCoordinateInfo.InitControls(entity, false);
			}
			else
			{
				if (_currentcoordinateSqlData == null)
				{
					_currentcoordinateSqlData = new CoordinateSQLData();
				}
				entity.CopyTo(ref _currentcoordinateSqlData);

				textEditName.Text = entity.cn_name;
				memoEditDesc.Text = entity.desc;
				controlCoordinateInfo.InitControls(entity, false);
			}
		}

		private void textEditName_EditValueChanged(object sender, EventArgs e)
		{
			// Edits made before any record is cached have nowhere to go and are dropped.
			if (_currentcoordinateSqlData == null)
				return;

			// Blank input is ignored, so clearing the box keeps the last non-blank name in the
			// record.
			if (string.IsNullOrWhiteSpace(textEditName.Text))
				return;

			_currentcoordinateSqlData.cn_name = textEditName.Text;
		}

		private void memoEditDesc_EditValueChanged(object sender, EventArgs e)
		{
			if (_currentcoordinateSqlData == null)
				return;

			_currentcoordinateSqlData.desc = memoEditDesc.Text;
		}

		public void readOnly(bool isReadOnly)
		{
			controlCoordinateInfo.readOnly(isReadOnly);
			textEditName.ReadOnly = isReadOnly;
			memoEditDesc.ReadOnly = isReadOnly;
		}
	}
}
