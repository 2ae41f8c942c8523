/*
 * Small dialog that gets one polyline from the globe, either drawn or picked from the scene, and
 * passes it to a callback. It enters draw mode as soon as it loads, and the two buttons switch
 * between the draw and select mouse actions. Either path ends in PolyLine, which stores and styles
 * the feature, sets DialogResult to OK and closes. The closed handler then calls SetDefaultCur and
 * invokes the callback only for an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.EngineeringAnalysis.Forms
{
	public class FormSelectOrDrawLine:XtraFormBase
	{
		public Feature polylineFeature { get; set; } = null;

		TxSceneControl globe { get { return VelviVio.Instance.MainForm.GlobeControl; } }

		IFormMain formMain { get { return VelviVio.Instance.MainForm; } }

		/// <summary>
		/// Callback given to the constructor; it receives polylineFeature when the dialog closes
		/// with OK.
		/// </summary>
		Action<Feature> _formClosed;

		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.SimpleButton btnSelectPolygn;
		private DevExpress.XtraEditors.SimpleButton btnDrawPolygon;
		private IContainer components = null;

		public FormSelectOrDrawLine(Action<Feature> formClosed)
		{
			this._formClosed = formClosed;
			InitializeComponent();
			this.Load += FormSelectOrDrawLine_Load;
			this.FormClosed += FormSelectOrDrawLine_FormClosed;
		}

		private void FormSelectOrDrawLine_Load(object sender, EventArgs e)
		{
			DrawLine();
		}

		private void FormSelectOrDrawLine_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs on every close, cancelled or not; the callback below fires only for OK.
			this.globe.SetDefaultCur();
			if (this.DialogResult == DialogResult.OK)
				this._formClosed?.Invoke(polylineFeature);			
        }

		private void btnDrawPolygon_Click(object sender, EventArgs e)
		{
			DrawLine();
		}

		private void btnSelectPolygn_Click(object sender, EventArgs e)
		{
			SelectLine();
		}

		void DrawLine()
        {
			this.globe.SetAction(EnumMouseAction.DrawPolyline, DrawPolyLine);
			this.globe.PolylineEditor.Style = new TxPolyLineStyle(Color.FromArgb(255, 235, 17));
		}


		void SelectLine()
        {
			this.globe.SetAction(EnumMouseAction.SelectObject, SelectPolyLine);
        }

		void SelectPolyLine(MouseActionEventArgs args)
        {
			// A click on nothing is ignored and select mode stays active; a non-polyline pick
			// reports an error and also keeps waiting.
			if (null == args.Feature) return;
			if ((int)args.Feature.Geometry.Type != (int)GeometryType.Polyline)
			{
				formMain.Output("请选择线要素进行提取！", InfoType.Failed);
				return;
			}
			var ft = args.Feature.Clone();
			var node = args.Feature.GetNode();
			// The pick is cloned and the original hidden: through its tree node when it has one,
			// otherwise by clearing Show directly.
			if (null == node) args.Feature.Show = false;
			else base.TreeView.SetNodeCheck(node, false);
			PolyLine(ft);
		}

		void PolyLine(Feature feature)
        {
			this.polylineFeature = feature;
			this.polylineFeature.Style = new TxPolyLineStyle(Color.FromArgb(255, 235, 17));
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		void DrawPolyLine(MouseActionEventArgs args)
        {
			// The drawn feature is used as is, without the clone taken for picked ones.
			PolyLine(args.Feature);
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
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.btnSelectPolygn = new DevExpress.XtraEditors.SimpleButton();
			this.btnDrawPolygon = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelControl1.Location = new Point(32, 36);
			this.labelControl1.Margin = new Padding(7, 8, 7, 8);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(390, 36);
			this.labelControl1.TabIndex = 5;
			this.labelControl1.Text = "请绘制或选择一条线进行提取";
			// 
			// btnSelectPolygn
			// 
			this.btnSelectPolygn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btnSelectPolygn.Location = new Point(56, 206);
			this.btnSelectPolygn.Margin = new Padding(7, 8, 7, 8);
			this.btnSelectPolygn.Name = "btnSelectPolygn";
			this.btnSelectPolygn.Size = new Size(326, 62);
			this.btnSelectPolygn.TabIndex = 4;
			this.btnSelectPolygn.Text = "选择线";
			this.btnSelectPolygn.Click += new EventHandler(this.btnSelectPolygn_Click);
			// 
			// btnDrawPolygon
			// 
			this.btnDrawPolygon.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.btnDrawPolygon.Location = new Point(56, 118);
			this.btnDrawPolygon.Margin = new Padding(7, 8, 7, 8);
			this.btnDrawPolygon.Name = "btnDrawPolygon";
			this.btnDrawPolygon.Size = new Size(326, 62);
			this.btnDrawPolygon.TabIndex = 3;
			this.btnDrawPolygon.Text = "绘制线";
			this.btnDrawPolygon.Click += new EventHandler(this.btnDrawPolygon_Click);
			// 
			// FormSelectOrDrawLine
			// 
			this.AutoScaleDimensions = new SizeF(17F, 36F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new Size(442, 303);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.btnSelectPolygn);
			this.Controls.Add(this.btnDrawPolygon);
			this.IconOptions.ShowIcon = false;
			this.Margin = new Padding(17, 21, 17, 21);
			this.Name = "FormSelectOrDrawLine";
			this.Text = "提取剖面线";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
