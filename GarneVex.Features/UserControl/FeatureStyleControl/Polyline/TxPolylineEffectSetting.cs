/*
 * Panel that edits a polyline style's breathing and path-growth effects through two check boxes
 * and two spin editors bound to a PolylineStyleManager. On Load, and whenever RefreshCtrlValue is
 * called, the controls are filled from the manager with their handlers detached. After that, each
 * user edit writes one property back to the manager and immediately calls the manager's SetStyle
 * and then its Clear. The breath spin shows seconds, while the manager's BreathRate holds that
 * value times 60.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    /// <summary>
    /// 线对象特效
    /// </summary>
    public partial class TxPolylineEffectSetting : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {

        private PolylineStyleManager _polylineStyle;
        /// <summary>
        /// The manager is stored before InitializeComponent, and the controls are first filled on
        /// Load, so every handler can rely on _polylineStyle being set.
        /// </summary>
        public TxPolylineEffectSetting(PolylineStyleManager polylineStyle)
        {
            _polylineStyle = polylineStyle;
            InitializeComponent();
            this.Load += PolylineQuickFootStylePnl_Load;
        }

        private void PolylineQuickFootStylePnl_Load(object sender, EventArgs e)
        {
            RefreshCtrlValue();
        }


        /// <summary>
        /// The handlers are detached while the values are loaded, so filling the controls does not
        /// write back to the manager or trigger SetStyle. A null IsBreath or PathEnabled shows as
        /// unchecked. A null BreathRate clears the breath spin.
        /// </summary>
        public void RefreshCtrlValue()
        {
            checkgrow.CheckedChanged -= checkgrow_CheckedChanged;
            spingrowTime.EditValueChanged -= SpinSpeed_EditValueChanged;
            checkbreathe.CheckedChanged -= Checkbreathe_CheckedChanged;
            spinbreathTime.EditValueChanged -= SpinbreathTime_EditValueChanged;

            checkbreathe.Checked = _polylineStyle.IsBreath ?? false;
            // BreathRate is shown divided by 60 and rounded to one decimal, which matches the f1
            // mask. For example, 90 shows as 1.5 and 100 shows as 1.7.
            if (_polylineStyle.BreathRate != null)
                spinbreathTime.EditValue = Math.Round(_polylineStyle.BreathRate.Value / 60d, 1);
            else
                spinbreathTime.EditValue = null;

            checkgrow.Checked = _polylineStyle.PathEnabled ?? false;
            spingrowTime.EditValue = _polylineStyle.PathTime;

            spinbreathTime.EditValueChanged += SpinbreathTime_EditValueChanged;
            spingrowTime.EditValueChanged += SpinSpeed_EditValueChanged;
            checkgrow.CheckedChanged += checkgrow_CheckedChanged;
            checkbreathe.CheckedChanged += Checkbreathe_CheckedChanged;
        }
        /// <summary>
        /// This reverses the display conversion. A spin value of 2.5 stores a BreathRate of 150.
        /// </summary>
        private void SpinbreathTime_EditValueChanged(object sender, EventArgs e)
        {
            float time = (float)spinbreathTime.Value;
            _polylineStyle.BreathRate = time * 60;
            SetStyle();
        }

        private void Checkbreathe_CheckedChanged(object sender, EventArgs e)
        {
            _polylineStyle.IsBreath = checkbreathe.Checked;
            SetStyle();
        }

        private void checkgrow_CheckedChanged(object sender, EventArgs e)
        {
            _polylineStyle.PathEnabled = checkgrow.Checked;
            SetStyle();
        }

        /// <summary>
        /// The decimal value is cast to int, which truncates it. For example, 2.7 is stored as a
        /// PathTime of 2.
        /// </summary>
        private void SpinSpeed_EditValueChanged(object sender, EventArgs e)
        {
            int time = (int)spingrowTime.Value;
            _polylineStyle.PathTime = time;
            SetStyle();
        }

        /// <summary>
        /// Every handler funnels through here, so each single edit applies the style at once rather
        /// than waiting for a batch.
        /// </summary>
        private void SetStyle()
        {
            _polylineStyle.SetStyle();
            _polylineStyle.Clear();
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkbreathe = new DevExpress.XtraEditors.CheckEdit();
            this.checkgrow = new DevExpress.XtraEditors.CheckEdit();
            this.spingrowTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinbreathTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkgrow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spingrowTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinbreathTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkbreathe
            // 
            this.checkbreathe.Location = new System.Drawing.Point(0, 9);
            this.checkbreathe.Name = "checkbreathe";
            this.checkbreathe.Properties.Caption = "呼吸";
            this.checkbreathe.Size = new System.Drawing.Size(52, 20);
            this.checkbreathe.TabIndex = 41;
            // 
            // checkgrow
            // 
            this.checkgrow.Location = new System.Drawing.Point(259, 9);
            this.checkgrow.Name = "checkgrow";
            this.checkgrow.Properties.Caption = "生长";
            this.checkgrow.Size = new System.Drawing.Size(53, 20);
            this.checkgrow.TabIndex = 87;
            // 
            // spingrowTime
            // 
            this.spingrowTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spingrowTime.Location = new System.Drawing.Point(307, 7);
            this.spingrowTime.Name = "spingrowTime";
            this.spingrowTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spingrowTime.Size = new System.Drawing.Size(56, 20);
            this.spingrowTime.TabIndex = 88;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(369, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 89;
            this.labelControl2.Text = "秒";
            // 
            // spinbreathTime
            // 
            this.spinbreathTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinbreathTime.Location = new System.Drawing.Point(54, 7);
            this.spinbreathTime.Name = "spinbreathTime";
            this.spinbreathTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinbreathTime.Properties.MaskSettings.Set("mask", "f1");
            this.spinbreathTime.Properties.MaxValue = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.spinbreathTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinbreathTime.Size = new System.Drawing.Size(56, 20);
            this.spinbreathTime.TabIndex = 90;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(116, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(29, 14);
            this.labelControl1.TabIndex = 91;
            this.labelControl1.Text = "秒/次";
            // 
            // TxPolylineEffectSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.spinbreathTime);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.spingrowTime);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.checkgrow);
            this.Controls.Add(this.checkbreathe);
            this.Name = "TxPolylineEffectSetting";
            this.Size = new System.Drawing.Size(487, 35);
            ((System.ComponentModel.ISupportInitialize)(this.checkbreathe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkgrow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spingrowTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinbreathTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.CheckEdit checkbreathe;
        private DevExpress.XtraEditors.CheckEdit checkgrow;
        private DevExpress.XtraEditors.SpinEdit spingrowTime;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit spinbreathTime;
        private DevExpress.XtraEditors.LabelControl labelControl1;



    }
}
