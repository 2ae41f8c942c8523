/*
 * Lets the user pick a model file, preview it, set scale, rotation and route options, and then add
 * a feature that carries the model along a given polyline. The constructor keeps the globe and
 * line and docks a plane-3D preview control into panel1. Editing the model path reloads that
 * preview, and the rotation and scale boxes re-apply their values to the previewed model. OK
 * copies the inputs into the public m_ fields, builds the actor geometry and route from them,
 * hands the new feature to Class.Unity.drawEndWithFeatureInfoForm, then refreshes the globe and
 * saves its add layer. Load resets every m_ field, and closing deletes the source line when it
 * came from Draw mode.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace DalnoLin.Feature.Forms
{
	/// <summary>
	/// Dialog that builds a model or MD2 frame animation and adds it as a feature moving along the
	/// first part of a polyline feature. The public m_ fields hold the values used when OK is
	/// pressed.
	/// </summary>
	public class FrmDynamicRouteObj : DalnoLin.Controls.FormBase.XtraFormBase
	{
		/// <summary>
		/// Set by the browse button, then overwritten on OK from the path box, so a typed path wins
		/// over the last browsed one.
		/// </summary>
		public string m_strModelPath;
		/// <summary>
		/// Given to the frame animation as its texture path; inside this form only Load assigns it,
		/// to an empty string.
		/// </summary>
		public string m_strMD2TexPath;
		/// <summary>
		/// Both frame bounds are -1 after Load and reach the geometry only when an .md2 file is
		/// chosen.
		/// </summary>
		public int m_nStartAnimation;
		public int m_nEndAnimation;
		public float m_fPlaySpeed;
		public float m_fScale;
		/// <summary>
		/// Degrees, used only as the third rotation angle, SetRotation(0, 0, value), in both the
		/// preview and the added geometry.
		/// </summary>
		public float m_fRotationg;
		/// <summary>
		/// Copied to the route's Speed; the form labels this box in metres per second.
		/// </summary>
		public float m_fWalkSpeed;
		/// <summary>
		/// Copied to the route's RotateSpeed; Load sets 500.
		/// </summary>
		public float m_fRoteSpeed;
        public bool m_bSlerp;
        public bool m_bCircleRoute;
		/// <summary>
		/// Parsed as an int and passed unchanged to the dynamic route's RepeatCount; Load sets -1.
		/// </summary>
		public int m_nRepeatCount;
		/// <summary>
		/// Created in the constructor; its scene holds just the previewed model, which the handlers
		/// read at index 0.
		/// </summary>
		private GeoScene.Globe.GSOPlane3DControl planeControl;
		private GeoScene.Globe.GSOGlobeControl globe;
        private GeoScene.Data.GSOGeoPolyline3D featureLine;
        private GeoScene.Data.GSOFeature feature;
		/// <summary>
		/// Read only in FormClosing, to decide whether the source line is deleted.
		/// </summary>
		private GetObjectType m_type;
		private LabelControl label3;
		private TextEdit textBoxModelPath;
		private SimpleButton buttonModelPath;
		private SimpleButton buttonOk;
		private SimpleButton buttonCancle;
		private TextEdit textBoxScale;
		private TextEdit textBoxRot;
		private LabelControl label4;
		private LabelControl label5;
		private DevExpress.XtraEditors.GroupControl groupBoxObj;
		private DevExpress.XtraEditors.GroupControl groupBoxRoute;
		private LabelControl label6;
		private LabelControl label7;
		private TextEdit textBoxRotSpeed;
		private TextEdit textBoxWalkSpeed;
		private CheckEdit checkBoxCircleRoute;
		private LabelControl label8;
		private TextEdit textBoxRepeatCount;
		private DevExpress.XtraEditors.PanelControl panel1;
		private LabelControl labelControl3;
		private LabelControl labelControl2;
		private LabelControl labelControl1;
		private LabelControl labelControl6;
		private LabelControl labelControl5;
		private LabelControl labelControl4;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// line.Geometry must be a GSOGeoPolyline3D. Otherwise featureLine is null and
        /// buttonOk_Click fails when it reads the route points.
        /// </summary>
        public FrmDynamicRouteObj(GeoScene.Globe.GSOGlobeControl globe, GeoScene.Data.GSOFeature line, GetObjectType type)
		{
			// Must run first: panel1 has to exist before the preview control is added to it.
			InitializeComponent();

			this.globe = globe;
			this.feature = line;
			this.featureLine = this.feature.Geometry as GeoScene.Data.GSOGeoPolyline3D;

			m_type = type;

			// Docked to fill panel1, so the preview takes the panel's designer size.
			planeControl = new GeoScene.Globe.GSOPlane3DControl();
			this.panel1.Controls.Add(planeControl);
			planeControl.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		/// <summary>
		/// Reads the inputs, picks the actor geometry by file extension, builds a route from the
		/// line's points, wraps it in a labelled feature and passes that on for saving.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
            // One variable serves all four float parses; a failed parse sets it to 0, but that 0
            // is never stored.
            float value = 0;
			int ivalue = 0;
            // A failed parse keeps the previous value. For example, "abc" in the scale box leaves
            // m_fScale at 1.0.
            if (int.TryParse(this.textBoxRepeatCount.Text, out ivalue))
            {
				m_nRepeatCount = ivalue;
            }

			if (float.TryParse(this.textBoxScale.Text, out value))
			{
				m_fScale = value;
			}

			if (float.TryParse(this.textBoxRot.Text, out value))
			{
                m_fRotationg = value;
			}

			if (float.TryParse(this.textBoxWalkSpeed.Text, out value))
			{
				m_fWalkSpeed = value;
			}

			if (float.TryParse(this.textBoxRotSpeed.Text, out value))
			{
				m_fRoteSpeed = value;
			}

            m_bCircleRoute = this.checkBoxCircleRoute.Checked;
            // An empty path stops here with a message, before any geometry is built.
            m_strModelPath = this.textBoxModelPath.Text;

            // The numeric fields above are already stored when this returns, so they persist into
            // the next OK.
            if (m_strModelPath == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("没有选择模型路径!");
                return;
            }
            GeoScene.Data.GSOGeometry pGeometry = null;
            // A path without an extension gives "", which takes the plain model branch.
            string extent = System.IO.Path.GetExtension(m_strModelPath);
            // The extension check ignores case, so ".MD2" also takes the frame-animation path.
            if (extent.ToLower() == ".md2")
            {
                // .md2 files get a frame animation with the start/end frames, play speed and slerp
                // flag, none of which the plain model uses.
                GeoScene.Data.GSOGeoFrameAnimation pGeoFrameAni = new GeoScene.Data.GSOGeoFrameAnimation();
                pGeoFrameAni.MD2TexturePath = m_strMD2TexPath;
                pGeoFrameAni.FilePath = m_strModelPath;
                pGeoFrameAni.StartAnimationFrag = m_nStartAnimation;
                pGeoFrameAni.EndAnimationFrag = m_nEndAnimation;
                pGeoFrameAni.PlaySpeed = m_fPlaySpeed;
                pGeoFrameAni.IsSlerpPlayed = m_bSlerp;
                pGeoFrameAni.SetScale(m_fScale, m_fScale, m_fScale);

                pGeoFrameAni.SetRotation(0, 0, m_fRotationg);
                // The animation is started here, before it is attached to the route.
                pGeoFrameAni.Play();
                pGeometry = pGeoFrameAni;
            }
            else
            {
                GeoScene.Data.GSOGeoModel pInsertGeoModel = new GeoScene.Data.GSOGeoModel();
                pInsertGeoModel.FilePath = m_strModelPath;
                pInsertGeoModel.SetScale(m_fScale, m_fScale, m_fScale);
                pInsertGeoModel.SetRotation(0, 0, m_fRotationg);
                pGeometry = pInsertGeoModel;
            }

            // The dynamic route moves ActorGeometry along the points given to pRoute.
            GeoScene.Data.GSOGeoDynamicRoute pDynamicRoute = new GeoScene.Data.GSOGeoDynamicRoute();
            pDynamicRoute.ActorGeometry = pGeometry;

            GeoScene.Data.GSORoute pRoute = new GeoScene.Data.GSORoute();

            //获取道路路线
            GeoScene.Data.GSOGeoPolyline3D pPlolyline3D = this.featureLine;
            // Only part 0 of the polyline is used; any further parts are ignored.
            for (int i = 0; i < pPlolyline3D[0].Count; i++)
                pRoute.Add(pPlolyline3D[0][i]);

            // Comes from the checkbox, which Load unchecks.
            pRoute.CircleRoute = m_bCircleRoute;
            pRoute.Speed = m_fWalkSpeed;
            pRoute.RotateSpeed = m_fRoteSpeed;
            pRoute.AltitudeMode = pPlolyline3D.AltitudeMode;

            // The route always ends up Absolute; the mode copied from the line just above is
            // replaced.
            pRoute.AltitudeMode = GeoScene.Data.EnumAltitudeMode.Absolute;
            pDynamicRoute.Route = pRoute;

            GeoScene.Data.GSOFeature pFeature = new GeoScene.Data.GSOFeature();
            pFeature.Name = "沿线运动对象";
            pDynamicRoute.Play();

            pDynamicRoute.TimerInterval = 20;
            pDynamicRoute.RepeatCount = m_nRepeatCount;

            pFeature.Geometry = pDynamicRoute;
            GeoScene.Data.GSOLabel label = new GeoScene.Data.GSOLabel();
            label.Text = "Actor";
            pFeature.Label = label;

            // 控制模型的显示粒度
            this.globe.Globe.MinModelVisibleSize = 0;

            // 修改对象名称
            GeoScene.Data.GSOFeature FeatureModel = new GeoScene.Data.GSOFeature();
            FeatureModel.Name = pGeometry.Name;
            FeatureModel.Geometry = pGeometry;

            // The route feature, pFeature, is the one handed on; FeatureModel is not passed
            // anywhere here.
            Class.Unity.drawEndWithFeatureInfoForm(pFeature);
            this.globe.Globe.Refresh();
            // Saves the globe's add layer after the refresh.
            this.globe.Globe.DestLayerFeatureAdd.Save();

            DalnoLin.Core.GarneVex.Instance.MainForm.Output("添加成功", DalnoLin.Core.InfoType.Success);
		}

		/// <summary>
		/// Closing also raises FormClosing, so a line drawn in Draw mode is deleted on cancel too.
		/// </summary>
		private void buttonCancle_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Resets every m_ field, then the text boxes that feed buttonOk_Click.
		/// </summary>
		private void FrmDynamicRouteObj_Load(object sender, System.EventArgs e)
		{
			// These defaults are reset on every Load. Start/end frame, play speed and slerp have
			// no inputs here, so they keep these values unless set from outside after Load.
			m_strModelPath = "";
			m_strMD2TexPath = "";
			m_fScale = 1.0f;
			m_fRotationg =180.0f;
			m_nStartAnimation = -1;
			m_nEndAnimation = -1;
			m_fPlaySpeed = 20.0f;
			m_nRepeatCount = -1;
			m_fWalkSpeed = 30.0f;
			m_fRoteSpeed = 500.0f;
			m_bSlerp = false;
            m_bCircleRoute = true;
            // buttonOk_Click overwrites m_bCircleRoute from this box, so the effective default is
            // false, not the true set above.
            this.checkBoxCircleRoute.Checked = false;

			// Setting these texts raises the preview handlers before any model is loaded. That is
			// why those handlers return when scene index 0 is empty.
			this.textBoxRepeatCount.Text = "-1";
			this.textBoxScale.Text = "1";
			this.textBoxRot.Text = "180";
			this.textBoxWalkSpeed.Text = "30";
			this.textBoxRotSpeed.Text = "500";

		}

		/// <summary>
		/// Setting textBoxModelPath.Text below raises its EditValueChanged, which loads the
		/// preview.
		/// </summary>
		private void buttonModelPath_Click(object sender, System.EventArgs e)
		{
            //选择模型文件
            OpenFileDialog dlg = new OpenFileDialog();
            // The first entry covers obj, 3ds and gcm only; md2 and gse are picked through their
            // own entries.
            dlg.Filter = "人工模型|*.obj;*.3ds;*.gcm" +
                "|*.obj|*.obj" +
                "|*.3ds|*.3ds" +
                "|*.gcm|*.gcm" +
                "|*.md2|*.md2" + 
                "|*.gse|*.gse" + 
                "||";
            // On cancel the path and preview stay as they were.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_strModelPath = dlg.FileName;
                textBoxModelPath.Text = m_strModelPath;
            }
		
		}

		private void buttonMD2TexPath_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs on every edit of the path box, including each keystroke in a typed path, and
		/// rebuilds the preview each time.
		/// </summary>
		private void textBoxModelPath_EditValueChanged(object sender, System.EventArgs e)
		{
            try
            {
                // Clearing first keeps the current model at index 0, which the rotation and scale
                // handlers read.
                planeControl.Plane3DScene.RemoveAllFeature();
                // 显示当前模型

                GeoScene.Data.GSOGeoModel model = new GeoScene.Data.GSOGeoModel();
                // The preview always loads a GSOGeoModel, even for an .md2 file; only OK builds a
                // frame animation.
                model.FilePath = this.textBoxModelPath.EditValue.ToString();
                GeoScene.Data.GSOFeature feature = new GeoScene.Data.GSOFeature();
                feature.Geometry = model;
                // The preview scene is not a globe, so the model is placed at the local origin
                // without offset.
                feature.Geometry.LatLonCoord = false;
                // The entity cast is taken only when the geometry reports IsEntity.
                if (feature.Geometry.IsEntity)
                {
                    GeoScene.Data.GSOGeoEntity entity_temp = feature.Geometry as GeoScene.Data.GSOGeoEntity;
                    entity_temp.OffsetMeters = GeoScene.Data.GSOPoint3d.Zero;
                }
                feature.HighLight = false;
                // Places the model at the preview scene's origin.
                model.SetPosition(0, 0, 0);

                // 将模型添加到绘图场景中
                planeControl.Plane3DScene.AddFeature(feature);

                //调整镜头最佳观察模型
                Class.Unity.SetPlaneControlCameraSet(this.planeControl);

                // A new model starts without rotation or scale. These calls must follow AddFeature
                // so index 0 is the new model.
                textBoxRot_EditValueChanged(null, null);
                textBoxScale_EditValueChanged(null, null);

            }
            catch (Exception)
            {
                // Rethrows with the stack trace kept, so load failures reach the caller unchanged.
                throw;
            }
		}

		/// <summary>
		/// Fires on each edit of the rotation box and on calls from the path handler; the rotation
		/// replaces the previous one, it does not add to it.
		/// </summary>
		private void textBoxRot_EditValueChanged(object sender, System.EventArgs e)
		{
            GeoScene.Data.GSOFeature feature = planeControl.Plane3DScene.GetFeatureByIndex(0);
            if (feature == null)
                return;

            float value = 0f;
            // An unparsable text leaves the rotation as it was, though the scene is still
            // refreshed.
            if (float.TryParse(this.textBoxRot.Text, out value))
            {
                ((feature.Geometry as GeoScene.Data.GSOGeoModel) as GeoScene.Data.GSOGeoEntity).SetRotation(0.0, 0.0, value);
            }
            planeControl.Plane3DScene.Refresh();
		}

		/// <summary>
		/// textBoxScale has a numeric mask, so its text usually parses.
		/// </summary>
		private void textBoxScale_EditValueChanged(object sender, System.EventArgs e)
		{
            GeoScene.Data.GSOFeature feature = planeControl.Plane3DScene.GetFeatureByIndex(0);
            if (feature == null)
                return;

            // The preview uses a uniform double scale, while OK applies the same float value on
            // all three axes.
            double value = 0;
            if (double.TryParse(this.textBoxScale.Text, out value))
            {
                ((feature.Geometry as GeoScene.Data.GSOGeoModel) as GeoScene.Data.GSOGeoEntity).SetScale(value);
            }
            planeControl.Plane3DScene.Refresh();
		}

		/// <summary>
		/// Runs after both OK and Close; this.feature is the line given to the constructor.
		/// </summary>
		private void FrmDynamicRouteObj_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// On every close, including after OK, a line made in Draw mode is deleted. By then
			// buttonOk_Click has already copied its points into the route.
			if (m_type == GetObjectType.Draw)
			{
                this.feature.Delete();
			}
		}

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxModelPath = new DevExpress.XtraEditors.TextEdit();
            this.buttonModelPath = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancle = new DevExpress.XtraEditors.SimpleButton();
            this.textBoxScale = new DevExpress.XtraEditors.TextEdit();
            this.textBoxRot = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxObj = new DevExpress.XtraEditors.GroupControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupBoxRoute = new DevExpress.XtraEditors.GroupControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.label8 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxRepeatCount = new DevExpress.XtraEditors.TextEdit();
            this.checkBoxCircleRoute = new DevExpress.XtraEditors.CheckEdit();
            this.label6 = new DevExpress.XtraEditors.LabelControl();
            this.label7 = new DevExpress.XtraEditors.LabelControl();
            this.textBoxRotSpeed = new DevExpress.XtraEditors.TextEdit();
            this.textBoxWalkSpeed = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxModelPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxObj)).BeginInit();
            this.groupBoxObj.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRoute)).BeginInit();
            this.groupBoxRoute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRepeatCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCircleRoute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRotSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWalkSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            this.label3.Appearance.ForeColor = System.Drawing.Color.Red;
            this.label3.Appearance.Options.UseForeColor = true;
            this.label3.Location = new System.Drawing.Point(135, 230);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "蓝轴方向为模型前进方向";
            // 
            // textBoxModelPath
            // 
            this.textBoxModelPath.Location = new System.Drawing.Point(79, 35);
            this.textBoxModelPath.Name = "textBoxModelPath";
            this.textBoxModelPath.Size = new System.Drawing.Size(244, 20);
            this.textBoxModelPath.TabIndex = 8;
            this.textBoxModelPath.EditValueChanged += new System.EventHandler(this.textBoxModelPath_EditValueChanged);
            // 
            // buttonModelPath
            // 
            this.buttonModelPath.Location = new System.Drawing.Point(329, 34);
            this.buttonModelPath.Name = "buttonModelPath";
            this.buttonModelPath.Size = new System.Drawing.Size(51, 22);
            this.buttonModelPath.TabIndex = 7;
            this.buttonModelPath.Text = "选择...";
            this.buttonModelPath.Click += new System.EventHandler(this.buttonModelPath_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(210, 463);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(70, 26);
            this.buttonOk.TabIndex = 18;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancle
            // 
            this.buttonCancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancle.Location = new System.Drawing.Point(319, 463);
            this.buttonCancle.Name = "buttonCancle";
            this.buttonCancle.Size = new System.Drawing.Size(70, 26);
            this.buttonCancle.TabIndex = 19;
            this.buttonCancle.Text = "关闭";
            this.buttonCancle.Click += new System.EventHandler(this.buttonCancle_Click);
            // 
            // textBoxScale
            // 
            this.textBoxScale.Location = new System.Drawing.Point(79, 67);
            this.textBoxScale.Name = "textBoxScale";
            this.textBoxScale.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.textBoxScale.Size = new System.Drawing.Size(70, 20);
            this.textBoxScale.TabIndex = 20;
            this.textBoxScale.EditValueChanged += new System.EventHandler(this.textBoxScale_EditValueChanged);
            // 
            // textBoxRot
            // 
            this.textBoxRot.Location = new System.Drawing.Point(274, 67);
            this.textBoxRot.Name = "textBoxRot";
            this.textBoxRot.Size = new System.Drawing.Size(70, 20);
            this.textBoxRot.TabIndex = 21;
            this.textBoxRot.EditValueChanged += new System.EventHandler(this.textBoxRot_EditValueChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(13, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 14);
            this.label4.TabIndex = 22;
            this.label4.Text = "对象缩放：";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(201, 70);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 14);
            this.label5.TabIndex = 23;
            this.label5.Text = "对象旋转：";
            // 
            // groupBoxObj
            // 
            this.groupBoxObj.Controls.Add(this.labelControl3);
            this.groupBoxObj.Controls.Add(this.labelControl2);
            this.groupBoxObj.Controls.Add(this.labelControl1);
            this.groupBoxObj.Controls.Add(this.buttonModelPath);
            this.groupBoxObj.Controls.Add(this.textBoxModelPath);
            this.groupBoxObj.Controls.Add(this.label5);
            this.groupBoxObj.Controls.Add(this.label4);
            this.groupBoxObj.Controls.Add(this.textBoxRot);
            this.groupBoxObj.Controls.Add(this.textBoxScale);
            this.groupBoxObj.Location = new System.Drawing.Point(9, 251);
            this.groupBoxObj.Name = "groupBoxObj";
            this.groupBoxObj.Size = new System.Drawing.Size(395, 101);
            this.groupBoxObj.TabIndex = 24;
            this.groupBoxObj.Text = "对象参数";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(350, 70);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 26;
            this.labelControl3.Text = "度";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(155, 70);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 25;
            this.labelControl2.Text = "倍";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 38);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 14);
            this.labelControl1.TabIndex = 24;
            this.labelControl1.Text = "模型路径：";
            // 
            // groupBoxRoute
            // 
            this.groupBoxRoute.Controls.Add(this.labelControl6);
            this.groupBoxRoute.Controls.Add(this.labelControl5);
            this.groupBoxRoute.Controls.Add(this.labelControl4);
            this.groupBoxRoute.Controls.Add(this.label8);
            this.groupBoxRoute.Controls.Add(this.textBoxRepeatCount);
            this.groupBoxRoute.Controls.Add(this.checkBoxCircleRoute);
            this.groupBoxRoute.Controls.Add(this.label6);
            this.groupBoxRoute.Controls.Add(this.label7);
            this.groupBoxRoute.Controls.Add(this.textBoxRotSpeed);
            this.groupBoxRoute.Controls.Add(this.textBoxWalkSpeed);
            this.groupBoxRoute.Location = new System.Drawing.Point(9, 358);
            this.groupBoxRoute.Name = "groupBoxRoute";
            this.groupBoxRoute.Size = new System.Drawing.Size(395, 93);
            this.groupBoxRoute.TabIndex = 25;
            this.groupBoxRoute.Text = "路径参数";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(155, 65);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 33;
            this.labelControl6.Text = "次";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(350, 34);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(29, 14);
            this.labelControl5.TabIndex = 32;
            this.labelControl5.Text = "米/秒";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(155, 34);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(29, 14);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "米/秒";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(13, 65);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 14);
            this.label8.TabIndex = 30;
            this.label8.Text = "重复次数：";
            // 
            // textBoxRepeatCount
            // 
            this.textBoxRepeatCount.Location = new System.Drawing.Point(79, 62);
            this.textBoxRepeatCount.Name = "textBoxRepeatCount";
            this.textBoxRepeatCount.Size = new System.Drawing.Size(70, 20);
            this.textBoxRepeatCount.TabIndex = 29;
            // 
            // checkBoxCircleRoute
            // 
            this.checkBoxCircleRoute.Location = new System.Drawing.Point(201, 63);
            this.checkBoxCircleRoute.Name = "checkBoxCircleRoute";
            this.checkBoxCircleRoute.Properties.Caption = "自动闭合路径";
            this.checkBoxCircleRoute.Size = new System.Drawing.Size(112, 19);
            this.checkBoxCircleRoute.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(201, 34);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 14);
            this.label6.TabIndex = 27;
            this.label6.Text = "转弯速度：";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(13, 34);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(60, 14);
            this.label7.TabIndex = 26;
            this.label7.Text = "行走速度：";
            // 
            // textBoxRotSpeed
            // 
            this.textBoxRotSpeed.Location = new System.Drawing.Point(274, 31);
            this.textBoxRotSpeed.Name = "textBoxRotSpeed";
            this.textBoxRotSpeed.Size = new System.Drawing.Size(70, 20);
            this.textBoxRotSpeed.TabIndex = 25;
            // 
            // textBoxWalkSpeed
            // 
            this.textBoxWalkSpeed.Location = new System.Drawing.Point(79, 31);
            this.textBoxWalkSpeed.Name = "textBoxWalkSpeed";
            this.textBoxWalkSpeed.Size = new System.Drawing.Size(70, 20);
            this.textBoxWalkSpeed.TabIndex = 24;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Location = new System.Drawing.Point(9, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 220);
            this.panel1.TabIndex = 26;
            // 
            // FrmDynamicRouteObj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 501);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBoxRoute);
            this.Controls.Add(this.groupBoxObj);
            this.Controls.Add(this.buttonCancle);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDynamicRouteObj";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "沿线运动对象";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDynamicRouteObj_FormClosing);
            this.Load += new System.EventHandler(this.FrmDynamicRouteObj_Load);
            ((System.ComponentModel.ISupportInitialize)(this.textBoxModelPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxObj)).EndInit();
            this.groupBoxObj.ResumeLayout(false);
            this.groupBoxObj.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxRoute)).EndInit();
            this.groupBoxRoute.ResumeLayout(false);
            this.groupBoxRoute.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRepeatCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxCircleRoute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRotSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxWalkSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
