// Program G's handler picker, missing from GarneVex.Controls: one UcExcute tile per data handler that takes the file; a click runs it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;

namespace GarneVex.Controls.Forms
{
    /// <summary>
    /// 数据处理方式选择窗体
    /// </summary>
    public class FormBatchFunc : DevExpress.XtraEditors.XtraForm
    {
        private readonly string path;
        private readonly ITxNode parentNode;
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();

        public FormBatchFunc(string path, ITxNode parentNode, List<DataExcute> list)
        {
            this.path = path;
            this.parentNode = parentNode;
            this.Text = System.IO.Path.GetFileName(path);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.panel.Dock = DockStyle.Fill;
            this.panel.AutoScroll = true;
            this.Controls.Add(this.panel);

            // Only the handlers that take this file are offered.
            var excutes = (list ?? new List<DataExcute>())
                .Where(o => o?.ExcuteAction != null && (o.DataDetermination == null || o.DataDetermination(path)));
            foreach (var excute in excutes)
            {
                var attr = excute.ExcuteAction.Method.GetCustomAttribute<ExcuteDescriptionAttribute>();
                if (attr == null)
                    continue;
                var tile = new UcExcute();
                tile.SetEditData(new FuncInfo { FuncAttribute = attr, Excute = excute });
                tile.Click += Tile_Click;
                this.panel.Controls.Add(tile);
            }
            int count = System.Math.Max(1, this.panel.Controls.Count);
            this.ClientSize = new System.Drawing.Size(count * 116 + 8, 124);
        }

        private void Tile_Click(object sender, System.EventArgs e)
        {
            var func = (sender as UcExcute)?.Func;
            this.DialogResult = DialogResult.OK;
            this.Close();
            func?.Excute?.ExcuteAction(this.path, this.parentNode);
        }
    }
}
