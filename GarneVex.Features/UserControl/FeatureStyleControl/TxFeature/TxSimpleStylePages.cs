// Missing from program G's feature plug-in: the style pages of the batch style managers (PointStyleManager,
// PolylineStyleManager, PolygonStyleManager) and the point page of CommonPointStyleCtrls, written from the managers
// that list them. Each page edits the manager's symbol wrappers; in batch mode the edits are kept and applied by 确定.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.AdvanceStyle;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyleCtrlManager;

namespace GarneVex.Features.UserControl.FeatureStyleControl.TxFeature
{
    /// <summary>
    /// A page of labelled rows (check box, number, colour, image). Every change goes through
    /// <see cref="TxStyleBaseControl.SetValueAction"/>: applied at once for one feature, kept for 确定 in batch mode.
    /// </summary>
    public abstract class TxSimpleStylePage : TxStyleBaseControl, IStyleControl, IFeaturesUc
    {
        private int nextTop = 12;
        private bool loading;

        protected TxSimpleStylePage(bool isBatch, string caption, TxFeatureType featureType) : base(isBatch)
        {
            TabCaption = caption;
            FeatureType = featureType;
            Size = new Size(320, 240);
            AutoScroll = true;
            Load += (s, e) =>
            {
                loading = true;
                try { LoadValues(); }
                finally { loading = false; }
            };
        }

        public string TabCaption { get; set; }

        public TxFeatureType FeatureType { get; set; }

        /// <summary>Puts the manager's current values into the rows.</summary>
        protected abstract void LoadValues();

        private void AddRow(string caption, Control editor)
        {
            Controls.Add(new LabelControl { Text = caption, Location = new System.Drawing.Point(16, nextTop + 3) });
            editor.Location = new System.Drawing.Point(120, nextTop);
            editor.Size = new Size(170, 20);
            Controls.Add(editor);
            nextTop += 30;
        }

        protected CheckEdit AddCheck(string caption, Action<bool> apply)
        {
            var edit = new CheckEdit { Text = string.Empty };
            AddRow(caption, edit);
            edit.CheckedChanged += (s, e) => { if (!loading) SetValueAction(caption, () => apply(edit.Checked)); };
            return edit;
        }

        protected SpinEdit AddNumber(string caption, decimal min, decimal max, Action<double> apply)
        {
            var edit = new SpinEdit();
            edit.Properties.IsFloatValue = true;
            edit.Properties.MinValue = min;
            edit.Properties.MaxValue = max;
            AddRow(caption, edit);
            edit.EditValueChanged += (s, e) => { if (!loading) SetValueAction(caption, () => apply((double)edit.Value)); };
            return edit;
        }

        protected CustomColorPickEdit AddColor(string caption, Action<Color> apply)
        {
            var edit = new CustomColorPickEdit();
            AddRow(caption, edit);
            edit.EditValueChanged += (s, e) => { if (!loading) SetValueAction(caption, () => apply(edit.Color)); };
            return edit;
        }

        protected PictureBox AddImage(string caption, Action<Image> apply)
        {
            var box = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle, Cursor = Cursors.Hand };
            AddRow(caption, box);
            box.Height = 48;
            box.Width = 48;
            nextTop += 30;
            box.Click += (s, e) =>
            {
                using (var dlg = new OpenFileDialog { Filter = "图片|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK) return;
                    var image = ImgHelper.FromFile(dlg.FileName);
                    box.Image = image;
                    SetValueAction(caption, () => apply(image));
                }
            };
            return box;
        }

        protected static void Show(SpinEdit edit, double? value)
        {
            edit.EditValue = value.HasValue ? (object)(decimal)value.Value : null;
        }

        protected static void Show(CustomColorPickEdit edit, Color? value)
        {
            edit.EditValue = value ?? Color.Empty;
        }

        public virtual bool GetValidate()
        {
            return true;
        }

        public virtual void BtnCancel()
        {
            FeatureStyleClear();
        }

        public virtual void BtnOk()
        {
            SetFeatureStyle();
        }

        public virtual void RefreshManager(BaseGeometryCtrls manager)
        {
        }

        public virtual void Selected()
        {
        }

        public virtual void UnSelected()
        {
        }
    }
}

namespace GarneVex.Features.UserControl.FeatureStyleControl.Label
{
    using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

    /// <summary>Label page of the batch style managers: font size, text colour, background and outline.</summary>
    public class TxLabelSet : TxSimpleStylePage
    {
        private readonly BaseFeatureStyle style;
        private readonly SpinEdit spinFontSize;
        private readonly CustomColorPickEdit colorFill;
        private readonly CheckEdit checkBack;
        private readonly CustomColorPickEdit colorBack;
        private readonly CheckEdit checkOutline;
        private readonly CustomColorPickEdit colorOutline;

