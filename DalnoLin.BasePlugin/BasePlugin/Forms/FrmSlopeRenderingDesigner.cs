/*
 * Edits the colour ranges used for slope rendering on a GSOGlobeControl. The constructor loads
 * range entries from a workspace-specific JSON file, falling back to a shared default file when
 * that file is missing or empty, and keeps the entries with non-zero alpha as the working list.
 * Load mirrors that list into a DataTable bound to the grid. Clicking a row opens the setting
 * group in edit mode, the add button opens it in new mode, and btnOK_Click applies the edit to
 * both the list and the table, while mouse-leave handlers warn about overlapping ranges. On a
 * saved close, gaps between 0 and 90 are filled with transparent entries, and the sorted list is
 * written back to JSON and to the static SlopeColorInfos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.BasePlugin.CtrlActions;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;

namespace DalnoLin.BasePlugin.Forms
{
    public partial class FrmSlopeRenderingDesigner : XtraFormBase
    {
        /// <summary>
        /// Shared across instances; holds the last loaded or saved set, including transparent
        /// filler ranges.
        /// </summary>
        public static List<SlopeColorInfo> SlopeColorInfos;
        /// <summary>
        /// Working copy edited by this form; it excludes filler ranges (Alpa 0) and is kept sorted
        /// by StartSlope after each add or change.
        /// </summary>
        private List<SlopeColorInfo> slopeColors = null;
        private GSOGlobeControl globe;
        private GSOColorDictionary colorDictTable = new GSOColorDictionary();
        string colorFilePath = string.Empty;
        string standardColFilePath = "";
        /// <summary>
        /// Start and end of the row picked by the last row click; edit, delete and overlap checks
        /// find the list entry by matching this StartSlope.
        /// </summary>
        SlopeColorInfo curFocusRow = new SlopeColorInfo();//右键坡度范围中当前行的对象
        private int curEditStartSlope =0 ; //当前编辑的起始坡度
        private int curEditEndSlope=0;     //当前编辑的终止坡度
        bool isNewValue = false; //记录编辑的值是新增的值
        bool isChangeValue = false; //记录编辑的值是修改的值
        bool isSaved = false; //记录是否点击了保存
        int curRed = 0;
        int curGreen = 0;
        int curBlue = 0;
        /// <summary>
        /// Index into data.Rows taken from the last row click; btnOK_Click writes to it in edit
        /// mode and simpleButton2_Click deletes it.
        /// </summary>
        int row = 0; //记录选中行的 行号
        bool startSlopeChange = false;
        bool endSlopeChange = false;
        /// <summary>
        /// Grid source with start, end, a blank colour-display column and a hidden Color column;
        /// rows are appended, so their order can differ from the sorted list.
        /// </summary>
        DataTable data = new DataTable();
        public FrmSlopeRenderingDesigner(GSOGlobeControl _globe)
        {
            InitializeComponent();
            globe = _globe;
            gbxColorSetting.Visible = false;            
            this.gridView1.RowClick += new RowClickEventHandler(this.GridView1_RowClick);
            this.gridView1.FocusedRowChanged += GridView1_FocusedRowChanged;
            this.gridView1.OptionsNavigation.AutoMoveRowFocus = false;
            this.gridView1.RowCellStyle += gridView1_RowCellStyle;
            this.gridView1.OptionsBehavior.Editable = false;
            standardColFilePath = ConfigPathAnalysis.DllConfigDirPath + "\\SlopeRenderColor.json";
            var wsPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
            // For example, a workspace path D:\a\b.x gives D:\a\b_SlopeColor.js, next to the
            // workspace.
            colorFilePath = new DirectoryInfo(wsPath).Parent.FullName +"\\" +Path.GetFileNameWithoutExtension(wsPath) + "_SlopeColor.js";

            if (File.Exists(colorFilePath))
            {
                SlopeColorInfos = JsonHandeler.JsonToObj(colorFilePath);
                // An empty workspace file counts as missing, so the shared default is tried; if
                // that is also absent, the empty list is kept.
                if (SlopeColorInfos.Count==0)
                {
                    if (File.Exists(standardColFilePath))
                    {
                        SlopeColorInfos = JsonHandeler.JsonToObj(standardColFilePath);
                    }
                }
                
            }
            else if (File.Exists(standardColFilePath))
            {
                SlopeColorInfos = JsonHandeler.JsonToObj(standardColFilePath);
            }
            else
            {
                SlopeColorInfos = new List<SlopeColorInfo>();
            }
            // Filler ranges written by FillEmptySlpoe have Alpa 0, so this filter drops them and
            // only user-defined ranges are shown.
            slopeColors = SlopeColorInfos.OrderBy(a=>a.StartSlope).Where(b=>b.Alpa != 0).ToList();
        }

        private void GridView1_RowClick(object sender, RowClickEventArgs e)
        {
            
            DataRow row0 = gridView1.GetFocusedDataRow();
            row = gridView1.GetFocusedDataSourceRowIndex();
            curFocusRow.StartSlope = int.Parse(row0[0].ToString());
            curFocusRow.EndSlope = int.Parse(row0[1].ToString());

            isNewValue = false;
            isChangeValue = true;
            txtBeginSlope.Text = curFocusRow.StartSlope.ToString();
            txtEndSlope.Text = curFocusRow.EndSlope.ToString();
            btnColorSelect.BackColor = (Color)row0[3];
            // Alpha is shown as a percentage using integer arithmetic: A=255 gives 100, and A=128
            // gives 12800/255 = 50.
            nudColorAlpa.Value = ((Color)row0[3]).A * 100 / 255;
            curRed = ((Color)row0[3]).R;
            curGreen = ((Color)row0[3]).G;
            curBlue = ((Color)row0[3]).B;
            // After this, btnOK_Click treats the edit as a change to the row at index row.
            gbxColorSetting.Visible = true;
        }

        private void GridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
        }

        private void gridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "颜色")
                {
                    // Column 2 is the blank display column; the colour stored in the hidden column
                    // after it is painted as its background, with the row handle used as the
                    // DataTable row index.
                    Color c = (Color)data.Rows[e.RowHandle][e.Column.AbsoluteIndex + 1];
                    e.Appearance.BackColor = c;
                }
        }

        private void FrmSlopeRenderingDesigner_Load(object sender, EventArgs e)
        {
            data.Columns.Add("起始坡度");
            data.Columns.Add("终止坡度");
            // Holds empty text so the cell shows only the background set by
            // gridView1_RowCellStyle.
            data.Columns.Add("颜色");
            data.Columns.Add("颜色值", typeof(Color));

            data.Columns[0].Caption = "起始坡度";
            data.Columns[1].Caption = "终止坡度";
            data.Columns[2].Caption = "颜色";
            data.Columns[3].Caption = "颜色值";

            foreach (var c in slopeColors)
            {
                data.Rows.Add(new object[] { c.StartSlope, c.EndSlope, "", c.SlopeColor });
            }
            gridColorView.DataSource = data;
            gridView1.Columns["颜色值"].Visible = false;
        }

        private void ButtonColorChangeClick(object sender, EventArgs e)
        {
            // Only RGB is taken from the dialog; alpha comes separately from nudColorAlpa when OK
            // is pressed.
            ColorDialog colorDlg = new ColorDialog();
            colorDlg.FullOpen = true;
            colorDlg.Color = btnColorSelect.BackColor;
            if (colorDlg.ShowDialog()==DialogResult.OK)
            {
                curRed = colorDlg.Color.R;
                curGreen= colorDlg.Color.G;
                curBlue= colorDlg.Color.B;
                btnColorSelect.BackColor = colorDlg.Color;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Must be set before Close so FormClosing fills the gaps and writes the file again.
            isSaved = true;
            // Assigns the same list object, so the gap filling on closing also adds to this
            // reference until it is replaced by the sorted copy.
            SlopeColorInfos = slopeColors;
            JsonHandeler.ObjToJson(SlopeColorInfos, colorFilePath);
            globe.Globe.SlopeVisible = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            globe.Globe.SlopeVisible = false;
            // Rebuilds the globe dictionary from the last shared set, keyed by each StartSlope,
            // using RGB only, so stored alpha is not applied.
            colorDictTable.Clear();
            for (int i = 0; i < SlopeColorInfos.Count; i++)
            {
                colorDictTable.Insert(SlopeColorInfos[i].StartSlope, Color.FromArgb(SlopeColorInfos[i].Red, SlopeColorInfos[i].Green, SlopeColorInfos[i].Blue));
            }
            globe.Globe.ColorDictionary = colorDictTable;
            globe.Refresh();
            this.Close();
        }

        private void txtBeginSlope_MouseLeave(object sender, EventArgs e)
        {
            int beginSlope = 0;
            if (int.TryParse(txtBeginSlope.Text, out beginSlope))
            {
                // Validation only warns; it neither blocks nor reverts the text.
                CheckSlope(beginSlope, true);
            }
        }

        /// <summary>
        /// 验证坡度值是否符合规则
        /// </summary>
        /// <param name="slope">坡度值</param>
        /// <param name="isStart">当前坡度值是否是起始坡度值</param>
        public void CheckSlope(int slope, bool isStart)
        {
            // Clones are used so removing the edited range here leaves the working list untouched.
            List<SlopeColorInfo> slopeColorCopys = new List<SlopeColorInfo>();
            foreach (var item in slopeColors)
            {
                slopeColorCopys.Add((SlopeColorInfo)item.Clone());
            }
            if (isChangeValue)
            {
                // Excludes the range being edited so it does not clash with itself; ToList()[0]
                // throws if no entry has that StartSlope.
                slopeColorCopys.Remove(slopeColorCopys.Where(a=>a.StartSlope == curFocusRow.StartSlope).ToList()[0] );
            }
            if (isStart && startSlopeChange)
            {
                // Resetting the flag means a later mouse leave without another text change does
                // not warn again.
                startSlopeChange = false;
                foreach (var prop in slopeColorCopys)
                {                    
                    // Ranges are treated as half-open [Start, End), so a start equal to an
                    // existing end, such as 20 after 10-20, is accepted.
                    if (slope >= prop.StartSlope && slope<prop.EndSlope)
                    {
                        XtraMessageBox.Show("起始坡度不能在已有坡度范围内，请重新设置！", "提示");
                        break;
                    }                    
                }
            }            
            else if (endSlopeChange)
            {//判断终止坡度是否在已有的起始与终止之间
                endSlopeChange = false;
                int beginValue;
                bool hasBegin = int.TryParse(txtBeginSlope.Text, out beginValue);
                foreach (var prop in slopeColorCopys)
                {
                    // For end values the interval is (Start, End], so an end equal to an existing
                    // start is accepted.
                    if (slope > prop.StartSlope && slope <= prop.EndSlope)
                    {
                        XtraMessageBox.Show("终止坡度不能在已有坡度范围内，请重新设置！", "提示");
                        break;
                    }
                    else if (hasBegin && ((prop.StartSlope > beginValue && prop.StartSlope < slope) ||
                       (prop.EndSlope > beginValue && prop.EndSlope < slope)))
                    {
                        XtraMessageBox.Show("坡度设置不能包含已有坡度范围内，请重新设置！", "提示");
                        break;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int beginValue, endValue;
            // The integer check runs only in new or edit mode; otherwise OK simply hides the
            // group.
            if ((isNewValue || isChangeValue) &&
                (!int.TryParse(txtBeginSlope.Text, out beginValue) || !int.TryParse(txtEndSlope.Text, out endValue)))
            {
                XtraMessageBox.Show("坡度值必须为整数，请重新设置！", "提示");
                return;
            }
            if (isNewValue)
            {
                // Percent to byte: 100 gives 255, 50 gives 127.5, floored to 127. Zero is raised
                // to 1 so the entry is not filtered out as filler on the next load.
                int alpa = (int)Math.Floor((double)(nudColorAlpa.Value / 100) * 255);
                if(alpa == 0) alpa = 1;
                slopeColors.Add(new SlopeColorInfo() { StartSlope = int.Parse(txtBeginSlope.Text), EndSlope = int.Parse(txtEndSlope.Text), Alpa = alpa, Red = curRed, Green = curGreen, Blue = curBlue });
                data.Rows.Add(new object[] { int.Parse(txtBeginSlope.Text), int.Parse(txtEndSlope.Text), "",Color.FromArgb(alpa,curRed,curGreen,curBlue) });
                gridColorView.DataSource = data;
                // Only the list is re-sorted; the new table row stays at the end of the grid.
                slopeColors = slopeColors.OrderBy(a => a.StartSlope).ToList();
                isNewValue = false;
            }
            else if (isChangeValue)
            {
                // Replaces the old entry by removing the one matching the clicked row's start and
                // adding a fresh entry.
                slopeColors.Remove(slopeColors.Where(a => a.StartSlope == curFocusRow.StartSlope).ToList()[0]);
                int alpa = (int)Math.Floor((double)(nudColorAlpa.Value / 100) * 255);
                if(alpa == 0) alpa = 1;
                slopeColors.Add(new SlopeColorInfo() { StartSlope = int.Parse(txtBeginSlope.Text), EndSlope = int.Parse(txtEndSlope.Text), Alpa = alpa, Red = curRed, Green = curGreen, Blue = curBlue });
                //修改表格的值
                data.Rows[row][0] = int.Parse(txtBeginSlope.Text);
                data.Rows[row][1] = int.Parse(txtEndSlope.Text);
                data.Rows[row][3] = Color.FromArgb(alpa,curRed,curGreen,curBlue);

                slopeColors = slopeColors.OrderBy(a => a.StartSlope).ToList();
                isChangeValue = false;
            }
            gbxColorSetting.Visible = false;
        }

        private void btnAddSlopeRange_Click(object sender, EventArgs e)
        {
            isChangeValue = false;
            isNewValue = true;
            // These assignments can raise TextChanged, which marks both fields for checking on the
            // next mouse leave.
            txtBeginSlope.Text = "0";
            txtEndSlope.Text = "0";
            btnColorSelect.BackColor = Color.Black;
            curBlue = Color.Black.B;
            curRed = Color.Black.R;
            curGreen = Color.Black.G;
            // 100 percent becomes alpha 255 when OK is pressed.
            nudColorAlpa.Value = 100;
            gbxColorSetting.Visible = true;
        }

        private void txtEndSlope_MouseLeave(object sender, EventArgs e)
        {
            int endslop = 0;
            if (int.TryParse(txtEndSlope.Text,out endslop))
            {
                CheckSlope(endslop, false);
            }
        }

        /// <summary>
        /// 保存后窗口关闭之前需要对坡度的起始值和终值 之间的空值进行处理，补齐空值的坡度范围。
        /// 并对处理好的【坡度值设置集合变量】根据起始坡度值进行排序
        /// 然后重新写入到本地json文件中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSlopeRenderingDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isSaved) return;
            // Gaps are filled before sorting, so the appended filler entries end up in start order
            // in the saved file.
            FillEmptySlpoe();
            SlopeColorInfos = slopeColors.OrderBy(a => a.StartSlope).ToList();
            JsonHandeler.ObjToJson(SlopeColorInfos, colorFilePath);
        }

        private void FillEmptySlpoe()
        {
            // Cursor marking where the next uncovered slope begins; filling starts at 0 and ends
            // at 90.
            int emptyStartSlope = 0;
            // Iterates a sorted copy, so adding fillers to slopeColors does not disturb the loop.
            // With no ranges, nothing is added.
            var pColorInfos = slopeColors.OrderBy(a => a.StartSlope).ToList();
            for (int i = 0; i < pColorInfos.Count; i++)
            {
                SlopeColorInfo colorInfo = pColorInfos[i];
                // Trace for 10-20 and 30-40: this adds 0-10 and moves the cursor to 20, then adds
                // 20-30 and moves it to 40, and the last-range step adds 40-90.
                if (emptyStartSlope<colorInfo.StartSlope)
                {
                    slopeColors.Add(new SlopeColorInfo() { StartSlope = emptyStartSlope, EndSlope = colorInfo.StartSlope, Alpa = 0, Red = 0, Green = 0, Blue = 0 });
                    emptyStartSlope = colorInfo.EndSlope;
                    if (i == pColorInfos.Count-1)
                    {
                        if (emptyStartSlope < 90)
                        {
                            slopeColors.Add(new SlopeColorInfo() { StartSlope = emptyStartSlope, EndSlope = 90, Alpa = 0, Red = 0, Green = 0, Blue = 0 });
                        }
                    }
                }else if (emptyStartSlope==colorInfo.StartSlope)
                {
                    emptyStartSlope = colorInfo.EndSlope;
                    if (i == pColorInfos.Count - 1)
                    {
                        if (emptyStartSlope < 90)
                        {
                            slopeColors.Add(new SlopeColorInfo() { StartSlope = emptyStartSlope, EndSlope = 90, Alpa = 0, Red = 0, Green = 0, Blue = 0 });
                        }
                    }
                }
            }            
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Uses the row index and start captured by the most recent row click; the table row
            // and the list entry are removed separately.
            data.Rows.Remove(data.Rows[row]);
            slopeColors.Remove(slopeColors.Where(a => a.StartSlope == curFocusRow.StartSlope).ToList()[0]);
            gbxColorSetting.Visible = false;
        }        

        private void txtBeginSlope_TextChanged(object sender, EventArgs e)
        {
            // Marks the start value as edited so that CheckSlope validates it on the next mouse
            // leave.
            startSlopeChange = true;
        }

        private void txtEndSlope_TextChanged(object sender, EventArgs e)
        {
            // Marks the end value as edited; CheckSlope resets this flag after it runs the end
            // check.
            endSlopeChange = true;
        }
        
    }
}
