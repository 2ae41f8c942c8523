/*
 * Lets the user edit two lists, missiles and warheads, each a name and a count, that are kept as
 * text values in a feature's user-defined fields. Build creates the controls once and then loads
 * them. Loading reads the allowed names from an XML file next to the current configuration path,
 * offers them as choices in the name columns, and rebuilds both grids from the feature's values.
 * Edits stay in the two DataTables until SaveDeployInfos clears the feature's user-defined values
 * and writes back one "type-name-count" value for each complete row. Build must run before Reload
 * or SaveDeployInfos, because both use controls that only Build creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;
using DevExpress.XtraGrid.Columns;
using GarneVex.CommonTools.Xml;

namespace DalnoLin.Feature.UserControls
{
    public class CtrlDeploymentKnowledge : UCBase
    {
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SimpleButton btnAddMissileRow;
        private DevExpress.XtraEditors.SimpleButton btnDeleteMissileRow;
        private DevExpress.XtraEditors.SimpleButton btnClearAllMissiles;
        private DevExpress.XtraGrid.GridControl gridMissileControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridMissileView;
        private GridColumn MissileName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private GridColumn MissileCount;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton btnAddWarhead;
        private DevExpress.XtraEditors.SimpleButton btnDeleteWarhead;
        private DevExpress.XtraEditors.SimpleButton btnClearWarheads;
        private DevExpress.XtraGrid.GridControl gridWarheadControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridWarheadView;
        private GridColumn WarheadName;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private GridColumn WarheadCount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;

        public GeoScene.Globe.GSOGlobeControl m_GlobeControl = null;
        public GeoScene.Data.GSOFeature m_Feature = null;
        /// <summary>
        /// Backing tables for the two grids; InitGridControl replaces them with new tables on every
        /// load, and the clear buttons empty them in place.
        /// </summary>
        DataTable missileData = new DataTable();
        DataTable warheadData = new DataTable();
        /// <summary>
        /// The names file sits in the same directory as the path held by ConfigPath.CurrentPath.
        /// </summary>
        string configPath = Path.Combine(Path.GetDirectoryName(ConfigPath.CurrentPath), "TXTConfig.xml");
       /// <summary>
       /// Choices for the name lookup editors; GetInitMisileAndWarheadInfo replaces these lists
       /// with the ones read from the file.
       /// </summary>
       List<string> missileDictionary = new List<string>();
        List<string> warheadDictionary = new List<string>();

        private IContainer components = null;

        /// <summary>
        /// Only stores the feature and globe control; the grids and editors stay null until Build
        /// runs InitializeComponent.
        /// </summary>
        public CtrlDeploymentKnowledge(GeoScene.Data.GSOFeature feature, GeoScene.Globe.GSOGlobeControl globeControl)
        {
            m_GlobeControl = globeControl;
            m_Feature = feature;
        }

        public override void Build()
        {
            // Creates the controls only once; later calls do nothing, and Reload is the way to
            // refresh.
            if (!m_isLoaded)
            {
                InitializeComponent();
                m_isLoaded = true;
                // Called directly because the controls are created here rather than in the
                // constructor, so the data has to be filled in right after.
                CtrlDeploymentKnowledge_Load(null, null);

            }
        }
        /// <summary>
        /// Re-reads the names file and rebuilds both grids from the feature's current values.
        /// </summary>
        public override void Reload()
        {
            CtrlDeploymentKnowledge_Load(null, null);
        }
        /// <summary>
        /// Also wired to the control's Load event in InitializeComponent, so it can run again when
        /// the control is first shown, after Build has already called it.
        /// </summary>
        private void CtrlDeploymentKnowledge_Load(object sender, EventArgs e)
        {
            // The name lists must be read before they are bound to the lookup editors, since
            // binding takes the list objects as they are at that moment.
            GetInitMisileAndWarheadInfo();

            //绑定下拉列表
            repositoryItemLookUpEdit1.DataSource = missileDictionary;
            // Warhead names are bound the same way as the missile names above.
            repositoryItemLookUpEdit2.DataSource = warheadDictionary;



            // With no feature there is nothing to show, and the grids stay unbound.
            if (m_Feature != null)
            {
                InitGridControl();
            }
        }
        /// <summary>
        /// 初始化表格数据
        /// </summary>
        public void InitGridControl()
        {
            // New tables are built on every load, so reloading discards unsaved edits in both
            // grids and shows what is stored on the feature.
            missileData = new DataTable();
            missileData.Columns.Add("MissileName");
            missileData.Columns.Add("MissileCount");

            warheadData = new DataTable();
            warheadData.Columns.Add("WarheadName");
            warheadData.Columns.Add("WarheadCount");
            // Each user-defined value on the feature is checked in stored order, and the rows keep
            // that order in the grids.
            for (int i = 0; i < m_Feature.GetUserDefineCount(); i++)
            {
                string strvalue = m_Feature.GetUserDefine(i);
                // Expects at least three parts; the first picks the grid, and values starting with
                // anything other than "missile" or "warhead" are ignored.
                string[] strarr = strvalue.Split('-');
                // The match is exact and case-sensitive, so a value such as "Missile-A-4" is
                // skipped.
                if (strarr[0].Equals("missile"))
                {
                    DataRow r = missileData.NewRow();
                    // The name is everything between the first and the last '-', so it may itself
                    // contain '-': for "missile-A-B-4", LastIndexOf gives 11, Substring(8, 11 - 7
                    // - 1) gives "A-B", and the count is "4".
                    r[0] = strvalue.Substring(strarr[0].Length + 1, strvalue.LastIndexOf('-') - strarr[0].Length - 1);
                    r[1] = strarr[strarr.Length - 1];
                    missileData.Rows.Add(r);
                }
                else if (strarr[0].Equals("warhead"))
                {
                    DataRow r = warheadData.NewRow();
                    r[0] = strvalue.Substring(strarr[0].Length + 1, strvalue.LastIndexOf('-') - strarr[0].Length - 1);
                    r[1] = strarr[strarr.Length - 1];
                    warheadData.Rows.Add(r);
                }
            }

            // Binding happens after both tables are filled, so each grid shows the complete table.
            gridMissileControl.DataSource = missileData;
            gridWarheadControl.DataSource = warheadData;
        }

        /// <summary>
        /// 读取导弹和战斗部信息 下拉列表
        /// </summary>
        public void GetInitMisileAndWarheadInfo()
        {
            // Without the configuration file the name lists keep their previous contents, which
            // are empty on first load.
            if (!File.Exists(configPath))
            {
                return;
            }
            // The file is read as SolvaNixConfig, whose Missiles and Warheads lists hold the
            // allowed names.
            SolvaNixConfig model = XmlHelper.ReadXml<SolvaNixConfig>(configPath);
            if (model != null)
            {
                // Lists from the file replace the current ones only when the file could be read
                // into a model.
                missileDictionary = model.Missiles;
                // The lists are assigned as references, so the caller must rebind them to the
                // lookup editors afterwards, as CtrlDeploymentKnowledge_Load does.
                warheadDictionary = model.Warheads;
            }
        }

        private void btnAddMissileRow_Click(object sender, EventArgs e)
        {
            // Adds a blank row at the end of the grid for the user to fill in.
            gridMissileView.AddNewRow();
            gridMissileControl.RefreshDataSource();
        }

        private void btnDeleteMissileRow_Click(object sender, EventArgs e)
        {
            gridMissileView.DeleteSelectedRows();
        }

        private void btnClearAllMissiles_Click(object sender, EventArgs e)
        {
            // Empties the table in place; the feature itself keeps its entries until
            // SaveDeployInfos runs.
            missileData.Clear();
            gridMissileControl.DataSource = missileData;
        }

        private void btnAddWarhead_Click(object sender, EventArgs e)
        {
            gridWarheadView.AddNewRow();
            gridWarheadControl.RefreshDataSource();
        }

        private void btnDeleteWarhead_Click(object sender, EventArgs e)
        {
            gridWarheadView.DeleteSelectedRows();
        }

        private void btnClearWarheads_Click(object sender, EventArgs e)
        {
            // Empties the warhead table in the same way as the missile clear button; the feature
            // keeps its entries until the next save.
            warheadData.Clear();
            gridWarheadControl.DataSource = warheadData;
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        public void SaveDeployInfos()
        {
            // All user-defined values on the feature are removed first, so the feature ends up
            // holding only the rows shown in the two grids, missiles before warheads.
            m_Feature.RemoveAllUserDefine();
            // Counts only the entries actually written, because skipped rows leave no value
            // behind; the value written is addressed by this counter rather than by the grid row
            // number.
            int index = 0;
            // Here i is used as a grid row handle, so rows are saved in the order the view shows
            // them.
            for (int i = 0; i < gridMissileView.RowCount; i++)
            {
                // GetDataRow can return null for a row that has no data row behind it, such as the
                // new-item row.
                DataRow dr = gridMissileView.GetDataRow(i);
                if (dr == null)
                {
                    continue;
                }
                // A row missing either its name or its count is not saved, so a half-filled row is
                // dropped without notice when saving.
                if (String.IsNullOrEmpty(dr[0]?.ToString()) || String.IsNullOrEmpty(dr[1]?.ToString()))
                {
                    continue;
                }
                // The user-defined name carries the grid row number i, not index, so skipped rows
                // leave gaps in the names: if rows 0 and 2 are saved, the names are "missile0" and
                // "missile2", while their values go to index 0 and 1.
                m_Feature.AddUserDefine("missile" + i.ToString());
                // Each saved entry is one text value of the form "type-name-count", for example
                // "missile-A-4", which InitGridControl splits on '-' when the panel is loaded
                // again; a count containing '-' would not be read back into the same
                // field.
                m_Feature.SetUserDefine(index, "missile-" + dr[0]?.ToString() + "-" + dr[1]?.ToString());
                index++;
            }

            // The index counter carries on from the missile loop, so if two missiles are saved,
            // the first warhead is written at index 2.
            for (int i = 0; i < gridWarheadView.RowCount; i++)
            {
                DataRow dr = gridWarheadView.GetDataRow(i);
                if (dr == null)
                {
                    continue;
                }

                if (String.IsNullOrEmpty(dr[0]?.ToString()) || String.IsNullOrEmpty(dr[1]?.ToString()))
                {
                    continue;
                }
                // Named by grid row number, as with missiles; a warhead name such as "warhead0"
                // can exist alongside "missile0", because the prefixes differ.
                m_Feature.AddUserDefine("warhead" + i.ToString());
                m_Feature.SetUserDefine(index, "warhead-" + dr[0]?.ToString() + "-" + dr[1]?.ToString());
                index++;
            }

        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class release the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two stacked group boxes, each holding a grid and three buttons. The name
        /// columns use lookup editors whose data sources are only set in
        /// CtrlDeploymentKnowledge_Load. The count columns have no editor assigned, so counts are
        /// typed as free text. The Load event is also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnAddMissileRow = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteMissileRow = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearAllMissiles = new DevExpress.XtraEditors.SimpleButton();
            this.gridMissileControl = new DevExpress.XtraGrid.GridControl();
            this.gridMissileView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.MissileName = new GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.MissileCount = new GridColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.btnAddWarhead = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteWarhead = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearWarheads = new DevExpress.XtraEditors.SimpleButton();
            this.gridWarheadControl = new DevExpress.XtraGrid.GridControl();
            this.gridWarheadView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.WarheadName = new GridColumn();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.WarheadCount = new GridColumn();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.gridMissileControl)).BeginInit();
            ((ISupportInitialize)(this.gridMissileView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((ISupportInitialize)(this.gridWarheadControl)).BeginInit();
            ((ISupportInitialize)(this.gridWarheadView)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.btnAddMissileRow);
            this.groupControl1.Controls.Add(this.btnDeleteMissileRow);
            this.groupControl1.Controls.Add(this.btnClearAllMissiles);
            this.groupControl1.Controls.Add(this.gridMissileControl);
            this.groupControl1.Location = new Point(3, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(384, 163);
            this.groupControl1.TabIndex = 13;
            this.groupControl1.Text = "导弹信息";
            // 
            // btnAddMissileRow
            // 
            this.btnAddMissileRow.Location = new Point(137, 135);
            this.btnAddMissileRow.Name = "btnAddMissileRow";
            this.btnAddMissileRow.Size = new Size(75, 23);
            this.btnAddMissileRow.TabIndex = 7;
            this.btnAddMissileRow.Text = "添加行";
            this.btnAddMissileRow.Click += new EventHandler(this.btnAddMissileRow_Click);
            // 
            // btnDeleteMissileRow
            // 
            this.btnDeleteMissileRow.Location = new Point(218, 135);
            this.btnDeleteMissileRow.Name = "btnDeleteMissileRow";
            this.btnDeleteMissileRow.Size = new Size(75, 23);
            this.btnDeleteMissileRow.TabIndex = 6;
            this.btnDeleteMissileRow.Text = "删除选中行";
            this.btnDeleteMissileRow.Click += new EventHandler(this.btnDeleteMissileRow_Click);
            // 
            // btnClearAllMissiles
            // 
            this.btnClearAllMissiles.Location = new Point(299, 135);
            this.btnClearAllMissiles.Name = "btnClearAllMissiles";
            this.btnClearAllMissiles.Size = new Size(75, 23);
            this.btnClearAllMissiles.TabIndex = 5;
            this.btnClearAllMissiles.Text = "清空所有";
            this.btnClearAllMissiles.Click += new EventHandler(this.btnClearAllMissiles_Click);
            // 
            // gridMissileControl
            // 
            this.gridMissileControl.Location = new Point(11, 23);
            this.gridMissileControl.MainView = this.gridMissileView;
            this.gridMissileControl.Name = "gridMissileControl";
            this.gridMissileControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemLookUpEdit1});
            this.gridMissileControl.Size = new Size(363, 105);
            this.gridMissileControl.TabIndex = 4;
            this.gridMissileControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridMissileView});
            // 
            // gridMissileView
            // 
            this.gridMissileView.Columns.AddRange(new GridColumn[] {
            this.MissileName,
            this.MissileCount});
            this.gridMissileView.GridControl = this.gridMissileControl;
            this.gridMissileView.Name = "gridMissileView";
            this.gridMissileView.OptionsView.ShowGroupPanel = false;
            // 
            // MissileName
            // 
            this.MissileName.Caption = "导弹名称";
            this.MissileName.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.MissileName.FieldName = "MissileName";
            this.MissileName.Name = "MissileName";
            this.MissileName.Visible = true;
            this.MissileName.VisibleIndex = 0;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            // 
            // MissileCount
            // 
            this.MissileCount.Caption = "导弹数量（枚）";
            this.MissileCount.FieldName = "MissileCount";
            this.MissileCount.Name = "MissileCount";
            this.MissileCount.Visible = true;
            this.MissileCount.VisibleIndex = 1;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.btnAddWarhead);
            this.groupControl2.Controls.Add(this.btnDeleteWarhead);
            this.groupControl2.Controls.Add(this.btnClearWarheads);
            this.groupControl2.Controls.Add(this.gridWarheadControl);
            this.groupControl2.Location = new Point(3, 164);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(384, 162);
            this.groupControl2.TabIndex = 14;
            this.groupControl2.Text = "战斗部信息";
            // 
            // btnAddWarhead
            // 
            this.btnAddWarhead.Location = new Point(137, 131);
            this.btnAddWarhead.Name = "btnAddWarhead";
            this.btnAddWarhead.Size = new Size(75, 23);
            this.btnAddWarhead.TabIndex = 7;
            this.btnAddWarhead.Text = "添加行";
            this.btnAddWarhead.Click += new EventHandler(this.btnAddWarhead_Click);
            // 
            // btnDeleteWarhead
            // 
            this.btnDeleteWarhead.Location = new Point(218, 131);
            this.btnDeleteWarhead.Name = "btnDeleteWarhead";
            this.btnDeleteWarhead.Size = new Size(75, 23);
            this.btnDeleteWarhead.TabIndex = 6;
            this.btnDeleteWarhead.Text = "删除选中行";
            this.btnDeleteWarhead.Click += new EventHandler(this.btnDeleteWarhead_Click);
            // 
            // btnClearWarheads
            // 
            this.btnClearWarheads.Location = new Point(299, 132);
            this.btnClearWarheads.Name = "btnClearWarheads";
            this.btnClearWarheads.Size = new Size(75, 23);
            this.btnClearWarheads.TabIndex = 5;
            this.btnClearWarheads.Text = "清空所有";
            this.btnClearWarheads.Click += new EventHandler(this.btnClearWarheads_Click);
            // 
            // gridWarheadControl
            // 
            this.gridWarheadControl.Location = new Point(11, 23);
            this.gridWarheadControl.MainView = this.gridWarheadView;
            this.gridWarheadControl.Name = "gridWarheadControl";
            this.gridWarheadControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox2,
            this.repositoryItemLookUpEdit2});
            this.gridWarheadControl.Size = new Size(363, 105);
            this.gridWarheadControl.TabIndex = 4;
            this.gridWarheadControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridWarheadView});
            // 
            // gridWarheadView
            // 
            this.gridWarheadView.Columns.AddRange(new GridColumn[] {
            this.WarheadName,
            this.WarheadCount});
            this.gridWarheadView.GridControl = this.gridWarheadControl;
            this.gridWarheadView.Name = "gridWarheadView";
            this.gridWarheadView.OptionsView.ShowGroupPanel = false;
            // 
            // WarheadName
            // 
            this.WarheadName.Caption = "战斗部队名称";
            this.WarheadName.ColumnEdit = this.repositoryItemLookUpEdit2;
            this.WarheadName.FieldName = "WarheadName";
            this.WarheadName.Name = "WarheadName";
            this.WarheadName.Visible = true;
            this.WarheadName.VisibleIndex = 0;
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            // 
            // WarheadCount
            // 
            this.WarheadCount.Caption = "战斗部队数量";
            this.WarheadCount.FieldName = "WarheadCount";
            this.WarheadCount.Name = "WarheadCount";
            this.WarheadCount.Visible = true;
            this.WarheadCount.VisibleIndex = 1;
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // CtrlDeploymentKnowledge
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "CtrlDeploymentKnowledge";
            this.Size = new Size(390, 327);
            this.Load += new EventHandler(this.CtrlDeploymentKnowledge_Load);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.gridMissileControl)).EndInit();
            ((ISupportInitialize)(this.gridMissileView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((ISupportInitialize)(this.gridWarheadControl)).EndInit();
            ((ISupportInitialize)(this.gridWarheadView)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
