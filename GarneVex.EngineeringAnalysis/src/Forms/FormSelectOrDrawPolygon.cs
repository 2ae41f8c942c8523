/*
 * Lets the user draw a new polygon on the globe or pick an existing one, then stores a styled copy
 * in polygonFeature and closes. Loading the dialog starts draw mode, and each button rebinds the
 * globe's mouse action to GetPolygon and sets isSelect. GetPolygon drops non-polygons and polygons
 * with fewer than three positions, builds the copy, resets the cursor and closes. Callers
 * subscribe to FormClosed and read polygonFeature there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.EngineeringAnalysis.Classes.ExtractElevation;
using GarneVex.EngineeringAnalysis.CtrlActions;

namespace GarneVex.EngineeringAnalysis.Forms
{
	/// <summary>
	/// Dialog to draw or pick one polygon. Callers read polygonFeature after close; it stays null
	/// if no valid polygon was taken.
	/// </summary>
	public class FormSelectOrDrawPolygon : XtraFormBase
	{
		/// <summary>
		/// Set only in GetPolygon, just before Close, so a FormClosed handler sees either the
		/// finished copy or null.
		/// </summary>
		public Feature polygonFeature { get; set; } = null;


		/// <summary>
		/// Looked up from the main form on each access rather than held.
		/// </summary>
		TxSceneControl globe { get { return VelviVio.Instance.MainForm.GlobeControl; } }

		IFormMain formMain { get { return VelviVio.Instance.MainForm; } }

		/// <summary>
		/// Set by the button last pressed. Only select mode reports a wrong geometry type.
		/// </summary>
		bool isSelect = false;

		List<Layer> layerDataSource = new List<Layer>();

		private DevExpress.XtraEditors.SimpleButton btnDrawPolygon;
		private DevExpress.XtraEditors.SimpleButton btnSelectPolygn;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private IContainer components = null;

		/// <summary>
		/// destType only chooses the window title.
		/// </summary>
		public FormSelectOrDrawPolygon(DestType destType)
		{
			InitializeComponent();
			// Any other destType keeps the designer title; callers may also overwrite Text after
			// construction.
			switch (destType)
			{
				case DestType.ExtractElevation:
					this.Text = "提取高程点";
					break;
				case DestType.EarthworkCalculation:
					this.Text = "土方量计算-方格网法";
					break;
				case DestType.EarthworkCalculationCompare:
					this.Text = "土方量计算-两期对比";
					break;
				case DestType.GenerateContour:
					this.Text = "提取等高线";
					break;
			}

			this.Load += FormSelectOrDrawPolygon_Load;
			this.FormClosed += FormSelectOrDrawPolygon_FormClosed;
		}

		private void FormSelectOrDrawPolygon_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Restores the default globe cursor on every close, including when the user closes
			// without taking a polygon.
			this.globe.SetDefaultCur();
		}

		private void FormSelectOrDrawPolygon_Load(object sender, EventArgs e)
		{
			// Opens in draw mode.
			this.btnDrawPolygon_Click(null, null);
		}

		private void btnDrawPolygon_Click(object sender, EventArgs e)
		{
			// Draw and select both call back into GetPolygon; only isSelect tells the two apart
			// there.
			this.globe.SetAction(EnumMouseAction.DrawPolygon, GetPolygon);
			this.globe.PolygonEditor.Style = ExtractTools.defaultPolygonSymbol.Clone();
			isSelect = false;
		}

		private void btnSelectPolygn_Click(object sender, EventArgs e)
		{
			// Select mode leaves the polygon editor style as it was.
			this.globe.SetAction(EnumMouseAction.SelectObject, GetPolygon);
			isSelect = true;
		}

		private void GetPolygon(MouseActionEventArgs args)
		{
			if (null == args.Feature) return;
			// In draw mode a feature of another geometry type is dropped with no message.
			if ((int)args.Feature.Geometry.Type != (int)GeometryType.Polygon)
			{
				if (isSelect) formMain.Output("请选择面要素进行提取！",InfoType.Failed);
				return;
			}
			var pnts = (args.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
			// Fewer than three positions is refused and the dialog stays open.
			if (pnts.Length < 3)
			{
				VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Error);
				this.globe.SetDefaultCur();
				return;
			}
			Feature ft;
			if (isSelect)
			{
				// A picked feature is copied into a new feature rather than cloned whole. The
				// source is then hidden or unchecked.
				ft = new Feature {
					Geometry = args.Feature.Geometry.Clone(),
					Style = ExtractTools.defaultPolygonSymbol.Clone()
				};
				// The default symbol clone replaces the style, so the picked feature's height
				// reference is copied across by hand.
				ft.Style.HeightReference = args.Feature.Style.HeightReference;
				var node = args.Feature.GetNode();
				if (null == node) args.Feature.Show = false;
				else base.TreeView.SetNodeCheck(node, false);
			}
			else
			{
				// A drawn feature is cloned whole and then given the default polygon style.
				ft = args.Feature.Clone();
				ft.Style = ExtractTools.defaultPolygonSymbol.Clone();
			}
			// The cursor is reset here and again in the FormClosed handler.
			this.globe.SetDefaultCur();
			this.polygonFeature = ft;
			// Closes without setting DialogResult; callers test polygonFeature for null instead.
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnDrawPolygon = new DevExpress.XtraEditors.SimpleButton();
			this.btnSelectPolygn = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// btnDrawPolygon
			// 
			this.btnDrawPolygon.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btnDrawPolygon.Location = new Point(22, 42);
			this.btnDrawPolygon.Name = "btnDrawPolygon";
			this.btnDrawPolygon.Size = new Size(138, 24);
			this.btnDrawPolygon.TabIndex = 0;
			this.btnDrawPolygon.Text = "绘制区域";
			this.btnDrawPolygon.Click += new EventHandler(this.btnDrawPolygon_Click);
			// 
			// btnSelectPolygn
			// 
			this.btnSelectPolygn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btnSelectPolygn.Location = new Point(22, 76);
			this.btnSelectPolygn.Name = "btnSelectPolygn";
			this.btnSelectPolygn.Size = new Size(138, 24);
			this.btnSelectPolygn.TabIndex = 1;
			this.btnSelectPolygn.Text = "选择区域";
			this.btnSelectPolygn.Click += new EventHandler(this.btnSelectPolygn_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelControl1.Location = new Point(12, 10);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(156, 14);
			this.labelControl1.TabIndex = 2;
			this.labelControl1.Text = "请绘制或选择一个面进行提取";
			// 
			// FormSelectOrDrawPolygon
			// 
			this.AutoScaleDimensions = new SizeF(7F, 14F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new Size(182, 118);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.btnSelectPolygn);
			this.Controls.Add(this.btnDrawPolygon);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.IconOptions.ShowIcon = false;
			this.Name = "FormSelectOrDrawPolygon";
			this.Text = "高程点提取";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
