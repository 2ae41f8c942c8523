// Program D's bookmark windows of the bookmark manager, missing from DalnoLin.BasePlugin: written from their caller (FrmBookMarkerManager
// lists the features of the bookmark layer by name and flies to a feature's Geometry.CameraState). A bookmark is a
// marker feature at the camera's position that keeps the camera state.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Adds the current view as a bookmark under the name typed in (an empty name is refused).
    /// </summary>
    public class FrmBookMarkerAdd : XtraFormBase
    {
        protected readonly GSOGlobeControl globeControl;
        protected readonly TextEdit textEditName = new TextEdit();
        protected readonly SimpleButton simpleButtonOk = new SimpleButton();
        private readonly SimpleButton simpleButtonCancel = new SimpleButton();

        public FrmBookMarkerAdd(GSOGlobeControl globeControl)
        {
            this.globeControl = globeControl;
            BuildLayout();
            simpleButtonOk.Click += (s, e) =>
            {
                string name = (textEditName.Text ?? "").Trim();
                if (name.Length == 0)
                {
                    textEditName.Focus();
                    return;
                }
                Apply(name);
                DialogResult = DialogResult.OK;
                Close();
            };
            simpleButtonCancel.Click += (s, e) =>
            {
                DialogResult = DialogResult.Cancel;
                Close();
            };
        }

        /// <summary>
        /// The bookmark layer of the manager (ConfigPathBase.DatabaseBookMarkerLayerPath), added to the globe when missing.
        /// </summary>
        public static GSOLayer BookMarkerLayer(GSOGlobeControl globeControl)
        {
            string layerName = ConfigPathBase.DatabaseBookMarkerLayerPath;
            for (int i = 0; i < globeControl.Globe.Layers.Count; i++)
            {
                if (globeControl.Globe.Layers[i].Name.Equals(layerName)) return globeControl.Globe.Layers[i];
            }
            return globeControl.Globe.Layers.Add(layerName);
        }

        /// <summary>
        /// Puts the current camera state into <paramref name="feature"/>: a marker at the looked-at point keeping the state.
        /// </summary>
        public static void TakeView(GSOGlobeControl globeControl, GSOFeature feature)
        {
            GSOCameraState camera = globeControl.Globe.CameraState;
            var marker = feature.Geometry as GSOGeoMarker ?? new GSOGeoMarker();
            marker.Position = new GSOPoint3d(camera.Longitude, camera.Latitude, camera.Altitude);
            marker.CameraState = camera;
            feature.Geometry = marker;
        }

        protected virtual void Apply(string name)
        {
            var feature = new GSOFeature { Name = name };
            TakeView(globeControl, feature);
            BookMarkerLayer(globeControl).AddFeature(feature);
        }

        private void BuildLayout()
        {
            SuspendLayout();
            Controls.Add(new LabelControl { Text = "名称", Location = new Point(16, 20) });
            textEditName.Location = new Point(60, 16);
            textEditName.Size = new Size(220, 22);
            simpleButtonOk.Text = "确定";
            simpleButtonOk.Location = new Point(110, 54);
            simpleButtonOk.Size = new Size(80, 26);
            simpleButtonCancel.Text = "取消";
            simpleButtonCancel.Location = new Point(200, 54);
            simpleButtonCancel.Size = new Size(80, 26);
            Controls.Add(textEditName);
            Controls.Add(simpleButtonOk);
            Controls.Add(simpleButtonCancel);
            AcceptButton = simpleButtonOk;
            CancelButton = simpleButtonCancel;
            ClientSize = new Size(300, 94);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// Renames a bookmark and, with 更新视角 checked, replaces its view by the current one.
    /// </summary>
    public class FrmBookMarkerEdit : FrmBookMarkerAdd
    {
        private readonly GSOFeature bookMark;
        private readonly CheckEdit checkEditView = new CheckEdit { Text = "更新视角", Location = new Point(16, 56), Size = new Size(90, 20) };

        public FrmBookMarkerEdit(GSOGlobeControl globeControl, GSOFeature bookMark) : base(globeControl)
        {
            this.bookMark = bookMark;
            textEditName.Text = bookMark?.Name;
            Controls.Add(checkEditView);
        }

        protected override void Apply(string name)
        {
            if (bookMark == null) return;
            bookMark.Name = name;
            if (checkEditView.Checked) TakeView(globeControl, bookMark);
        }
    }
}
