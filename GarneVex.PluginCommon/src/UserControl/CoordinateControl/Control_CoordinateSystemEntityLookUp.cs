/*
 * Offers a drop-down tree for picking a coordinate system from CoordinateHelper.coordinates and
 * shows the picked record's text in a read-only memo. The tree is a flat list of TreeListData rows
 * linked by id and parentId under three fixed roots, with system entries further grouped by datum.
 * Picking a row that carries a record stores it in CurrentCoordinateEntity and raises
 * AfterCoordinateChanged; picks of group rows are cancelled. The icon opens the coordinate system
 * manager and then rebuilds the list while keeping the current selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
	public partial class Control_CoordinateSystemEntityLookUp : DevExpress.XtraEditors.XtraUserControl
	{
		public CoordinateSQLData CurrentCoordinateEntity = null;

		public EventHandler AfterCoordinateChanged;

		public Control_CoordinateSystemEntityLookUp()
		{
			InitializeComponent();
		}

		private void Control_CoordinateSystemEntity_Load(object sender, EventArgs e)
		{
			this.treeListLookUpEdit1TreeList.CustomRowFilter += this.treeListLookUpEdit1TreeList_CustomRowFilter;
			this.treeListLookUpEdit1.Properties.DataSource = this.getTreeNodeData("");
			treeListLookUpEdit1.Properties.DisplayMember = "cn_name";
			treeListLookUpEdit1TreeList.KeyFieldName = "id";
			treeListLookUpEdit1TreeList.ParentFieldName = "parentId";
			if (treeListLookUpEdit1TreeList.Columns.Count == 2)
			{
				treeListLookUpEdit1TreeList.Columns[0].Caption = "坐标系";
				treeListLookUpEdit1TreeList.Columns[1].Caption = "信息";
			}
		}

		private void treeListLookUpEdit1TreeList_CustomRowFilter(object sender, DevExpress.XtraTreeList.CustomRowFilterEventArgs e)
		{
			e.Handled = true;
			var node = e.Node;
			if (node == null) return;
			// The text being typed is read through reflection from a non-public TreeList property;
			// if that property is not found, an empty string is used as the filter.
			var prop = node.TreeList.GetType().GetProperty("ExtraFilterHightlightText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			string filter = prop == null ? "" : prop.GetValue(node.TreeList)?.ToString();
			var tag = (e.Row as TreeListData)?.tag;
			// Rows without a record, meaning the roots and datum groups, stay visible. A visible
			// record row also shows and expands its parent.
			node.Visible = tag == null || tag.Contains(filter);
			if (node.ParentNode != null && node.Visible)
			{
				node.ParentNode.Visible = true;
				node.ParentNode.Expanded = true;
			}
		}

		/// <summary>
		/// Records with a non-zero favorite go under root "1", records with a non-zero type under
		/// "2", and type 0 records under per-datum groups beneath "3". A record can therefore
		/// appear twice.
		/// </summary>
		private List<TreeListData> getTreeNodeData(string key = "")
		{
			var nodeLists = new List<TreeListData>();
			var datas = CoordinateHelper.coordinates;
			if (datas != null)
			{
				nodeLists.Add(new TreeListData("1", "0", "收藏"  ));
				nodeLists.Add(new TreeListData("2", "0", "我的坐标系"));
				nodeLists.Add(new TreeListData("3", "0", "系统坐标系"));
				for (int i = 0; i < datas.Count; i++)
				{
					var item = datas[i];
					if (item.favorite != 0 && item.Contains(key))
					{
						var data = new TreeListData(datas[i], "1");
						// Appending the list index keeps this key apart from the same record's row
						// in another group; e.g. id "17" at index 5 becomes "175".
						data.id += i.ToString();
						nodeLists.Add(data);
					}
					if (item.type != 0 && item.Contains(key))
					{
						nodeLists.Add(new TreeListData(datas[i], "2"));
					}
				}
				var datums = new Dictionary<string, string>();
				for (int i = 0; i < datas.Count; i++)
				{
					var item = datas[i];
					if (item.type != 0 || !item.Contains(key)) continue;
					string datumName = item.datum_cn_name;
					if (!datums.ContainsKey(datumName))
					{
						// Datum groups get the ids "31", "32" and so on in the order their datums
						// first appear; the tenth becomes "310".
						string name = "3" + (datums.Count + 1).ToString();
						nodeLists.Add(new TreeListData(name, "3", datumName));
						datums.Add(datumName, name);
					}
					nodeLists.Add(new TreeListData(datas[i], datums[datumName]));
				}
			}
			return nodeLists;
		}

		private void treeListLookUpEdit1_EditValueChanging(object sender, ChangingEventArgs e)
		{
			// Group rows carry no record, so cancelling the change keeps the previous selection.
			var data = e.NewValue as TreeListData;
			if (data == null || data.tag == null)
			{
				e.Cancel = true;
			}
			else
			{
				this.CurrentCoordinateEntity = data.tag;
				this.memoEdit1.Text = this.CurrentCoordinateEntity.ToString();
				AfterCoordinateChanged?.Invoke(sender, e);
			}
		}

		private void pictureEditCoordinateManager_MouseClick(object sender, MouseEventArgs e)
		{
			// ShowDialog blocks, so the list is rebuilt only after the manager closes.
			var form = new Forms.Coordinate.FrmCoordinateSystemManager(null);
			form.ShowDialog(Core.VelviVio.Instance.MainForm as Form);
			InitControls();
		}

		public void InitControls()
		{
			// The edit value is saved and restored because replacing the data source would
			// otherwise lose the selection.
			var obj = this.treeListLookUpEdit1.EditValue;
			this.treeListLookUpEdit1.Properties.DataSource = this.getTreeNodeData("");
			this.treeListLookUpEdit1.EditValue = obj;
		}
	}

	class TreeListData
	{
		public string id { get; set; }
		public string parentId { get; set; }
		public string cn_name { get; set; }
		public string info { get; set; }

		public CoordinateSQLData tag = null;

		public TreeListData()
		{
		}

		public TreeListData(string id, string parentId, string cn_name)
		{
			this.parentId = parentId;
			this.id = id;
			this.cn_name = cn_name;
		}

		public TreeListData(CoordinateSQLData entity, string parentId)
		{
			this.parentId = parentId;
			id = entity.id;
			cn_name = entity.cn_name;
			// With a zone the text reads "datum | zone度带 | meridian", otherwise "datum |
			// meridian".
			info = entity.datum_cn_name + " | " + entity.meridian.ToString();
			if (!string.IsNullOrWhiteSpace(entity.zone))
			{
				info = entity.datum_cn_name + " | " + entity.zone + "度带 | " + entity.meridian.ToString();
			}
			tag = entity;
		}
	}
}
