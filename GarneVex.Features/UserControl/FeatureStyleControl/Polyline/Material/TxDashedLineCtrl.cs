/*
 * Edits a dashed line style: line colour, width, dash length and the 16-bit dash pattern. LoadData
 * copies the material and symbol values into the editors while the handlers are detached, then
 * attaches them. After that, colour, length and pattern edits write to the material and then call
 * SetMaterial, which assigns its CurrentMaterial to the symbol, while width goes straight to the
 * symbol. Selected marks the material as a dash material and loads it, and UnSelected detaches the
 * handlers.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.UserControl.FeatureStyleControl.TxFeature;

namespace GarneVex.Features.UserControl.FeatureStyleControl.Polyline.Material
{
	public partial class TxDashedLineCtrl : TxStyleBaseControl, IMaterialCtrl
	{
		private TxLineMaterial _lineMaterial;
		TxLineSymbol _lineSymbol;
		private CustomColorPickControl colorLinePickEdit;
		private SpinEdit spinLIneWidthEdit;
		private LabelControl labelControl7;
		private LabelControl labelControl4;
		private SpinEdit txtdashlength;
		private LabelControl labelControl2;
		private LabelControl labelControl1;
		private TxDashTrueFalse dashTrueFalse;

		public TxDashedLineCtrl(TxLineMaterial material, TxLineSymbol lineSymbol, bool isBatch) : base(isBatch)
		{
			//设置默认要素样式
			_lineMaterial = material;
			_lineSymbol = lineSymbol;
			InitializeComponent();
		}

		public void LoadData()
		{
			// Detaching first stops the values set below from coming back as edits, including the
			// DashPatternChanged raised per button while the pattern is set. It also stops
			// handlers from stacking up, because Selected calls this on every selection.
			UnEvent();
			//填充控件
			this.colorLinePickEdit.EditValue = _lineMaterial.LineColor;
			this.spinLIneWidthEdit.EditValue = _lineSymbol.Width;
			this.txtdashlength.EditValue = _lineMaterial.DashLength;
			this.dashTrueFalse.DashPattern = _lineMaterial.DashPattern;
			BindEvent();
		}

		private void BindEvent()
		{
			this.colorLinePickEdit.EditValueChanged += colorLinePickEdit_EditValueChanged;
			this.spinLIneWidthEdit.EditValueChanged += spinLIneWidthEdit_EditValueChanged;
			this.txtdashlength.EditValueChanged += Txtdashlength_EditValueChanged;
			this.dashTrueFalse.DashPatternChanged += DashTrueFalse_DashPatternChanged;
		}
		private void UnEvent()
		{
			this.txtdashlength.EditValueChanged -= Txtdashlength_EditValueChanged;
			this.dashTrueFalse.DashPatternChanged -= DashTrueFalse_DashPatternChanged;
			this.colorLinePickEdit.EditValueChanged -= colorLinePickEdit_EditValueChanged;
			this.spinLIneWidthEdit.EditValueChanged -= spinLIneWidthEdit_EditValueChanged;
		}

		private void colorLinePickEdit_EditValueChanged(object sender, EventArgs e)
		{
			_lineMaterial.LineColor = (Color)colorLinePickEdit.EditValue;
			SetMaterial();
		}

		private void spinLIneWidthEdit_EditValueChanged(object sender, EventArgs e)
		{
			SetValueAction(nameof(spinLIneWidthEdit_EditValueChanged), () =>
			{
				_lineSymbol.Width = (float)spinLIneWidthEdit.Value;
			});
		}


		private void DashTrueFalse_DashPatternChanged(object sender, EventArgs e)
		{
			_lineMaterial.DashPattern = dashTrueFalse.DashPattern;
			SetMaterial();
		}

		private void Txtdashlength_EditValueChanged(object sender, EventArgs e)
		{
			// Value is a decimal, and the designer limits it to whole numbers from 1 to 99.
			_lineMaterial.DashLength = (float)txtdashlength.Value;
			SetMaterial();
		}

		public void Selected()
		{
			// The type is set before SetMaterial so that the CurrentMaterial assigned to the
			// symbol is read after the switch.
			_lineMaterial.MaterialType = Class.FeatureStyle.Polyline.LineMaterialType.LineDashMaterial;
			SetMaterial();
			LoadData();
		}
		private void SetMaterial()
		{
			SetValueAction(nameof(SetMaterial), () =>
			{
				_lineSymbol.Material = _lineMaterial.CurrentMaterial;
			});
		}
		public void UnSelected()
		{
			//当前面板取消选中
			UnEvent();
		}
	}
}
