/*
 * A settings form for drawing a textured plane on the globe, tied to one PaintTexturePolygon. On
 * load it sets up that painter for plane drawing and binds the name, the two texture repeat
 * distances, the altitude mode and the picture path to the painter's properties, so edits made in
 * the form reach it. The picture button stores the chosen file path and shows the image in place
 * of its caption. Closing the form disposes the painter.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    public class FormPlaneStyleSetting : DalnoLin.Controls.FormBase.XtraFormBase
    {
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private TextEdit textEditPlaneName;
        private SimpleButton btnSelectPlanePicture;
        private TextEdit textEditHDistance;
        private TextEdit textEditVDistance;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LookUpEdit lookUpEditAltitudeMode;
        private MemoEdit textEdit1;
        /// <summary>
        /// Looked up through the main form on every access, not cached.
        /// </summary>
        private GeoScene.Globe.GSOGlobeControl globe => GarneVex.Instance.MainForm.GlobeControl;
        KeyControlManager keyManager = new KeyControlManager();
        PaintTexturePolygon paint = new PaintTexturePolygon();
        /// <summary>
        /// The list position of each entry is what the altitudeMode binding stores, so the first
        /// entry is index 0 and the second is index 1.
        /// </summary>
        List<string> altitudeModestr = new List<string>() { "紧贴地表", "海拔高度"};
        private IContainer components = null;
        public FormPlaneStyleSetting()
        {
            InitializeComponent();
        }

        private void FormPlaneStyleSetting_Load(object sender, EventArgs e)
        {          
            // Both distance boxes share one KeyControlManager handler pair.
            textEditHDistance.KeyDown += keyManager.TextEdit_KeyDown;
            textEditHDistance.KeyPress += keyManager.TextEdit_KeyPress;
            textEditVDistance.KeyDown += keyManager.TextEdit_KeyDown;
            textEditVDistance.KeyPress += keyManager.TextEdit_KeyPress;

            // The painter must be initialised before BindingDatas binds controls to its
            // properties.
            paint.Init(EnumPaintType.PaintPlane);
            //绑定事件
            MouseLeave += FormPlaneStyleSetting_MouseLeave;

            // The data source has to be set before EditValue, or the value has no matching item.
            lookUpEditAltitudeMode.Properties.DataSource = altitudeModestr;
            lookUpEditAltitudeMode.EditValue = "紧贴地表";
            //绑定数据
            BindingDatas();
        }

        private void FormPlaneStyleSetting_MouseLeave(object sender, EventArgs e)
        {
            // Moves focus off the editors onto a label when the pointer leaves the form.
            labelControl1.Focus();
        }

        /// <summary>
        /// Each binding is cleared first, so running this more than once does not add a second
        /// binding for the same property.
        /// </summary>
        private void BindingDatas()
        {
            textEditPlaneName.DataBindings.Clear();
            textEditPlaneName.DataBindings.Add("Text", paint, "featureName", false, DataSourceUpdateMode.OnPropertyChanged);

            textEditHDistance.DataBindings.Clear();
            textEditHDistance.DataBindings.Add("Text", paint, "textureHDistance", false, DataSourceUpdateMode.OnPropertyChanged);

            textEditVDistance.DataBindings.Clear();
            textEditVDistance.DataBindings.Add("Text", paint, "textureVDistance", false, DataSourceUpdateMode.OnPropertyChanged);

            lookUpEditAltitudeMode.DataBindings.Clear();
            // This binds ItemIndex rather than the text, so the painter gets the position in
            // altitudeModestr.
            lookUpEditAltitudeMode.DataBindings.Add("ItemIndex", paint, "altitudeMode", false, DataSourceUpdateMode.OnPropertyChanged);

            btnSelectPlanePicture.DataBindings.Clear();
            // The button's Tag carries the texture path, and the click handler writes the chosen
            // file into it.
            btnSelectPlanePicture.DataBindings.Add("Tag", paint, "texturePath", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void btnSelectPlanePicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The dialog opens in the ground subfolder of the configured texture folder.
            openFileDialog.InitialDirectory = System.IO.Path.Combine(ConfigPathCommon.TexturePath,"地面");
            openFileDialog.Filter = "(图片)|*.jpg;*.bmp;*.png;*.gif";
            // If the dialog is cancelled, the button keeps its current Tag and image.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                btnSelectPlanePicture.Tag = openFileDialog.FileName;
                btnSelectPlanePicture.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                btnSelectPlanePicture.BackgroundImageLayout = ImageLayout.Zoom;
                btnSelectPlanePicture.BackgroundImage = new System.Drawing.Bitmap(openFileDialog.FileName);
                //编辑器上不显示文字，用背景图片显示
                btnSelectPlanePicture.Text = string.Empty;
                labelControl1.Focus();
            }
        }

        private void FormPlaneStyleSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭之前先停止绘制
            paint.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the painter is disposed in
            // FormClosing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.labelControl4 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.textEditPlaneName = new TextEdit();
            this.btnSelectPlanePicture = new SimpleButton();
            this.textEditHDistance = new TextEdit();
            this.textEditVDistance = new TextEdit();
            this.labelControl6 = new LabelControl();
            this.labelControl7 = new LabelControl();
            this.lookUpEditAltitudeMode = new LookUpEdit();
            this.textEdit1 = new MemoEdit();
            ((ISupportInitialize)(this.textEditPlaneName.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditHDistance.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEditVDistance.Properties)).BeginInit();
            ((ISupportInitialize)(this.lookUpEditAltitudeMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(18, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "对象名称";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(18, 90);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(48, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "选择贴图";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new Point(18, 160);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(48, 14);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "贴图横向";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new Point(181, 160);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(48, 14);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "贴图纵向";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new Point(18, 198);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(48, 14);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "高度模式";
            // 
            // textEditPlaneName
            // 
            this.textEditPlaneName.Location = new Point(82, 30);
            this.textEditPlaneName.Name = "textEditPlaneName";
            this.textEditPlaneName.Size = new Size(251, 20);
            this.textEditPlaneName.TabIndex = 6;
            // 
            // btnSelectPlanePicture
            // 
            this.btnSelectPlanePicture.Appearance.BackColor = Color.Transparent;
            this.btnSelectPlanePicture.Appearance.BackColor2 = Color.Transparent;
            this.btnSelectPlanePicture.Appearance.Options.UseBackColor = true;
            this.btnSelectPlanePicture.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnSelectPlanePicture.Location = new Point(81, 61);
            this.btnSelectPlanePicture.Name = "btnSelectPlanePicture";
            this.btnSelectPlanePicture.Size = new Size(87, 84);
            this.btnSelectPlanePicture.TabIndex = 7;
            this.btnSelectPlanePicture.Text = "点击选择\r\n\r\n平面贴图";
            this.btnSelectPlanePicture.Click += new EventHandler(this.btnSelectPlanePicture_Click);
            // 
            // textEditHDistance
            // 
            this.textEditHDistance.EditValue = "2";
            this.textEditHDistance.Location = new Point(82, 156);
            this.textEditHDistance.Name = "textEditHDistance";
            this.textEditHDistance.Size = new Size(61, 20);
            this.textEditHDistance.TabIndex = 8;
            // 
            // textEditVDistance
            // 
            this.textEditVDistance.EditValue = "2";
            this.textEditVDistance.Location = new Point(244, 156);
            this.textEditVDistance.Name = "textEditVDistance";
            this.textEditVDistance.Size = new Size(61, 20);
            this.textEditVDistance.TabIndex = 9;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new Point(149, 160);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(12, 14);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "米";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new Point(327, 160);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(12, 14);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "米";
            // 
            // lookUpEditAltitudeMode
            // 
            this.lookUpEditAltitudeMode.Location = new Point(82, 195);
            this.lookUpEditAltitudeMode.Name = "lookUpEditAltitudeMode";
            this.lookUpEditAltitudeMode.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lookUpEditAltitudeMode.Properties.NullText = "";
            this.lookUpEditAltitudeMode.Size = new Size(117, 20);
            this.lookUpEditAltitudeMode.TabIndex = 12;
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "绘制平面工具：\r\n \r\n1、选择贴图图片；\r\n2、贴图横向和贴图纵向为贴图重复的条件；\r\n3、直接在地图区左键绘制；\r\n4、双击左键结束绘制得到带贴图立面。\r\n \r\n注意：当前只有kml和lgd图层支持保存贴图。请在kml或者lgd图层下进行场景绘制。可以通过新建图层创建一个kml或者lgd图层。";
            this.textEdit1.Enabled = false;
            this.textEdit1.Location = new Point(18, 238);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.ScrollBars = ScrollBars.None;
            this.textEdit1.Size = new Size(313, 174);
            this.textEdit1.TabIndex = 29;
            // 
            // FormPlaneStyleSetting
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(355, 439);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.lookUpEditAltitudeMode);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.textEditVDistance);
            this.Controls.Add(this.textEditHDistance);
            this.Controls.Add(this.btnSelectPlanePicture);
            this.Controls.Add(this.textEditPlaneName);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormPlaneStyleSetting";
            this.Text = "场景绘制";
            this.FormClosing += new FormClosingEventHandler(this.FormPlaneStyleSetting_FormClosing);
            this.Load += new EventHandler(this.FormPlaneStyleSetting_Load);
            ((ISupportInitialize)(this.textEditPlaneName.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditHDistance.Properties)).EndInit();
            ((ISupportInitialize)(this.textEditVDistance.Properties)).EndInit();
            ((ISupportInitialize)(this.lookUpEditAltitudeMode.Properties)).EndInit();
            ((ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
