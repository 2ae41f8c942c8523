/*
 * Exports the attribute values of a GeoScene feature dataset to an .xls workbook. On load, the
 * form lists one checkable tree node per dataset field. The user picks a target path through a
 * save dialog and checks fields, using check-all or invert if needed. Export then writes a header
 * row of the checked field names and one row per feature, saves the file and offers to open it.
 * Each checked node's text is both the column header and the key used to read feature values.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using GeoScene.Data;
using GeoScene.Engine;
using NPOI.HSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace DalnoLin.Feature.Forms
{
	public class FrmExportExcel : XtraForm
	{
		/// <summary>
		/// Set only by the constructor; both Load and Export do nothing useful when it is null.
		/// </summary>
		private GSOFeatureDataset featureDataset;

		private LabelControl labelControl1;

		private TextEdit textEditFilePath;

		private SimpleButton simpleButtonSaveFile;

		private DevExpress.XtraTreeList.TreeList treeList1;

		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;

		private SimpleButton simpleButtonCheckAll;

		private SimpleButton simpleButtonCheckReverse;

		private SimpleButton simpleButtonExport;

		private ProgressBarControl progressBarControl1;

		private System.ComponentModel.IContainer components = null;

        public FrmExportExcel(GSOFeatureDataset _featureDataset)
        {
            this.InitializeComponent();
            // The Load handler runs later, when the form is shown, so the field list sees this
            // dataset.
            this.featureDataset = _featureDataset;
        }

        private void FrmExportExcel_Load(object sender, EventArgs e)
        {
            if (this.featureDataset == null)
            {
                return;
            }
            // Clearing first keeps a repeated Load from duplicating field nodes.
            this.treeList1.Nodes.Clear();
            for (int i = 0; i < this.featureDataset.FieldCount; i++)
            {
                GSOFieldAttr gSOFieldAttr = this.featureDataset.GetField(i);
                // Column 0 of each node holds the field name, which the export later reads back
                // with GetDisplayText(0).
                this.treeList1.Nodes.Add(new object[]
                {
                    gSOFieldAttr.Name
                });
            }
        }

        private void simpleButtonSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The .xls filter matches the HSSF (binary Excel) workbook that Export writes.
            saveFileDialog.Filter = "*.xls|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.textEditFilePath.Text = saveFileDialog.FileName;
            }
        }

        private void simpleButtonCheckAll_Click(object sender, EventArgs e)
        {
            this.treeList1.CheckAll();
        }

        private void simpleButtonCheckReverse_Click(object sender, EventArgs e)
        {
            // Only top-level nodes are walked, which covers every node because Load adds only
            // top-level nodes.
            for (int i = 0; i < this.treeList1.Nodes.Count; i++)
            {
                this.treeList1.Nodes[i].Checked = !this.treeList1.Nodes[i].Checked;
            }
        }

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            if (this.featureDataset == null)
            {
                XtraMessageBox.Show("选择的图层为null ！");
                return;
            }
            string text = this.textEditFilePath.Text;
            if (string.IsNullOrWhiteSpace(text))
            {
                XtraMessageBox.Show("请先选择要导出的Excel 文件的路径！");
                return;
            }
            // The order of the checked nodes sets the column order in the sheet.
            List<TreeListNode> allCheckedNodes = this.treeList1.GetAllCheckedNodes();
            if (allCheckedNodes.Count == 0)
            {
                XtraMessageBox.Show("请先选择要导出的字段列表！");
                return;
            }
            HSSFWorkbook hSSFWorkbook = new HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = null;
            NPOI.SS.UserModel.IRow row = null;
            NPOI.SS.UserModel.ICell cell = null;
            System.IO.FileStream fileStream = null;
            try
            {
                sheet = hSSFWorkbook.CreateSheet("sheet1");
                row = sheet.CreateRow(0);
                for (int i = 0; i < allCheckedNodes.Count; i++)
                {
                    cell = row.CreateCell(i);
                    cell.SetCellValue(allCheckedNodes[i].GetDisplayText(0));
                }
                GSOFeatures allFeatures = this.featureDataset.GetAllFeatures();
                // Only the title and tooltip change, at the start and the end. DoEvents lets the
                // UI repaint, since the export runs on the UI thread.
                this.progressBarControl1.Text = "0";
                this.progressBarControl1.ToolTip = "0/" + allFeatures.Length.ToString();
                Application.DoEvents();
                for (int i = 0; i < allFeatures.Length; i++)
                {
                    // Row 0 is the header, so feature i goes to row i+1; for example, three
                    // features fill rows 1 to 3.
                    row = sheet.CreateRow(i + 1);
                    for (int j = 0; j < allCheckedNodes.Count; j++)
                    {
                        cell = row.CreateCell(j);
                        object value = allFeatures[i].GetValue(allCheckedNodes[j].GetDisplayText(0));
                        // A null value leaves the cell created but empty; other values are stored
                        // as trimmed text.
                        if (value != null)
                        {
                            cell.SetCellValue(value.ToString().Trim());
                        }
                    }
                }
                this.progressBarControl1.Text = "100";
                this.progressBarControl1.ToolTip = allFeatures.Length.ToString() + "/" + allFeatures.Length.ToString();
                Application.DoEvents();
                // FileMode.Create overwrites any existing file at the chosen path.
                fileStream = new System.IO.FileStream(text, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                hSSFWorkbook.Write(fileStream);
                hSSFWorkbook = null;
                fileStream.Close();
                if (MessageBox.Show("导出Excel文件成功！是否打开？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Process.Start(text);
                }
            }
            catch (Exception ex)
            {
                // Any failure during building or writing is only reported in a message box and is
                // not rethrown.
                MessageBox.Show(ex.Message, "提示");
            }
            finally
            {
                hSSFWorkbook = null;
                // This closes the stream when an exception occurs after the file was opened.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The path box is read-only, so the path can come only from the save dialog; the Load
        /// handler and all button handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.textEditFilePath = new TextEdit();
            this.simpleButtonSaveFile = new SimpleButton();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.simpleButtonCheckAll = new SimpleButton();
            this.simpleButtonCheckReverse = new SimpleButton();
            this.simpleButtonExport = new SimpleButton();
            this.progressBarControl1 = new ProgressBarControl();
            this.textEditFilePath.Properties.BeginInit();
            this.treeList1.BeginInit();
            this.progressBarControl1.Properties.BeginInit();
            base.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(8, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(68, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Excel 路径：";
            this.textEditFilePath.Location = new System.Drawing.Point(8, 27);
            this.textEditFilePath.Name = "textEditFilePath";
            this.textEditFilePath.Properties.ReadOnly = true;
            this.textEditFilePath.Size = new System.Drawing.Size(183, 20);
            this.textEditFilePath.TabIndex = 1;
            this.simpleButtonSaveFile.Location = new System.Drawing.Point(197, 26);
            this.simpleButtonSaveFile.Name = "simpleButtonSaveFile";
            this.simpleButtonSaveFile.Size = new System.Drawing.Size(36, 23);
            this.simpleButtonSaveFile.TabIndex = 2;
            this.simpleButtonSaveFile.Text = "...";
            this.simpleButtonSaveFile.Click += new System.EventHandler(this.simpleButtonSaveFile_Click);
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[]
            {
                this.treeListColumn1
            });
            this.treeList1.Location = new System.Drawing.Point(9, 54);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.ReadOnly = true;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.OptionsView.ShowColumns = false;
            this.treeList1.Size = new System.Drawing.Size(182, 200);
            this.treeList1.TabIndex = 3;
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.simpleButtonCheckAll.Location = new System.Drawing.Point(197, 55);
            this.simpleButtonCheckAll.Name = "simpleButtonCheckAll";
            this.simpleButtonCheckAll.Size = new System.Drawing.Size(36, 23);
            this.simpleButtonCheckAll.TabIndex = 4;
            this.simpleButtonCheckAll.Text = "全选";
            this.simpleButtonCheckAll.Click += new System.EventHandler(this.simpleButtonCheckAll_Click);
            this.simpleButtonCheckReverse.Location = new System.Drawing.Point(197, 84);
            this.simpleButtonCheckReverse.Name = "simpleButtonCheckReverse";
            this.simpleButtonCheckReverse.Size = new System.Drawing.Size(36, 23);
            this.simpleButtonCheckReverse.TabIndex = 5;
            this.simpleButtonCheckReverse.Text = "反选";
            this.simpleButtonCheckReverse.Click += new System.EventHandler(this.simpleButtonCheckReverse_Click);
            this.simpleButtonExport.Location = new System.Drawing.Point(160, 262);
            this.simpleButtonExport.Name = "simpleButtonExport";
            this.simpleButtonExport.Size = new System.Drawing.Size(73, 23);
            this.simpleButtonExport.TabIndex = 6;
            this.simpleButtonExport.Text = "导出Excel";
            this.simpleButtonExport.Click += new System.EventHandler(this.simpleButtonExport_Click);
            this.progressBarControl1.Location = new System.Drawing.Point(9, 264);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            this.progressBarControl1.Size = new System.Drawing.Size(145, 18);
            this.progressBarControl1.TabIndex = 7;
            this.progressBarControl1.ToolTip = "0/0";
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(241, 292);
            base.Controls.Add(this.progressBarControl1);
            base.Controls.Add(this.simpleButtonExport);
            base.Controls.Add(this.simpleButtonCheckReverse);
            base.Controls.Add(this.simpleButtonCheckAll);
            base.Controls.Add(this.treeList1);
            base.Controls.Add(this.simpleButtonSaveFile);
            base.Controls.Add(this.textEditFilePath);
            base.Controls.Add(this.labelControl1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "FrmExportExcel";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "导出Excel";
            base.Load += new EventHandler(this.FrmExportExcel_Load);
            this.textEditFilePath.Properties.EndInit();
            this.treeList1.EndInit();
            this.progressBarControl1.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
