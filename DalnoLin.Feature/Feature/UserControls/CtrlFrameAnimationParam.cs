/*
 * Edits the frame-animation geometry of one globe feature through the fields declared in the
 * designer part. Build creates the child controls once and fills them from the current geometry.
 * Choosing a model file replaces the feature's geometry with a new animation, starts it and reads
 * its settings back into the fields. Every other field writes its value straight into the geometry
 * as it changes and then redraws the globe, so filling a field from code also writes that value
 * back.
 */
using System;
using System.Windows.Forms;
using DalnoLin.Core;
using GeoScene.Data;
using System.IO;
using DevExpress.XtraEditors;
using GeoScene.Globe;

namespace DalnoLin.Feature.UserControls
{
    #region 调整帧动画参数控件
    /// <summary>
    /// 调整帧动画参数控件
    /// </summary>
    public partial class CtrlFrameAnimationParam : UCBase
    {
        public GSOGlobeControl m_GlobeControl = null;   // 球控件
        public GSOFeature m_Feature = null;   // 要素
        /// <summary>
        /// Optional; when set, it is told to redraw itself after the model is replaced so it shows
        /// the new geometry's placement.
        /// </summary>
        public CtrlEntitySpaceInfo m_SpaceCtrl = null;   // 空间参数对象

        /// <summary>
        /// 调整帧动画参数控件
        /// </summary>
        public CtrlFrameAnimationParam(GSOFeature feature, GSOGlobeControl globeControl)
        {
            // The child controls are not created here; they exist only after Build has run, so
            // handlers and fields must not be used before that.
            m_GlobeControl = globeControl;
            m_Feature = feature;
        }

        /// <summary>
        /// 构建控件
        /// </summary>
        public override void Build()
        {
            // The flag guards against running InitializeComponent twice, which would create a
            // second set of child controls and attach every handler again.
            if (m_isLoaded == false)
            {
                this.InitializeComponent();
                m_isLoaded = true;

                // Called directly with null arguments, which the handler never reads, so the
                // fields are filled as soon as the controls exist.
                CtrlFrameAnimationParam_Load(null, null);            
            }
        }