        public TxLabelSet(BaseFeatureStyle featureStyle) : base(featureStyle._styleFt == null, "标注", TxFeatureType.Label)
        {
            style = featureStyle;
            spinFontSize = AddNumber("字体大小：", 1, 200, v => style.LabelSymbol.FontSize = (float)v);
            colorFill = AddColor("字体颜色：", c => style.LabelSymbol.FillColor = c);
            checkBack = AddCheck("显示背景：", b => style.LabelSymbol.ShowBackGround = b);
            colorBack = AddColor("背景颜色：", c => style.LabelSymbol.BackgroundColor = c);
            checkOutline = AddCheck("显示描边：", b => style.LabelSymbol.ShowOutline = b);
            colorOutline = AddColor("描边颜色：", c => style.LabelSymbol.OutlineColor = c);
        }

        protected override void LoadValues()
        {
            var label = style.LabelSymbol;
            Show(spinFontSize, label.FontSize);
            Show(colorFill, label.FillColor);
            checkBack.Checked = label.ShowBackGround ?? false;
            Show(colorBack, label.BackgroundColor);
            checkOutline.Checked = label.ShowOutline ?? false;
            Show(colorOutline, label.OutlineColor);
        }
    }
}

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polygon
{
    using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

    /// <summary>Fill and outline page of the batch polygon style manager.</summary>
    public class TxPolygonStylePage : TxSimpleStylePage
    {
        private readonly PolygonStyleManager style;
        private readonly CheckEdit checkFill;
        private readonly CustomColorPickEdit colorFill;
        private readonly CustomColorPickEdit colorOutline;
        private readonly SpinEdit spinOutlineWidth;

        public TxPolygonStylePage(PolygonStyleManager polygonStyle) : base(polygonStyle._styleFt == null, "面", TxFeatureType.Polygon)
        {
            style = polygonStyle;
            checkFill = AddCheck("填充：", b => style.PolygonSymbol.Fill = b);
            colorFill = AddColor("填充颜色：", c => style.PolygonSymbol.MaterialColor = c);
            colorOutline = AddColor("边线颜色：", c => style.PolygonSymbol.OutLineSymbol.MaterialColor = c);
            spinOutlineWidth = AddNumber("边线宽度：", 0, 100, v => style.PolygonSymbol.OutLineSymbol.Width = (float)v);
        }

        protected override void LoadValues()
        {
            checkFill.Checked = style.PolygonSymbol.Fill ?? true;
            Show(colorFill, style.PolygonSymbol.MaterialColor);
            Show(colorOutline, style.PolygonSymbol.OutLineSymbol?.MaterialColor);
            Show(spinOutlineWidth, style.PolygonSymbol.OutLineSymbol?.Width);
        }
    }

    /// <summary>Extrusion page of the batch polygon style manager: on/off, height and how it is measured.</summary>
    public class TxPolygonStrech : TxSimpleStylePage
    {
        private readonly PolygonStyleManager style;
        private readonly CheckEdit checkEnabled;
        private readonly SpinEdit spinHeight;
        private readonly CheckEdit checkFixed;

        public TxPolygonStrech(PolygonStyleManager polygonStyle) : base(polygonStyle._styleFt == null, "拉伸", TxFeatureType.StretchPolygon)
        {
            style = polygonStyle;
            checkEnabled = AddCheck("拉伸：", b => style.ExtrusionSymbol.Enabled = b);
            spinHeight = AddNumber("拉伸高度(米)：", -100000, 100000, v => style.ExtrusionSymbol.Height = v);
            checkFixed = AddCheck("拉伸到固定高度：", b => style.ExtrusionSymbol.HeightReference = b ? ExtrusionHeightReference.MeanSeaLevel : ExtrusionHeightReference.Foot);
        }

        protected override void LoadValues()
        {
            checkEnabled.Checked = style.ExtrusionSymbol.Enabled ?? false;
            Show(spinHeight, style.ExtrusionSymbol.Height);
            checkFixed.Checked = style.ExtrusionSymbol.HeightReference == ExtrusionHeightReference.MeanSeaLevel;
        }
    }

    /// <summary>Effects page of the batch polygon style manager: breathing and its period.</summary>
    public class TxPolygonEffects : TxSimpleStylePage
    {
        private readonly PolygonStyleManager style;
        private readonly CheckEdit checkBreath;
        private readonly SpinEdit spinBreathTime;

        public TxPolygonEffects(PolygonStyleManager polygonStyle) : base(polygonStyle._styleFt == null, "特效", TxFeatureType.None)
        {
            style = polygonStyle;
            checkBreath = AddCheck("呼吸效果：", b => style.IsBreath = b);
            spinBreathTime = AddNumber("呼吸周期(秒)：", 0.1m, 60, v => style.BreathRate = (float)(v * 60));
        }

        protected override void LoadValues()
        {
            checkBreath.Checked = style.IsBreath ?? false;
            Show(spinBreathTime, style.BreathRate.HasValue ? Math.Round(style.BreathRate.Value / 60.0, 1) : (double?)null);
        }
    }
}

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline
{
    using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

    /// <summary>Line page of the batch polyline style manager: colour and width.</summary>
    public class TxPolylineStylePage : TxSimpleStylePage
    {
        private readonly PolylineStyleManager style;
        private readonly CustomColorPickEdit colorLine;
        private readonly SpinEdit spinWidth;

        public TxPolylineStylePage(PolylineStyleManager polylineStyle) : base(polylineStyle._styleFt == null, "线", TxFeatureType.Line)
        {
            style = polylineStyle;
            colorLine = AddColor("线颜色：", c => style.LineSymbol.MaterialColor = c);
            spinWidth = AddNumber("线宽度：", 0, 100, v => style.LineSymbol.Width = (float)v);
        }

        protected override void LoadValues()
        {
            Show(colorLine, style.LineSymbol.MaterialColor);
            Show(spinWidth, style.LineSymbol.Width);
        }
    }
}

