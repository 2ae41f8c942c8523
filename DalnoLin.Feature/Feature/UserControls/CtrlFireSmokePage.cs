/*
 * Builds a panel of text boxes and colour pickers that edits the emitters of a particle geometry
 * shown on a globe, writing each change straight into the emitters as the user types or picks.
 * Build creates the controls once and then runs the load routine, which reads up to three ring
 * emitters, or one point emitter, from the geometry into shared fields and copies the first
 * emitter's values into the boxes. Every change handler parses its box, checks which of those
 * shared fields are set, and writes the parsed value to them. When a third ring exists, the
 * handlers spread one entered value over all rings with fixed ratios. A point emitter receives
 * values unscaled. Until the load routine has filled the fields, every handler finds them null and
 * does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using GeoScene.Data;

namespace DalnoLin.Feature.UserControls
{
    /// <summary>
    /// 火焰烟雾控制面板
    /// </summary>
    public partial class CtrlFireSmokePage : UCBase
    {
        GeoScene.Globe.GSOGlobeControl mGlobeControl;
        /// <summary>
        /// The geometry passed in at construction; the load routine reads emitters from it only
        /// when its type is GEO_PARTICLE.
        /// </summary>
        GeoScene.Data.GSOGeometry mGeometry;

        /// <summary>
        /// Filled from mGeometry in CtrlParticleParamPage_Load; stays null unless the geometry is a
        /// particle.
        /// </summary>
        GeoScene.Data.GSOGeoParticle particle = null;//烟火集合
        /// <summary>
        /// Slot 0 read as a ring emitter: the first ring, and the source of the values shown in the
        /// boxes when it is set.
        /// </summary>
        GeoScene.Data.GSORingParticleEmitter emitter = null;//烟火
        /// <summary>
        /// Slot 1 read as a ring emitter. The colour pickers write it whenever it is set, but the
        /// size, life and rate handlers write it only when emitter3 is also set.
        /// </summary>
        GeoScene.Data.GSORingParticleEmitter emitter2 = null;//烟火
        GeoScene.Data.GSOPointParticleEmitter emitterPoint = null;//烟火
        /// <summary>
        /// First effector of the slot-0 emitter, ring or point, picked up by the load routine when
        /// that emitter has one.
        /// </summary>
        GeoScene.Data.GSOParticleEffector effector = null;//烟火
        /// <summary>
        /// Slot 2 read as a ring emitter. A non-null value switches the handlers to the three-ring
        /// layout, which uses fixed ratios between rings.
        /// </summary>
        GeoScene.Data.GSORingParticleEmitter emitter3 = null;//烟火

        DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.TextEdit textBoxEmitPerSec;
        private DevExpress.XtraEditors.TextEdit textBoxSetSizeFixY;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.TextEdit textBoxLifeFix;
        private DevExpress.XtraEditors.LabelControl label9;
        private DevExpress.XtraEditors.TextEdit textBoxSetSizeFixX;
        private DevExpress.XtraEditors.LabelControl label15;
        private DevExpress.XtraEditors.TextEdit textBoxColorRndStart;
        private DevExpress.XtraEditors.LabelControl label16;
        private DevExpress.XtraEditors.TextEdit textBoxColorRndEnd;
        private DevExpress.XtraEditors.LabelControl label17;
        private DevExpress.XtraEditors.TextEdit textBoxTexturePath;
        private DevExpress.XtraEditors.LabelControl label24;
        private DevExpress.XtraEditors.SimpleButton buttonTexturePath;
        private DevExpress.XtraEditors.TextEdit textBox1;
        private DevExpress.XtraEditors.LabelControl label37;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor only keeps the geometry and globe control; controls are created later in
        /// Build.
        /// </summary>
        public CtrlFireSmokePage(GSOGeometry geometry, GeoScene.Globe.GSOGlobeControl globeControl)
        {
            mGlobeControl = globeControl;
            mGeometry = geometry;
        }

        /// <summary>
        /// InitializeComponent must run only once, so m_isLoaded guards repeated Build calls.
        /// </summary>
        public override void Build()
        {
            if (!m_isLoaded)
            {
                InitializeComponent();
                m_isLoaded = true;
                // Reads the geometry's emitters into the boxes right after the controls exist,
                // without waiting for the Load event.
                CtrlParticleParamPage_Load(null, null);
            }
        }

        /// <summary>
        /// Runs directly from Build and is also wired to the control's Load event in
        /// InitializeComponent. It fills the emitter fields that every handler tests, so no edit
        /// reaches the geometry before it has run.
        /// </summary>
        private void CtrlParticleParamPage_Load(object sender, EventArgs e)
        {
            // A null geometry, a non-particle geometry or one with no emitters leaves every
            // emitter field null. In that case every edit is ignored.
            if (mGeometry != null)
            {
                if (mGeometry.Type == GSOGeometryType.GEO_PARTICLE)
                {
                    particle = mGeometry as GSOGeoParticle;
                    // The as casts leave a field null for any slot whose emitter is not a ring
                    // emitter, so a two-ring effect leaves emitter3 null and keeps handlers in the
                    // simpler path.
                    if (particle.GetEmitterCount() > 0)
                    {
                        // Slots 0 to 2 are read as ring emitters. When emitter3 is non-null, the
                        // handlers below treat the effect as a three-ring layout and also write
                        // emitter2.
                        emitter = particle.GetEmitterAt(0) as GSORingParticleEmitter;
                        emitter2 = particle.GetEmitterAt(1) as GSORingParticleEmitter;
                        emitter3 = particle.GetEmitterAt(2) as GSORingParticleEmitter;
                        // A non-ring first emitter falls back to a point emitter. Because of this
                        // fallback, emitter and emitterPoint are never both set by this method.
                        if (emitter == null)
                        {
                            emitterPoint = particle.GetEmitterAt(0) as GSOPointParticleEmitter;
                            if (emitterPoint != null)
                            {
                                textBoxSetSizeFixX.Text = emitterPoint.SizeFix.X.ToString();
                                textBoxSetSizeFixY.Text = emitterPoint.SizeFix.Y.ToString();
                                textBoxLifeFix.Text = emitterPoint.LifeFix.ToString();
                                textBoxEmitPerSec.Text = emitterPoint.EmitPerSec.ToString();
                                // The colour pickers write only ring emitters, so they are
                                // disabled for a point emitter.
                                textBoxColorRndStart.Enabled = false;
                                textBoxColorRndEnd.Enabled = false;
                                if (emitterPoint.GetEffectorCount() > 0)
                                {
                                    effector = emitterPoint.GetEffectorAt(0);
                                }
                                // The size handlers are hooked only after both boxes are filled.
                                // Otherwise setting X first would push the new X with the
                                // designer's default Y of 20 before Y is loaded.
                                textBoxSetSizeFixX.TextChanged += new EventHandler(textBoxSetSizeFixX_TextChanged);
                                textBoxSetSizeFixY.TextChanged += new EventHandler(textBoxSetSizeFixY_TextChanged);
                            }
                        }
                        else
                        {
                            textBoxSetSizeFixX.Text = emitter.SizeFix.X.ToString();
                            textBoxSetSizeFixY.Text = emitter.SizeFix.Y.ToString();
                            // Setting Text here can fire the life and rate handlers that
                            // InitializeComponent already hooked. In the three-ring layout this
                            // copies ring 1's life onto rings 2 and 3 and gives ring 3 a fifth of
                            // ring 1's rate.
                            textBoxLifeFix.Text = emitter.LifeFix.ToString();
                            textBoxEmitPerSec.Text = emitter.EmitPerSec.ToString();
                            // The colour boxes are read-only and show the colour through
                            // BackColor, while their text stays a click prompt.
                            textBoxColorRndStart.BackColor = emitter.ColorRndStart;
                            textBoxColorRndEnd.BackColor = emitter.ColorRndEnd;
                            // If the text changes from the default 30, the radius handler runs at
                            // once in the three-ring layout. A loaded radius of 40 sets the rings
                            // to 32, 40 and 40.
                            textBox1.Text = emitter.OuterRadius.ToString();

                            // Only the first ring's effector is kept; effectors on other rings are
                            // not read.
                            if (emitter.GetEffectorCount() > 0)
                            {
                                effector = emitter.GetEffectorAt(0);
                            }
                            
                            textBoxSetSizeFixX.TextChanged += new EventHandler(textBoxSetSizeFixX_TextChanged);
                            textBoxSetSizeFixY.TextChanged += new EventHandler(textBoxSetSizeFixY_TextChanged);
                        }
                    }
                }
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Choosing a file only fills the path box. That box's TextChanged handler is what
            // applies the texture to the emitter.
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Only .jpg files are offered as textures.
            fileDialog.Filter = "*.jpg|*.jpg||";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxTexturePath.Text = fileDialog.FileName;
            }
        }

        /// <summary>
        /// The start colour is written to the first two rings only. The third ring keeps its own
        /// colour.
        /// </summary>
        private void textBoxColorRndStart_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            // The dialog opens on the colour the load routine copied from the first ring, or on
            // the designer's cyan when no ring was loaded.
            colorDialog.Color = textBoxColorRndStart.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Only emitter2's own null check guards this write, so a two-ring effect gets the
                // colour on both rings, unlike the size handlers.
                if (emitter2 != null)
                    emitter2.ColorRndStart = colorDialog.Color;
                if (emitter != null)
                    emitter.ColorRndStart = colorDialog.Color;
                textBoxColorRndStart.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Works like the start picker but for the end colour: rings 1 and 2 get it, ring 3 keeps
        /// its own, and the box shows it as BackColor.
        /// </summary>
        private void textBoxColorRndEnd_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.Color = textBoxColorRndEnd.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxColorRndEnd.BackColor = colorDialog.Color;
                if (emitter2 != null)
                    emitter2.ColorRndEnd = colorDialog.Color;
                if (emitter != null)
                    emitter.ColorRndEnd = colorDialog.Color;
            }
        }

        /// <summary>
        /// SetSizeFix takes width and height together, so a change in either box re-reads both. The
        /// change is applied only when both parse, which means a half-typed number leaves the
        /// emitters unchanged.
        /// </summary>
        private void textBoxSetSizeFixX_TextChanged(object sender, EventArgs e)
        {
            if (emitter != null)
            {
                float fSetSizeFixx = 0;
                float fSetSizeFixy = 0;
                // TryParse uses the current culture, so the decimal separator follows the user's
                // locale.
                bool bParseSuccessed = float.TryParse(textBoxSetSizeFixX.Text.Trim(), out fSetSizeFixx);
                bool bParseSuccessedY = float.TryParse(textBoxSetSizeFixY.Text.Trim(), out fSetSizeFixy);
                if (bParseSuccessed && bParseSuccessedY)
                {
                    // For example, X 12 and Y 8 set 12 x 8 on ring 1. With three rings, ring 2
                    // also gets 12 x 8 and ring 3 gets 30 x 20.
                    emitter.SetSizeFix(fSetSizeFixx, fSetSizeFixy);

                    if (emitter3 != null)
                    {
                        emitter2.SetSizeFix(fSetSizeFixx, fSetSizeFixy);
                        // The third ring gets 2.5 times the entered size, e.g. 20 x 20 becomes 50
                        // x 50. The first two rings get the size unchanged.
                        emitter3.SetSizeFix(fSetSizeFixx / 2 * 5, fSetSizeFixy / 2 * 5);
                    }
                }
            }
            // Point branch: the same two-box parse, written to the single point emitter with no
            // ring ratios applied.
            if (emitterPoint != null)
            {
                float fSetSizeFixx = 0;
                float fSetSizeFixy = 0;
                bool bParseSuccessed = float.TryParse(textBoxSetSizeFixX.Text.Trim(), out fSetSizeFixx);
                bool bParseSuccessedY = float.TryParse(textBoxSetSizeFixY.Text.Trim(), out fSetSizeFixy);
                if (bParseSuccessed && bParseSuccessedY)
                {
                    emitterPoint.SetSizeFix(fSetSizeFixx, fSetSizeFixy);
                }
            }
        }

        /// <summary>
        /// Mirror of the X handler, hooked by the load routine after both boxes are filled. A
        /// change in either box applies the pair read from both boxes, so each handler must read
        /// both.
        /// </summary>
        private void textBoxSetSizeFixY_TextChanged(object sender, EventArgs e)
        {
            if (emitter != null)
            {
                float fSetSizeFixx = 0;
                float fSetSizeFixy = 0;
                bool bParseSuccessed = float.TryParse(textBoxSetSizeFixX.Text.Trim(), out fSetSizeFixx);
                bool bParseSuccessedY = float.TryParse(textBoxSetSizeFixY.Text.Trim(), out fSetSizeFixy);
                if (bParseSuccessed && bParseSuccessedY)
                {
                    emitter.SetSizeFix(fSetSizeFixx, fSetSizeFixy);
                    if (emitter3 != null)
                    {
                        emitter2.SetSizeFix(fSetSizeFixx, fSetSizeFixy);
                        emitter3.SetSizeFix(fSetSizeFixx / 2 * 5, fSetSizeFixy / 2 * 5);
                    }
                }
            }
            if (emitterPoint != null)
            {
                float fSetSizeFixx = 0;
                float fSetSizeFixy = 0;
                bool bParseSuccessed = float.TryParse(textBoxSetSizeFixX.Text.Trim(), out fSetSizeFixx);
                bool bParseSuccessedY = float.TryParse(textBoxSetSizeFixY.Text.Trim(), out fSetSizeFixy);
                if (bParseSuccessed && bParseSuccessedY)
                {
                    emitterPoint.SetSizeFix(fSetSizeFixx, fSetSizeFixy);
                }
            }
        }

        /// <summary>
        /// Parses the box text as a float and returns -1 when parsing fails or when neither emitter
        /// is loaded. Callers must test for -1 before applying the value.
        /// </summary>
        private float checkedDataUserInput(string strUserInput)
        {
            // The ring and point branches parse the same way; the branch only decides whether any
            // emitter is loaded, otherwise -1 is returned without parsing.
            if (emitter != null)
            {
                float fUserInput = 0;
                bool bParseSuccessed = float.TryParse(strUserInput, out fUserInput);
                if (bParseSuccessed)
                {
                   return fUserInput;
                }
                else
                {
                   return -1;
                }
            }
            else if (emitterPoint != null)
            {
                float fUserInput = 0;
                bool bParseSuccessed = float.TryParse(strUserInput, out fUserInput);
                if (bParseSuccessed)
                {
                    return fUserInput;
                }
                else
                {
                   return -1;
                }
            }
            else
            {
                return -1;
            }
           
        }

        /// <summary>
        /// Life is never scaled. It goes to ring 1 when loaded, to rings 2 and 3 only in the
        /// three-ring layout, or to the point emitter.
        /// </summary>
        private void textBoxLifeFix_TextChanged(object sender, EventArgs e)
        {
            float fTexture = checkedDataUserInput(textBoxLifeFix.Text.Trim());
            // -1 is the "no value" sentinel from checkedDataUserInput, so a typed -1 is ignored
            // just like unparsable text.
            if (fTexture != -1)
            { 
            if (emitter != null)
            {
                emitter.LifeFix = fTexture;
                if (emitter3 != null)
                {
                    emitter2.LifeFix = fTexture;
                    emitter3.LifeFix = fTexture;
                }
            }
            if (emitterPoint != null)
            {
                emitterPoint.LifeFix = fTexture;
            }
            }
        }

        /// <summary>
        /// Copies the box's background colour to whichever first emitter the load routine set, ring
        /// or point, leaving rings 2 and 3 as they are.
        /// </summary>
        private void textBoxColorRndStart_BackColorChanged(object sender, EventArgs e)
        {
            if (emitter != null)
            {
                emitter.ColorRndStart = textBoxColorRndStart.BackColor;
            }
            if (emitterPoint != null)
            {
                emitterPoint.ColorRndStart = textBoxColorRndStart.BackColor;
            }
        }

        /// <summary>
        /// Same as the start-colour copy above, for the end colour of the first ring or the point
        /// emitter.
        /// </summary>
        private void textBoxColorRndEnd_BackColorChanged(object sender, EventArgs e)
        {
            if (emitter != null)
            {
                emitter.ColorRndEnd = textBoxColorRndEnd.BackColor;
            }
            if (emitterPoint != null)
            {
                emitterPoint.ColorRndEnd = textBoxColorRndEnd.BackColor;
            }
        }

        /// <summary>
        /// File.Exists is tested on the raw text each time it changes. A partly typed or missing
        /// path changes nothing, and the previous texture stays until the text names an existing
        /// file.
        /// </summary>
        private void textBoxTexturePath_TextChanged(object sender, EventArgs e)
        {
            if (emitter != null)
            {
                if (File.Exists(textBoxTexturePath.Text))
                {
                    emitter.TexturePath = textBoxTexturePath.Text;
                }
            }
            if (emitterPoint != null)
            {
                if (File.Exists(textBoxTexturePath.Text))
                {
                    emitterPoint.TexturePath = textBoxTexturePath.Text;
                }
            }
        }

        /// <summary>
        /// The text goes through checkedDataUserInput, so text that fails to parse, or equals -1,
        /// is dropped before any ring changes.
        /// </summary>
        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {
            float fTexture = checkedDataUserInput(textBox1.Text.Trim());
            // Radius applies only to the three-ring layout. Point emitters and single-ring effects
            // ignore this box.
            if (emitter3 != null && fTexture != -1)
            {
                // The first ring gets four fifths of the entered radius, the other two the full
                // value. For example, 30 gives 24, 30 and 30.
                emitter.OuterRadius = fTexture * 4 / 5;
                emitter2.OuterRadius = fTexture;
                emitter3.OuterRadius = fTexture;
            }
        }

        private void textBoxEmitPerSec_TextChanged_1(object sender, EventArgs e)
        {
            float fTexture = checkedDataUserInput(textBoxEmitPerSec.Text.Trim());
            // A parse failure or -1 leaves all rates unchanged. Zero and other negative values
            // pass and are written as they are.
            if (fTexture != -1)
            {
                if (emitter != null)
                {
                    emitter.EmitPerSec = fTexture;
                    if (emitter3 != null)
                    {
                        emitter2.EmitPerSec = fTexture;
                        // The third ring emits a fifth of the rate, e.g. 60 per second gives 12,
                        // while the first two rings emit 60 each.
                        emitter3.EmitPerSec = fTexture / 5;
                    }
                }
                if (emitterPoint != null)
                {
                    emitterPoint.EmitPerSec = fTexture;
                }
            }
        }


        /// <summary>
        /// Disposes the components container when one exists, then lets the base class release the
        /// control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器
        /// <summary>
        /// Creates the boxes with defaults 20, 20, 60, 2.0 and 30, which the load routine
        /// overwrites when it finds an emitter. It hooks the rate, life, radius, texture and
        /// colour-click handlers here, but leaves the two size handlers for the load routine to
        /// hook after both size boxes hold loaded values.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new DevExpress.XtraEditors.LabelControl();
            textBoxEmitPerSec = new DevExpress.XtraEditors.TextEdit();
            textBoxSetSizeFixY = new DevExpress.XtraEditors.TextEdit();
            label2 = new DevExpress.XtraEditors.LabelControl();
            textBoxLifeFix = new DevExpress.XtraEditors.TextEdit();
            label9 = new DevExpress.XtraEditors.LabelControl();
            textBoxSetSizeFixX = new DevExpress.XtraEditors.TextEdit();
            label15 = new DevExpress.XtraEditors.LabelControl();
            textBoxColorRndStart = new DevExpress.XtraEditors.TextEdit();
            label16 = new DevExpress.XtraEditors.LabelControl();
            textBoxColorRndEnd = new DevExpress.XtraEditors.TextEdit();
            label17 = new DevExpress.XtraEditors.LabelControl();
            textBoxTexturePath = new DevExpress.XtraEditors.TextEdit();
            label24 = new DevExpress.XtraEditors.LabelControl();
            buttonTexturePath = new DevExpress.XtraEditors.SimpleButton();
            textBox1 = new DevExpress.XtraEditors.TextEdit();
            label37 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)textBoxEmitPerSec.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxSetSizeFixY.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxLifeFix.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxSetSizeFixX.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxColorRndStart.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxColorRndEnd.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBoxTexturePath.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textBox1.Properties).BeginInit();
            base.SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(82, 35);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(48, 14);
            label1.TabIndex = 0;
            label1.Text = "粒子宽度";
            // 
            // textBoxEmitPerSec
            // 
            textBoxEmitPerSec.EditValue = "60";
            textBoxEmitPerSec.Location = new System.Drawing.Point(140, 82);
            textBoxEmitPerSec.Name = "textBoxEmitPerSec";
            textBoxEmitPerSec.Size = new System.Drawing.Size(95, 20);
            textBoxEmitPerSec.TabIndex = 3;
            textBoxEmitPerSec.TextChanged += new System.EventHandler(textBoxEmitPerSec_TextChanged_1);
            // 
            // textBoxSetSizeFixY
            // 
            textBoxSetSizeFixY.EditValue = "20";
            textBoxSetSizeFixY.Location = new System.Drawing.Point(140, 57);
            textBoxSetSizeFixY.Name = "textBoxSetSizeFixY";
            textBoxSetSizeFixY.Size = new System.Drawing.Size(94, 20);
            textBoxSetSizeFixY.TabIndex = 2;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(82, 60);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(48, 14);
            label2.TabIndex = 2;
            label2.Text = "粒子高度";
            // 
            // textBoxLifeFix
            // 
            textBoxLifeFix.EditValue = "2.0";
            textBoxLifeFix.Location = new System.Drawing.Point(140, 183);
            textBoxLifeFix.Name = "textBoxLifeFix";
            textBoxLifeFix.Size = new System.Drawing.Size(95, 20);
            textBoxLifeFix.TabIndex = 7;
            textBoxLifeFix.TextChanged += new System.EventHandler(textBoxLifeFix_TextChanged);
            // 
            // label9
            // 
            label9.Location = new System.Drawing.Point(70, 186);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(52, 14);
            label9.TabIndex = 16;
            label9.Text = "烟火高度 ";
            // 
            // textBoxSetSizeFixX
            // 
            textBoxSetSizeFixX.EditValue = "20";
            textBoxSetSizeFixX.Location = new System.Drawing.Point(140, 32);
            textBoxSetSizeFixX.Name = "textBoxSetSizeFixX";
            textBoxSetSizeFixX.Size = new System.Drawing.Size(94, 20);
            textBoxSetSizeFixX.TabIndex = 1;
            // 
            // label15
            // 
            label15.Location = new System.Drawing.Point(70, 85);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(60, 14);
            label15.TabIndex = 28;
            label15.Text = "每秒粒子数";
            // 
            // textBoxColorRndStart
            // 
            textBoxColorRndStart.Cursor = System.Windows.Forms.Cursors.Hand;
            textBoxColorRndStart.EditValue = "单击-颜色";
            textBoxColorRndStart.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxColorRndStart.Location = new System.Drawing.Point(140, 107);
            textBoxColorRndStart.Name = "textBoxColorRndStart";
            textBoxColorRndStart.Properties.Appearance.BackColor = System.Drawing.Color.Cyan;
            textBoxColorRndStart.Properties.Appearance.Options.UseBackColor = true;
            textBoxColorRndStart.Properties.ReadOnly = true;
            textBoxColorRndStart.Size = new System.Drawing.Size(95, 20);
            textBoxColorRndStart.TabIndex = 4;
            textBoxColorRndStart.Click += new System.EventHandler(textBoxColorRndStart_Click);
            // 
            // label16
            // 
            label16.Location = new System.Drawing.Point(58, 110);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(72, 14);
            label16.TabIndex = 30;
            label16.Text = "粒子起始颜色";
            // 
            // textBoxColorRndEnd
            // 
            textBoxColorRndEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            textBoxColorRndEnd.EditValue = "单击-颜色";
            textBoxColorRndEnd.Location = new System.Drawing.Point(140, 133);
            textBoxColorRndEnd.Name = "textBoxColorRndEnd";
            textBoxColorRndEnd.Properties.Appearance.BackColor = System.Drawing.Color.Cyan;
            textBoxColorRndEnd.Properties.Appearance.Options.UseBackColor = true;
            textBoxColorRndEnd.Properties.ReadOnly = true;
            textBoxColorRndEnd.Size = new System.Drawing.Size(95, 20);
            textBoxColorRndEnd.TabIndex = 5;
            textBoxColorRndEnd.Click += new System.EventHandler(textBoxColorRndEnd_Click);
            // 
            // label17
            // 
            label17.Location = new System.Drawing.Point(58, 136);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(72, 14);
            label17.TabIndex = 32;
            label17.Text = "粒子终止颜色";
            // 
            // textBoxTexturePath
            // 
            textBoxTexturePath.Location = new System.Drawing.Point(140, 7);
            textBoxTexturePath.Name = "textBoxTexturePath";
            textBoxTexturePath.Size = new System.Drawing.Size(95, 20);
            textBoxTexturePath.TabIndex = 48;
            textBoxTexturePath.TextChanged += new System.EventHandler(textBoxTexturePath_TextChanged);
            // 
            // label24
            // 
            label24.Location = new System.Drawing.Point(82, 10);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(48, 14);
            label24.TabIndex = 47;
            label24.Text = "图片路径";
            // 
            // buttonTexturePath
            // 
            buttonTexturePath.Location = new System.Drawing.Point(244, 7);
            buttonTexturePath.Name = "buttonTexturePath";
            buttonTexturePath.Size = new System.Drawing.Size(20, 20);
            buttonTexturePath.TabIndex = 0;
            buttonTexturePath.Text = "...";
            buttonTexturePath.Click += new System.EventHandler(button1_Click);
            // 
            // textBox1
            // 
            textBox1.EditValue = "30";
            textBox1.Location = new System.Drawing.Point(140, 158);
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(95, 20);
            textBox1.TabIndex = 6;
            textBox1.TextChanged += new System.EventHandler(textBox1_TextChanged_1);
            // 
            // label37
            // 
            label37.Location = new System.Drawing.Point(58, 161);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(72, 14);
            label37.TabIndex = 72;
            label37.Text = "烟火水平半径";
            // 
            // CtrlFireSmokePage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label24);
            Controls.Add(label37);
            Controls.Add(textBoxTexturePath);
            Controls.Add(label1);
            Controls.Add(label16);
            Controls.Add(textBox1);
            Controls.Add(textBoxColorRndStart);
            Controls.Add(textBoxEmitPerSec);
            Controls.Add(label15);
            Controls.Add(label17);
            Controls.Add(label2);
            Controls.Add(textBoxSetSizeFixX);
            Controls.Add(buttonTexturePath);
            Controls.Add(textBoxColorRndEnd);
            Controls.Add(textBoxSetSizeFixY);
            Controls.Add(textBoxLifeFix);
            Controls.Add(label9);
            Name = "CtrlFireSmokePage";
            Size = new System.Drawing.Size(334, 280);
            Load += new System.EventHandler(CtrlParticleParamPage_Load);
            ((System.ComponentModel.ISupportInitialize)textBoxEmitPerSec.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxSetSizeFixY.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxLifeFix.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxSetSizeFixX.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxColorRndStart.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxColorRndEnd.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBoxTexturePath.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textBox1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