        /// <summary>
        /// 修改模型路径
        /// </summary>
        private void buttonModelPath_Click(object sender, EventArgs e)
        {
            if (m_Feature == null)
                return;

            // The old geometry is taken before it is replaced and is used only to carry its
            // position over; it is null when the feature holds some other kind of geometry.
            GSOGeoFrameAnimation fa = m_Feature.Geometry as GSOGeoFrameAnimation;
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "支持格式(*.cfa;*.md2;)|*.cfa;*.md2|*.cfa|*.cfa|*.md2|*.md2||";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxModelPath.Text = openFileDialog.FileName;

                // A fresh object is built instead of changing the old one, so frame range, speed
                // and interpolation go back to its defaults and are then shown in the fields
                // below.
                GSOGeoFrameAnimation framanim = new GSOGeoFrameAnimation();
                framanim.FilePath = this.textBoxModelPath.Text;
                framanim.MD2TexturePath = this.textBoxMD2TexPath.Text;
                string filepath = this.textBoxModelPath.Text;
                string ext = Path.GetExtension(filepath);
                string name = Path.GetFileName(filepath);
                int index = name.LastIndexOf('.');
                string onlyname = name.Substring(0, index);
                // Turned off before the coordinate check and before the frame values are read back
                // from the new object.
                framanim.IsAsynLoaded = false;

                // The extension is compared case-sensitively, so a file named "walk.CFA" gives
                // ".CFA" and takes the other branch, getting a position at zero height instead of
                // the ground-relative setup.
                if (ext == ".cfa")
                {
                    // A .cfa file keeps its own coordinates when they are valid; only otherwise
                    // does it take the old position or the camera's.
                    if (!framanim.IsCoordInfoValid())
                    {
                        if (fa != null)
                        {
                            framanim.Position = fa.Position;
                        }
                        else
                        {
                            // Falls back to the point under the camera; the height is left as the
                            // new object has it, unlike the other branch, which sets it to zero.
                            framanim.PositionX = m_GlobeControl.Globe.CameraState.Longitude;
                            framanim.PositionY = m_GlobeControl.Globe.CameraState.Latitude;
                        }
                    }
                    framanim.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                }
                else
                    if (fa != null)
                {
                    framanim.Position = fa.Position;
                }
                else
                {
                    framanim.PositionX = m_GlobeControl.Globe.CameraState.Longitude;
                    framanim.PositionY = m_GlobeControl.Globe.CameraState.Latitude;
                    framanim.PositionZ = 0f;
                }
                // Play is called after the assignment so that it acts on the geometry the feature
                // now holds.
                this.m_Feature.Geometry = framanim;
                this.m_Feature.Geometry.Play();

                // Each of these assignments can fire the matching change handler, which writes the
                // same value back into the new geometry and redraws the globe.
                this.checkBoxPlaying.Checked = true;
                this.textBoxModelPath.Text = framanim.FilePath;
                this.textBoxMD2TexPath.Text = framanim.MD2TexturePath;
                this.textBoxStartAnimation.Text = framanim.StartAnimationFrag.ToString();
                this.textBoxEndAnimation.Text = framanim.EndAnimationFrag.ToString();
                this.textBoxSpeed.Text = framanim.PlaySpeed.ToString();
                this.checkBoxSlerp.Checked = framanim.IsSlerpPlayed;

                if (m_SpaceCtrl != null)
                {
                    m_SpaceCtrl.UpdateControls();
                }

                if (m_GlobeControl != null)
                {
                    this.m_GlobeControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 加载控件
        /// </summary>
        private void CtrlFrameAnimationParam_Load(object sender, EventArgs e)
        {
            if (m_Feature != null)
            {
                GSOGeoFrameAnimation fa = m_Feature.Geometry as GSOGeoFrameAnimation;

                if (fa != null)
                {
                    // Filling these fields fires their change handlers, which write the values
                    // just read back into the geometry.
                    this.textBoxModelPath.Text = fa.FilePath;
                    this.textBoxMD2TexPath.Text = fa.MD2TexturePath;
                    this.textBoxStartAnimation.Text = fa.StartAnimationFrag.ToString();
                    this.textBoxEndAnimation.Text = fa.EndAnimationFrag.ToString();
                    this.textBoxSpeed.Text = fa.PlaySpeed.ToString();
                    this.checkBoxPlaying.Checked = fa.IsPlaying;
                    this.checkBoxSlerp.Checked = fa.IsSlerpPlayed;
                }
            }
        }

        /// <summary>
        /// 修改MD2纹理路径
        /// </summary>
        private void buttonMD2TexPath_Click(object sender, EventArgs e)
        {
            if (m_Feature == null)
                return;

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Filter = "支持格式(*.pcx;*.jpg;*.png;*.bmp)|*.pcx;*.jpg;*.png;*.bmp|*.*|*.*||";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the field changes here; the texture path reaches the geometry the next time
                // a model file is chosen.
                this.textBoxMD2TexPath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// 执行或暂停动画
        /// </summary>
        private void checkBoxPlaying_CheckedChanged(object sender, EventArgs e)
        {
            if (m_Feature.Geometry != null)
            {
                // Playing and speed are set on the base geometry, so these two fields act even
                // when it is not a frame animation.
                m_Feature.Geometry.IsPlaying = checkBoxPlaying.Checked;

                if (m_GlobeControl != null)
                {
                    this.m_GlobeControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 修改动画播放速度
        /// </summary>
        private void textBoxSpeed_TextChanged(object sender, EventArgs e)
        {
            if (m_Feature.Geometry != null)
            {
                float speed = 0F;

                // The value is applied on each keystroke; typing "25" sets speed 2 and then 25,
                // while empty or non-numeric text leaves the speed unchanged.
                if (float.TryParse(textBoxSpeed.Text, out speed))
                {
                    m_Feature.Geometry.PlaySpeed = speed;

                    if (m_GlobeControl != null)
                    {
                        this.m_GlobeControl.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 修改动画结束帧数
        /// </summary>
        private void textBoxEndAnimation_TextChanged(object sender, EventArgs e)
        {
            GSOGeoFrameAnimation fa = m_Feature.Geometry as GSOGeoFrameAnimation;

            if (fa != null)
            {
                int endfrag = 0;

                // Like the speed field, each parsable keystroke is applied at once, and text that
                // does not parse as an integer is ignored.
                if (int.TryParse(textBoxEndAnimation.Text, out endfrag))
                {
                    fa.EndAnimationFrag = endfrag;

                    if (m_GlobeControl != null)
                    {
                        this.m_GlobeControl.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 修改起始帧数
        /// </summary>
        private void textBoxStartAnimation_TextChanged(object sender, EventArgs e)
        {
            GSOGeoFrameAnimation fa = m_Feature.Geometry as GSOGeoFrameAnimation;

            if (fa != null)
            {
                int fragnum = 0;

                if (int.TryParse(textBoxStartAnimation.Text, out fragnum))
                {
                    // Written only when the geometry is a frame animation; for any other geometry
                    // the field has no effect.
                    fa.StartAnimationFrag = fragnum;

                    if (m_GlobeControl != null)
                    {
                        this.m_GlobeControl.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 播放时插值
        /// </summary>
        private void checkBoxSlerp_CheckedChanged(object sender, EventArgs e)
        {
            GSOGeoFrameAnimation fa = m_Feature.Geometry as GSOGeoFrameAnimation;

            if (fa != null)
            {
                // Interpolation exists only on frame animations, so the box does nothing for other
                // geometry.
                fa.IsSlerpPlayed = checkBoxSlerp.Checked;

                if (m_GlobeControl != null)
                {
                    this.m_GlobeControl.Refresh();
                }
            }
        }
    }
    #endregion
}
