/*
 * Previews a circle on the globe's memory layer around a given center and redraws it as the user
 * edits a radius in meters, with an optional center marker. The constructor draws the preview at
 * once. Each radius edit rebuilds the polygon with a point buffer sliced every 5 degrees. On OK
 * the features are removed from their parent but kept, so the caller can read CircleFeature and
 * CenterFeature; any other close deletes them. Radius and SaveCenterPoint are static, so the last
 * values carry over to the next dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DalnoLin.Analysis;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.TemplateStyle;
using GarneVex.Features.Properties;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// 添加圆形：设置半径（米），在地图上预览圆形，并可保存圆心点。
    /// </summary>
    public class FormCircleSetting : XtraFormBase
    {
        /// <summary>最大半径（米），用于输入校验。</summary>
        private static readonly decimal MaxRadiusMeters = new decimal(999999999, 0, 0, false, 3);

        /// <summary>缓冲分析的分段角度（度）。</summary>
        private const double CornerSliceAngle = 5.0;

        /// <summary>窗口相对锚点的 X 偏移（像素）。</summary>
        private const int AnchorOffsetX = 16;

        /// <summary>锚点 Y 偏移。</summary>
        private const int AnchorOffsetY = 16;

        /// <summary>窗口弹出位置的锚点（屏幕坐标）。</summary>
        private readonly Point _anchorScreen;

        /// <summary>当前预览中心。</summary>
        private GeoPoint _center;

        /// <summary>当前预览圆形要素（供外层直接清除或保留）。</summary>
        private Feature _circleFeature;

        /// <summary>当前预览中心要素（需要时显示）。</summary>
        private Feature _centerFeature;

        private IContainer components = null;
        private PanelControl panelControlBody;
        private LabelControl labelRadius;
        private TextEdit txtRadius;
        private LabelControl labelUnit;
        private LabelControl labelCenter;
        private CheckEdit chkSaveCenter;
        private PanelControl panelControlFooter;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <summary>用户输入半径（米），供界面回显；确定时写入。</summary>
        public static double Radius { get; set; } = 100.0;

        /// <summary>是否保存圆心点，对应「保存圆心点」复选框状态。</summary>
        public static bool SaveCenterPoint { get; set; }

        /// <summary>主窗口的场景控件。</summary>
        private TxSceneControl _globe => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// 点击确定后的圆形要素，供外层使用。
        /// </summary>
        public Feature CircleFeature => _circleFeature;

        /// <summary>
        /// 点击确定后的中心点要素，未开启“保存圆心点”时为 null。
        /// </summary>
        public Feature CenterFeature => _centerFeature;

        /// <summary>
        /// 圆心点。
        /// </summary>
        public GeoPoint Center => _center;

        /// <summary>
        /// 使用圆心与锚点构造参数窗。
        /// </summary>
        public FormCircleSetting(GeoPoint center, Point anchorScreen)
        {
            InitializeComponent();

            _anchorScreen = anchorScreen;
            // The initial values are written with invariant culture, matching the parse in
            // GetRadius; for example 100.0 becomes "100".
            txtRadius.Text = Radius.ToString(CultureInfo.InvariantCulture);
            chkSaveCenter.Checked = SaveCenterPoint;

            // The handlers are attached only after the initial values are set, because the edit
            // handler would otherwise run while _circleFeature is still null and disable OK.
            txtRadius.EditValueChanged += txtRadius_EditValueChanged;
            txtRadius.Leave += txtRadius_Leave;
            chkSaveCenter.CheckedChanged += chkSaveCenter_CheckedChanged;
            FormClosing += FormCircleSetting_FormClosing;

            // The checkbox state is already loaded at this point, so the first preview also draws
            // the center marker when it is enabled.
            PreviewAt(center);
        }

        /// <summary>
        /// 窗口加载：贴靠在锚点附近，避免弹在屏幕正中。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ApplyInitialLocation();
        }

        /// <summary>
        /// The form is placed up and to the right of the anchor. It flips to the left if it would
        /// pass the owner's right edge, and below the anchor if it would rise above the owner's
        /// top. Example: anchor Y 400 and Height 150 give y = 400 - 150 - 16 = 234; if bounds.Top
        /// is 300, y becomes 416.
        /// </summary>
        private void ApplyInitialLocation()
        {
            // With neither a parent control nor an owner, the form keeps the location it already
            // has.
            var ownerControl = ParentControl ?? Owner;
            if (ownerControl == null)
                return;

            var anchor = _anchorScreen;
            var bounds = ownerControl.RectangleToScreen(ownerControl.ClientRectangle);
            var x = anchor.X + AnchorOffsetX;
            var y = anchor.Y - Height - AnchorOffsetY;
            if (x + Width > bounds.Right)
                x = anchor.X - Width - AnchorOffsetX;
            if (y < bounds.Top)
                y = anchor.Y + AnchorOffsetY;
            Location = new Point(x, y);
        }

        /// <summary>
        /// 在指定中心绘制半径圆，并按复选框状态绘制圆心点。
        /// </summary>
        public void PreviewAt(GeoPoint center)
        {
            // The old features are cleared first so a moved center leaves no stale shapes.
            // RemoveTemp also nulls _centerFeature, which CreateTempCenter needs because it skips
            // when a marker already exists.
            RemoveTemp();
            _center = center;
            CreateTempCircle();
            if (chkSaveCenter.Checked)
                CreateTempCenter();
        }

        /// <summary>
        /// 将预览要素交给主窗口使用后，参数窗自身不再持有。
        /// </summary>
        public void ReleaseFeatures()
        {
            // Only the references are dropped. Later closes no longer delete these features, and
            // CircleFeature and CenterFeature return null afterwards.
            _circleFeature = null;
            _centerFeature = null;
        }

        /// <summary>
        /// 内存图层根。
        /// </summary>
        private FeatureLayer MemoryLayer => _globe?.MeneryLayer;

        private void CreateTempCircle()
        {
            var layer = MemoryLayer;
            if (layer?.Root == null)
                return;

            // Unparsable or out-of-range text falls back to the stored Radius, so a preview is
            // still drawn; empty text on first use gives 100.
            var radius = Radius;
            if (GetRadius(out var parsed))
                radius = parsed;

            var center = new PointGeometry { Position = _center };
            var polygon = BufferAnalysis.PointBufferAnalysis(
                center,
                radius,
                CornerSliceAngle,
                false);
            // If the buffer fails, _circleFeature stays null because RemoveTemp already cleared
            // it. The edit handler then disables OK, and btnOk_Click returns without closing.
            if (polygon == null)
                return;

            // When there is no template, a new polygon style is used. When the template's name is
            // empty, the name "面" is used.
            var template = GetDefaultPolygonTemplate();
            _circleFeature = new Feature
            {
                Geometry = polygon,
                Style = template?.Style != null
                    ? template.Style.Clone()
                    : new TxPolygonStyle(),
                Name = template != null && !string.IsNullOrEmpty(template.Name)
                    ? template.Name
                    : "面"
            };

            layer.Root.Add(_circleFeature);
        }

        /// <summary>
        /// 勾选「保存圆心点」时显示圆心点；已存在或无图层时不处理。
        /// </summary>
        private void CreateTempCenter()
        {
            var layer = MemoryLayer;
            // Both PreviewAt and the checkbox handler call this method, so the existing-marker
            // check prevents a duplicate marker.
            if (layer?.Root == null || _centerFeature != null)
                return;

            var style = new TxPointStyle(Resources.placemark_circle);
            // Centers the marker icon vertically on the point.
            style.BillboardSymbol.VerticalOrigin = VerticalOrigin.Center;

            _centerFeature = new Feature
            {
                Name = "圆心",
                Geometry = new PointGeometry { Position = _center },
                Style = style
            };
            layer.Root.Add(_centerFeature);
        }

        /// <summary>
        /// 删除临时圆心点与圆形要素。
        /// </summary>
        private void RemoveTemp()
        {
            if (_centerFeature != null)
            {
                _centerFeature.Delete();
                _centerFeature = null;
            }

            if (_circleFeature != null)
            {
                _circleFeature.Delete();
                _circleFeature = null;
            }
        }

        /// <summary>
        /// 确定后脱离临时父级，由地图/图层保留或保存，避免关窗后被 RemoveTemp 误删正式要素。
        /// </summary>
        private void DetachTemp()
        {
            // The features are removed from their parent, but the references are kept, so
            // CircleFeature and CenterFeature still return them after OK.
            if (_centerFeature?.Parent != null)
                _centerFeature.Parent.Remove(_centerFeature);
            if (_circleFeature?.Parent != null)
                _circleFeature.Parent.Remove(_circleFeature);
        }

        /// <summary>
        /// 尝试解析半径输入，单位米。
        /// </summary>
        private bool GetRadius(out double radius)
        {
            // radius is 0 whenever false is returned.
            radius = 0;
            var text = txtRadius.Text?.Trim() ?? string.Empty;
            if (string.IsNullOrEmpty(text))
                return false;

            // Only 0 < value ≤ 999999.999 (MaxRadiusMeters) is accepted. For example, "0" fails
            // and "12.5" yields 12.5.
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ||
                value <= 0 ||
                value > MaxRadiusMeters)
                return false;

            radius = (double)value;
            return true;
        }

        /// <summary>
        /// 半径输入为 0 时自动改为 0.001。
        /// </summary>
        private void FixZeroRadius()
        {
            // A zero such as "0" or "0.000" becomes "0.001", the smallest value the three-decimal
            // mask allows. Setting Text raises the edit handler, which redraws the circle and
            // re-enables OK.
            if (!double.TryParse(txtRadius.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value))
                return;

            if (value == 0)
                txtRadius.Text = "0.001";
        }

        /// <summary>
        /// 取最近使用的面模板；没有时取系统默认面模板中的第一个。
        /// </summary>
        private FeatureTemplate GetDefaultPolygonTemplate()
        {
            // The system templates are consulted only when the filtered recent list is null or
            // empty.
            var lst = FeatureTemplateManager.GetRecentlyFeatureTemplate("面");
            lst = FilterPolygonTemplates(lst);
            if (lst == null || lst.Count == 0)
            {
                lst = FilterPolygonTemplates(FeatureTemplateManager.GetSyetemFeatureTemplate("面"));
            }
            return lst?.FirstOrDefault();
        }

        /// <summary>
        /// 仅保留类型为 None 的模板。
        /// </summary>
        private List<FeatureTemplate> FilterPolygonTemplates(List<FeatureTemplate> templates)
        {
            if (templates == null)
                return null;

            // Null entries are dropped as well. A null input returns null, which
            // GetDefaultPolygonTemplate handles with ?. and the empty check.
            return templates.Where(o => o != null && o.FtKind == FeatureKind.None).ToList();
        }

        private void txtRadius_Leave(object sender, EventArgs e)
        {
            FixZeroRadius();
        }

        /// <summary>
        /// OK is enabled only while the text parses within range and a circle exists. The geometry
        /// is replaced in place, so the circle's style, name and center marker stay untouched. A
        /// failed buffer keeps the previous geometry while OK stays enabled.
        /// </summary>
        private void txtRadius_EditValueChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = true;
            if (!GetRadius(out var radius) || _circleFeature == null)
            {
                btnOk.Enabled = false;
                return;
            }

            var center = new PointGeometry { Position = _center };
            var polygon = BufferAnalysis.PointBufferAnalysis(center, radius, CornerSliceAngle, false);
            if (polygon != null)
                _circleFeature.Geometry = polygon;
        }

        private void chkSaveCenter_CheckedChanged(object sender, EventArgs e)
        {
            // The static value is updated on every toggle, not only on OK, so a cancelled dialog
            // still remembers the checkbox.
            SaveCenterPoint = chkSaveCenter.Checked;
            if (chkSaveCenter.Checked)
                CreateTempCenter();
            else if (_centerFeature != null)
            {
                _centerFeature.Delete();
                _centerFeature = null;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Turning "0" into "0.001" before parsing means a zero entry is saved as 0.001.
            FixZeroRadius();
            GetRadius(out var radius);
            // Without a circle, the dialog stays open.
            if (_circleFeature == null)
                return;

            Radius = radius;
            SaveCenterPoint = chkSaveCenter.Checked;

            // The features are detached before DialogResult becomes OK. FormClosing then sees OK
            // and skips RemoveTemp, so the handed-over features survive.
            DetachTemp();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FormCircleSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, Esc through CancelButton, and the title-bar close all leave DialogResult
            // other than OK, so the preview features are deleted in each case.
            if (DialogResult != DialogResult.OK)
                RemoveTemp();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The regex mask allows up to six integer digits and three decimals, which matches
        /// MaxRadiusMeters. MaxLength 10 is 6 digits + 1 point + 3 decimals. btnCancel's designer
        /// DialogResult and CancelButton let Esc cancel the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            panelControlBody = new PanelControl();
            chkSaveCenter = new CheckEdit();
            labelCenter = new LabelControl();
            labelUnit = new LabelControl();
            txtRadius = new TextEdit();
            labelRadius = new LabelControl();
            panelControlFooter = new PanelControl();
            btnCancel = new SimpleButton();
            btnOk = new SimpleButton();
            ((ISupportInitialize)panelControlBody).BeginInit();
            panelControlBody.SuspendLayout();
            ((ISupportInitialize)chkSaveCenter.Properties).BeginInit();
            ((ISupportInitialize)txtRadius.Properties).BeginInit();
            ((ISupportInitialize)panelControlFooter).BeginInit();
            panelControlFooter.SuspendLayout();
            SuspendLayout();
            // 
            // panelControlBody
            // 
            panelControlBody.BorderStyle = BorderStyles.NoBorder;
            panelControlBody.Controls.Add(chkSaveCenter);
            panelControlBody.Controls.Add(labelCenter);
            panelControlBody.Controls.Add(labelUnit);
            panelControlBody.Controls.Add(txtRadius);
            panelControlBody.Controls.Add(labelRadius);
            panelControlBody.Dock = DockStyle.Fill;
            panelControlBody.Location = new Point(0, 0);
            panelControlBody.Name = "panelControlBody";
            panelControlBody.Size = new Size(210, 74);
            panelControlBody.TabIndex = 0;
            // 
            // chkSaveCenter
            // 
            chkSaveCenter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkSaveCenter.Location = new Point(52, 39);
            chkSaveCenter.Name = "chkSaveCenter";
            chkSaveCenter.Properties.Caption = "保存圆心点";
            chkSaveCenter.Size = new Size(114, 20);
            chkSaveCenter.TabIndex = 4;
            // 
            // labelCenter
            // 
            labelCenter.Location = new Point(16, 42);
            labelCenter.Name = "labelCenter";
            labelCenter.Size = new Size(36, 14);
            labelCenter.TabIndex = 3;
            labelCenter.Text = "圆心：";
            // 
            // labelUnit
            // 
            labelUnit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelUnit.Location = new Point(188, 13);
            labelUnit.Name = "labelUnit";
            labelUnit.Size = new Size(12, 14);
            labelUnit.TabIndex = 2;
            labelUnit.Text = "米";
            // 
            // txtRadius
            // 
            txtRadius.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtRadius.EditValue = "100";
            txtRadius.Location = new Point(52, 10);
            txtRadius.Name = "txtRadius";
            txtRadius.Properties.AllowNullInput = DefaultBoolean.False;
            txtRadius.Properties.Mask.EditMask = "\\d{0,6}(\\.\\d{0,3})?";
            txtRadius.Properties.Mask.MaskType = MaskType.RegEx;
            txtRadius.Properties.Mask.ShowPlaceHolders = false;
            txtRadius.Properties.MaxLength = 10;
            txtRadius.Properties.NullValuePrompt = "请输入正数";
            txtRadius.Size = new Size(130, 20);
            txtRadius.TabIndex = 1;
            // 
            // labelRadius
            // 
            labelRadius.Location = new Point(16, 13);
            labelRadius.Name = "labelRadius";
            labelRadius.Size = new Size(36, 14);
            labelRadius.TabIndex = 0;
            labelRadius.Text = "半径：";
            // 
            // panelControlFooter
            // 
            panelControlFooter.BorderStyle = BorderStyles.NoBorder;
            panelControlFooter.Controls.Add(btnCancel);
            panelControlFooter.Controls.Add(btnOk);
            panelControlFooter.Dock = DockStyle.Bottom;
            panelControlFooter.Location = new Point(0, 74);
            panelControlFooter.Name = "panelControlFooter";
            panelControlFooter.Size = new Size(210, 41);
            panelControlFooter.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(144, 8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(56, 24);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "取消";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(79, 8);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(56, 24);
            btnOk.TabIndex = 0;
            btnOk.Text = "确定";
            btnOk.Click += btnOk_Click;
            // 
            // FormCircleSetting
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            CancelButton = btnCancel;
            ClientSize = new Size(210, 115);
            Controls.Add(panelControlBody);
            Controls.Add(panelControlFooter);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            IconOptions.ShowIcon = false;
            Name = "FormCircleSetting";
            PointLocation = new Point(15, 15);
            StartPosition = FormStartPosition.Manual;
            Text = "添加圆形";
            ((ISupportInitialize)panelControlBody).EndInit();
            panelControlBody.ResumeLayout(false);
            panelControlBody.PerformLayout();
            ((ISupportInitialize)chkSaveCenter.Properties).EndInit();
            ((ISupportInitialize)txtRadius.Properties).EndInit();
            ((ISupportInitialize)panelControlFooter).EndInit();
            panelControlFooter.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