namespace GarneVex.Features.UserControl
{
    using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

    /// <summary>Icon page of the batch point style manager: picture, colour and size of the billboard.</summary>
    public class TxCtrlPoint3DStyle : TxSimpleStylePage
    {
        private readonly PointStyleManager style;
        private readonly PictureBox pictureIcon;
        private readonly CustomColorPickEdit colorIcon;
        private readonly SpinEdit spinScale;

        public TxCtrlPoint3DStyle(PointStyleManager pointStyle) : base(pointStyle._styleFt == null, "图标", TxFeatureType.Point)
        {
            style = pointStyle;
            pictureIcon = AddImage("图标：", img => style.BillboardSymbol.Image = img);
            colorIcon = AddColor("图标颜色：", c => style.BillboardSymbol.Color = c);
            spinScale = AddNumber("缩放：", 0.01m, 100, v => style.BillboardSymbol.Scale = (float)v);
        }

        protected override void LoadValues()
        {
            pictureIcon.Image = style.BillboardSymbol.Image;
            Show(colorIcon, style.BillboardSymbol.Color);
            Show(spinScale, style.BillboardSymbol.Scale);
        }
    }

    /// <summary>
    /// Icon page of one point feature (CommonPointStyleCtrls): picture, colour and size of its billboard, changed on
    /// the feature at once; 取消 puts back what it had when the page was loaded.
    /// </summary>
    public class CtrlPoint3DStyle : TxSimpleStylePage
    {
        private BaseGeometryCtrls manager;
        private readonly PictureBox pictureIcon;
        private readonly CustomColorPickEdit colorIcon;
        private readonly SpinEdit spinScale;
        private Image originalImage;
        private Color? originalColor;
        private float originalScale;

        public CtrlPoint3DStyle(BaseGeometryCtrls geometryCtrls) : base(false, "图标", TxFeatureType.Point)
        {
            manager = geometryCtrls;
            pictureIcon = AddImage("图标：", img => { if (Billboard != null) { Billboard.Image = img; Refresh(); } });
            colorIcon = AddColor("图标颜色：", c => { if (Billboard != null) { Billboard.Color = c; Refresh(); } });
            spinScale = AddNumber("缩放：", 0.01m, 100, v => { if (Billboard != null) { Billboard.Scale = (float)v; Refresh(); } });
        }

        private PointStyle PointStyle => manager?.TxFtureNode?.Fture?.Style as PointStyle;

        private BillboardSymbol Billboard
        {
            get
            {
                var style = PointStyle;
                if (style == null) return null;
                if (style.BillboardSymbol == null) style.BillboardSymbol = new BillboardSymbol { Scale = 1 };
                return style.BillboardSymbol;
            }
        }

        /// <summary>Hands the changed style back to the feature so the globe shows it.</summary>
        private new void Refresh()
        {
            var feature = manager?.TxFtureNode?.Fture;
            if (feature != null) feature.Style = feature.Style;
        }

        protected override void LoadValues()
        {
            var billboard = Billboard;
            originalImage = billboard?.Image;
            originalColor = billboard?.Color;
            originalScale = billboard?.Scale ?? 1;
            pictureIcon.Image = originalImage;
            Show(colorIcon, originalColor);
            Show(spinScale, originalScale);
        }

        public override void BtnCancel()
        {
            var billboard = Billboard;
            if (billboard == null) return;
            billboard.Image = originalImage;
            billboard.Color = originalColor;
            billboard.Scale = originalScale;
            Refresh();
        }

        public override void BtnOk()
        {
            var billboard = Billboard;
            originalImage = billboard?.Image;
            originalColor = billboard?.Color;
            originalScale = billboard?.Scale ?? 1;
        }

        public override void RefreshManager(BaseGeometryCtrls geometryCtrls)
        {
            manager = geometryCtrls;
        }
    }
}
