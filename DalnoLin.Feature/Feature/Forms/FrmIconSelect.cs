/*
 * Shows a dialog for choosing a marker icon from the icon library folder. Each subfolder that
 * holds matching images becomes a tab with a ListView of 32×32 thumbnails: only GIFs when
 * isDynamic is true, and only non-GIF files otherwise. Picking an item writes its relative path
 * into txtIconPath. The TextChanged handler then updates the preview and, when a style was passed
 * in, sets style.IconPath and refreshes the globe at once. OK puts the result in PictureUrl, and
 * the add and delete buttons copy files into, or remove files from, the selected tab's folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GeoScene.Data;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.Forms
{
    public partial class FrmIconSelect : XtraFormBase
    {
        /// <summary>
        /// Result for the caller to read after DialogResult.OK; an empty string means no icon was
        /// chosen.
        /// </summary>
        public string PictureUrl = "";
        private string oldUrl = string.Empty;
        private bool isDynamic = false;
        /// <summary>
        /// Stays null with the one-argument constructor, and then icon changes are not pushed to a
        /// live style.
        /// </summary>
        private GSOMarkerStyle3D style = null;
        public FrmIconSelect(string oldUrl, GSOMarkerStyle3D style, bool isDynamic)
        {
            InitializeComponent();
            this.oldUrl = oldUrl;
            this.style = style;
            this.isDynamic = isDynamic;
        }

        /// <summary>
        /// Leaves style null and isDynamic false, so the lists show only non-GIF images.
        /// </summary>
        public FrmIconSelect(string oldUrl)
        {
            InitializeComponent();
            this.oldUrl = oldUrl;
        }

        private void FrmIconSelect_Load(object sender, EventArgs e)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(ConfigPathCommon.IconLibaryDirPath);
                // If the library folder is missing, the designer's tab control stays hidden and
                // oldUrl is not shown in the text box.
                if (!dirInfo.Exists) return;
                // Removes the placeholder tab page set up in the designer.
                this.tabControl1.TabPages.Clear();
                DirectoryInfo[] dirs = dirInfo.GetDirectories();
                foreach (var dir in dirs)
                {
                    ImageList il = new ImageList();
                    il.ImageSize = new Size(32, 32);
                    ListView listView1 = new ListView();
                    listView1.MultiSelect = false;
                    listView1.Dock = DockStyle.Fill;
                    listView1.View = View.LargeIcon;
                    listView1.LargeImageList = il;
                    listView1.ItemSelectionChanged += listView1_ItemSelectionChanged;
                    FileInfo[] files = dir.GetFiles();
                    RefView(files, ref listView1);
                    // A folder with no images of the wanted kind gets no tab.
                    if (listView1.Items.Count > 0)
                    {
                        TabPage page = new TabPage(dir.Name);
                        page.Location = new Point(4, 23);
                        page.Name = dir.Name;
                        page.Size = new Size(513, 296);
                        page.UseVisualStyleBackColor = true;
                        page.Controls.Add(listView1);
                        if (page.Text == "常用")
                        {
                            this.tabControl1.TabPages.Insert(0,page);
                        }
                        else
                        {
                            this.tabControl1.TabPages.Add(page);     
                        }
                    }
                }

                if (this.tabControl1.TabPages.Count > 0) this.tabControl1.SelectedIndex = 0;
                tabControl1.Visible = true;
                // Setting Text raises TxtIconPathOnTextChanged, so the preview and any live style
                // are updated before the image is also loaded below.
                txtIconPath.Text = oldUrl.Replace("\\","/");
                //图片显示
                if (!string.IsNullOrEmpty(txtIconPath.Text))
                {
                    // Text starting with "." is relative and is made absolute through
                    // PathWrap.GetFullPathName. A missing file throws here, and the exception is
                    // logged after the tabs are already filled.
                    pictureBox1.Image = Image.FromFile(txtIconPath.Text.StartsWith(".")?PathWrap.GetFullPathName(txtIconPath.Text):txtIconPath.Text);
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
        
        private void TxtIconPathOnTextChanged(object sender, EventArgs eventArgs)
        {
            // For example, "./icons/a.png" becomes a full path, while a path not starting with "."
            // is used unchanged. ImageLocation therefore always holds the resolved form.
            pictureBox1.ImageLocation = txtIconPath.Text.StartsWith(".")?PathWrap.GetFullPathName(txtIconPath.Text):txtIconPath.Text;
            //即时生效
            if (style != null)
            {
                // The style receives the resolved path, not the relative text shown in the box.
                style.IconPath = pictureBox1.ImageLocation;
                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
        }

        private void RefView(FileInfo[] files, ref ListView view)
        {
            try
            {
                // Both lists are cleared together so that each item's ImageIndex matches its
                // position in the image list.
                view.Items.Clear();
                view.LargeImageList.Images.Clear();
                //刷新图标
                for (int i = 0; i < files.Length; i++)
                {
                    //标注动画
                    if (isDynamic)
                    {
                        // The extension test is case-insensitive because of ToLower, so ".GIF"
                        // counts as a GIF.
                        if (!Path.GetExtension(files[i].Name).ToLower().EndsWith(".gif"))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (Path.GetExtension(files[i].Name).ToLower().EndsWith(".gif"))
                        {
                            continue;
                        }
                    }
                    string name = Path.GetFileName(files[i].Name);
                    string filepath = files[i].FullName;
                    // The bytes are read into memory first, so the Bitmap is not built on an open
                    // stream of the library file.
                    Image v = new Bitmap(new MemoryStream(File.ReadAllBytes(filepath)));
                    view.LargeImageList.Images.Add(v);
                    ListViewItem item = view.Items.Add(name);
                    item.Tag = filepath;
                    // Points the item at the image just added, which is the last one in the list.
                    item.ImageIndex = view.LargeImageList.Images.Count - 1;
                }
            }
            catch (Exception ex)
            {
                // A file that cannot be read as an image ends the loop; items added before it stay
                // in the list.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Tag holds the full path. Turning it into a relative path and writing it to Text
            // raises TxtIconPathOnTextChanged, which updates the preview.
            txtIconPath.Text = PathWrap.GetRelativePath(e.Item.Tag.ToString());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string relativePath = txtIconPath.Text;
            // Relative text gives the absolute path from ImageLocation, so PictureUrl ends up
            // absolute; any other text, including empty, is used as typed.
            if (relativePath.StartsWith("."))
            {
                PictureUrl = string.IsNullOrEmpty(pictureBox1.ImageLocation) ? "" : pictureBox1.ImageLocation;
            }
            else
            {
                PictureUrl = relativePath;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is not set to OK, so a caller checking for OK ignores PictureUrl.
            this.Close();
        }

        private void btnNoMarker_Click(object sender, EventArgs e)
        {
            // Clearing Text raises TextChanged, which also sets a live style's IconPath to empty.
            // The dialog stays open.
            pictureBox1.ImageLocation = "";
            PictureUrl = "";
            txtIconPath.Text = "";
        }

        private void AddAutoMarker_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            // The filter matches isDynamic so that the copied file is the kind the tab lists.
            if (isDynamic) dlg.Filter = "*.gif|*.gif";
            else dlg.Filter = "支持格式(*.jpg;*.jpge;*.png)|*.jpg;*.jpge;*.png";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    //自定义文件夹中刷新
                    string tab = this.tabControl1.SelectedTab.Text;
                    // The tab text is the folder name, so the file is copied into the folder of
                    // the selected tab.
                    string imageFileName = Path.Combine(ConfigPathCommon.IconLibaryDirPath, tab, Path.GetFileName(dlg.FileName));
                    // A file with the same name is neither overwritten nor added again.
                    if (File.Exists(imageFileName))
                    {
                        XtraMessageBox.Show("图片已在自定义图标中");
                        return;
                    }
                    File.Copy(dlg.FileName,imageFileName);
                    //刷新
                    ListView listView = this.tabControl1.SelectedTab.Controls[0] as ListView;
                    if (listView == null) return;

                    byte[] bytes = File.ReadAllBytes(imageFileName);
                    Bitmap b = null;
                    using (MemoryStream ms = new MemoryStream(bytes))
                    {
                        b = new Bitmap(ms);
                    }

                    // The new image is appended directly instead of reloading the whole folder.
                    listView.LargeImageList.Images.Add(b);
                    string name = Path.GetFileName(imageFileName);
                    ListViewItem item = listView.Items.Add(name);
                    item.Tag = imageFileName;
                    item.ImageIndex = listView.LargeImageList.Images.Count - 1;
                    // Selecting the item raises ItemSelectionChanged, which fills the text box and
                    // preview with the new icon.
                    item.Selected = true;
                    item.EnsureVisible();
                    item.Focused = true;
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Reloads one tab's list from the library folder named by the tab text.
        /// </summary>
        private void RefTabPage(TabPage page)
        {
            try
            {
                string TabText = page.Text;
                ListView listView = page.Controls[0] as ListView;
                DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(ConfigPathCommon.IconLibaryDirPath, TabText));
                RefView(dirInfo.GetFiles(), ref listView);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void Bt_ClearAutoMarker_Click(object sender, EventArgs e)
        {
        }

        private void btnAddKind_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview, and a live style if there is one, are reset to the default icon
                // before anything is deleted, even when no item is selected.
                string defaultIcon = ConfigPath.CurrentResourceDefaultIconPath;
                if (style != null)
                {
                    style.IconPath = defaultIcon;
                }
                pictureBox1.ImageLocation = defaultIcon;
              
                //删除自定义图标
                if (this.tabControl1.SelectedTab == null || !(this.tabControl1.SelectedTab.Controls.Count > 0)) return;
                ListView listView = this.tabControl1.SelectedTab.Controls[0] as ListView;
                if (listView == null) return;
                if (listView.SelectedItems.Count < 1) return;
                string fileName = listView.SelectedItems[0].Tag.ToString();
                // The file is removed from disk first and then the list item is removed.
                File.Delete(fileName);
                listView.SelectedItems[0].Remove();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
    }
}
