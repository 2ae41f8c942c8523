/*
 * Dialog listing data that batch drag-and-drop loading could not handle. The constructor runs
 * InitializeComponent, then stores the two lists it is given. Load adds each entry of
 * unsupportList to the list box, and the OK button closes the dialog.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalnoLin.Controls.Entity.Control.Message
{
    /// <summary>
    /// 拖拽批量加载数据时，显示的提示框
    /// </summary>
    public partial class FormBatchDropLoadMsg : XtraForm
    {
        List<string> unsupportList = new List<string>();
        List<string> overLoadList = new List<string>();
        /// <summary>
        /// This runs on Load, after the constructor has replaced the field with the caller's list,
        /// so the list box shows the caller's entries.
        /// </summary>
        private void FormBatchDropLoadMsg_Load(object sender, EventArgs e)
        {
            foreach (var item in unsupportList)
            {
                listBoxControl1.Items.Add(item);
            }
        }

        public FormBatchDropLoadMsg(List<string> unsupportList, List<string> overLoadList)
        {
            InitializeComponent();
            this.unsupportList = unsupportList;
            this.overLoadList = overLoadList;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
