/*
 * Edits the text label of one globe feature through a panel of DevExpress editors. Build creates
 * the editors once. FrmLabel_Load then copies the feature's current label values into them, and
 * only after that attaches the change handlers. Each of those handlers, and each colour or image
 * picker after a confirmed choice, calls UpdateControls. UpdateControls builds a fresh style from
 * all editor values, writes it with the text and background image into the shared label field,
 * assigns that label to the feature and refreshes the globe. Colours are kept in the BackColor of
 * small picture editors, the image path in a picture editor's Tag, and leader line visibility in
 * the alpha of the line colour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 标签界面
    /// </summary>
    public  class CtrlLabel : UCBase
    {
        #region 控件

        /// <summary>
        /// Set once by the constructor and used only to refresh the view after each label update.
        /// </summary>
        private GSOGlobeControl globeControl = null;
        /// <summary>
        /// FrmLabel_Load reads this feature's Label without a null check, so the feature must be
        /// set before Build runs. Every change then gives it the rebuilt label.
        /// </summary>
        private GSOFeature feature = null;
        /// <summary>
        /// This one label instance is reused and refilled on every update, then reassigned to the
        /// feature.
        /// </summary>
        private GSOLabel label = new GSOLabel();

        private SpinEdit numTrackWidth;
        private SpinEdit numBorderWidth;
        private SpinEdit numOffsetY;
        private SpinEdit numOffsetX;
        private SpinEdit numFontsize;
        /// <summary>
        /// Item 0 is the straight line and item 1 the dashed one. FrmLabel_Load and UpdateControls
        /// both rely on this item order.
        /// </summary>
        private ComboBoxEdit comboBox1;
        private DevExpress.XtraEditors.LabelControl label8;
        private DevExpress.XtraEditors.LabelControl label7;
        private DevExpress.XtraEditors.LabelControl label6;
        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.LabelControl label4;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.LabelControl label2;
        private CheckEdit chkItalic;
        private CheckEdit chkHasTrackLine;
        /// <summary>
        /// Shared by the border colour and text colour pickers. Each click seeds it with the
        /// current colour before showing it.
        /// </summary>
        private ColorDialog colorDialog1;
        private SpinEdit numMinDistance;
        private DevExpress.XtraEditors.LabelControl label14;
        private SpinEdit numMaxdistance;
        private DevExpress.XtraEditors.LabelControl label13;
        private LabelControl label12;
        /// <summary>
        /// Its BackColor is the stored border colour, which UpdateControls also uses as the RGB of
        /// the leader line.
        /// </summary>
        private PictureEdit labelBorderColor;
        private SpinEdit numXMargin;
        private SpinEdit numYMargin;
        private LabelControl label10;
        private LabelControl label15;
        private SpinEdit numRowGap;
        private LabelControl label16;
        /// <summary>
        /// Its BackColor is the stored text colour, written only by labelFoceColor_Click and
        /// FrmLabel_Load.
        /// </summary>
        private PictureEdit labelFoceColor;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private MemoEdit txtInfo;
        private LabelControl labelControl4;
        private ImageList imageList1;
        private ImageList imageList2;
        /// <summary>
        /// Its Tag holds the background image path as a string, and its Image is only a preview.
        /// UpdateControls reads the Tag, never the Image.
        /// </summary>
        private PictureEdit pictureEditBackgroundImg;
        private CheckEdit checkEditUseBackgroundImg;
        /// <summary>
        /// This editor and the next hold the background begin and end colours in their BackColor,
        /// set by btnFrom_Click and btnTo_Click.
        /// </summary>
        private PictureEdit pictureEditBackgroundColorBegin;
        private PictureEdit pictureEditBackgroundColorEnd;
        private LabelControl labelControl3;
        /// <summary>
        /// Its range is 0 to 100, as set in InitializeComponent, and the value is read as a
        /// transparency percentage.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl trackBarControlLabelOpaque;
        /// <summary>
        /// Owns the two image lists, which are created with it, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region 初始化数据

        /// <summary>
        /// 构造函数
        /// </summary>
        public CtrlLabel(GSOFeature _feature, GSOGlobeControl ctl)
        {
            // The constructor only stores its arguments. The controls do not exist until Build
            // runs.
            this.globeControl = ctl;
            this.feature = _feature;
        }
        /// <summary>
        /// 创建界面并初始化数据
        /// </summary>
        public override void Build()
        {
            // The m_isLoaded flag makes sure the controls are created and filled only once,
            // however often Build is called.
            if (!this.m_isLoaded)
            {
                // InitializeComponent must run first, because FrmLabel_Load writes into the
                // editors it creates.
                this.InitializeComponent();
                m_isLoaded = true;
                // Called directly with null arguments, which the method does not use.
                FrmLabel_Load(null, null);
            }
        }

        //窗口加载事件处理程序
        private void FrmLabel_Load(object sender, EventArgs e)
        {
            // This local hides the field. If the feature has no label or no style, the controls
            // keep their designer defaults, and the handlers are still attached.
            GSOLabel label = this.feature.Label;
            if (label != null && label.Style != null)
            {
                // Index 0 is a straight leader line and index 1 a dashed one, matching
                // UpdateControls.
                this.comboBox1.SelectedIndex = label.Style.TracktionLineType == EnumTracktionLineType.StraightLine ? 0 : 1;
                this.txtInfo.Text = label.Text;

                this.chkItalic.Checked = label.Style.TextStyle.Italic;
                // The track bar holds transparency as a percentage, the reverse of Opaque. Opaque
                // 0.75 gives 100 - 75 = 25.
                this.trackBarControlLabelOpaque.Value = (int)(100 - label.Style.Opaque * 100);
                // Border and leader line share one colour editor, so only the border colour is
                // read back. The leader line RGB is taken from it again on the next update.
                this.labelBorderColor.BackColor = label.Style.OutlineColor;
                // This is the reverse of UpdateControls. Alpha 0 unticks the box, and any alpha
                // from 1 to 255 ticks it.
                this.chkHasTrackLine.Checked = label.Style.TractionLineColor.A != 0;
                this.labelFoceColor.BackColor = label.Style.TextStyle.ForeColor;
                this.pictureEditBackgroundColorBegin.BackColor = label.Style.BackBeginColor;
                this.pictureEditBackgroundColorEnd.BackColor = label.Style.BackEndColor;

                this.numXMargin.Value = (decimal)label.Style.TextMarginX;
                this.numYMargin.Value = (decimal)label.Style.TextMarginY;
                this.numRowGap.Value = (decimal)label.Style.TextRowGap;

                // Each numeric style value is cast from double to decimal. A NaN or infinite value
                // would make the cast throw an OverflowException.
                this.numFontsize.Value = (decimal)label.Style.TextStyle.FontHeight;
                this.numOffsetX.Value = (decimal)label.Style.TractionLineEndPos.X;
                this.numOffsetY.Value = (decimal)label.Style.TractionLineEndPos.Y;
                this.numTrackWidth.Value = (decimal)label.Style.TracktionLineWidth;
                this.numBorderWidth.Value = (decimal)label.Style.OutlineWidth;
                this.numMaxdistance.Value = (decimal)label.Style.MaxVisibleDistance;
                this.numMinDistance.Value = (decimal)label.Style.MinVisibleDistance;

                // A null, empty or whitespace BKImage counts as having no background image.
                this.checkEditUseBackgroundImg.Checked = !string.IsNullOrWhiteSpace(label.BKImage);
                if (this.checkEditUseBackgroundImg.Checked)
                {
                    // The path is kept in the Tag even if the preview below fails to load, so
                    // UpdateControls can still write it back to BKImage.
                    this.pictureEditBackgroundImg.Tag = label.BKImage.ToString();
                    // If the stored path does not point to a readable image, the picture stays
                    // empty and the stored path is kept.
                    try
                    {
                        this.pictureEditBackgroundImg.Image = Image.FromFile(label.BKImage);
                    }
                    catch (Exception)
                    {
                        this.pictureEditBackgroundImg.Image = null;
                    }
                }
            }

            // Handlers are attached only after the controls are filled from the existing label.
            // Attached earlier, each assignment above would call UpdateControls and rebuild the
            // label from half-filled controls.
            this.txtInfo.TextChanged += new EventHandler(txtInfo_TextChanged);
            this.chkItalic.CheckedChanged += new EventHandler(chkItalic_CheckedChanged);
            //CheckedChanged会在标签恢复时会冲掉原来的引线类型...需要前面的容器加载isload
            this.chkHasTrackLine.CheckedChanged += new EventHandler(chkHasTrackLine_CheckedChanged);
            this.trackBarControlLabelOpaque.EditValueChanged += new EventHandler(trackBarControlLabelOpaque_EditValueChanged);
            this.checkEditUseBackgroundImg.CheckedChanged += new EventHandler(checkEditUseBackgroundImg_CheckedChanged);
            
            this.numXMargin.ValueChanged += new EventHandler(numXMargin_ValueChanged);
            this.numYMargin.ValueChanged += new EventHandler(numYMargin_ValueChanged);
             this.numRowGap.ValueChanged += new EventHandler(numRowGap_ValueChanged);
            this.numFontsize.ValueChanged += new EventHandler(numFontsize_ValueChanged);
            this.numOffsetX.ValueChanged += new EventHandler(numOffsetX_ValueChanged);
            this.numOffsetY.ValueChanged += new EventHandler(numOffsetY_ValueChanged);
            this.numTrackWidth.ValueChanged += new EventHandler(numTrackWidth_ValueChanged);
             // Border width shares the track width handler, since both handlers only call
             // UpdateControls.
             this.numBorderWidth.ValueChanged += new EventHandler(numTrackWidth_ValueChanged);
            this.numMaxdistance.ValueChanged += new EventHandler(numMaxdistance_ValueChanged);
            this.numMinDistance.ValueChanged += new EventHandler(numMinDistance_ValueChanged);
            this.comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
        }

        /// <summary>
        /// 更新控件 
        /// </summary>
         public void UpdateControls()
        {
            // A fresh style is built on every change, so every property comes from the controls
            // alone and nothing from the feature's previous style is carried over.
            label.Style = new GSOLabelStyle();
            this.label.Style.TextStyle.Italic = this.chkItalic.Checked;
            //透明度
            label.Style.Opaque = Math.Round(1.0d - this.trackBarControlLabelOpaque.Value / 100.0d,2);
            // The font height comes from the spin editor, which the designer limits to 5 through
            // 80.
            label.Style.TextStyle.FontHeight = (double)this.numFontsize.Value;
            label.Style.TextStyle.ForeColor = this.labelFoceColor.BackColor;
            // The X and Y offsets become the end point of the leader line. The designer caps each
            // at 300 and starts them at 0 and 20.
            label.Style.TractionLineEndPos =new GSOPoint2d((double)this.numOffsetX.Value,(double)this.numOffsetY.Value);
            label.Style.OutlineColor = this.labelBorderColor.BackColor;
            if (this.chkHasTrackLine.Checked)
            {
                // Whether the leader line shows is carried only in the alpha. 255 draws it in the
                // border colour, and 0 keeps the same RGB but makes it invisible.
                label.Style.TractionLineColor = Color.FromArgb(255, this.labelBorderColor.BackColor);
            }
            else
            {
                label.Style.TractionLineColor = Color.FromArgb(0, this.labelBorderColor.BackColor);
            }
            // The fill effect is always Solid, whatever style the label had before.
            label.Style.BackFillEffect = EnumLabelBackEffect.Solid;
            label.Style.TracktionLineWidth = (double)this.numTrackWidth.Value;
            label.Style.OutlineWidth = (double)this.numBorderWidth.Value;
            label.Style.BackBeginColor = this.pictureEditBackgroundColorBegin.BackColor;
            label.Style.BackEndColor = this.pictureEditBackgroundColorEnd.BackColor;
            label.Style.MaxVisibleDistance = (double)this.numMaxdistance.Value;
            label.Style.MinVisibleDistance = (double)this.numMinDistance.Value;
            label.Style.TextMarginX = (double)this.numXMargin.Value;
            label.Style.TextMarginY = (double)this.numYMargin.Value;
            label.Style.TextRowGap = (double)this.numRowGap.Value;

            // Index 0 gives a straight line. Any other index, including -1 when nothing is
            // selected, gives a dashed line.
            switch (this.comboBox1.SelectedIndex)
            {
                case 0:
                    {
                        label.Style.TracktionLineType = EnumTracktionLineType.StraightLine;
                        break;
                    }
                default:
                    {
                        label.Style.TracktionLineType = EnumTracktionLineType.DashLine;
                        break;
                    }
            }
            
            // The text comes straight from the memo editor, so an empty box gives an empty label
            // text.
            label.Text = this.txtInfo.Text;

            // The image path lives in the picture's Tag. Without a path, or with the box
            // unchecked, BKImage is set to an empty string.
            if (this.checkEditUseBackgroundImg.Checked&&!string.IsNullOrWhiteSpace( this.pictureEditBackgroundImg.Tag?.ToString()))
            {
                label.BKImage = this.pictureEditBackgroundImg.Tag.ToString();
            }
            else
            {
                label.BKImage = "";
            }

            // The label is assigned back to the feature on every change, and the globe is redrawn
            // so the edit shows at once.
            feature.Label = label;

                this.globeControl.Refresh();
            return;

           
        }

        //背景色开始值
        private void btnFrom_Click(object sender, EventArgs e)
        {
            // Each click opens a new dialog that starts at the current begin colour. Nothing
            // changes if the dialog is cancelled.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = this.pictureEditBackgroundColorBegin.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pictureEditBackgroundColorBegin.BackColor = colorDialog.Color ;
                this.UpdateControls();
            }
        }
        //背景色结束值
        private void btnTo_Click(object sender, EventArgs e)
        {
            // This is the same as the begin colour, but it sets the end colour of the background.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color =this.pictureEditBackgroundColorEnd.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                this.pictureEditBackgroundColorEnd.BackColor =colorDialog.Color ;
                this.UpdateControls();
            }
        }

        //边框颜色
        private void btnBorderColor_Click(object sender, EventArgs e)
        {
            // The border colour here also sets the leader line colour in UpdateControls.
            this.colorDialog1.Color = this.labelBorderColor.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.labelBorderColor.BackColor = this.colorDialog1.Color;
                this.UpdateControls();
            }
        }
 
        #endregion

        #region 参数发生改变事件
        /// <summary>
        /// Y偏移
        /// </summary>
        private void numOffsetY_ValueChanged(object sender, EventArgs e)
        {
            // Like every value handler below, this only calls UpdateControls. A single change
            // therefore rebuilds and reassigns the whole label.
            this.UpdateControls();
        }
        /// <summary>
        /// x偏移
        /// </summary>
        private void numOffsetX_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //是否显示引线
        private void chkHasTrackLine_CheckedChanged(object sender, EventArgs e)
        {
            // Line type and width are still written while the box is unticked, so ticking it again
            // brings the line back with those settings.
            this.UpdateControls();
        }

        //是否斜体
        private void chkItalic_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //引线类型
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //字体大小
        private void numFontsize_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //引线宽度
        private void numTrackWidth_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //标签内容
        private void txtInfo_TextChanged(object sender, EventArgs e)
        {
            // Fires on each edit of the text, so the globe is redrawn while typing.
            this.UpdateControls();
        }
              //标签行间距
        private void numRowGap_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //文字YMargin
        private void numYMargin_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //文字XMargin
        private void numXMargin_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //标签最小可见距离
        private void numMinDistance_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }
        //标签最大可见距离 
        private void numMaxdistance_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        //前景色
        private void labelFoceColor_Click(object sender, EventArgs e)
        {
            // Uses the same shared dialog as the border colour, seeded with the current text
            // colour. Nothing changes on Cancel.
            this.colorDialog1.Color = this.labelFoceColor.BackColor;
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.labelFoceColor.BackColor = this.colorDialog1.Color;
                this.UpdateControls();
            }
        }

        #endregion

        /// <summary>
        /// Runs on a click on the image preview. The path is stored even while the use box is
        /// unticked, in which case UpdateControls still clears BKImage.
        /// </summary>
        private void pictureEdit3_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            // Only PNG and JPG files can be picked as a background image.
            openFile.Filter = "*.png,*.jpg|*.png;*.jpg";
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                this.pictureEditBackgroundImg.Tag = openFile.FileName;
                this.pictureEditBackgroundImg.Image = Image.FromFile(openFile.FileName);
                this.UpdateControls();
            }
        }

        /// <summary>
        /// Each change of the bar's value rebuilds the label with the new Opaque.
        /// </summary>
        private void trackBarControlLabelOpaque_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        private void checkEditUseBackgroundImg_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the Tag here means the UpdateControls call below also clears BKImage on the
            // label. Checking the box alone sets no image until a file is picked.
            if (!this.checkEditUseBackgroundImg.Checked)
            {
                this.pictureEditBackgroundImg.Tag = null;
                this.pictureEditBackgroundImg.Image = null;
            }
            // This also runs when the box is ticked, so a path left in the Tag by an earlier pick
            // is applied at once.
            this.UpdateControls();
        }

        /// <summary>
        /// Only components, which owns the image lists, is disposed here. The editors are children
        /// in Controls and are left to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the editors and sets their starting values, which remain when the
        /// feature has no label. The defaults are: leader line shown, font size 9, offsets 0 and
        /// 20, border width 0, leader width 1, margins and row gap 3, black text, orange border and
        /// white background colours. It also attaches the click handlers of the colour and image
        /// pickers and attaches FrmLabel_Load to Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.numMinDistance = new DevExpress.XtraEditors.SpinEdit();
            this.label14 = new DevExpress.XtraEditors.LabelControl();
            this.numMaxdistance = new DevExpress.XtraEditors.SpinEdit();
            this.label13 = new DevExpress.XtraEditors.LabelControl();
            this.numTrackWidth = new DevExpress.XtraEditors.SpinEdit();
            this.numBorderWidth = new DevExpress.XtraEditors.SpinEdit();
            this.numOffsetY = new DevExpress.XtraEditors.SpinEdit();
            this.numOffsetX = new DevExpress.XtraEditors.SpinEdit();
            this.numFontsize = new DevExpress.XtraEditors.SpinEdit();
            this.comboBox1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.chkItalic = new DevExpress.XtraEditors.CheckEdit();
            this.chkHasTrackLine = new DevExpress.XtraEditors.CheckEdit();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.numXMargin = new DevExpress.XtraEditors.SpinEdit();
            this.numRowGap = new DevExpress.XtraEditors.SpinEdit();
            this.label16 = new DevExpress.XtraEditors.LabelControl();
            this.numYMargin = new DevExpress.XtraEditors.SpinEdit();
            this.label10 = new DevExpress.XtraEditors.LabelControl();
            this.label15 = new DevExpress.XtraEditors.LabelControl();
            this.labelFoceColor = new DevExpress.XtraEditors.PictureEdit();
            this.labelBorderColor = new DevExpress.XtraEditors.PictureEdit();
            this.label12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtInfo = new DevExpress.XtraEditors.MemoEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.pictureEditBackgroundImg = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditUseBackgroundImg = new DevExpress.XtraEditors.CheckEdit();
            this.pictureEditBackgroundColorBegin = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEditBackgroundColorEnd = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.trackBarControlLabelOpaque = new DevExpress.XtraEditors.TrackBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.numMinDistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxdistance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrackWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBorderWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItalic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasTrackLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowGap.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFoceColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBorderColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseBackgroundImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundColorBegin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundColorEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLabelOpaque)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLabelOpaque.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // numMinDistance
            // 
            this.numMinDistance.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numMinDistance.Location = new System.Drawing.Point(251, 125);
            this.numMinDistance.Name = "numMinDistance";
            this.numMinDistance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.numMinDistance.Properties.MaxValue = new decimal(new int[] {
            2000000,
            0,
            0,
            0});
            this.numMinDistance.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numMinDistance.Size = new System.Drawing.Size(66, 20);
            this.numMinDistance.TabIndex = 14;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(163, 128);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(84, 14);
            this.label14.TabIndex = 66;
            this.label14.Text = "最小可见距离：";
            // 
            // numMaxdistance
            // 
            this.numMaxdistance.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numMaxdistance.Location = new System.Drawing.Point(251, 102);
            this.numMaxdistance.Name = "numMaxdistance";
            this.numMaxdistance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numMaxdistance.Properties.MaxValue = new decimal(new int[] {
            2000000,
            0,
            0,
            0});
            this.numMaxdistance.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.numMaxdistance.Size = new System.Drawing.Size(66, 20);
            this.numMaxdistance.TabIndex = 13;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(163, 105);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(84, 14);
            this.label13.TabIndex = 64;
            this.label13.Text = "最大可见距离：";
            // 
            // numTrackWidth
            // 
            this.numTrackWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTrackWidth.Location = new System.Drawing.Point(86, 215);
            this.numTrackWidth.Name = "numTrackWidth";
            this.numTrackWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numTrackWidth.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numTrackWidth.Size = new System.Drawing.Size(66, 20);
            this.numTrackWidth.TabIndex = 10;
            // 
            // numBorderWidth
            // 
            this.numBorderWidth.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numBorderWidth.Location = new System.Drawing.Point(86, 169);
            this.numBorderWidth.Name = "numBorderWidth";
            this.numBorderWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numBorderWidth.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numBorderWidth.Size = new System.Drawing.Size(66, 20);
            this.numBorderWidth.TabIndex = 8;
            // 
            // numOffsetY
            // 
            this.numOffsetY.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numOffsetY.Location = new System.Drawing.Point(86, 147);
            this.numOffsetY.Name = "numOffsetY";
            this.numOffsetY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numOffsetY.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numOffsetY.Properties.MinValue = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.numOffsetY.Size = new System.Drawing.Size(66, 20);
            this.numOffsetY.TabIndex = 7;
            // 
            // numOffsetX
            // 
            this.numOffsetX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numOffsetX.Location = new System.Drawing.Point(86, 125);
            this.numOffsetX.Name = "numOffsetX";
            this.numOffsetX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numOffsetX.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numOffsetX.Properties.MinValue = new decimal(new int[] {
            300,
            0,
            0,
            -2147483648});
            this.numOffsetX.Size = new System.Drawing.Size(66, 20);
            this.numOffsetX.TabIndex = 6;
            // 
            // numFontsize
            // 
            this.numFontsize.EditValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numFontsize.Location = new System.Drawing.Point(86, 102);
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
            this.numFontsize.Size = new System.Drawing.Size(66, 20);
            this.numFontsize.TabIndex = 5;
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(251, 79);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBox1.Properties.Items.AddRange(new object[] {
            "实线",
            "虚线"});
            this.comboBox1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBox1.Size = new System.Drawing.Size(66, 20);
            this.comboBox1.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(12, 218);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 42;
            this.label8.Text = "引线宽度：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 195);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 40;
            this.label7.Text = "边框颜色：";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 172);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 41;
            this.label6.Text = "边框粗细：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 14);
            this.label5.TabIndex = 48;
            this.label5.Text = "Y方向偏移：";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 49;
            this.label4.Text = "X方向偏移：";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 14);
            this.label3.TabIndex = 47;
            this.label3.Text = "字体大小：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(163, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 14);
            this.label2.TabIndex = 45;
            this.label2.Text = "引线类型：";
            // 
            // chkItalic
            // 
            this.chkItalic.Location = new System.Drawing.Point(89, 80);
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Properties.Caption = "斜体";
            this.chkItalic.Size = new System.Drawing.Size(48, 19);
            this.chkItalic.TabIndex = 3;
            // 
            // chkHasTrackLine
            // 
            this.chkHasTrackLine.EditValue = true;
            this.chkHasTrackLine.Location = new System.Drawing.Point(12, 80);
            this.chkHasTrackLine.Name = "chkHasTrackLine";
            this.chkHasTrackLine.Properties.Caption = "显示引线";
            this.chkHasTrackLine.Size = new System.Drawing.Size(72, 19);
            this.chkHasTrackLine.TabIndex = 2;
            // 
            // numXMargin
            // 
            this.numXMargin.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numXMargin.Location = new System.Drawing.Point(251, 147);
            this.numXMargin.Name = "numXMargin";
            this.numXMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numXMargin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numXMargin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numXMargin.Size = new System.Drawing.Size(66, 20);
            this.numXMargin.TabIndex = 15;
            // 
            // numRowGap
            // 
            this.numRowGap.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numRowGap.Location = new System.Drawing.Point(251, 192);
            this.numRowGap.Name = "numRowGap";
            this.numRowGap.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numRowGap.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numRowGap.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRowGap.Size = new System.Drawing.Size(66, 20);
            this.numRowGap.TabIndex = 17;
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(163, 195);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(72, 14);
            this.label16.TabIndex = 77;
            this.label16.Text = "文字行间距：";
            // 
            // numYMargin
            // 
            this.numYMargin.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numYMargin.Location = new System.Drawing.Point(251, 169);
            this.numYMargin.Name = "numYMargin";
            this.numYMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numYMargin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numYMargin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numYMargin.Size = new System.Drawing.Size(66, 20);
            this.numYMargin.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(163, 172);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 14);
            this.label10.TabIndex = 77;
            this.label10.Text = "文字Y Margin：";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(163, 150);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(82, 14);
            this.label15.TabIndex = 75;
            this.label15.Text = "文字X Margin：";
            // 
            // labelFoceColor
            // 
            this.labelFoceColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelFoceColor.Location = new System.Drawing.Point(251, 215);
            this.labelFoceColor.Name = "labelFoceColor";
            this.labelFoceColor.Properties.Appearance.BackColor = System.Drawing.Color.Black;
            this.labelFoceColor.Properties.Appearance.Options.UseBackColor = true;
            this.labelFoceColor.Properties.NullText = " ";
            this.labelFoceColor.Properties.ShowMenu = false;
            this.labelFoceColor.Size = new System.Drawing.Size(66, 20);
            this.labelFoceColor.TabIndex = 9;
            this.labelFoceColor.Click += new System.EventHandler(this.labelFoceColor_Click);
            // 
            // labelBorderColor
            // 
            this.labelBorderColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelBorderColor.Location = new System.Drawing.Point(86, 192);
            this.labelBorderColor.Name = "labelBorderColor";
            this.labelBorderColor.Properties.Appearance.BackColor = System.Drawing.Color.Orange;
            this.labelBorderColor.Properties.Appearance.Options.UseBackColor = true;
            this.labelBorderColor.Properties.NullText = " ";
            this.labelBorderColor.Properties.ShowMenu = false;
            this.labelBorderColor.Size = new System.Drawing.Size(66, 20);
            this.labelBorderColor.TabIndex = 9;
            this.labelBorderColor.Click += new System.EventHandler(this.btnBorderColor_Click);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(12, 6);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(60, 14);
            this.label12.TabIndex = 69;
            this.label12.Text = "标注文本：";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(163, 218);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 68;
            this.labelControl1.Text = "文字颜色：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(205, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(112, 14);
            this.labelControl2.TabIndex = 78;
            this.labelControl2.Text = "只有lgd格式才能保存";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(12, 24);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(305, 52);
            this.txtInfo.TabIndex = 79;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 243);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 86;
            this.labelControl4.Text = "背景颜色：";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageList2
            // 
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureEditBackgroundImg
            // 
            this.pictureEditBackgroundImg.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEditBackgroundImg.Location = new System.Drawing.Point(251, 239);
            this.pictureEditBackgroundImg.Name = "pictureEditBackgroundImg";
            this.pictureEditBackgroundImg.Properties.NullText = " ";
            this.pictureEditBackgroundImg.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEditBackgroundImg.Properties.ShowMenu = false;
            this.pictureEditBackgroundImg.Properties.ShowZoomSubMenu = DevExpress.Utils.DefaultBoolean.False;
            this.pictureEditBackgroundImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEditBackgroundImg.Size = new System.Drawing.Size(66, 33);
            this.pictureEditBackgroundImg.TabIndex = 87;
            this.pictureEditBackgroundImg.Click += new System.EventHandler(this.pictureEdit3_Click);
            // 
            // checkEditUseBackgroundImg
            // 
            this.checkEditUseBackgroundImg.Location = new System.Drawing.Point(163, 241);
            this.checkEditUseBackgroundImg.Name = "checkEditUseBackgroundImg";
            this.checkEditUseBackgroundImg.Properties.Caption = "背景图片：";
            this.checkEditUseBackgroundImg.Size = new System.Drawing.Size(75, 19);
            this.checkEditUseBackgroundImg.TabIndex = 88;
            // 
            // pictureEditBackgroundColorBegin
            // 
            this.pictureEditBackgroundColorBegin.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEditBackgroundColorBegin.Location = new System.Drawing.Point(86, 240);
            this.pictureEditBackgroundColorBegin.Name = "pictureEditBackgroundColorBegin";
            this.pictureEditBackgroundColorBegin.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureEditBackgroundColorBegin.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditBackgroundColorBegin.Properties.NullText = " ";
            this.pictureEditBackgroundColorBegin.Properties.ShowMenu = false;
            this.pictureEditBackgroundColorBegin.Size = new System.Drawing.Size(32, 20);
            this.pictureEditBackgroundColorBegin.TabIndex = 89;
            this.pictureEditBackgroundColorBegin.Click += new System.EventHandler(this.btnFrom_Click);
            // 
            // pictureEditBackgroundColorEnd
            // 
            this.pictureEditBackgroundColorEnd.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureEditBackgroundColorEnd.Location = new System.Drawing.Point(120, 240);
            this.pictureEditBackgroundColorEnd.Name = "pictureEditBackgroundColorEnd";
            this.pictureEditBackgroundColorEnd.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.pictureEditBackgroundColorEnd.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditBackgroundColorEnd.Properties.NullText = " ";
            this.pictureEditBackgroundColorEnd.Properties.ShowMenu = false;
            this.pictureEditBackgroundColorEnd.Size = new System.Drawing.Size(32, 20);
            this.pictureEditBackgroundColorEnd.TabIndex = 90;
            this.pictureEditBackgroundColorEnd.Click += new System.EventHandler(this.btnTo_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 263);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(72, 14);
            this.labelControl3.TabIndex = 91;
            this.labelControl3.Text = "标签透明度：";
            // 
            // trackBarControlLabelOpaque
            // 
            this.trackBarControlLabelOpaque.EditValue = null;
            this.trackBarControlLabelOpaque.Location = new System.Drawing.Point(86, 262);
            this.trackBarControlLabelOpaque.Name = "trackBarControlLabelOpaque";
            this.trackBarControlLabelOpaque.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.trackBarControlLabelOpaque.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.trackBarControlLabelOpaque.Properties.Maximum = 100;
            this.trackBarControlLabelOpaque.Size = new System.Drawing.Size(137, 45);
            this.trackBarControlLabelOpaque.TabIndex = 92;
            // 
            // CtrlLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trackBarControlLabelOpaque);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.pictureEditBackgroundColorEnd);
            this.Controls.Add(this.pictureEditBackgroundColorBegin);
            this.Controls.Add(this.checkEditUseBackgroundImg);
            this.Controls.Add(this.pictureEditBackgroundImg);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.numXMargin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numRowGap);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.numMinDistance);
            this.Controls.Add(this.numYMargin);
            this.Controls.Add(this.numMaxdistance);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numOffsetY);
            this.Controls.Add(this.chkHasTrackLine);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.numBorderWidth);
            this.Controls.Add(this.numTrackWidth);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numFontsize);
            this.Controls.Add(this.labelFoceColor);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numOffsetX);
            this.Controls.Add(this.labelBorderColor);
            this.Name = "CtrlLabel";
            this.Size = new System.Drawing.Size(334, 280);
            this.Load += new System.EventHandler(this.FrmLabel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numMinDistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxdistance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTrackWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBorderWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFontsize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkItalic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHasTrackLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numXMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRowGap.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numYMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFoceColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelBorderColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseBackgroundImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundColorBegin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditBackgroundColorEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLabelOpaque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarControlLabelOpaque)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
