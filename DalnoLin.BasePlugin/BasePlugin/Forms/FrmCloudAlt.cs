/*
 * Lets the user preview and then keep or undo the altitude of the scene's 3D cloud layers. The
 * constructor saves the current cirrus altitude. Each spin-edit change writes the value to both
 * the cirrus and the cumulus congestus altitudes right away. Save copies the altitude into the
 * workspace settings, while Cancel puts the saved value back on both layers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 云设置窗口
    /// </summary>
    public class FrmCloudAlt : XtraFormBase
    {
        private SceneControl _globe;
        private double _alt;//云体高度
        private GroupControl groupControl1;
        private GroupControl groupControl2;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private SpinEdit txtCloudAlt;
        private LabelControl labelControl3;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        private IContainer components = null;

        public FrmCloudAlt(SceneControl globe)
        {
            _globe = globe;
            // Saved before the editor exists so Cancel can restore it. Only the cirrus altitude is
            // kept.
            _alt = _globe.Globe.Clouds.CirrusCloudsAlt;
            InitializeComponent();
        }

        //窗口加载
        private void FrmCloudAlt_Load(object sender, EventArgs e)
        {
            //高度
            txtCloudAlt.Text = _alt.ToString();
        }

        //文本编辑值变化
        private void txtCloudAlt_EditValueChanged(object sender, EventArgs e)
        {
            // The spin edit's decimal Value is cast to double, and both layers get the same
            // altitude.
            _globe.Globe.Clouds.CirrusCloudsAlt=(double)txtCloudAlt.Value;
            _globe.Globe.Clouds.CumulusCongestusCloudsAlt = (double)txtCloudAlt.Value;
        }

        #region 按钮事件
        //确认
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The cloud settings object is created here the first time a value is saved.
            if (this.Main.WorkSpaceMgr.BaseSettingConfig.Cloud == null)
            {
                this.Main.WorkSpaceMgr.BaseSettingConfig.Cloud = new CloudSet();
            }
            this.Main.WorkSpaceMgr.BaseSettingConfig.Cloud.Alt = _globe.Globe.Clouds.CirrusCloudsAlt;
            // Marks the workspace as edited so the new altitude is treated as a change.
            this.Main.WorkSpaceMgr.SetWorKSpaceStatusEdit();
            this.Close();
        }
        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Both layers go back to the saved cirrus altitude, so a different cumulus altitude is
            // not kept.
            _globe.Globe.Clouds.CirrusCloudsAlt = _alt;
            _globe.Globe.Clouds.CumulusCongestusCloudsAlt = _alt;
            this.Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            groupControl1 = new GroupControl();
            groupControl2 = new GroupControl();
            labelControl1 = new LabelControl();
            txtCloudAlt = new SpinEdit();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            btnSave = new SimpleButton();
            btnCancel = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtCloudAlt.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(labelControl2);
            groupControl1.Controls.Add(txtCloudAlt);
            groupControl1.Controls.Add(labelControl1);
            groupControl1.Dock = DockStyle.Top;
            groupControl1.GroupStyle = GroupStyle.Light;
            groupControl1.Location = new System.Drawing.Point(10, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(269, 73);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "云设置";
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(labelControl3);
            groupControl2.Dock = DockStyle.Top;
            groupControl2.GroupStyle = GroupStyle.Light;
            groupControl2.Location = new System.Drawing.Point(10, 73);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(269, 100);
            groupControl2.TabIndex = 1;
            groupControl2.Text = "操作说明";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(30, 37);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(60, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "云层高度：";
            // 
            // txtCloudAlt
            // 
            txtCloudAlt.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            txtCloudAlt.Location = new System.Drawing.Point(96, 34);
            txtCloudAlt.Name = "txtCloudAlt";
            txtCloudAlt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtCloudAlt.Size = new System.Drawing.Size(100, 20);
            txtCloudAlt.TabIndex = 1;
            txtCloudAlt.EditValueChanged += txtCloudAlt_EditValueChanged;
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(203, 37);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(12, 14);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "米";
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Options.UseTextOptions = true;
            labelControl3.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl3.Location = new System.Drawing.Point(14, 26);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(321, 59);
            labelControl3.TabIndex = 0;
            labelControl3.Text = "立体云，一种场景中的三维动态云。\r\n这里可以设置立体云的云层海拔高度。\r\n\r\n注意：开启立体云时可能会有暂时的卡顿。";
            // 
            // btnSave
            // 
            btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnSave.Location = new System.Drawing.Point(106, 179);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 2;
            btnSave.Text = "确定";
            btnSave.Click += btnSave_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(204, 179);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.Click += btnCancel_Click;
            // 
            // FrmCloudAlt
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(289, 210);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(groupControl2);
            Controls.Add(groupControl1);
            IconOptions.ShowIcon = false;
            Name = "FrmCloudAlt";
            Padding = new Padding(10, 0, 10, 0);
            PointLocation = new System.Drawing.Point(15, 15);
            Text = "立体云设置";
            Load += FrmCloudAlt_Load;
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtCloudAlt.Properties).EndInit();
            ResumeLayout(false);

        }
    }
}
