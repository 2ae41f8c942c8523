/*
 * Declares the export dialog's DevExpress controls, builds them in InitializeComponent and
 * disposes the designer container. InitializeComponent lays out the name and path group, the
 * coordinate group with its two-item radio group, the progress bar and the OK and Cancel buttons,
 * and wires their click, text-change, key-press and selection events to the form's handlers. The
 * path box is disabled and read-only, so the path changes only through the name box or the save
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.DataImport.Properties;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using DalnoLin.Data;
using DalnoLin.DataConvertor;
using DalnoLin.Scene;

namespace GarneVex.DataImport.Forms
{
	public partial class FrmTpkgSaveAsShp : XtraFormBase
	{
		/// <summary>
		/// Hidden on load; its Maximum is 100 per exported feature group, and converter progress
		/// callbacks from the worker task fill it.
		/// </summary>
		public global::DevExpress.XtraEditors.ProgressBarControl progressBar1;
		private global::DevExpress.XtraEditors.SimpleButton buttonCancel;
		private global::DevExpress.XtraEditors.SimpleButton buttonOk;
		private global::DevExpress.XtraEditors.SimpleButton btnSavePath;
		private global::DevExpress.XtraEditors.LabelControl labelControl2;
		private global::DevExpress.XtraEditors.TextEdit txtSavePath;
		private global::DevExpress.XtraEditors.GroupControl groupBox3;
		private global::DevExpress.XtraEditors.TextEdit txtShpName;
		private global::DevExpress.XtraEditors.LabelControl labelControl4;
		/// <summary>
		/// Shown only while the target .shp already exists.
		/// </summary>
		private global::DevExpress.XtraEditors.LabelControl labelWarning;
		private global::DevExpress.XtraEditors.GroupControl groupControl1;
		private global::DevExpress.XtraEditors.RadioGroup radioGroup1;
		private global::DevExpress.XtraEditors.LabelControl labelCoordInfoDes;
		private global::DevExpress.XtraEditors.LabelControl labelControl3;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private global::System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			buttonCancel = new SimpleButton();
			buttonOk = new SimpleButton();
			btnSavePath = new SimpleButton();
			labelControl2 = new LabelControl();
			groupBox3 = new GroupControl();
			labelWarning = new LabelControl();
			txtShpName = new TextEdit();
			labelControl4 = new LabelControl();
			txtSavePath = new TextEdit();
			groupControl1 = new GroupControl();
			pictureCoordSet = new PictureEdit();
			labelCoordInfoDes = new LabelControl();
			labelControl3 = new LabelControl();
			radioGroup1 = new RadioGroup();
			progressBar1 = new ProgressBarControl();
			((ISupportInitialize)groupBox3).BeginInit();
			groupBox3.SuspendLayout();
			((ISupportInitialize)txtShpName.Properties).BeginInit();
			((ISupportInitialize)txtSavePath.Properties).BeginInit();
			((ISupportInitialize)groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			((ISupportInitialize)pictureCoordSet.Properties).BeginInit();
			((ISupportInitialize)radioGroup1.Properties).BeginInit();
			((ISupportInitialize)progressBar1.Properties).BeginInit();
			base.SuspendLayout();
			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			buttonCancel.Location = new System.Drawing.Point(452, 223);
			buttonCancel.Margin = new System.Windows.Forms.Padding(4);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new System.Drawing.Size(65, 24);
			buttonCancel.TabIndex = 57;
			buttonCancel.Text = "取消";
			buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			buttonOk.Location = new System.Drawing.Point(379, 223);
			buttonOk.Margin = new System.Windows.Forms.Padding(4);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new System.Drawing.Size(65, 24);
			buttonOk.TabIndex = 56;
			buttonOk.Text = "确定";
			buttonOk.Click += new System.EventHandler(buttonOk_Click);
			btnSavePath.Location = new System.Drawing.Point(428, 59);
			btnSavePath.Margin = new System.Windows.Forms.Padding(4);
			btnSavePath.Name = "btnSavePath";
			btnSavePath.Size = new System.Drawing.Size(60, 22);
			btnSavePath.TabIndex = 61;
			btnSavePath.Text = "选择";
			btnSavePath.Click += new System.EventHandler(btnSavePath_Click);
			labelControl2.Location = new System.Drawing.Point(10, 62);
			labelControl2.Margin = new System.Windows.Forms.Padding(4);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(72, 14);
			labelControl2.TabIndex = 65;
			labelControl2.Text = "转换后路径：";
			groupBox3.Controls.Add(labelWarning);
			groupBox3.Controls.Add(txtShpName);
			groupBox3.Controls.Add(labelControl4);
			groupBox3.Controls.Add(btnSavePath);
			groupBox3.Controls.Add(labelControl2);
			groupBox3.Controls.Add(txtSavePath);
			groupBox3.GroupStyle = GroupStyle.Light;
			groupBox3.Location = new System.Drawing.Point(14, 9);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(503, 94);
			groupBox3.TabIndex = 68;
			groupBox3.Text = "转换设置";
			labelWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
			labelWarning.Appearance.Options.UseFont = true;
			labelWarning.Appearance.Options.UseForeColor = true;
			labelWarning.Location = new System.Drawing.Point(438, 25);
			labelWarning.Margin = new System.Windows.Forms.Padding(4);
			labelWarning.Name = "labelWarning";
			labelWarning.Size = new System.Drawing.Size(50, 24);
			labelWarning.TabIndex = 70;
			labelWarning.Text = "图层已存在\r\n需更改名称";
			txtShpName.AllowDrop = true;
			txtShpName.Location = new System.Drawing.Point(90, 29);
			txtShpName.Margin = new System.Windows.Forms.Padding(4);
			txtShpName.Name = "txtShpName";
			txtShpName.Size = new System.Drawing.Size(330, 20);
			txtShpName.TabIndex = 69;
			txtShpName.TextChanged += new System.EventHandler(txtShpName_TextChanged);
			txtShpName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtShpName_KeyPress);
			labelControl4.Location = new System.Drawing.Point(22, 32);
			labelControl4.Margin = new System.Windows.Forms.Padding(4);
			labelControl4.Name = "labelControl4";
			labelControl4.Size = new System.Drawing.Size(60, 14);
			labelControl4.TabIndex = 68;
			labelControl4.Text = "图层名称：";
			txtSavePath.AllowDrop = true;
			txtSavePath.Enabled = false;
			txtSavePath.Location = new System.Drawing.Point(90, 59);
			txtSavePath.Margin = new System.Windows.Forms.Padding(4);
			txtSavePath.Name = "txtSavePath";
			txtSavePath.Properties.ReadOnly = true;
			txtSavePath.Size = new System.Drawing.Size(330, 20);
			txtSavePath.TabIndex = 63;
			groupControl1.Controls.Add(pictureCoordSet);
			groupControl1.Controls.Add(labelCoordInfoDes);
			groupControl1.Controls.Add(labelControl3);
			groupControl1.Controls.Add(radioGroup1);
			groupControl1.GroupStyle = GroupStyle.Light;
			groupControl1.Location = new System.Drawing.Point(14, 110);
			groupControl1.Name = "groupControl1";
			groupControl1.Size = new System.Drawing.Size(503, 100);
			groupControl1.TabIndex = 72;
			groupControl1.Text = "坐标系信息";
			pictureCoordSet.EditValue = Resources.CoordinateSet;
			pictureCoordSet.Location = new System.Drawing.Point(291, 37);
			pictureCoordSet.Name = "pictureCoordSet";
			pictureCoordSet.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
			pictureCoordSet.Properties.Appearance.Options.UseBackColor = true;
			pictureCoordSet.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			pictureCoordSet.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			pictureCoordSet.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
			pictureCoordSet.Size = new System.Drawing.Size(16, 16);
			pictureCoordSet.TabIndex = 68;
			pictureCoordSet.ToolTip = "坐标系设置";
			pictureCoordSet.Click += new System.EventHandler(simpleButtonCoordinate_Click);
			labelCoordInfoDes.Location = new System.Drawing.Point(90, 69);
			labelCoordInfoDes.Margin = new System.Windows.Forms.Padding(4);
			labelCoordInfoDes.Name = "labelCoordInfoDes";
			labelCoordInfoDes.Size = new System.Drawing.Size(125, 14);
			labelCoordInfoDes.TabIndex = 67;
			labelCoordInfoDes.Text = "CGCS 2000 经纬度坐标";
			labelControl3.Location = new System.Drawing.Point(11, 37);
			labelControl3.Margin = new System.Windows.Forms.Padding(4);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(60, 14);
			labelControl3.TabIndex = 66;
			labelControl3.Text = "坐标投影：";
			radioGroup1.Location = new System.Drawing.Point(90, 26);
			radioGroup1.Name = "radioGroup1";
			radioGroup1.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
			radioGroup1.Properties.Appearance.Options.UseBackColor = true;
			radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			radioGroup1.Properties.Columns = 2;
			radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[]
			{
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "经纬度坐标"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "平面坐标")
			});
			radioGroup1.Size = new System.Drawing.Size(265, 36);
			radioGroup1.TabIndex = 0;
			radioGroup1.SelectedIndexChanged += new System.EventHandler(radioGroup1_SelectedIndexChanged);
			progressBar1.Location = new System.Drawing.Point(14, 225);
			progressBar1.Margin = new System.Windows.Forms.Padding(4);
			progressBar1.Name = "progressBar1";
			progressBar1.Properties.ShowTitle = true;
			progressBar1.Properties.Step = 1;
			progressBar1.Size = new System.Drawing.Size(355, 20);
			progressBar1.TabIndex = 52;
			progressBar1.CustomDisplayText += progressBar1_CustomDisplayText;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			AutoScroll = true;
			base.ClientSize = new System.Drawing.Size(530, 259);
			base.Controls.Add(groupControl1);
			base.Controls.Add(groupBox3);
			base.Controls.Add(progressBar1);
			base.Controls.Add(buttonCancel);
			base.Controls.Add(buttonOk);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.IconOptions.ShowIcon = false;
			base.Margin = new System.Windows.Forms.Padding(4);
			base.Name = "FrmTpkgSaveAsShp";
			base.PointLocation = new System.Drawing.Point(15, 15);
			Text = "另存为SHP数据";
			((ISupportInitialize)groupBox3).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((ISupportInitialize)txtShpName.Properties).EndInit();
			((ISupportInitialize)txtSavePath.Properties).EndInit();
			((ISupportInitialize)groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			groupControl1.PerformLayout();
			((ISupportInitialize)pictureCoordSet.Properties).EndInit();
			((ISupportInitialize)radioGroup1.Properties).EndInit();
			((ISupportInitialize)progressBar1.Properties).EndInit();
			base.ResumeLayout(false);
		}
		#endregion
    }
}
