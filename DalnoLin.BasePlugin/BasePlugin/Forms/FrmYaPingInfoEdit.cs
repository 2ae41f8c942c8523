/*
 * Edits a flatten polygon that is already stored in a page-LOD feature layer. On load, a filled
 * copy of the polygon is placed on the globe's memory layer as an editable preview, and the
 * globe's snap setting is saved and then switched on. The height editor sets the Z of every vertex
 * in that preview's first ring. doFlatten removes the layer entry stored under the remembered
 * name, adds a copy of the preview under the typed name, and saves the layer. Apply does this and
 * keeps the form open; closing without OK stores the original polygon again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GeoScene;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.Controls.FormBase;
using DevExpress.XtraEditors;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// 压平面信息编辑
    /// </summary>
    public class FrmYaPingInfoEdit : XtraFormBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="globeControl1">地球视图控件</param>
        /// <param name="layer">图层</param>
        /// <param name="polygon">压平面</param>
        public FrmYaPingInfoEdit(GSOGlobeControl globeControl1, GSOPageLODFeatureLayer layer, GSOGeoPolygon3D polygon)
        {
            InitializeComponent();
            this.globeControl1 = globeControl1;
            this.lfpLayer = layer;
            this.polygon = polygon;
        }

        /// <summary>
        /// 地球视图控件
        /// </summary>
        GSOGlobeControl globeControl1;
        /// <summary>
        /// 图层
        /// </summary>
        GSOPageLODFeatureLayer lfpLayer;
        /// <summary>
        /// 编辑用的临时要素
        /// </summary>
        GSOFeature feature;
        /// <summary>
        /// 压平多多边形
        /// </summary>
        GSOGeoPolygon3D polygon = null;
        /// <summary>
        /// 最低高程值
        /// </summary>
        double lowZ = 0;
        /// <summary>
        /// 临时压平面名称
        /// </summary>
        string flattenPolygonName = "";
        /// <summary>
        /// 原有的编辑捕捉设置
        /// </summary>
        bool isEditSnapObject = false;

        private void FrmYaPingInfo_Load(object sender, EventArgs e)
        {
            // The starting height is the middle of the polygon's bounding box: vertices between 10
            // m and 30 m give 20.
            lowZ = polygon.GeoBBox.Center.Z;
            // 获取数据
            string pName = polygon.Name;

            // Remembers the name the polygon is stored under, so deleteFlattenPolygon can remove
            // that entry before a copy is added again.
            flattenPolygonName = pName;

            this.textBox1.Text = pName;

            // 新建多边形
            GSOGeoPolygon3D copyPolygon = polygon.Clone() as GSOGeoPolygon3D;
            GSOSimplePolygonStyle3D polygonStyle3D = new GSOSimplePolygonStyle3D();
            polygonStyle3D.Fill = true;
            polygonStyle3D.FillColor = Color.FromArgb(50, Color.OrangeRed);
            copyPolygon.Style = polygonStyle3D;
            feature = new GSOFeature();
            feature.Geometry = copyPolygon;
            // With absolute altitude, the Z values written by SetPointZ are used as heights
            // directly.
            feature.Geometry.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;

            feature.Name = pName;

            globeControl1.Globe.MemoryLayer.AddFeature(feature);

            // The memory layer becomes selectable and editable so the user can reshape the
            // preview; the previous snap setting is kept for FrmYaPingInfo_FormClosing.
            globeControl1.Globe.ClearLastTrackPolygon();
            globeControl1.Globe.MemoryLayer.Selectable = true;
            globeControl1.Globe.MemoryLayer.Editable = true;
            isEditSnapObject = globeControl1.Globe.EditSnapObject;
            globeControl1.Globe.EditSnapObject = true;
            globeControl1.Refresh();

            // Setting the value raises ValueChanged, which flattens the preview, already added
            // above, to this height rounded to two decimals, e.g. 20.4567 becomes 20.46.
            this.numericUpDown1.Value = (decimal)Math.Round(lowZ, 2);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!doFlatten()) return;
            // With no remembered name, a later deleteFlattenPolygon call cannot remove the entry
            // that was just saved.
            flattenPolygonName = null;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void simpleButtonApply_Click(object sender, EventArgs e)
        {
            // The form stays open; flattenPolygonName now names the new entry, so the next Apply
            // replaces it.
            doFlatten();
        }

        /// <summary>
        /// 执行压平操作
        /// </summary>
        private bool doFlatten()
        {
            // Returns false without touching the layer when there is no layer, no preview, or no
            // polygon geometry.
            if (lfpLayer == null) return false;
            if (feature == null) return false;
            GSOGeoPolygon3D subPolygon = feature.Geometry as GSOGeoPolygon3D;
            if (subPolygon == null) return false;
            // The old entry is removed first, so keeping the same name passes the duplicate check
            // below.
            deleteFlattenPolygon();
            string subName = this.textBox1.Text;

            if (lfpLayer.IndexOfFlattenPolygon3D(subName) > -1)
            {
                XtraMessageBox.Show("压平面名称已存在，请重新命名！", "提示");
                return false;
            }
            // The layer gets a clone, so later edits to the preview do not change the stored
            // entry.
            GSOGeoPolygon3D copyPolygon = subPolygon.Clone() as GSOGeoPolygon3D;
            copyPolygon.Name = subName;
            copyPolygon.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;
            lfpLayer.AddFlattenPolygon3D(copyPolygon, subName);
            lfpLayer.Save();
            globeControl1.Refresh();
            flattenPolygonName = subName;
            return true;
        }
        /// <summary>
        /// 删除临时压平面
        /// </summary>
        void deleteFlattenPolygon()
        {
            // Null means this form has nothing stored under a remembered name, for example after
            // OK.
            if (flattenPolygonName != null)
            {
                int index = lfpLayer.IndexOfFlattenPolygon3D(flattenPolygonName);
                if (index > -1) lfpLayer.RemoveFlattenPolygon3D(index);
                lfpLayer.Save();
                flattenPolygonName = null;
            }
        }

        /// <summary>
        /// Puts back the original name and geometry and stores them through doFlatten, which undoes
        /// any applied changes.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.textBox1.Text = polygon.Name;
            feature.Geometry = polygon.Clone() as GSOGeoPolygon3D;
            doFlatten();

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is turned into a double through its string form.
            SetPointZ(double.Parse(numericUpDown1.Value.ToString()));
            globeControl1.Globe.Refresh();
        }
        /// <summary>
        /// 改变Z值
        /// </summary>
        /// <param name="pointZ"></param>
        void SetPointZ(double pointZ)
        {
            // Only part 0 is changed; any other parts keep their heights. Each point is rebuilt
            // with the same X and Y and the new Z.
            if (feature != null && feature.Geometry.Type == EnumGeoShapeType.GeoPolygon3D)
            {
                GSOGeoPolygon3D subPolygon = feature.Geometry as GSOGeoPolygon3D;
                if (subPolygon.PartCount > 0)
                {
                    GSOPoint3ds subPoints = subPolygon[0];
                    for (int i = 0; i < subPoints.Count; i++)
                    {
                        GSOPoint3d point = new GSOPoint3d(subPoints[i].X, subPoints[i].Y, pointZ);
                        subPoints[i] = point;
                    }
                    // The ring is written back to the polygon after its points are replaced.
                    subPolygon[0] = subPoints;
                }
            }
        }

        /// <summary>
        /// Also runs when the window is closed from its title bar; in that case DialogResult is not
        /// OK, so the original polygon is stored again.
        /// </summary>
        private void FrmYaPingInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            globeControl1.Globe.MemoryLayer.Selectable = false;
            globeControl1.Globe.MemoryLayer.Editable = false;
            globeControl1.Globe.EditSnapObject = isEditSnapObject;
            if (feature != null) feature.Delete();
            if (this.DialogResult != DialogResult.OK)
            {
                this.textBox1.Text = polygon.Name;
                feature.Geometry = (GSOGeoPolygon3D)polygon.Clone();
                doFlatten();
            }
            globeControl1.Refresh();
        }

        private LabelControl label1;
        private TextEdit textBox1;
        private SimpleButton button1;
        private SimpleButton buttonX1;
        private LabelControl label2;
        private SpinEdit numericUpDown1;
        private LabelControl labelControl1;
        private SimpleButton simpleButtonApply;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The height editor allows -1000 to 1000 m; the sign bit in the decimal flags makes
        /// MinValue negative.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new LabelControl();
            this.textBox1 = new TextEdit();
            this.button1 = new SimpleButton();
            this.buttonX1 = new SimpleButton();
            this.label2 = new LabelControl();
            this.numericUpDown1 = new SpinEdit();
            this.labelControl1 = new LabelControl();
            this.simpleButtonApply = new SimpleButton();
            ((ISupportInitialize)(this.textBox1.Properties)).BeginInit();
            ((ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(46, 56);
            this.label1.Margin = new Padding(10, 11, 10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(252, 51);
            this.label1.TabIndex = 0;
            this.label1.Text = "压平面名称：";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.Location = new Point(365, 47);
            this.textBox1.Margin = new Padding(10, 11, 10, 11);
            this.textBox1.Name = "textBox1";
            this.textBox1.Properties.MaxLength = 20;
            this.textBox1.Size = new Size(493, 72);
            this.textBox1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.AccessibleRole = AccessibleRole.PushButton;
            this.button1.Anchor = AnchorStyles.None;
            this.button1.Location = new Point(370, 317);
            this.button1.Margin = new Padding(10, 11, 10, 11);
            this.button1.Name = "button1";
            this.button1.Size = new Size(187, 91);
            this.button1.TabIndex = 3;
            this.button1.Text = "保存";
            this.button1.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonX1.Location = new Point(613, 317);
            this.buttonX1.Margin = new Padding(10, 11, 10, 11);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(187, 91);
            this.buttonX1.TabIndex = 4;
            this.buttonX1.Text = "取消";
            this.buttonX1.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.Location = new Point(46, 182);
            this.label2.Margin = new Padding(10, 11, 10, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(336, 51);
            this.label2.TabIndex = 3;
            this.label2.Text = "压平高程基准面：";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDown1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericUpDown1.Location = new Point(365, 175);
            this.numericUpDown1.Margin = new Padding(10, 11, 10, 11);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericUpDown1.Properties.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDown1.Properties.MinValue = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.numericUpDown1.Size = new Size(444, 72);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.ValueChanged += new EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelControl1.Location = new Point(828, 182);
            this.labelControl1.Margin = new Padding(10, 11, 10, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(42, 51);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "米";
            // 
            // simpleButtonApply
            // 
            this.simpleButtonApply.AccessibleRole = AccessibleRole.PushButton;
            this.simpleButtonApply.Location = new Point(117, 317);
            this.simpleButtonApply.Margin = new Padding(10, 11, 10, 11);
            this.simpleButtonApply.Name = "simpleButtonApply";
            this.simpleButtonApply.Size = new Size(187, 91);
            this.simpleButtonApply.TabIndex = 6;
            this.simpleButtonApply.Text = "应用";
            this.simpleButtonApply.Click += new EventHandler(this.simpleButtonApply_Click);
            // 
            // FrmYaPingInfoEdit
            // 
            this.AutoScaleDimensions = new SizeF(23F, 51F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(923, 441);
            this.Controls.Add(this.simpleButtonApply);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new Padding(33, 40, 33, 40);
            this.Name = "FrmYaPingInfoEdit";
            this.PointLocation = new Point(15, 15);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "压平面信息编辑";
            this.FormClosing += new FormClosingEventHandler(this.FrmYaPingInfo_FormClosing);
            this.Load += new EventHandler(this.FrmYaPingInfo_Load);
            ((ISupportInitialize)(this.textBox1.Properties)).EndInit();
            ((ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
