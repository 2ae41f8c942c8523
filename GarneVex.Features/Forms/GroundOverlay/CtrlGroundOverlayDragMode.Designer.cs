using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Features.Forms.GroundOverlay
{
    partial class CtrlGroundOverlayDragMode
    {
        private System.ComponentModel.IContainer components = null;
      
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            groupControlPosition = new DevExpress.XtraEditors.GroupControl();
            lblRotateUnit = new DevExpress.XtraEditors.LabelControl();
            txtRotate = new DevExpress.XtraEditors.TextEdit();
            trackRotate = new DevExpress.XtraEditors.ZoomTrackBarControl();
            lblRotate = new DevExpress.XtraEditors.LabelControl();
            separatorPosition = new DevExpress.XtraEditors.SeparatorControl();
            picPosCross = new DevExpress.XtraEditors.LabelControl();
            picPosCornerTL = new DevExpress.XtraEditors.LabelControl();
            picPosCornerTR = new DevExpress.XtraEditors.LabelControl();
            picPosCornerBL = new DevExpress.XtraEditors.LabelControl();
            picPosCornerBR = new DevExpress.XtraEditors.LabelControl();
            txtSouth = new DevExpress.XtraEditors.TextEdit();
            lblSouth = new DevExpress.XtraEditors.LabelControl();
            txtEast = new DevExpress.XtraEditors.TextEdit();
            lblEast = new DevExpress.XtraEditors.LabelControl();
            lblWest = new DevExpress.XtraEditors.LabelControl();
            txtWest = new DevExpress.XtraEditors.TextEdit();
            lblNorth = new DevExpress.XtraEditors.LabelControl();
            txtNorth = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)groupControlPosition).BeginInit();
            groupControlPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtRotate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackRotate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trackRotate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)separatorPosition).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtSouth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEast.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtWest.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtNorth.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupControlPosition
            // 
            groupControlPosition.Controls.Add(lblRotateUnit);
            groupControlPosition.Controls.Add(txtRotate);
            groupControlPosition.Controls.Add(trackRotate);
            groupControlPosition.Controls.Add(lblRotate);
            groupControlPosition.Controls.Add(separatorPosition);
            groupControlPosition.Controls.Add(picPosCross);
            groupControlPosition.Controls.Add(picPosCornerTL);
            groupControlPosition.Controls.Add(picPosCornerTR);
            groupControlPosition.Controls.Add(picPosCornerBL);
            groupControlPosition.Controls.Add(picPosCornerBR);
            groupControlPosition.Controls.Add(txtSouth);
            groupControlPosition.Controls.Add(lblSouth);
            groupControlPosition.Controls.Add(txtEast);
            groupControlPosition.Controls.Add(lblEast);
            groupControlPosition.Controls.Add(lblWest);
            groupControlPosition.Controls.Add(txtWest);
            groupControlPosition.Controls.Add(lblNorth);
            groupControlPosition.Controls.Add(txtNorth);
            groupControlPosition.Dock = DockStyle.Fill;
            groupControlPosition.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            groupControlPosition.Location = new Point(0, 0);
            groupControlPosition.Name = "groupControlPosition";
            groupControlPosition.Padding = new Padding(8, 20, 8, 6);
            groupControlPosition.Size = new Size(462, 219);
            groupControlPosition.TabIndex = 0;
            groupControlPosition.Text = "位置";
            // 
            // lblRotateUnit
            // 
            lblRotateUnit.Location = new Point(432, 185);
            lblRotateUnit.Name = "lblRotateUnit";
            lblRotateUnit.Size = new Size(12, 14);
            lblRotateUnit.TabIndex = 13;
            lblRotateUnit.Text = "度";
            // 
            // txtRotate
            // 
            txtRotate.EditValue = "0";
            txtRotate.Location = new Point(372, 179);
            txtRotate.Name = "txtRotate";
            txtRotate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            txtRotate.Properties.MaskSettings.Set("MaskManagerSignature", "allowNull=False");
            txtRotate.Properties.MaskSettings.Set("mask", "f2");
            txtRotate.Size = new Size(56, 20);
            txtRotate.TabIndex = 12;
            // 
            // trackRotate
            // 
            trackRotate.Location = new Point(86, 185);
            trackRotate.Name = "trackRotate";
            trackRotate.Properties.Maximum = 360;
            trackRotate.Size = new Size(278, 16);
            trackRotate.TabIndex = 11;
            // 
            // lblRotate
            // 
            lblRotate.Location = new Point(12, 185);
            lblRotate.Name = "lblRotate";
            lblRotate.Size = new Size(60, 14);
            lblRotate.TabIndex = 10;
            lblRotate.Text = "旋转角度：";
            // 
            // separatorPosition
            // 
            separatorPosition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            separatorPosition.Location = new Point(16, 162);
            separatorPosition.Name = "separatorPosition";
            separatorPosition.Padding = new Padding(0);
            separatorPosition.Size = new Size(430, 10);
            separatorPosition.TabIndex = 9;
            // 
            // picPosCross
            // 
            picPosCross.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            picPosCross.ImageOptions.SvgImage = Properties.Resources.GroundOverlay_Cross;
            picPosCross.ImageOptions.SvgImageSize = new Size(16, 16);
            picPosCross.Location = new Point(223, 82);
            picPosCross.Name = "picPosCross";
            picPosCross.Size = new Size(16, 16);
            picPosCross.TabIndex = 8;
            // 
            // picPosCornerTL
            // 
            picPosCornerTL.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            picPosCornerTL.ImageOptions.SvgImage = Properties.Resources.GroundOverlay_CornerTL;
            picPosCornerTL.ImageOptions.SvgImageSize = new Size(16, 16);
            picPosCornerTL.Location = new Point(179, 60);
            picPosCornerTL.Name = "picPosCornerTL";
            picPosCornerTL.Size = new Size(16, 16);
            picPosCornerTL.TabIndex = 14;
            // 
            // picPosCornerTR
            // 
            picPosCornerTR.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            picPosCornerTR.ImageOptions.SvgImage = Properties.Resources.GroundOverlay_CornerTR;
            picPosCornerTR.ImageOptions.SvgImageSize = new Size(16, 16);
            picPosCornerTR.Location = new Point(267, 60);
            picPosCornerTR.Name = "picPosCornerTR";
            picPosCornerTR.Size = new Size(16, 16);
            picPosCornerTR.TabIndex = 15;
            // 
            // picPosCornerBL
            // 
            picPosCornerBL.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            picPosCornerBL.ImageOptions.SvgImage = Properties.Resources.GroundOverlay_CornerBL;
            picPosCornerBL.ImageOptions.SvgImageSize = new Size(16, 16);
            picPosCornerBL.Location = new Point(179, 104);
            picPosCornerBL.Name = "picPosCornerBL";
            picPosCornerBL.Size = new Size(16, 16);
            picPosCornerBL.TabIndex = 16;
            // 
            // picPosCornerBR
            // 
            picPosCornerBR.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            picPosCornerBR.ImageOptions.SvgImage = Properties.Resources.GroundOverlay_CornerBR;
            picPosCornerBR.ImageOptions.SvgImageSize = new Size(16, 16);
            picPosCornerBR.Location = new Point(267, 104);
            picPosCornerBR.Name = "picPosCornerBR";
            picPosCornerBR.Size = new Size(16, 16);
            picPosCornerBR.TabIndex = 17;
            // 
            // txtSouth
            // 
            txtSouth.Location = new Point(171, 128);
            txtSouth.Name = "txtSouth";
            txtSouth.Properties.ReadOnly = true;
            txtSouth.Size = new Size(120, 20);
            txtSouth.TabIndex = 7;
            // 
            // lblSouth
            // 
            lblSouth.Location = new Point(225, 102);
            lblSouth.Name = "lblSouth";
            lblSouth.Size = new Size(12, 14);
            lblSouth.TabIndex = 6;
            lblSouth.Text = "南";
            // 
            // txtEast
            // 
            txtEast.Location = new Point(291, 78);
            txtEast.Name = "txtEast";
            txtEast.Properties.ReadOnly = true;
            txtEast.Size = new Size(120, 20);
            txtEast.TabIndex = 5;
            // 
            // lblEast
            // 
            lblEast.Location = new Point(269, 81);
            lblEast.Name = "lblEast";
            lblEast.Size = new Size(12, 14);
            lblEast.TabIndex = 4;
            lblEast.Text = "东";
            // 
            // lblWest
            // 
            lblWest.Location = new Point(179, 81);
            lblWest.Name = "lblWest";
            lblWest.Size = new Size(12, 14);
            lblWest.TabIndex = 3;
            lblWest.Text = "西";
            // 
            // txtWest
            // 
            txtWest.Location = new Point(51, 78);
            txtWest.Name = "txtWest";
            txtWest.Properties.ReadOnly = true;
            txtWest.Size = new Size(120, 20);
            txtWest.TabIndex = 2;
            // 
            // lblNorth
            // 
            lblNorth.Location = new Point(225, 60);
            lblNorth.Name = "lblNorth";
            lblNorth.Size = new Size(12, 14);
            lblNorth.TabIndex = 1;
            lblNorth.Text = "北";
            // 
            // txtNorth
            // 
            txtNorth.Location = new Point(171, 28);
            txtNorth.Name = "txtNorth";
            txtNorth.Properties.ReadOnly = true;
            txtNorth.Size = new Size(120, 20);
            txtNorth.TabIndex = 0;
            // 
            // CtrlGroundOverlayDragMode
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControlPosition);
            Name = "CtrlGroundOverlayDragMode";
            Size = new Size(462, 219);
            ((System.ComponentModel.ISupportInitialize)groupControlPosition).EndInit();
            groupControlPosition.ResumeLayout(false);
            groupControlPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtRotate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackRotate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)trackRotate).EndInit();
            ((System.ComponentModel.ISupportInitialize)separatorPosition).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtSouth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEast.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtWest.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtNorth.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupControlPosition;
        private DevExpress.XtraEditors.TextEdit txtNorth;
        private DevExpress.XtraEditors.LabelControl lblNorth;
        private DevExpress.XtraEditors.TextEdit txtWest;
        private DevExpress.XtraEditors.LabelControl lblWest;
        private DevExpress.XtraEditors.LabelControl lblEast;
        private DevExpress.XtraEditors.TextEdit txtEast;
        private DevExpress.XtraEditors.LabelControl lblSouth;
        private DevExpress.XtraEditors.TextEdit txtSouth;
        private DevExpress.XtraEditors.LabelControl picPosCross;
        private DevExpress.XtraEditors.LabelControl picPosCornerTL;
        private DevExpress.XtraEditors.LabelControl picPosCornerTR;
        private DevExpress.XtraEditors.LabelControl picPosCornerBL;
        private DevExpress.XtraEditors.LabelControl picPosCornerBR;
        private DevExpress.XtraEditors.SeparatorControl separatorPosition;
        private DevExpress.XtraEditors.LabelControl lblRotate;
        private DevExpress.XtraEditors.ZoomTrackBarControl trackRotate;
        private DevExpress.XtraEditors.TextEdit txtRotate;
        private DevExpress.XtraEditors.LabelControl lblRotateUnit;
    }
}
