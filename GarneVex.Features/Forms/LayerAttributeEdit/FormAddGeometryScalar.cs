// Missing from program G's feature plug-in: the three "添加几何属性" dialogs of the attribute table (height, length or
// perimeter, area): a field name, a unit and the number of decimals, written from FormTpkgLayerAttribute.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    /// <summary>
    /// Field name (checked as it is typed), unit and decimals; OK is refused while the name is not usable.
    /// </summary>
    public abstract class FormAddGeometryScalarBase : XtraFormBase
    {
        protected readonly TextEdit txtColumnName = new TextEdit();
        protected readonly ComboBoxEdit cbxUnit = new ComboBoxEdit();
        protected readonly ComboBoxEdit cbxDecimalPlaces = new ComboBoxEdit();
        private readonly LabelControl labelWarning = new LabelControl();
        private readonly GroupControl groupUnit = new GroupControl();
        private readonly PanelControl panelBody = new PanelControl();
        private readonly PanelControl panelFooter = new PanelControl();
        private readonly SimpleButton btnOk = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();
        private readonly GeometryScalarFieldDialogHelper helper;

        protected FormAddGeometryScalarBase(string defaultColumnName, string title, string[] units, int defaultUnit)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 200);

            panelFooter.Dock = DockStyle.Bottom;
            panelFooter.Height = 44;
            btnOk.Text = "确定";
            btnOk.Size = new Size(72, 24);
            btnOk.Location = new System.Drawing.Point(190, 10);
            btnCancel.Text = "取消";
            btnCancel.Size = new Size(72, 24);
            btnCancel.Location = new System.Drawing.Point(272, 10);
            btnCancel.DialogResult = DialogResult.Cancel;
            panelFooter.Controls.Add(btnOk);
            panelFooter.Controls.Add(btnCancel);

            panelBody.Dock = DockStyle.Fill;
            panelBody.Controls.Add(new LabelControl { Text = "字段名称：", Location = new System.Drawing.Point(16, 16) });
            txtColumnName.Location = new System.Drawing.Point(100, 13);
            txtColumnName.Size = new Size(240, 20);
            txtColumnName.Text = defaultColumnName;
            labelWarning.Location = new System.Drawing.Point(100, 38);
            labelWarning.ForeColor = Color.Red;
            groupUnit.Text = "单位与精度";
            groupUnit.Location = new System.Drawing.Point(12, 60);
            groupUnit.Size = new Size(336, 84);
            groupUnit.Controls.Add(new LabelControl { Text = "单位：", Location = new System.Drawing.Point(12, 30) });
            cbxUnit.Location = new System.Drawing.Point(88, 27);
            cbxUnit.Size = new Size(230, 20);
            cbxUnit.Properties.Items.AddRange(units);
            cbxUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxUnit.SelectedIndex = defaultUnit;
            groupUnit.Controls.Add(cbxUnit);
            groupUnit.Controls.Add(new LabelControl { Text = "小数位数：", Location = new System.Drawing.Point(12, 56) });
            cbxDecimalPlaces.Location = new System.Drawing.Point(88, 53);
            cbxDecimalPlaces.Size = new Size(230, 20);
            for (int i = 0; i <= 8; i++)
                cbxDecimalPlaces.Properties.Items.Add(i.ToString());
            cbxDecimalPlaces.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxDecimalPlaces.SelectedIndex = 2;
            groupUnit.Controls.Add(cbxDecimalPlaces);
            panelBody.Controls.Add(txtColumnName);
            panelBody.Controls.Add(labelWarning);
            panelBody.Controls.Add(groupUnit);
            Controls.Add(panelBody);
            Controls.Add(panelFooter);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            helper = new GeometryScalarFieldDialogHelper(txtColumnName, labelWarning, groupUnit, panelBody, panelFooter, this, btnOk);
            Shown += (s, e) => helper.RunInitialValidation();
            btnOk.Click += BtnOk_Click;
        }

        /// <summary>The field name chosen (set when the dialog closes with OK).</summary>
        public string ColumnName { get; private set; }

        public int DecimalPlaces => GeometryScalarFieldDialogHelper.GetDecimalPlacesFromIndex(cbxDecimalPlaces.SelectedIndex);

        protected int UnitIndex => Math.Max(0, cbxUnit.SelectedIndex);

        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (!helper.TryAccept(out string fieldName))
                return;
            ColumnName = fieldName;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>Height of points: 厘米 or 米.</summary>
    public class FormAddGeometryElevation : FormAddGeometryScalarBase
    {
        public FormAddGeometryElevation()
            : base("高程(m)", "添加几何属性 - 高程", new[] { "厘米", "米" }, (int)GeometryElevationUnit.Meter)
        {
        }

        public GeometryElevationUnit ElevationUnit => (GeometryElevationUnit)UnitIndex;

        public static double ConvertMetersToUnit(double meters, GeometryElevationUnit unit)
        {
            return unit == GeometryElevationUnit.Centimeter ? meters * 100 : meters;
        }
    }

    /// <summary>Length of lines (or perimeter of polygons).</summary>
    public class FormAddGeometryLineLength : FormAddGeometryScalarBase
    {
        public FormAddGeometryLineLength()
            : this("投影长度(km)", "添加几何属性 - 长度")
        {
        }

        public FormAddGeometryLineLength(string defaultColumnName, string title)
            : base(defaultColumnName, title, new[] { "毫米", "厘米", "米", "千米", "公里", "海里" }, (int)LineLengthUnit.Kilometer)
        {
        }

        public LineLengthUnit LengthUnit => (LineLengthUnit)UnitIndex;

        public static double ConvertMetersToUnit(double meters, LineLengthUnit unit)
        {
            switch (unit)
            {
                case LineLengthUnit.Millimeter: return meters * 1000;
                case LineLengthUnit.Centimeter: return meters * 100;
                case LineLengthUnit.Kilometer:
                case LineLengthUnit.GongLi: return meters / 1000;
                case LineLengthUnit.NauticalMile: return meters / 1852;
                default: return meters;
            }
        }
    }

    /// <summary>Area of polygons.</summary>
    public class FormAddGeometryArea : FormAddGeometryScalarBase
    {
        public FormAddGeometryArea()
            : base("投影面积(km²)", "添加几何属性 - 面积", new[] { "平方米", "平方千米", "公顷", "亩" }, (int)GeometryAreaUnit.SquareKilometer)
        {
        }

        public GeometryAreaUnit AreaUnit => (GeometryAreaUnit)UnitIndex;

        public static double ConvertSquareMetersToUnit(double squareMeters, GeometryAreaUnit unit)
        {
            switch (unit)
            {
                case GeometryAreaUnit.SquareKilometer: return squareMeters / 1000000;
                case GeometryAreaUnit.Hectare: return squareMeters / 10000;
                case GeometryAreaUnit.Mu: return squareMeters * 15 / 10000;
                default: return squareMeters;
            }
        }
    }
}
