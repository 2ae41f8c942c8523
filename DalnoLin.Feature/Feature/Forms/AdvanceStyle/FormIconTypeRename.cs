// Program D's rename window of an icon category (missing from the tree): program G's twin GarneVex.Features.Forms.AdvanceStyle.FormIconTypeRename, on program D's form base.
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.Feature.Forms.AdvanceStyle
{
    /// <summary>
    /// 记忆图标类别命名修改
    /// </summary>
    public partial class FormIconTypeRename : XtraFormBase
    {
        /// <summary>
        /// Holds the accepted name only after OK. It stays empty when the dialog is cancelled.
        /// </summary>
        public string TypeName = string.Empty;

        public FormIconTypeRename(string originalName)
        {
            InitializeComponent();
            this.txtName.Text = originalName;
            this.txtName.EditValueChanged += TxtName_EditValueChanged;
        }

        /// <summary>
        /// The red hint shows while the box is empty. It only warns and never blocks typing.
        /// </summary>
        private void TxtName_EditValueChanged(object sender, EventArgs e)
        {
            if (this.txtName.Text == string.Empty)
            {
                this.labelControl1.Visible = true;
            }
            else
            {
                this.labelControl1.Visible = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty name keeps the dialog open, so OK never hands back an empty TypeName.
            if (string.IsNullOrEmpty(this.txtName.Text))
                return;

            TypeName = this.txtName.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txtName_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter acts like OK, including the empty-name check.
            if (e.KeyData == Keys.Enter)
            {
                btnOk_Click(null, null);
            }
        }
    }
}
