/*
 * Edits a point style's icon and label from one row of editors. The constructor keeps a
 * PointStyleManager and puts an icon picker into a panel. RefreshCtrlValue copies the manager's
 * BillboardSymbol and LabelSymbol values into the editors with the handlers detached, and then
 * attaches them. Each handler writes one value back into the manager and calls SetStyle, which
 * applies the style and then clears the manager. The constructor attaches no handlers, so editing
 * changes nothing until RefreshCtrlValue has run once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Point
{
    /// <summary>
    /// 点样式快速设置面板
    /// </summary>
    public class TxPntQuickStylePnl : DevExpress.XtraEditors.XtraUserControl, ISettingStylePnl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates panelIconControl, which hosts the
        /// icon picker.
        /// </summary>
        public TxPntQuickStylePnl(PointStyleManager pointStyle)
        {
            // All handlers edit this manager's symbols in place, so the panel and the manager
            // share the same style state.
            _pointStyle = pointStyle;
            this.InitializeComponent();

            // The picker is built from the manager's _styleFt, so it works on the same style as
            // the rest of the panel.
            iconPickerCtrl=new CtrlIconPicker(pointStyle._styleFt);
            // Fill makes the picker take the whole 48×22 panel that the designer laid out next to
            // the icon check box.
            iconPickerCtrl.Dock = DockStyle.Fill;
            panelIconControl.Controls.Add(iconPickerCtrl);
        }

        #region ------------实现接口ISettingStylePnl-----------
        public void RefreshCtrlValue()
        {
            // Handlers are detached while the controls are filled, so a refresh neither rewrites
            // the style nor applies it once per field. It also stops repeated refreshes from
            // attaching handlers twice.
            UnEvent();

            // Handlers are detached at this point, so showing the current image does not reach
            // IconPickerCtrl_AfterIconClick or apply the style.
            iconPickerCtrl.SetInitImg(_pointStyle.BillboardSymbol.Image);
            // Comparing with true shows anything other than true as unchecked.
            chkImageVisible.Checked = _pointStyle.BillboardSymbol.Enabled==true;
            // A null icon colour is shown as Color.Empty, so the editor is not given null here.
            colorIconPickEdit.EditValue = _pointStyle.BillboardSymbol.Color ?? Color.Empty;

            // Unlike the icon colour, the fill colour is handed to the editor as it is.
            colorBackPickEdit.EditValue = _pointStyle.LabelSymbol.FillColor;
            numFontsize.EditValue = _pointStyle.LabelSymbol.FontSize;
            chklabelvisible.Checked = _pointStyle.LabelSymbol.Enabled == true;

            // The handlers are attached only after every editor holds the manager's values. From
            // then on, each user edit applies at once.
            BindEvent();
        }
        #region------取消绑定所有事件-----
        private void UnEvent()
        {
            // Removing a handler that is not attached has no effect. This is why the first refresh
            // can call UnEvent before BindEvent has ever run.
            iconPickerCtrl.AfterIconClick -= IconPickerCtrl_AfterIconClick;

            chkImageVisible.CheckedChanged -= ChkImageVisible_CheckedChanged;
            chklabelvisible.CheckedChanged -= Chklabelvisible_CheckedChanged;

            colorBackPickEdit.EditValueChanged -= ColorBackPickEdit_EditValueChanged;
            numFontsize.EditValueChanged -= NumFontsize_EditValueChanged;
            colorIconPickEdit.EditValueChanged -= ColorIconPickEdit_EditValueChanged;
        }
        #endregion
        #region----绑定所有事件-----
        private void BindEvent()
        {
            // Keep in step with UnEvent. A handler added here but not removed there would stay
            // attached during a refresh.
            iconPickerCtrl.AfterIconClick += IconPickerCtrl_AfterIconClick;

            chkImageVisible.CheckedChanged += ChkImageVisible_CheckedChanged;
            chklabelvisible.CheckedChanged += Chklabelvisible_CheckedChanged;

            colorBackPickEdit.EditValueChanged += ColorBackPickEdit_EditValueChanged;
            numFontsize.EditValueChanged += NumFontsize_EditValueChanged;
            colorIconPickEdit.EditValueChanged += ColorIconPickEdit_EditValueChanged;
        }
        #endregion
        #endregion

        #region-----------事件--------------
        #region-----图标控制事件-----
        private void IconPickerCtrl_AfterIconClick(object sender, EventArgs e)
        {
            // The picker's current image replaces the billboard image. The style is then applied
            // with it.
            _pointStyle.BillboardSymbol.Image = iconPickerCtrl.Image;
            SetStyle();
        }
        private void ColorIconPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The unboxing cast expects EditValue to hold a Color.
            _pointStyle.BillboardSymbol.Color = (Color)colorIconPickEdit.EditValue;
            SetStyle();
        }
        private void ChkImageVisible_CheckedChanged(object sender, EventArgs e)
        {
            // The check box state is written as it is, so unchecking disables the icon on the next
            // apply.
            _pointStyle.BillboardSymbol.Enabled = chkImageVisible.Checked;
            SetStyle();
        }
        #endregion
        #region----label控制事件---
        private void Chklabelvisible_CheckedChanged(object sender, EventArgs e)
        {
            _pointStyle.LabelSymbol.Enabled = chklabelvisible.Checked;
            SetStyle();
        }
        private void ColorBackPickEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The designer starts this editor at Color.Empty. The cast holds as long as EditValue
            // stays a Color.
            _pointStyle.LabelSymbol.FillColor = (Color)colorBackPickEdit.EditValue;
            SetStyle();
        }
        private void NumFontsize_EditValueChanged(object sender, EventArgs e)
        {
            // The spin value, limited to 5–80 by the designer, is truncated to an integer first:
            // 12.7 becomes 12.
            _pointStyle.LabelSymbol.FontSize = (float)(int)numFontsize.Value;
            SetStyle();
        }
        #endregion

        #endregion

        #region------------应用样式---
        /// <summary>
        /// Every handler applies its change at once, and Clear runs only after the style has been
        /// applied.
        /// </summary>
        private void SetStyle()
        {
            // Each change applies the whole style, not only the field that changed.
            _pointStyle.SetStyle();
            _pointStyle.Clear();
        }
        #endregion

        #region ------释放资源------
        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chkImageVisible = new DevExpress.XtraEditors.CheckEdit();
            this.panelIconControl = new DevExpress.XtraEditors.PanelControl();
            this.numFontsize = new DevExpress.XtraEditors.SpinEdit();
            this.colorBackPickEdit = new GarneVex.Features.UserControl.CustomColorPickEdit();
            this.chklabelvisible = new DevExpress.XtraEditors.CheckEdit();
            this.colorIconPickEdit = new GarneVex.Features.UserControl.CustomColorPickEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.chkImageVisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelIconControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chklabelvisible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorIconPickEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkImageVisible
            // 
            this.chkImageVisible.Location = new System.Drawing.Point(3, 9);
            this.chkImageVisible.Name = "chkImageVisible";
            this.chkImageVisible.Properties.Caption = "图标";
            this.chkImageVisible.Size = new System.Drawing.Size(49, 20);
            this.chkImageVisible.TabIndex = 2;
            // 
            // panelIconControl
            // 
            this.panelIconControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelIconControl.Location = new System.Drawing.Point(56, 9);
            this.panelIconControl.Name = "panelIconControl";
            this.panelIconControl.Size = new System.Drawing.Size(48, 22);
            this.panelIconControl.TabIndex = 4;
            // 
            // numFontsize
            // 
            this.numFontsize.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numFontsize.Location = new System.Drawing.Point(378, 8);
            this.numFontsize.Name = "numFontsize";
            this.numFontsize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numFontsize.Properties.MaxValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numFontsize.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numFontsize.Size = new System.Drawing.Size(56, 20);
            this.numFontsize.TabIndex = 7;
            // 
            // colorBackPickEdit
            // 
            this.colorBackPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorBackPickEdit.Location = new System.Drawing.Point(292, 8);
            this.colorBackPickEdit.Name = "colorBackPickEdit";
            this.colorBackPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorBackPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorBackPickEdit.Size = new System.Drawing.Size(51, 20);
            this.colorBackPickEdit.TabIndex = 8;
            // 
            // chklabelvisible
            // 
            this.chklabelvisible.Location = new System.Drawing.Point(241, 9);
            this.chklabelvisible.Name = "chklabelvisible";
            this.chklabelvisible.Properties.Caption = "名称";
            this.chklabelvisible.Size = new System.Drawing.Size(50, 20);
            this.chklabelvisible.TabIndex = 9;
            // 
            // colorIconPickEdit
            // 
            this.colorIconPickEdit.EditValue = System.Drawing.Color.Empty;
            this.colorIconPickEdit.Location = new System.Drawing.Point(139, 8);
            this.colorIconPickEdit.Name = "colorIconPickEdit";
            this.colorIconPickEdit.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorIconPickEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorIconPickEdit.Size = new System.Drawing.Size(52, 20);
            this.colorIconPickEdit.TabIndex = 10;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(350, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "字号";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(109, 11);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(24, 14);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "颜色";
            // 
            // TxPntQuickStylePnl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.colorBackPickEdit);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.colorIconPickEdit);
            this.Controls.Add(this.chklabelvisible);
            this.Controls.Add(this.numFontsize);
            this.Controls.Add(this.panelIconControl);
            this.Controls.Add(this.chkImageVisible);
            this.Name = "TxPntQuickStylePnl";
            this.Size = new System.Drawing.Size(487, 35);
            ((System.ComponentModel.ISupportInitialize)(this.chkImageVisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelIconControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorBackPickEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chklabelvisible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorIconPickEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// This manager is shared with the caller, which set it up. The panel reads and writes it
        /// but never replaces it.
        /// </summary>
        private PointStyleManager _pointStyle;
        /// <summary>
        /// The picker is created in the constructor rather than by the designer, so it appears only
        /// in the Controls of panelIconControl.
        /// </summary>
        private CtrlIconPicker iconPickerCtrl;
        private DevExpress.XtraEditors.CheckEdit chkImageVisible;
        private DevExpress.XtraEditors.PanelControl panelIconControl;
        /// <summary>
        /// The designer starts this editor at 5 and limits it to the range 5 to 80.
        /// </summary>
        private DevExpress.XtraEditors.SpinEdit numFontsize;
        private CustomColorPickEdit colorBackPickEdit;
        private DevExpress.XtraEditors.CheckEdit chklabelvisible;
        private CustomColorPickEdit colorIconPickEdit;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.ComponentModel.IContainer components = null;
    }
}
