/*
 * Edits the hint line that joins a feature's label to its anchor, working directly on the style
 * object held by the manager's feature node. On load, the current style is read into the editors.
 * The line's material selects solid or dashed and sets the colour, the width is copied, and the
 * label's pixel offset is turned into a length and an angle. Only after that are the change
 * handlers attached, and each one writes its editor's value straight back into the style. Line
 * type and colour share one routine that rebuilds the material. Length and angle share another
 * that rebuilds the offset from both spinners.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Features.Class.AdvanceStyle;
namespace GarneVex.Features.UserControl.FeatureStyleControl.Label
{
	/// <summary>
	/// 标牌框风格设置控制
	/// </summary>
	public class CtrlLabelBorderStyle : XtraUserControl
	{
		#region 变量
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.LabelControl labelControl8;
		private DevExpress.XtraEditors.LabelControl labelControl9;
        private CustomColorPickControl colorTracklinePickEdit;
        private DevExpress.XtraEditors.SpinEdit spinTiltAngle;
		private DevExpress.XtraEditors.LabelControl labelControl11;
		private DevExpress.XtraEditors.SpinEdit spinTrackLineHeight;
		private DevExpress.XtraEditors.LabelControl labelControl10;
		private DevExpress.XtraEditors.SpinEdit numTrackWidth;
		private DevExpress.XtraEditors.LabelControl label8;
		private DevExpress.XtraEditors.LabelControl label2;
		private DevExpress.XtraEditors.ComboBoxEdit cbTracktionLineType;
        private CheckEdit chkHasTrackLine;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Null until Load runs. Handlers cannot reach it earlier because Load is where they are
        /// attached.
        /// </summary>
        private Style markerStyle;
        /// <summary>
        /// Source of the edited feature. Load and MathAngleXy both reach the style through its
        /// TxFtureNode.Fture, so it must have a feature node by the time the control loads.
        /// </summary>
        private BaseGeometryCtrls _manager;
        #endregion
        #region 构造
        public CtrlLabelBorderStyle(BaseGeometryCtrls manager)
		{
			// Stored before InitializeComponent; the manager is first used in the Load event.
			this._manager = manager;
			InitializeComponent();
		}
		#endregion

        #region 属性
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void CtrlLabelBorderStyle_Load(object sender, System.EventArgs e)
        {
            // Every handler edits this style object in place.
            this.markerStyle = _manager.TxFtureNode.Fture.Style;

			// A missing label symbol is created disabled, with a default line, so the code below
			// has something to read.
			if (markerStyle.LabelSymbol == null) {
				markerStyle.LabelSymbol = new LabelSymbol { Enabled = false };
				markerStyle.LabelSymbol.HintLineSymbol = new LineSymbol();
			}
			var localsymbol = markerStyle.LabelSymbol.HintLineSymbol;
			chkHasTrackLine.Checked = markerStyle.LabelSymbol.ShowHintLine;
			// A solid colour maps to combo item 0 and a dash to item 1, the same indices
			// SetHitLine reads. Any other material leaves the combo unselected and the colour
			// picker at its designer value.
			if (localsymbol.Material is ColorMaterial)
			{
                ColorMaterial clrMarterial = localsymbol.Material as ColorMaterial;
                cbTracktionLineType.SelectedIndex = 0;
                colorTracklinePickEdit.EditValue = clrMarterial.Color;
			}
			else if (localsymbol.Material is LineDashMaterial)
			{
                LineDashMaterial dshMarterial = localsymbol.Material as LineDashMaterial;
                cbTracktionLineType.SelectedIndex = 1;
                colorTracklinePickEdit.EditValue = dshMarterial.Color;
            }
            numTrackWidth.EditValue = localsymbol.Width;
            float Yaw = markerStyle.LabelSymbol.PixelOffset.Y;
            float Xue = markerStyle.LabelSymbol.PixelOffset.X;
            // The length is the offset's distance from the anchor. An offset of (3, -4) gives 5.
            spinTrackLineHeight.EditValue = Math.Sqrt(Xue * Xue + Yaw * Yaw);
            //角度
            float dXue = markerStyle.LabelSymbol.PixelOffset.X;
            // Flips screen Y back to "up is positive" to match how MathAngleXy builds the offset.
            float dYue = 0f - markerStyle.LabelSymbol.PixelOffset.Y;

            // A zero offset gives 0/0 = NaN here. No branch below then matches, so the angle shows
            // 0.
            double fenzi1 = Math.Atan(dXue / dYue);
            double jiadu1 = fenzi1 * 180 / Math.PI;
            double JiaoDu = 0;
            // Undoes MathAngleXy's clockwise-from-up angle using the quadrant of (x, y). Stored
            // (5, -8.66) gives y 8.66 and atan 30°, so the angle is 30. Stored (8.66, 5) gives y
            // -5 and atan -60°, so the angle is 90 - 60 + 90 = 120. A purely sideways offset
            // divides by zero, atan gives ±90°, and the result is 90 or 270.
            if (dYue >= 0)
            {
                if (jiadu1 >= 0)
                    JiaoDu = jiadu1;
                else if (jiadu1 < 0)
                    JiaoDu = 360 + jiadu1;
            }
            else if (dYue < 0)
            {
                // Below the anchor, both lines come to 180 + atan: x ≥ 0 lands in 90–180 and x < 0
                // in 180–270.
                if (jiadu1 <= 0)
                    JiaoDu = 90 - Math.Abs(jiadu1) + 90;
                else if (jiadu1 > 0)
                    JiaoDu = 180 + jiadu1;
            }
            // The angle spinner holds whole degrees only, from 0 to 360.
            spinTiltAngle.EditValue = (int)Math.Round(JiaoDu, 0);

            // Handlers are attached only after the controls are filled. Otherwise filling them
            // would fire the handlers and write straight back into the style.
            colorTracklinePickEdit.EditValueChanged += colorTracklinePickEdit_EditValueChanged;
            spinTiltAngle.EditValueChanged += spinTiltAngle_EditValueChanged;
            spinTrackLineHeight.EditValueChanged += spinTrackLineHeight_EditValueChanged;
            numTrackWidth.EditValueChanged += numTrackWidth_EditValueChanged;
            cbTracktionLineType.EditValueChanged += cbTracktionLineType_EditValueChanged;
            chkHasTrackLine.CheckedChanged += chkHasTrackLine_CheckedChanged;
        }

        /// <summary>
        /// 显示隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkHasTrackLine_CheckedChanged(object sender, EventArgs e)
        {
            // Only the visibility flag changes; the line's material, width and the label offset
            // stay as they are.
            markerStyle.LabelSymbol.ShowHintLine = chkHasTrackLine.Checked;
        }

        /// <summary>
        /// 设置 材质
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbTracktionLineType_EditValueChanged(object sender, System.EventArgs e)
		{
			// Shares SetHitLine with the colour picker, because the material can only be rebuilt
			// from both the type and the colour.
			this.SetHitLine();
        }

		/// <summary>
		/// The material is replaced as a whole. A colour change therefore also resets the dash
		/// length to 4. If no line type is selected, the material is left unchanged.
		/// </summary>
		private void SetHitLine()
		{
			// Indices 0 and 1 follow the combo's two items in InitializeComponent, solid first and
			// dashed second.
			if (cbTracktionLineType.SelectedIndex == 0)
			{
				ColorMaterial Material = new ColorMaterial
                {
                    Color = colorTracklinePickEdit.EditValue
                };
				markerStyle.LabelSymbol.HintLineSymbol.Material = Material;
			}
			else if (cbTracktionLineType.SelectedIndex == 1)
			{
				LineDashMaterial Material = new LineDashMaterial
                {
                    Color = colorTracklinePickEdit.EditValue,
                    DashLength = 4f
                };
				markerStyle.LabelSymbol.HintLineSymbol.Material = Material;
			}
        }

		private void numTrackWidth_EditValueChanged(object sender, System.EventArgs e)
		{
			// The spinner allows only whole numbers up to 200, so the cast drops nothing.
			markerStyle.LabelSymbol.HintLineSymbol.Width = (float)(int)numTrackWidth.Value;
		}

		private void spinTiltAngle_EditValueChanged(object sender, EventArgs e)
		{
			// Length and angle always become the offset together, so a change in either spinner
			// recomputes it from both current values.
			MathAngleXy();
        }

		private void spinTrackLineHeight_EditValueChanged(object sender, EventArgs e)
		{
			MathAngleXy();
        }
		/// <summary>
		/// Turns length and angle into the label offset. The angle runs clockwise from straight up,
		/// so x = length·sin(angle) and y = length·cos(angle). For example, 30° and length 10 give
		/// x 5 and y 8.66.
		/// </summary>
		private void MathAngleXy()
		{
            // Fetches the style again through the manager instead of using markerStyle from Load.
            // Both name the same object as long as the manager's feature node has not changed.
            Style CurrentMarkerStyle = _manager.TxFtureNode.Fture.Style;

            // Both spinners hold whole numbers. A height of 0 puts the label on the anchor
            // whatever the angle.
            var height = (float)Convert.ToSingle(spinTrackLineHeight.Value);
            var angle = (double)Convert.ToDouble(spinTiltAngle.Value);
            double changeX = 0, changeY = 0;
            // 360 wraps to 0, so index is always 0 to 3 and the default branch is not reached for
            // values in the spinner's range.
            double cosAngle = angle % 360;
            // Quadrant of the angle: below 90 gives 0, 90 up to 180 gives 1, and so on.
            // currentAngle is the remainder within that quadrant, in radians.
            int index = (int)(cosAngle / 90);
            var currentAngle = ((cosAngle % 90) / 180) * Math.PI;
            // Each case swaps sin and cos and their signs per quadrant, which matches
            // length·sin(angle) and length·cos(angle) overall. For 120° and length 10: index 1,
            // remainder 30°, x = cos30·10 = 8.66 and y = -sin30·10 = -5.
            switch (index)
            {
                case 0:
                    changeX = Math.Sin(currentAngle) * height;
                    changeY = Math.Cos(currentAngle) * height;
                    break;
                case 1:
                    changeY = -Math.Sin(currentAngle) * height;
                    changeX = Math.Cos(currentAngle) * height;
                    break;
                case 2:
                    changeX = -Math.Sin(currentAngle) * height;
                    changeY = -Math.Cos(currentAngle) * height;
                    break;
                case 3:
                    changeY = Math.Sin(currentAngle) * height;
                    changeX = -Math.Cos(currentAngle) * height;
                    break;
                default:
                    break;
            }

            // Y is negated so that "up" becomes a negative screen Y. The 30°/10 example is stored
            // as (5, -8.66).
            CurrentMarkerStyle.LabelSymbol.PixelOffset = new PointF((float)changeX, -(float)changeY);
        }

		private void colorTracklinePickEdit_EditValueChanged(object sender, System.EventArgs e)
		{
			// A colour picked while no line type is selected stays only in the picker. It reaches
			// the style once a type is chosen.
			this.SetHitLine();
		}

		#region 组件
		/// <summary> 
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.colorTracklinePickEdit = new GarneVex.Features.UserControl.CustomColorPickControl();
            this.spinTiltAngle = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.spinTrackLineHeight = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.numTrackWidth = new DevExpress.XtraEditors.SpinEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.cbTracktionLineType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkHasTrackLine = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinTiltAngle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTrackLineHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrackWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTracktionLineType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasTrackLine.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.labelControl8);
            this.groupControl2.Controls.Add(this.colorTracklinePickEdit);
            this.groupControl2.Controls.Add(this.spinTiltAngle);
            this.groupControl2.Controls.Add(this.labelControl11);
            this.groupControl2.Controls.Add(this.spinTrackLineHeight);
            this.groupControl2.Controls.Add(this.labelControl10);
            this.groupControl2.Controls.Add(this.numTrackWidth);
            this.groupControl2.Controls.Add(this.label8);
            this.groupControl2.Controls.Add(this.labelControl9);
            this.groupControl2.Controls.Add(this.label2);
            this.groupControl2.Controls.Add(this.cbTracktionLineType);
            this.groupControl2.Controls.Add(this.chkHasTrackLine);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.GroupStyle = DevExpress.Utils.GroupStyle.Title;
            this.groupControl2.Location = new System.Drawing.Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(500, 160);
            this.groupControl2.TabIndex = 2;
            this.groupControl2.Text = "引线风格";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(176, 124);
            this.labelControl8.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 14);
            this.labelControl8.TabIndex = 57;
            this.labelControl8.Text = "(0-360°)";
            // 
            // colorTracklinePickEdit
            // 
            this.colorTracklinePickEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.colorTracklinePickEdit.Location = new System.Drawing.Point(82, 56);
            this.colorTracklinePickEdit.Name = "colorTracklinePickEdit";
            this.colorTracklinePickEdit.Size = new System.Drawing.Size(160, 24);
            this.colorTracklinePickEdit.TabIndex = 56;
            // 
            // spinTiltAngle
            // 
            this.spinTiltAngle.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTiltAngle.Location = new System.Drawing.Point(82, 122);
            this.spinTiltAngle.Margin = new System.Windows.Forms.Padding(4);
            this.spinTiltAngle.Name = "spinTiltAngle";
            this.spinTiltAngle.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTiltAngle.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinTiltAngle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTiltAngle.Properties.IsFloatValue = false;
            this.spinTiltAngle.Properties.MaskSettings.Set("mask", "N00");
            this.spinTiltAngle.Properties.MaxValue = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.spinTiltAngle.Size = new System.Drawing.Size(90, 20);
            this.spinTiltAngle.TabIndex = 54;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(12, 124);
            this.labelControl11.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(60, 14);
            this.labelControl11.TabIndex = 55;
            this.labelControl11.Text = "引线角度：";
            // 
            // spinTrackLineHeight
            // 
            this.spinTrackLineHeight.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTrackLineHeight.Location = new System.Drawing.Point(330, 56);
            this.spinTrackLineHeight.Margin = new System.Windows.Forms.Padding(4);
            this.spinTrackLineHeight.Name = "spinTrackLineHeight";
            this.spinTrackLineHeight.Properties.Appearance.Options.UseTextOptions = true;
            this.spinTrackLineHeight.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.spinTrackLineHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinTrackLineHeight.Properties.IsFloatValue = false;
            this.spinTrackLineHeight.Properties.MaskSettings.Set("mask", "N00");
            this.spinTrackLineHeight.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.spinTrackLineHeight.Size = new System.Drawing.Size(154, 20);
            this.spinTrackLineHeight.TabIndex = 52;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(260, 58);
            this.labelControl10.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(60, 14);
            this.labelControl10.TabIndex = 53;
            this.labelControl10.Text = "引线高度：";
            // 
            // numTrackWidth
            // 
            this.numTrackWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTrackWidth.Location = new System.Drawing.Point(82, 90);
            this.numTrackWidth.Margin = new System.Windows.Forms.Padding(4);
            this.numTrackWidth.Name = "numTrackWidth";
            this.numTrackWidth.Properties.Appearance.Options.UseTextOptions = true;
            this.numTrackWidth.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.numTrackWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numTrackWidth.Properties.IsFloatValue = false;
            this.numTrackWidth.Properties.MaskSettings.Set("mask", "N00");
            this.numTrackWidth.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numTrackWidth.Size = new System.Drawing.Size(154, 20);
            this.numTrackWidth.TabIndex = 50;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 92);
            this.label8.Margin = new System.Windows.Forms.Padding(4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 51;
            this.label8.Text = "引线宽度：";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(12, 58);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(60, 14);
            this.labelControl9.TabIndex = 48;
            this.labelControl9.Text = "引线颜色：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(260, 92);
            this.label2.Margin = new System.Windows.Forms.Padding(4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 14);
            this.label2.TabIndex = 47;
            this.label2.Text = "引线类型：";
            // 
            // cbTracktionLineType
            // 
            this.cbTracktionLineType.Location = new System.Drawing.Point(330, 90);
            this.cbTracktionLineType.Margin = new System.Windows.Forms.Padding(4);
            this.cbTracktionLineType.Name = "cbTracktionLineType";
            this.cbTracktionLineType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTracktionLineType.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.cbTracktionLineType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTracktionLineType.Size = new System.Drawing.Size(154, 20);
            this.cbTracktionLineType.TabIndex = 46;
            // 
            // chkHasTrackLine
            // 
            this.chkHasTrackLine.EditValue = true;
            this.chkHasTrackLine.Location = new System.Drawing.Point(12, 28);
            this.chkHasTrackLine.Margin = new System.Windows.Forms.Padding(4);
            this.chkHasTrackLine.Name = "chkHasTrackLine";
            this.chkHasTrackLine.Properties.Caption = "显示引线";
            this.chkHasTrackLine.Size = new System.Drawing.Size(77, 20);
            this.chkHasTrackLine.TabIndex = 3;
            // 
            // CtrlLabelBorderStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Name = "CtrlLabelBorderStyle";
            this.Size = new System.Drawing.Size(500, 160);
            this.Load += new System.EventHandler(this.CtrlLabelBorderStyle_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinTiltAngle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTrackLineHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrackWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTracktionLineType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasTrackLine.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
