using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using GarneVex.Controls.Entity.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;
using GarneVex.Features;
using GarneVex.Features.Properties;

namespace GarneVex.Features.Forms
{
  public partial class FrmBatchFeatureBuff
  {
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows 窗体设计器生成的代码

    private void InitializeComponent()
    {
      btnOk = new DevExpress.XtraEditors.SimpleButton();
      btnCancel = new DevExpress.XtraEditors.SimpleButton();
      panelControl1 = new DevExpress.XtraEditors.PanelControl();
      labelControl5 = new DevExpress.XtraEditors.LabelControl();
      spinEditWidth = new DevExpress.XtraEditors.SpinEdit();
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      panelControl2 = new DevExpress.XtraEditors.PanelControl();
      checkCorneRound = new DevExpress.XtraEditors.CheckEdit();
      checkLineEndsRound = new DevExpress.XtraEditors.CheckEdit();
      btnPreview = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
      panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)spinEditWidth.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
      panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)checkCorneRound.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)checkLineEndsRound.Properties).BeginInit();
      SuspendLayout();
      // 
      // btnOk
      // 
      btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnOk.ImageOptions.Image = Resources.入门小;
      btnOk.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
      btnOk.Location = new System.Drawing.Point(168, 87);
      btnOk.Name = "btnOk";
      btnOk.Size = new System.Drawing.Size(65, 24);
      btnOk.TabIndex = 2;
      btnOk.Text = "确定";
      btnOk.Click += btnOk_Click;
      // 
      // btnCancel
      // 
      btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnCancel.Location = new System.Drawing.Point(246, 87);
      btnCancel.Name = "btnCancel";
      btnCancel.Size = new System.Drawing.Size(66, 24);
      btnCancel.TabIndex = 3;
      btnCancel.Text = "取消";
      btnCancel.Click += btnCancel_Click;
      // 
      // panelControl1
      // 
      panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelControl1.Controls.Add(labelControl5);
      panelControl1.Controls.Add(spinEditWidth);
      panelControl1.Controls.Add(labelControl1);
      panelControl1.Location = new System.Drawing.Point(6, 3);
      panelControl1.Name = "panelControl1";
      panelControl1.Size = new System.Drawing.Size(310, 38);
      panelControl1.TabIndex = 0;
      // 
      // labelControl5
      // 
      labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      labelControl5.Location = new System.Drawing.Point(267, 13);
      labelControl5.Name = "labelControl5";
      labelControl5.Size = new System.Drawing.Size(12, 14);
      labelControl5.TabIndex = 15;
      labelControl5.Text = "米";
      // 
      // spinEditWidth
      // 
      spinEditWidth.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      spinEditWidth.EditValue = new decimal(new int[] { 100, 0, 0, 0 });
      spinEditWidth.Location = new System.Drawing.Point(94, 9);
      spinEditWidth.Name = "spinEditWidth";
      spinEditWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
      spinEditWidth.Properties.IsFloatValue = true;
      spinEditWidth.Properties.MaskSettings.Set("mask", "f3");
      spinEditWidth.Properties.MaxValue = new decimal(new int[] { 999999, 0, 0, 0 });
      spinEditWidth.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 196608 });
      spinEditWidth.Properties.NullValuePrompt = "请输入正数";
      spinEditWidth.Size = new System.Drawing.Size(167, 20);
      spinEditWidth.TabIndex = 14;
      spinEditWidth.EditValueChanging += spinEditWidth_EditValueChanging;
      // 
      // labelControl1
      // 
      labelControl1.Location = new System.Drawing.Point(16, 11);
      labelControl1.Name = "labelControl1";
      labelControl1.Size = new System.Drawing.Size(72, 14);
      labelControl1.TabIndex = 13;
      labelControl1.Text = "缓冲区半径：";
      // 
      // panelControl2
      // 
      panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelControl2.Controls.Add(checkCorneRound);
      panelControl2.Controls.Add(checkLineEndsRound);
      panelControl2.Location = new System.Drawing.Point(6, 47);
      panelControl2.Name = "panelControl2";
      panelControl2.Size = new System.Drawing.Size(310, 31);
      panelControl2.TabIndex = 1;
      // 
      // checkCorneRound
      // 
      checkCorneRound.Location = new System.Drawing.Point(13, 3);
      checkCorneRound.Name = "checkCorneRound";
      checkCorneRound.Properties.Caption = "拐角圆润（线、面）";
      checkCorneRound.Size = new System.Drawing.Size(128, 20);
      checkCorneRound.TabIndex = 0;
      // 
      // checkLineEndsRound
      // 
      checkLineEndsRound.Location = new System.Drawing.Point(147, 3);
      checkLineEndsRound.Name = "checkLineEndsRound";
      checkLineEndsRound.Properties.Caption = "线两端圆润";
      checkLineEndsRound.Size = new System.Drawing.Size(92, 20);
      checkLineEndsRound.TabIndex = 1;
      // 
      // btnPreview
      // 
      btnPreview.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      btnPreview.Location = new System.Drawing.Point(16, 87);
      btnPreview.Name = "btnPreview";
      btnPreview.Size = new System.Drawing.Size(60, 24);
      btnPreview.TabIndex = 5;
      btnPreview.Text = "预览";
      btnPreview.Click += btnPreview_Click;
      // 
      // FrmBatchFeatureBuff
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      AutoScroll = true;
      ClientSize = new System.Drawing.Size(330, 123);
      Controls.Add(btnPreview);
      Controls.Add(panelControl1);
      Controls.Add(panelControl2);
      Controls.Add(btnCancel);
      Controls.Add(btnOk);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      IconOptions.ShowIcon = false;
      Name = "FrmBatchFeatureBuff";
      PointLocation = new System.Drawing.Point(15, 15);
      Text = "生成缓冲区";
      FormClosing += FrmBatchFeaturesBuff_FormClosing;
      ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
      panelControl1.ResumeLayout(false);
      panelControl1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)spinEditWidth.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
      panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)checkCorneRound.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)checkLineEndsRound.Properties).EndInit();
      ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.SimpleButton btnOk;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.SpinEdit spinEditWidth;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.CheckEdit checkCorneRound;
    private DevExpress.XtraEditors.CheckEdit checkLineEndsRound;
    private DevExpress.XtraEditors.SimpleButton btnPreview;
  }
}
