// The name dialog of a model flatten region, missing from the tree: the flatten panel, its tree and the dig action
// open it for a region just drawn (isNew) or one picked for editing.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.BasePlugin.Classes.Flatten;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Classes.Flatten;

namespace GarneVex.BasePlugin.Forms.Flatten
{
    public class FrmFlattenInfo : XtraFormBase
    {
        private readonly TxFlatten _txFlatten;
        private readonly FlattenManager _manager;
        private readonly bool _isNew;
        private readonly TextEdit _txtName = new TextEdit();
        private readonly SimpleButton _btnOk = new SimpleButton();
        private readonly SimpleButton _btnCancel = new SimpleButton();

        /// <summary>
        /// OK names the region and keeps it: a new one is added to the model's flatten list, an edited one
        /// keeps its current outline. Cancel, or closing the window, drops a new region and puts an edited one
        /// back as it was. The flatten list is saved either way.
        /// </summary>
        public FrmFlattenInfo(TxFlatten txFlatten, FlattenManager flattenManager, bool isNew)
        {
            _txFlatten = txFlatten;
            _manager = flattenManager;
            _isNew = isNew;

            Text = "压平面";
            ClientSize = new Size(320, 110);
            var label = new LabelControl { Text = "名称", Location = new Point(12, 18), AutoSize = true };
            _txtName.Location = new Point(60, 14);
            _txtName.Width = 240;
            _txtName.Text = txFlatten.NodeCaption;
            _btnOk.Text = "确定";
            _btnOk.Size = new Size(75, 26);
            _btnOk.Location = new Point(140, 64);
            _btnOk.Click += BtnOk_Click;
            _btnCancel.Text = "取消";
            _btnCancel.Size = new Size(75, 26);
            _btnCancel.Location = new Point(225, 64);
            _btnCancel.Click += (s, e) => Close();
            Controls.Add(label);
            Controls.Add(_txtName);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            string name = _txtName.Text.Trim();
            if (name.Length == 0)
            {
                VelviVio.Instance.MainForm.Output("请输入压平面名称", InfoType.Warning);
                return;
            }
            _txFlatten.NodeCaption = name;
            if (_isNew)
            {
                _manager.AddFlatten(_txFlatten.FlattenInfo);
            }
            else
            {
                _txFlatten.FlattenInfo.Update();
            }
            _txFlatten.UpdateRecover();
            _manager.SaveFlatten();
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                if (_isNew)
                {
                    _txFlatten.FlattenInfo.Delete();
                    _manager.FlattenFeatureLayer.Root.Remove(_txFlatten.FlattenInfo.Fture);
                }
                else
                {
                    _txFlatten.Recover();
                }
                _manager.SaveFlatten();
            }
            base.OnFormClosing(e);
        }
    }
}
