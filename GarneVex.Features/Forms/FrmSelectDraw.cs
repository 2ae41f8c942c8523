/*
 * A small tool window that lets the user supply a trajectory geometry by picking a polyline,
 * picking a polygon, drawing a polyline or drawing a polygon on the globe control. Each button
 * switches the scene's mouse into a select or draw action, with a prompt and a handler. The
 * handler passes the resulting geometry to the callback given to the constructor and closes the
 * window. Whenever the window closes, by a handler or by the user, SetDefaultCur is called on the
 * scene.
 */
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.MouseAction;
using System;

namespace GarneVex.Features.Forms
{
    /// <summary>
    /// 批量沿线运动确认窗口
    /// 让用户选择提供轨迹线的方式：选择线、选择面、绘制线、绘制面
    /// </summary>
    public class FrmSelectDraw : XtraFormBase
    {
        #region 构造

        public FrmSelectDraw(Action<DalnoLin.Data.Geometry> lineGeted)
        {
            // The callback may be null; the handlers then just close the window.
            _lineGeted = lineGeted;
            this.InitializeComponent();
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSelectDraw_FormClosed);
        }

        private void FrmSelectDraw_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            txScene.SetDefaultCur();
        }

        #endregion

        #region 字段

        /// <summary>
        /// 接收轨迹线几何后的回调
        /// </summary>
        private Action<DalnoLin.Data.Geometry> _lineGeted;

        /// <summary>
        /// This is read from the main form on every access, not cached, so it always refers to the
        /// current globe control.
        /// </summary>
        private TxSceneControl txScene => VelviVio.Instance.MainForm.GlobeControl;

        #endregion

        #region 事件

        /// <summary>
        /// 以地图拾取的方式选择线要素作为轨迹线
        /// </summary>
        private void btnSelectLine_Click(object sender, EventArgs e)
        {
            // The lambda runs when the select action reports a click, and the prompt text is shown
            // to the user while it waits.
            txScene.SetAction(EnumMouseAction.SelectObject,
                args => SelectMotionLine(args),
                "选择线，单击结束", null);
        }

        /// <summary>
        /// 以绘制的方式作为轨迹线
        /// </summary>
        private void btnDrawLine_Click(object sender, EventArgs e)
        {
            txScene.SetAction(EnumMouseAction.DrawPolyline,
                args => DrawMotionLine(args),
                "点击地图绘制，双击结束", null);
        }

        /// <summary>
        /// 以地图拾取的方式选择面的边界作为轨迹线
        /// </summary>
        private void btnSelectSurface_Click(object sender, EventArgs e)
        {
            txScene.SetAction(EnumMouseAction.SelectObject,
                args => SelectMotionPolygon(args),
                "选择面，单击结束", null);
        }

        /// <summary>
        /// 以绘制的方式作为轨迹面
        /// </summary>
        private void btnDrawSurface_Click(object sender, EventArgs e)
        {
            txScene.SetAction(EnumMouseAction.DrawPolygon,
                args => DrawMotionPolygon(args),
                "点击地图绘制，双击结束", null);
        }

        #endregion
        /// <summary>
        /// 获取地图上选择的要素
        /// </summary>
        private void SelectMotionPolygon(MouseActionEventArgs args)
        {
            // An empty click or a non-polygon feature only logs a warning and returns, so the
            // window stays open and the user can pick again.
            if (args.Feature == null || args.Feature.Geometry.Type != DalnoLin.Data.GeometryType.Polygon)
            {
                Main.Output("请选择面要素随机生成运动轨迹，ESC取消选择", GarneVex.Core.InfoType.Warning);
                return;
            }

            // BeginInvoke runs the callback asynchronously on a thread-pool thread, so Close below
            // does not wait for the consumer to finish.
            _lineGeted?.BeginInvoke(args.Feature.Geometry, null, null);
            Close();
        }
        /// <summary>
        /// 地图上绘制面
        /// </summary>
        private void DrawMotionPolygon(MouseActionEventArgs args)
        {
            // Unlike the select handlers, this does no null or type check and forwards whatever
            // feature the draw action reports.
            _lineGeted?.BeginInvoke(args.Feature.Geometry, null, null);
            this.Close();
        }

        /// <summary>
        /// 以地图拾取的方式选择
        /// </summary>
        private void SelectMotionLine(MouseActionEventArgs args)
        {
            // This check matches the polygon case but requires a polyline, so picking a polygon
            // here is rejected.
            if (args.Feature == null || args.Feature.Geometry.Type != DalnoLin.Data.GeometryType.Polyline)
            {
                Main.Output("请选择线要素生成运动轨迹，ESC取消选择", GarneVex.Core.InfoType.Warning);
                return;
            }
            _lineGeted?.BeginInvoke(args.Feature.Geometry, null, null);
            Close();
        }

        /// <summary>
        /// 以绘制的方式作为轨迹线
        /// </summary>
        private void DrawMotionLine(MouseActionEventArgs args)
        {
            _lineGeted?.BeginInvoke(args.Feature.Geometry, null, null);
            Close();
        }

        #region 窗体资源释放
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The buttons and label sit in the form's Controls collection, so base.Dispose
            // releases them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// StartPosition is Manual, so the caller must set Location before showing the window.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectLine = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelectSurface = new DevExpress.XtraEditors.SimpleButton();
            this.btnDrawLine = new DevExpress.XtraEditors.SimpleButton();
            this.btnDrawSurface = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(256, 32);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "请选择或绘制线/面以进行批量沿线运动。";
            // 
            // btnSelectLine
            // 
            this.btnSelectLine.Location = new System.Drawing.Point(12, 52);
            this.btnSelectLine.Name = "btnSelectLine";
            this.btnSelectLine.Size = new System.Drawing.Size(120, 26);
            this.btnSelectLine.TabIndex = 1;
            this.btnSelectLine.Text = "选择线";
            this.btnSelectLine.Click += new System.EventHandler(this.btnSelectLine_Click);
            // 
            // btnSelectSurface
            // 
            this.btnSelectSurface.Location = new System.Drawing.Point(148, 52);
            this.btnSelectSurface.Name = "btnSelectSurface";
            this.btnSelectSurface.Size = new System.Drawing.Size(120, 26);
            this.btnSelectSurface.TabIndex = 2;
            this.btnSelectSurface.Text = "选择面";
            this.btnSelectSurface.Click += new System.EventHandler(this.btnSelectSurface_Click);
            // 
            // btnDrawLine
            // 
            this.btnDrawLine.Location = new System.Drawing.Point(12, 84);
            this.btnDrawLine.Name = "btnDrawLine";
            this.btnDrawLine.Size = new System.Drawing.Size(120, 26);
            this.btnDrawLine.TabIndex = 3;
            this.btnDrawLine.Text = "绘制线";
            this.btnDrawLine.Click += new System.EventHandler(this.btnDrawLine_Click);
            // 
            // btnDrawSurface
            // 
            this.btnDrawSurface.Location = new System.Drawing.Point(148, 84);
            this.btnDrawSurface.Name = "btnDrawSurface";
            this.btnDrawSurface.Size = new System.Drawing.Size(120, 26);
            this.btnDrawSurface.TabIndex = 4;
            this.btnDrawSurface.Text = "绘制面";
            this.btnDrawSurface.Click += new System.EventHandler(this.btnDrawSurface_Click);
            // 
            // FrmSelectDraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 122);
            this.Controls.Add(this.btnDrawSurface);
            this.Controls.Add(this.btnDrawLine);
            this.Controls.Add(this.btnSelectSurface);
            this.Controls.Add(this.btnSelectLine);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectDraw";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "批量沿线运动";
            this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnSelectLine;
        private DevExpress.XtraEditors.SimpleButton btnSelectSurface;
        private DevExpress.XtraEditors.SimpleButton btnDrawLine;
        private DevExpress.XtraEditors.SimpleButton btnDrawSurface;
    }
}
