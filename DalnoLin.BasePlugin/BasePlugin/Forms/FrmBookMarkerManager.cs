/*
 * Manages saved camera views, kept as features in one globe layer that the constructor finds by
 * its configured name or creates. When the form loads, and again after each add or edit form
 * closes, the list is rebuilt from that layer. Add and edit open separate forms whose closing
 * saves the layer and refreshes the list. Delete removes the feature and its row, then saves the
 * layer. Locate copies the feature's stored camera state onto the globe.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Classes;
using DalnoLin.Controls.FormBase;
using GeoScene.Globe;
using GeoScene.Data;

namespace DalnoLin.BasePlugin.Forms
{
    /// <summary>
    /// Lists the features of the bookmark layer by name; each list item's Tag holds its GSOFeature,
    /// which edit, delete and locate act on.
    /// </summary>
    public class FrmBookMarkerManager : XtraFormBase
    {
        /// <summary>
        /// Supplied by the caller; the layer lookup, the child forms, camera changes and redraws
        /// all go through it.
        /// </summary>
        private GSOGlobeControl globeControl1;
        private IContainer components = null;
        /// <summary>
        /// Set in the constructor before the Load event can run, so loading, saving and deleting
        /// all use the same layer.
        /// </summary>
        private GSOLayer layer = null;
        private SimpleButton buttonAddBookMarker;
        private SimpleButton buttonEditBookMarker;
        private SimpleButton buttonDeleteBookMarker;
        private SimpleButton buttonLocateBookMarker;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private PanelControl panelControl1;

        /// <summary>
        /// 书签管理窗口
        /// </summary>
        /// <param name="_globeControl1"></param>
        public FrmBookMarkerManager(GSOGlobeControl _globeControl1)
        {
            InitializeComponent();

            this.globeControl1 = _globeControl1;
            string layerName = ConfigPathBase.DatabaseBookMarkerLayerPath;
            // Reuses the layer whose name matches the configured path, adding one under that name
            // only when none matches.
            for (int i = 0; i < globeControl1.Globe.Layers.Count; i++)
            {
                var _layer = globeControl1.Globe.Layers[i];
                if (_layer.Name.Equals(layerName))
                {
                    // If the matching layer is not a GSOLayer, the cast gives null and the loop
                    // still stops, so a second layer with the same name is then added below.
                    layer = _layer as GSOLayer;
                    break;
                }
            }
            if (layer == null)
            {
                layer = globeControl1.Globe.Layers.Add(layerName);
            }

            //新增
            this.buttonAddBookMarker.Click += (sender, e) =>
            {
                // The handlers ignore sender and args, so null is passed.
                this.bookMarkerAdd_Click(null, null);
            };
            // 修改
            this.buttonEditBookMarker.Click += (sender, e) =>
            {
                this.bookMarkerEdit_Click(null, null);
            };
            //删除
            this.buttonDeleteBookMarker.Click += (sender, e) =>
            {
                this.bookMarkerDelete_Click(null, null);
            };
            // 定位
            this.buttonLocateBookMarker.Click += (sender, e) =>
            {
                // The focused item, not the selected ones, decides which bookmark is used; edit
                // and delete check it the same way.
                var focusedItem = listView1.FocusedItem;
                if (focusedItem == null || focusedItem.Tag == null)
                {
                    XtraMessageBox.Show("请先选中要定位的书签节点！", "提示");
                    return;
                }
                // A Tag that is not a GSOFeature passes the check above but makes this null, so
                // the camera is left unchanged.
                var bookMark = listView1.FocusedItem?.Tag as GSOFeature;
                if (bookMark != null)
                    this.globeControl1.Globe.CameraState = bookMark.Geometry.CameraState;
            };
        }

        public void FrmBookMarkerManager_Load(object sender, EventArgs e)
        {
            // Clearing first also drops the design-time sample item, and keeps Items[i] aligned
            // with features[i] below.
            listView1.Items.Clear();
            if (layer != null)
            {
                GSOFeatures features = layer.GetAllFeatures();
                for (int i = 0; i < features.Length; i++)
                {
                    var feature = features[i];
                    listView1.Items.Add(feature.Name);
                    listView1.Items[i].Tag = feature;
                }
            }
        }

        private void bookMarkerAdd_Click(object sender, EventArgs e)
        {
            // The add form gets only the globe control, not the layer, and its result appears in
            // the list only when the shared closing handler reloads it.
            FrmBookMarkerAdd frm= new FrmBookMarkerAdd(this.globeControl1);
            frm.FormClosing += Frm_FormClosing;
            frm.FrmShow(this, EnumLocation.TopRight);
        }

        private void bookMarkerEdit_Click(object sender, EventArgs e)
        {
            // The list allows a single selection, so at most one bookmark is edited at a time.
            var focusedItem = listView1.FocusedItem;
            if (focusedItem == null || focusedItem.Tag == null)
            {
                XtraMessageBox.Show("请先选中要编辑的书签节点！", "提示");
                return;
            }
            var bookMark = focusedItem.Tag as GSOFeature;
            // If Tag is not a GSOFeature, null is passed on to the edit form unchecked.
            FrmBookMarkerEdit frmEdit = new FrmBookMarkerEdit(this.globeControl1, bookMark);
            frmEdit.FormClosing += Frm_FormClosing;
            // Show is modeless, so this manager stays usable while the edit form is open.
            frmEdit.Show(this);
        }

        /// <summary>
        /// Shared by the add and edit forms: on any close, even one with no changes, the layer is
        /// saved and the list rebuilt so new or renamed bookmarks show.
        /// </summary>
        private void Frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            layer?.Save();
            //刷新列表
            this.FrmBookMarkerManager_Load(null,null);
        }

        private void bookMarkerDelete_Click(object sender, EventArgs e)
        {
            var focusedItem = listView1.FocusedItem;
            if (focusedItem == null || focusedItem.Tag == null)
            {
                XtraMessageBox.Show("请先选中要删除的书签节点！", "提示");
                return;
            }
            var bookMark = focusedItem.Tag as GSOFeature;
            // Only OK continues; Cancel leaves the feature, the layer and the list as they were.
            if (XtraMessageBox.Show("确定要删除选中的书签吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (bookMark!=null)
                {
                    // The feature is deleted and the layer saved before the row is removed, then
                    // the globe is redrawn.
                    bookMark.Delete();
                    layer?.Save();
                    // Only this row is removed, not the whole list reloaded, so the other rows
                    // keep their feature tags.
                    focusedItem.Remove();
                    globeControl1.Refresh();
                }
            }
        }
        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Docks the list to fill the space above a bottom panel of four buttons, and connects the
        /// Load handler, which fills the list once the constructor has found the layer.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("1231231231231231232131");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBookMarkerManager));
            buttonAddBookMarker = new SimpleButton();
            buttonEditBookMarker = new SimpleButton();
            buttonDeleteBookMarker = new SimpleButton();
            buttonLocateBookMarker = new SimpleButton();
            listView1 = new ListView();
            columnHeader1 = new ColumnHeader();
            panelControl1 = new PanelControl();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonAddBookMarker
            // 
            buttonAddBookMarker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonAddBookMarker.Location = new System.Drawing.Point(3, 5);
            buttonAddBookMarker.Name = "buttonAddBookMarker";
            buttonAddBookMarker.Size = new System.Drawing.Size(54, 27);
            buttonAddBookMarker.TabIndex = 2;
            buttonAddBookMarker.Text = "新增";
            // 
            // buttonEditBookMarker
            // 
            buttonEditBookMarker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonEditBookMarker.Location = new System.Drawing.Point(64, 5);
            buttonEditBookMarker.Name = "buttonEditBookMarker";
            buttonEditBookMarker.Size = new System.Drawing.Size(54, 27);
            buttonEditBookMarker.TabIndex = 2;
            buttonEditBookMarker.Text = "修改";
            // 
            // buttonDeleteBookMarker
            // 
            buttonDeleteBookMarker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonDeleteBookMarker.Location = new System.Drawing.Point(124, 5);
            buttonDeleteBookMarker.Name = "buttonDeleteBookMarker";
            buttonDeleteBookMarker.Size = new System.Drawing.Size(54, 27);
            buttonDeleteBookMarker.TabIndex = 2;
            buttonDeleteBookMarker.Text = "删除";
            // 
            // buttonLocateBookMarker
            // 
            buttonLocateBookMarker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            buttonLocateBookMarker.Location = new System.Drawing.Point(213, 5);
            buttonLocateBookMarker.Name = "buttonLocateBookMarker";
            buttonLocateBookMarker.Size = new System.Drawing.Size(54, 27);
            buttonLocateBookMarker.TabIndex = 4;
            buttonLocateBookMarker.Text = "定位";
            // 
            // listView1
            // 
            listView1.Activation = ItemActivation.OneClick;
            listView1.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
            listView1.Dock = DockStyle.Fill;
            listView1.FullRowSelect = true;
            listView1.HeaderStyle = ColumnHeaderStyle.None;
            listView1.HideSelection = false;
            listView1.HoverSelection = true;
            listView1.Items.AddRange(new ListViewItem[] { listViewItem1 });
            listView1.Location = new System.Drawing.Point(0, 0);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.Size = new System.Drawing.Size(274, 323);
            listView1.TabIndex = 3;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Width = 267;
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(buttonLocateBookMarker);
            panelControl1.Controls.Add(buttonAddBookMarker);
            panelControl1.Controls.Add(buttonEditBookMarker);
            panelControl1.Controls.Add(buttonDeleteBookMarker);
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 323);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(274, 38);
            panelControl1.TabIndex = 5;
            // 
            // FrmBookMarkerManager
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(274, 361);
            Controls.Add(listView1);
            Controls.Add(panelControl1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("FrmBookMarkerManager.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            Name = "FrmBookMarkerManager";
            PointLocation = new System.Drawing.Point(15, 15);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "书签管理";
            Load += FrmBookMarkerManager_Load;
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
