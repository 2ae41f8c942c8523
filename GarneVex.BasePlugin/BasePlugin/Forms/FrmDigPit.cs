/*
 * A small dialog that names a dig pit and, while it is open, lets the user reshape the pit's
 * polygon in the scene control. On load it puts the scene into edit-object mode, highlights the
 * pit feature and starts the polygon editor. Each geometry change is passed to the UI thread and
 * copied into the pit's hierarchy. Confirming with a non-empty name stores the caption, calls
 * TxDigManager.SaveDigLayer and closes with OK. Closing by any route unsubscribes, stops editing
 * and resets the mouse action. Key presses of invalid file-name characters are dropped, and the
 * name is capped at 30 characters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using GarneVex.BasePlugin.Classes.Dig;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using DalnoLin.Controls;
using DalnoLin.Data;
using Path = System.IO.Path;



namespace GarneVex.BasePlugin.Forms
{
    public class FrmDigPit : XtraFormBase
    {
        private bool oldState;
        /// <summary>
        /// The pit being edited: its caption and hierarchy are written here, and its PitFeature is
        /// handed to the polygon editor.
        /// </summary>
        private TxDigPit dig;
        private TxSceneControl _globeCtl;
        private Feature _newFeature;

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private TextEdit textEdit;
        private SimpleButton btnSure;
        private SimpleButton btnCancel;
        private LabelControl labelControl;
        private IContainer components = null;

        /// <summary>
        /// Both arguments are stored before InitializeComponent, and the Load handler dereferences
        /// both, so neither may be null.
        /// </summary>
        public FrmDigPit(TxDigPit digPit, TxSceneControl globeCtl)
        {
            _globeCtl = globeCtl;
            dig = digPit;
            InitializeComponent();
        }


        private void FrmDigPit_Load(object sender, EventArgs e)
        {
            // Sets the "enter a name" hint to red, overriding the colour set in
            // InitializeComponent.
            labelControl.ForeColor = ColorTranslator.FromHtml("#F5222D");
            textEdit.Text = dig.NodeCaption;
            oldState = dig.DigSet.Checked;

            SetFeatureEdit();
        }

        private void SetFeatureEdit()
        {
            _globeCtl.SetAction(EnumMouseAction.SelectEditObject, null, "", null);
            dig.PitFeature.Highlight = true;
            _globeCtl.PolygonEditor.StartEditing(dig.PitFeature);
            // Removing the handler before adding it keeps exactly one subscription, even if this
            // runs again, so each geometry change calls UpdatePit once.
            _globeCtl.PolygonEditor.GeometryChangedEvent -= PolygonEditor_GeometryChangedEvent;
            _globeCtl.PolygonEditor.GeometryChangedEvent += PolygonEditor_GeometryChangedEvent;
        }

        private void PolygonEditor_GeometryChangedEvent(GeometryChangedEventArgs e)
        {
            // BeginInvoke queues UpdatePit on the form's UI thread and returns at once, so the
            // editor's callback is not blocked by the update.
            this.BeginInvoke(new Action(() => {
                UpdatePit(e.Geometry);
            }));
        }

        private void UpdatePit(Geometry geometry)
        {
            // Only polygon geometry is copied. Any other type is ignored and the pit keeps its
            // previous hierarchy.
            if (geometry.Type == GeometryType.Polygon)
            {
                var polygonGeometry = geometry as PolygonGeometry;
                dig.Hierarchy = polygonGeometry.Hierarchy;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // An empty name keeps the dialog open and shows the hint. A name made only of spaces
            // passes this check.
            if (!string.IsNullOrEmpty(this.textEdit.Text))
            {
                dig.NodeCaption = this.textEdit.Text;
                TxDigManager.SaveDigLayer();
                // DialogResult is set before Close so that a ShowDialog caller sees OK. The cancel
                // path leaves the default result.
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                this.textEdit.Focus();
                this.labelControl.Visible = true;
            }
        }


        #region 关闭弹窗时，关闭正在操作的状态
        /// <summary>
        /// 弹窗关闭事件
        /// </summary>
        private void FrmDigPit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing handler runs for OK, Cancel and the window's close box. Unsubscribing
            // first stops later geometry events from writing to the pit.
            _globeCtl.PolygonEditor.GeometryChangedEvent -= PolygonEditor_GeometryChangedEvent;
            _globeCtl.PolygonEditor.StopEditing(false);
            _globeCtl.SetAction(EnumMouseAction.NoneMouse, null, "", null);
        }

        private void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The hint's visibility tracks the text: it hides as soon as something is typed and
            // shows again when the field is cleared.
            if (!string.IsNullOrEmpty(this.textEdit.Text))
            {
                this.labelControl.Visible = false;
            }
            else
            {
                this.labelControl.Visible = true;
            }
        }

        private void textEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            {
                // On Windows, control characters 1 to 31 are invalid in file names, so without
                // this branch backspace and the Ctrl+A/C/V/X shortcuts would be swallowed.
                if ('\b' == e.KeyChar || 1 == e.KeyChar || 3 == e.KeyChar || 22 == e.KeyChar || 24 == e.KeyChar)
                {
                    // '\b' back space.
                    // (int)e.KeyChar == 1) Select all with CTRL+A
                    // (int)e.KeyChar == 3) Copy with CTRL+C
                    // (int)e.KeyChar == 22) Paste with CTRL+V
                    // (int)e.KeyChar == 24) Cut with CTRL+X
                }
                else
                {
                    char keyChar = e.KeyChar;
                    var isvalid = IsValidFileNameChar(keyChar);
                    if (!isvalid)
                    {
                        // Marking the key as handled discards it; for example, typing ':' or '?'
                        // leaves the text unchanged.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the validity of the file name character.
        /// </summary>
        /// <param name="inputChar">The input char.</param>
        /// <returns>
        ///   <c>true</c> if [is valid file name char] [the specified input char]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsValidFileNameChar(char inputChar)
        {
            // A fresh array is fetched and searched linearly on each key press. IndexOf returns -1
            // when the character is absent, which makes the result true.
            char[] invalidChar = Path.GetInvalidFileNameChars();
            var invalid = Array.IndexOf(invalidChar, inputChar);
            return invalid < 0;
        }
        #endregion

        /*
         * 
         *  Dispose、InitializeComponent
        */
        #region 自定义Dispose
        /// <summary>
        /// 方法名称：Dispose
        /// 功能描述：释放所有正在使用的资源。
        ///           如果释放托管资源，则为 true；否则为 false
        /// 参数：    disposing
        /// 输出：    void
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, not when the form is
            // finalized.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows窗体设计器生成的自定义InitializeComponent
        /// <summary>
        /// 方法名称：InitializeComponent
        /// 功能描述：设计器支持所需的方法 - 不要
        ///           使用代码编辑器修改此方法的内容。
        /// 参数：    void
        /// 输出：    void
        /// </summary>
        private void InitializeComponent()
        {
            labelControl1 = new LabelControl();
            textEdit = new TextEdit();
            btnSure = new SimpleButton();
            btnCancel = new SimpleButton();
            labelControl = new LabelControl();
            ((ISupportInitialize)textEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(25, 21);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(36, 14);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "名称：";
            // 
            // textEdit
            // 
            textEdit.Location = new Point(67, 18);
            textEdit.Name = "textEdit";
            textEdit.Properties.AppearanceReadOnly.ForeColor = Color.FromArgb(192, 0, 0);
            textEdit.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            textEdit.Properties.MaxLength = 30;
            textEdit.Size = new Size(257, 20);
            textEdit.TabIndex = 1;
            textEdit.EditValueChanged += textEdit_EditValueChanged;
            textEdit.KeyPress += textEdit_KeyPress;
            // 
            // btnSure
            // 
            btnSure.Location = new Point(168, 54);
            btnSure.Name = "btnSure";
            btnSure.Size = new Size(75, 23);
            btnSure.TabIndex = 2;
            btnSure.Text = "确定";
            btnSure.Click += btnSure_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(249, 54);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "取消";
            btnCancel.Click += btnCancel_Click;
            // 
            // labelControl
            // 
            labelControl.Appearance.Font = new Font("Tahoma", 8F);
            labelControl.Appearance.ForeColor = Color.RosyBrown;
            labelControl.Appearance.Options.UseFont = true;
            labelControl.Appearance.Options.UseForeColor = true;
            labelControl.Location = new Point(69, 44);
            labelControl.Name = "labelControl";
            labelControl.Size = new Size(60, 13);
            labelControl.TabIndex = 4;
            labelControl.Text = "请输入名称";
            labelControl.Visible = false;
            // 
            // FrmDigPit
            // 
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(359, 87);
            Controls.Add(labelControl);
            Controls.Add(btnCancel);
            Controls.Add(btnSure);
            Controls.Add(textEdit);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            IconOptions.ShowIcon = false;
            Name = "FrmDigPit";
            PointLocation = new Point(15, 15);
            Text = "开挖面";
            FormClosing += FrmDigPit_FormClosing;
            Load += FrmDigPit_Load;
            ((ISupportInitialize)textEdit.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

    }

}
