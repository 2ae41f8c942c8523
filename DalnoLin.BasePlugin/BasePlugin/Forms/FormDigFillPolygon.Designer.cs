using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
	public partial class FormDigFillPolygon : XtraFormBase
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.textBoxPntMax = new TextEdit();
			this.labelMaxAltPnt = new LabelControl();
			this.textBoxPntMin = new TextEdit();
			this.labelMinAltPnt = new LabelControl();
			this.textBoxFillVolume = new TextEdit();
			this.labelFillVolume = new LabelControl();
			this.textBoxDigVolume = new TextEdit();
			this.labelDigVolume = new LabelControl();
			this.labelDFArea = new LabelControl();
			this.textBoxDFVolume = new TextEdit();
			this.textBoxDFArea = new TextEdit();
			this.textBoxDigArea = new TextEdit();
			this.textBoxFillArea = new TextEdit();
			this.labelFillArea = new LabelControl();
			this.labelControl1 = new LabelControl();
			this.labelDigArea = new LabelControl();
			this.label2 = new LabelControl();
			this.buttonAnalyse = new SimpleButton();
			this.textBoxDestAlt = new TextEdit();
			this.label1 = new LabelControl();
			this.textBoxPntMax.Properties.BeginInit();
			this.textBoxPntMin.Properties.BeginInit();
			this.textBoxFillVolume.Properties.BeginInit();
			this.textBoxDigVolume.Properties.BeginInit();
			this.textBoxDFVolume.Properties.BeginInit();
			this.textBoxDFArea.Properties.BeginInit();
			this.textBoxDigArea.Properties.BeginInit();
			this.textBoxFillArea.Properties.BeginInit();
			this.textBoxDestAlt.Properties.BeginInit();
			base.SuspendLayout();
			this.textBoxPntMax.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxPntMax.Location = new Point(83, 13);
			this.textBoxPntMax.Name = "textBoxPntMax";
			this.textBoxPntMax.Properties.ReadOnly = true;
			this.textBoxPntMax.Size = new Size(292, 20);
			this.textBoxPntMax.TabIndex = 26;
			this.labelMaxAltPnt.Appearance.BackColor = Color.Transparent;
			this.labelMaxAltPnt.Appearance.Options.UseBackColor = true;
			this.labelMaxAltPnt.Location = new Point(32, 15);
			this.labelMaxAltPnt.Name = "labelMaxAltPnt";
			this.labelMaxAltPnt.Size = new Size(48, 14);
			this.labelMaxAltPnt.TabIndex = 25;
			this.labelMaxAltPnt.Text = "最高点：";
			this.textBoxPntMin.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxPntMin.Location = new Point(83, 45);
			this.textBoxPntMin.Name = "textBoxPntMin";
			this.textBoxPntMin.Properties.ReadOnly = true;
			this.textBoxPntMin.Size = new Size(292, 20);
			this.textBoxPntMin.TabIndex = 28;
			this.labelMinAltPnt.Appearance.BackColor = Color.Transparent;
			this.labelMinAltPnt.Appearance.Options.UseBackColor = true;
			this.labelMinAltPnt.Location = new Point(32, 47);
			this.labelMinAltPnt.Name = "labelMinAltPnt";
			this.labelMinAltPnt.Size = new Size(48, 14);
			this.labelMinAltPnt.TabIndex = 27;
			this.labelMinAltPnt.Text = "最低点：";
			this.textBoxFillVolume.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxFillVolume.Location = new Point(83, 75);
			this.textBoxFillVolume.Name = "textBoxFillVolume";
			this.textBoxFillVolume.Properties.ReadOnly = true;
			this.textBoxFillVolume.Size = new Size(292, 20);
			this.textBoxFillVolume.TabIndex = 30;
			this.labelFillVolume.Appearance.BackColor = Color.Transparent;
			this.labelFillVolume.Appearance.Options.UseBackColor = true;
			this.labelFillVolume.Location = new Point(32, 77);
			this.labelFillVolume.Name = "labelFillVolume";
			this.labelFillVolume.Size = new Size(48, 14);
			this.labelFillVolume.TabIndex = 29;
			this.labelFillVolume.Text = "填方量：";
			this.textBoxDigVolume.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxDigVolume.Location = new Point(83, 106);
			this.textBoxDigVolume.Name = "textBoxDigVolume";
			this.textBoxDigVolume.Properties.ReadOnly = true;
			this.textBoxDigVolume.Size = new Size(292, 20);
			this.textBoxDigVolume.TabIndex = 32;
			this.labelDigVolume.Appearance.BackColor = Color.Transparent;
			this.labelDigVolume.Appearance.Options.UseBackColor = true;
			this.labelDigVolume.Location = new Point(32, 109);
			this.labelDigVolume.Name = "labelDigVolume";
			this.labelDigVolume.Size = new Size(48, 14);
			this.labelDigVolume.TabIndex = 31;
			this.labelDigVolume.Text = "挖方量：";
			this.labelDFArea.Appearance.BackColor = Color.Transparent;
			this.labelDFArea.Appearance.Options.UseBackColor = true;
			this.labelDFArea.Location = new Point(32, 141);
			this.labelDFArea.Name = "labelDFArea";
			this.labelDFArea.Size = new Size(48, 14);
			this.labelDFArea.TabIndex = 33;
			this.labelDFArea.Text = "总方量：";
			this.textBoxDFVolume.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxDFVolume.Location = new Point(83, 138);
			this.textBoxDFVolume.Name = "textBoxDFVolume";
			this.textBoxDFVolume.Properties.ReadOnly = true;
			this.textBoxDFVolume.Size = new Size(292, 20);
			this.textBoxDFVolume.TabIndex = 34;
			this.textBoxDFArea.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxDFArea.Location = new Point(83, 229);
			this.textBoxDFArea.Name = "textBoxDFArea";
			this.textBoxDFArea.Properties.ReadOnly = true;
			this.textBoxDFArea.Size = new Size(292, 20);
			this.textBoxDFArea.TabIndex = 40;
			this.textBoxDigArea.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxDigArea.Location = new Point(83, 199);
			this.textBoxDigArea.Name = "textBoxDigArea";
			this.textBoxDigArea.Properties.ReadOnly = true;
			this.textBoxDigArea.Size = new Size(292, 20);
			this.textBoxDigArea.TabIndex = 39;
			this.textBoxFillArea.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBoxFillArea.Location = new Point(83, 168);
			this.textBoxFillArea.Name = "textBoxFillArea";
			this.textBoxFillArea.Properties.ReadOnly = true;
			this.textBoxFillArea.Size = new Size(292, 20);
			this.textBoxFillArea.TabIndex = 38;
			this.labelFillArea.Appearance.BackColor = Color.Transparent;
			this.labelFillArea.Appearance.Options.UseBackColor = true;
			this.labelFillArea.Location = new Point(20, 171);
			this.labelFillArea.Name = "labelFillArea";
			this.labelFillArea.Size = new Size(60, 14);
			this.labelFillArea.TabIndex = 37;
			this.labelFillArea.Text = "填方面积：";
			this.labelControl1.Appearance.BackColor = Color.Transparent;
			this.labelControl1.Appearance.Options.UseBackColor = true;
			this.labelControl1.Location = new Point(32, 230);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(48, 14);
			this.labelControl1.TabIndex = 36;
			this.labelControl1.Text = "总面积：";
			this.labelDigArea.Appearance.BackColor = Color.Transparent;
			this.labelDigArea.Appearance.Options.UseBackColor = true;
			this.labelDigArea.Location = new Point(20, 202);
			this.labelDigArea.Name = "labelDigArea";
			this.labelDigArea.Size = new Size(60, 14);
			this.labelDigArea.TabIndex = 35;
			this.labelDigArea.Text = "挖方面积：";
			this.label2.Appearance.BackColor = Color.Transparent;
			this.label2.Appearance.Options.UseBackColor = true;
			this.label2.Location = new Point(171, 265);
			this.label2.Name = "label2";
			this.label2.Size = new Size(12, 14);
			this.label2.TabIndex = 44;
			this.label2.Text = "米";
			this.buttonAnalyse.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.buttonAnalyse.Location = new Point(295, 260);
			this.buttonAnalyse.Name = "buttonAnalyse";
			this.buttonAnalyse.Size = new Size(80, 24);
			this.buttonAnalyse.TabIndex = 43;
			this.buttonAnalyse.Text = "分析";
			this.buttonAnalyse.Click += new EventHandler(this.buttonAnalyse_Click);
			this.textBoxDestAlt.EditValue = "0";
			this.textBoxDestAlt.Location = new Point(84, 262);
			this.textBoxDestAlt.Name = "textBoxDestAlt";
			this.textBoxDestAlt.Size = new Size(79, 20);
			this.textBoxDestAlt.TabIndex = 41;
			this.label1.Appearance.BackColor = Color.Transparent;
			this.label1.Appearance.Options.UseBackColor = true;
			this.label1.Location = new Point(8, 265);
			this.label1.Name = "label1";
			this.label1.Size = new Size(72, 14);
			this.label1.TabIndex = 42;
			this.label1.Text = "基准面高程：";
			base.AutoScaleDimensions = new SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			base.ClientSize = new Size(387, 292);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.buttonAnalyse);
			base.Controls.Add(this.textBoxDestAlt);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.textBoxDFArea);
			base.Controls.Add(this.textBoxDigArea);
			base.Controls.Add(this.textBoxFillArea);
			base.Controls.Add(this.labelFillArea);
			base.Controls.Add(this.labelControl1);
			base.Controls.Add(this.labelDigArea);
			base.Controls.Add(this.textBoxDFVolume);
			base.Controls.Add(this.labelDFArea);
			base.Controls.Add(this.textBoxDigVolume);
			base.Controls.Add(this.labelDigVolume);
			base.Controls.Add(this.textBoxFillVolume);
			base.Controls.Add(this.labelFillVolume);
			base.Controls.Add(this.textBoxPntMin);
			base.Controls.Add(this.labelMinAltPnt);
			base.Controls.Add(this.textBoxPntMax);
			base.Controls.Add(this.labelMaxAltPnt);
			base.IconOptions.ShowIcon = false;
			base.Name = "FormDigFillPolygon";
			base.PointLocation = new Point(15, 15);
			this.Text = "填挖方分析";
			base.FormClosed += new FormClosedEventHandler(this.FormDigFillPolygon_FormClosed);
			base.Load += new EventHandler(this.FormDigFillPolygon_Load);
			this.textBoxPntMax.Properties.EndInit();
			this.textBoxPntMin.Properties.EndInit();
			this.textBoxFillVolume.Properties.EndInit();
			this.textBoxDigVolume.Properties.EndInit();
			this.textBoxDFVolume.Properties.EndInit();
			this.textBoxDFArea.Properties.EndInit();
			this.textBoxDigArea.Properties.EndInit();
			this.textBoxFillArea.Properties.EndInit();
			this.textBoxDestAlt.Properties.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private TextEdit textBoxPntMax;

		private LabelControl labelMaxAltPnt;

		private TextEdit textBoxPntMin;

		private LabelControl labelMinAltPnt;

		private TextEdit textBoxFillVolume;

		private LabelControl labelFillVolume;

		private TextEdit textBoxDigVolume;

		private LabelControl labelDigVolume;

		private LabelControl labelDFArea;

		private TextEdit textBoxDFVolume;

		private TextEdit textBoxDFArea;

		private TextEdit textBoxDigArea;

		private TextEdit textBoxFillArea;

		private LabelControl labelFillArea;

		private LabelControl labelControl1;

		private LabelControl labelDigArea;

		private LabelControl label2;

		private SimpleButton buttonAnalyse;

		private TextEdit textBoxDestAlt;

		private LabelControl label1;
	}
}
