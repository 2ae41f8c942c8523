/*
 * A ribbon drop-down that hosts an image-library panel and turns its two events into actions. A
 * click hides the popup and passes the file path to GroundOverlayFileDropBridge.OpenFromSelect. A
 * drag hides the popup, packs id, library name and path into a private payload, and runs
 * DoDragDrop from the main form, or from the globe when the main form is not a Control. For the
 * length of that call the globe's drag events are hooked and a magenta-keyed thumbnail window
 * follows the cursor; the finally block tears both down. A drop converts the screen point to globe
 * client coordinates and calls OpenDroppedImage. The popup is refused while the globe has no scene
 * or a non-positive resolution.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;
using GarneVex.CommonTools;
using GarneVex.Controls.Entity.Control.Ribbon;
using DevExpress.XtraBars;
using GarneVex.Core;
using GarneVex.Core.Scene;

namespace GarneVex.Features.UserControl
{
    /// <summary>
    /// 地面贴图图片库选择下拉控件：点击打开选中图片，或将图片拖放到球面上。
    /// </summary>
    public class CtrlGroundoverlaySelectImg : _RibbonDropDownCustom
    {
        /// <summary>拖拽时的缩略图边长（96dpi基准）</summary>
        private const int DragThumbSide96 = 72;

        /// <summary>
        /// Globe whose drag events are hooked for the current drag. It is null outside a drag,
        /// which tells DetachGlobeDrag there is nothing to unhook.
        /// </summary>
        private TxSceneControl _dragGlobe;
        /// <summary>
        /// Cursor-following window, created by ShowDragThumb and closed and nulled by
        /// CloseDragThumb.
        /// </summary>
        private Form _dragThumbForm;

        /// <summary>当前跟手缩略图（与跟手窗体的 BackgroundImage 同源）</summary>
        private Image _dragThumbImage;

        /// <summary>
        /// True when _dragThumbImage is a bitmap built by BuildDragThumbImage that CloseDragThumb
        /// must dispose; CloseDragThumb resets it to false.
        /// </summary>
        private bool _dragThumbImageOwned;

        private CtrlGroundoverlayImgPanel imgPanel;

        public CtrlGroundoverlayImgPanel ImgPanel
        {
            get
            {
                return imgPanel;
            }
        }

        /// <summary>当前选中的图片文件路径（来自控件内部）</summary>
        public string SelectedFilePath
        {
            get { return imgPanel.SelectedFilePath; }
        }

        /// <summary>当前选中图片的库节点显示名</summary>
        public string SelectedLibraryName
        {
            get { return imgPanel.SelectedLibraryName; }
        }

        /// <summary>当前选中图片在库中的Id</summary>
        public int SelectedId
        {
            get { return imgPanel.SelectedId; }
        }

        /// <summary>当前选中的图片（控件内部缓存，避免重复读文件）</summary>
        public Image SelectedImage
        {
            get { return imgPanel.SelectedImage; }
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CtrlGroundoverlaySelectImg()
        {
            InitializeComponent();
            imgPanel.EnableDragBegin = true;
            // Both handlers return early when the event args are null or carry an empty FilePath.
            imgPanel.ImageSelected += ImgPanel_ImageSelected;
            imgPanel.ImageDragBegin += ImgPanel_ImageDragBegin;
        }
        public CtrlGroundoverlaySelectImg(string args) : this()
        {
        }
        /// <summary>
        /// Beyond the base setup, forces ActAsDropDown on a BarButtonItem host so that pressing the
        /// whole button opens this drop-down.
        /// </summary>
        public override void InitPopup()
        {
            base.InitPopup();

            // 强制启用 ActAsDropDown
            if (parentControl is BarButtonItem bbi)
            {
                bbi.ActAsDropDown = true;
            }
        }

        /// <summary>
        /// Runs before the popup opens. It cancels the popup when there is no usable view;
        /// otherwise it resets the globe cursor before the user picks an image.
        /// </summary>
        public override void ControlBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // 埋点
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
            });

            if (!CanOpenSelectPopup())
            {
                e.Cancel = true;
                return;
            }

            // 退出绘制鼠标态
            ExitDrawMouseAction();
        }

        private bool CanOpenSelectPopup()
        {
            // 无视角（无场景或无效分辨率）时禁止打开选择库，避免拖放到错误位置
            IFormMain mainForm = VelviVio.Instance?.MainForm;
            TxSceneControl globe = mainForm?.GlobeControl;
            // Any missing main form, globe or scene, or a Resolution of 0 or below, counts as no
            // usable view: the user gets an informational message and the caller sets e.Cancel.
            if (globe == null || globe.Scene == null || globe.Scene.Resolution <= 0)
            {
                mainForm?.Output("当前视角无法自动放置，请将视角拉近至地面后再操作。", InfoType.Information);
                return false;
            }
            return true;
        }

        private void ExitDrawMouseAction()
        {
            IFormMain mainForm = VelviVio.Instance?.MainForm;
            TxSceneControl globe = mainForm?.GlobeControl;
            if (globe == null) return;

            globe.SetDefaultCur();
        }

        private void ImgPanel_ImageSelected(object sender, GroundOverlayImgSelectedEventArgs e)
        {
            if (e == null || string.IsNullOrEmpty(e.FilePath)) return;

            // The popup is hidden before the callback, so a click closes it even when no
            // OpenFromSelect delegate is registered.
            HidePopup();

            if (GroundOverlayFileDropBridge.OpenFromSelect != null)
            {
                GroundOverlayFileDropBridge.OpenFromSelect(e.FilePath);
            }
        }

        private void ImgPanel_ImageDragBegin(object sender, GroundOverlayImgSelectedEventArgs e)
        {
            if (e == null || string.IsNullOrEmpty(e.FilePath)) return;

            IFormMain mainForm = VelviVio.Instance?.MainForm;
            if (mainForm == null) return;

            TxSceneControl globe = mainForm.GlobeControl;
            if (globe == null) return;

            string filePath = e.FilePath;
            string libraryName = e.LibraryName;
            int id = e.Id;
            Image previewImg = e.Image;

            // 先收起选择面板，拖拽数据已提前取出
            HidePopup();

            // 拖拽 payload，放到自定义类型里以便携带多个字段
            var payload = new GroundOverlayDragPayload
            {
                Id = id,
                LibraryName = libraryName,
                FilePath = filePath
            };
            // The data is keyed by the payload Type. GetGroundOverlayPayload checks that key with
            // GetDataPresent, so the globe handlers ignore drags that carry other formats.
            var dataObj = new DataObject();
            dataObj.SetData(typeof(GroundOverlayDragPayload), payload);

            // GiveFeedback is raised on the drag source, so the feedback handler is attached to
            // this same host.
            Control dragHost = mainForm as Control ?? globe;

            // The globe must be hooked before DoDragDrop because that call blocks until the drop
            // or cancel, and Globe_DragDrop runs inside it.
            AttachGlobeDrag(globe);

            dragHost.GiveFeedback += DragHost_GiveFeedback;
            try
            {
                ShowDragThumb(previewImg, filePath);
                dragHost.DoDragDrop(dataObj, DragDropEffects.Copy);
            }
            finally
            {
                // This cleanup runs after a drop, a cancel or an exception, so no handler stays on
                // the host or globe and the thumbnail never outlives the drag.
                dragHost.GiveFeedback -= DragHost_GiveFeedback;
                CloseDragThumb();
                DetachGlobeDrag();
            }
        }

        private void AttachGlobeDrag(TxSceneControl globe)
        {
            // Unhooks any earlier globe first, so handlers are never subscribed twice.
            DetachGlobeDrag();
            _dragGlobe = globe;
            if (_dragGlobe == null) return;

            // AllowDrop is left true after DetachGlobeDrag.
            _dragGlobe.AllowDrop = true;
            _dragGlobe.DragEnter += Globe_DragEnter;
            _dragGlobe.DragOver += Globe_DragOver;
            _dragGlobe.DragDrop += Globe_DragDrop;
            _dragGlobe.DragLeave += Globe_DragLeave;
        }

        private void DetachGlobeDrag()
        {
            if (_dragGlobe == null) return;

            _dragGlobe.DragEnter -= Globe_DragEnter;
            _dragGlobe.DragOver -= Globe_DragOver;
            _dragGlobe.DragDrop -= Globe_DragDrop;
            _dragGlobe.DragLeave -= Globe_DragLeave;
            _dragGlobe = null;
        }

        private void Globe_DragEnter(object sender, DragEventArgs e)
        {
            // Copy is offered only for this payload; for other data Effect is left as WinForms
            // supplied it.
            if (HasGroundOverlayPayload(e.Data))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Globe_DragOver(object sender, DragEventArgs e)
        {
            if (HasGroundOverlayPayload(e.Data))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Globe_DragLeave(object sender, EventArgs e)
        {
        }

        private void Globe_DragDrop(object sender, DragEventArgs e)
        {
            var payload = GetGroundOverlayPayload(e.Data);
            if (payload == null || string.IsNullOrEmpty(payload.FilePath)) return;

            // Coordinates stay 0,0 if no globe is hooked. e.X and e.Y are screen coordinates: a
            // drop at screen (900,500) on a globe whose client origin is at screen (200,100) gives
            // (700,400).
            int clientX = 0;
            int clientY = 0;
            if (_dragGlobe != null)
            {
                System.Drawing.Point client = _dragGlobe.PointToClient(new System.Drawing.Point(e.X, e.Y));
                clientX = client.X;
                clientY = client.Y;
            }

            OnDroppedOnGlobe(payload, clientX, clientY);
        }

        private void OnDroppedOnGlobe(GroundOverlayDragPayload payload, int clientX, int clientY)
        {
            if (payload == null || string.IsNullOrEmpty(payload.FilePath)) return;

            if (GroundOverlayFileDropBridge.OpenDroppedImage != null)
            {
                GroundOverlayFileDropBridge.OpenDroppedImage(payload.FilePath, clientX, clientY);
            }
        }

        private void ShowDragThumb(Image sourceImage, string filePath)
        {
            // Releases any earlier window and owned image, so two thumbnails never coexist.
            CloseDragThumb();

            var thumb = BuildDragThumbImage(sourceImage, filePath);
            if (thumb == null) return;

            _dragThumbImage = thumb;
            // Magenta is both BackColor and TransparencyKey, so exact-magenta pixels, which are
            // the empty areas FitThumbOnKeyColor filled, show through. Half-transparent edge
            // pixels blend with magenta and stay visible.
            Color key = Color.Magenta;

            _dragThumbForm = new DragThumbForm
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.Manual,
                ClientSize = thumb.Size,
                BackColor = key,
                TransparencyKey = key,
                BackgroundImage = thumb,
                BackgroundImageLayout = ImageLayout.None
            };

            // Placed at the cursor before Show so the window does not first appear elsewhere, then
            // placed again once it is shown.
            UpdateDragThumbLocation();
            _dragThumbForm.Show();
            UpdateDragThumbLocation();
        }

        /// <summary>
        /// 生成跟手缩略图位图：只保留文件里的图案块，四周用品红铺满。
        /// </summary>
        private Image BuildDragThumbImage(Image sourceImage, string filePath)
        {
            // Tracks an image loaded here from disk, which this method disposes. A caller-supplied
            // sourceImage is never disposed.
            Image disposableLoad = null;
            Image src = sourceImage;

            // The file is read only when no preview image was passed in.
            if (src == null && !string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                try
                {
                    src = disposableLoad = ImgHelper.FromFile(filePath);
                }
                catch (Exception ex)
                {
                    VelviVio.Instance?.LogManager?.Logger?.Error($"地面贴图跟手缩略图加载失败{ex}");
                    return null;
                }
            }

            if (src == null) return null;

            float scale = WinFormCommonHelper.GetComputerScreenScaleByDpi();
            // The 72-pixel base side is scaled by the screen DPI factor: a factor of 1.5 gives
            // 108. Results below 32 are raised to 32, so a factor of 0.25 (18) becomes 32.
            int maxSide = (int)(DragThumbSide96 * scale);
            if (maxSide < 32) maxSide = 32;

            Image cropped = null;
            try
            {
                cropped = CropOpaqueBounds(src);
                var annotated = FitThumbOnKeyColor(cropped, maxSide, Color.Magenta);
                // Every image reaching this line is a new bitmap, so it is marked owned for
                // CloseDragThumb to dispose.
                _dragThumbImageOwned = true;
                return annotated;
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error($"地面贴图跟手缩略图处理失败{ex}");
                return null;
            }
            finally
            {
                // The crop is only an intermediate and is always released. The source is released
                // only if this method loaded it.
                if (cropped != null) cropped.Dispose();
                if (disposableLoad != null && src != null) src.Dispose();
            }
        }

        /// <summary>裁掉四周近似透明边，仅保留图案外接矩形中的区域</summary>
        private Image CropOpaqueBounds(Image source)
        {
            // Redrawing onto a 32bpp ARGB bitmap gives GetPixel a real alpha channel whatever the
            // source pixel format.
            var bmp = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);
                g.DrawImage(source, 0, 0, source.Width, source.Height);
            }

            // Minimums start past the far edge and maximums at -1, so the first opaque pixel sets
            // all four bounds.
            int minX = bmp.Width;
            int minY = bmp.Height;
            int maxX = -1;
            int maxY = -1;

            for (int y = 0; y < bmp.Height; y++)
            {
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color px = bmp.GetPixel(x, y);
                    // Alpha 16 or below (out of 255) counts as transparent edge.
                    if (px.A > 16)
                    {
                        if (x < minX) minX = x;
                        if (y < minY) minY = y;
                        if (x > maxX) maxX = x;
                        if (y > maxY) maxY = y;
                    }
                }
            }

            // No pixel passed the threshold, so the full uncropped bitmap is returned.
            if (maxX < 0)
            {
                return bmp;
            }

            // The bounds are inclusive, hence +1: opaque columns 10 through 49 give a width of 40.
            var cropRect = new Rectangle(minX, minY, maxX - minX + 1, maxY - minY + 1);
            // Clone copies the region, which lets the full bitmap be disposed straight away.
            var cropped = bmp.Clone(cropRect, PixelFormat.Format32bppArgb);
            bmp.Dispose();
            return cropped;
        }

        /// <summary>按最长边不超过 maxSide 缩放后，画在以 keyColor 为底的位图上</summary>
        private Image FitThumbOnKeyColor(Image cropped, int maxSide, Color keyColor)
        {
            int cw = cropped.Width;
            int ch = cropped.Height;
            // A zero-size input yields a 1×1 bitmap.
            if (cw <= 0 || ch <= 0) return new Bitmap(1, 1);

            int w = cw;
            int h = ch;
            // Images are only shrunk, never enlarged, and the aspect ratio is kept. With 300×150
            // and maxSide 72, s = min(0.24, 0.48) = 0.24, giving 72×36.
            if (cw > maxSide || ch > maxSide)
            {
                double s = Math.Min(maxSide / (double)cw, maxSide / (double)ch);
                w = Math.Max(1, (int)Math.Round(cw * s));
                h = Math.Max(1, (int)Math.Round(ch * s));
            }

            var bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(bmp))
            {
                // Filling with the key color first turns transparent regions of the crop into key
                // color, which the thumbnail window then renders see-through.
                g.Clear(keyColor);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(cropped, 0, 0, w, h);
            }
            return bmp;
        }

        /// <summary>
        /// Replaces the system drag cursors with the default arrow. Each feedback event, raised
        /// repeatedly during the drag, also moves the thumbnail.
        /// </summary>
        private void DragHost_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
            Cursor.Current = Cursors.Default;
            UpdateDragThumbLocation();
        }

        private void UpdateDragThumbLocation()
        {
            if (_dragThumbForm == null || _dragThumbForm.IsDisposed) return;

            int w = _dragThumbForm.Width;
            int h = _dragThumbForm.Height;
            // The image size is preferred over the window size when centering.
            if (_dragThumbImage != null)
            {
                w = _dragThumbImage.Width;
                h = _dragThumbImage.Height;
            }

            if (w <= 0 || h <= 0) return;

            System.Drawing.Point pt = Cursor.Position;
            // Centers the window on the cursor: cursor (500,300) with a 72×36 image gives a
            // location of (464,282).
            _dragThumbForm.Location = new System.Drawing.Point(pt.X - w / 2, pt.Y - h / 2);
        }

        private void CloseDragThumb()
        {
            if (_dragThumbForm != null)
            {
                try
                {
                    // Exceptions are swallowed so the rest of the teardown, releasing the image
                    // and resetting the fields, still runs inside the drag's finally block.
                    if (!_dragThumbForm.IsDisposed)
                        _dragThumbForm.Close();
                    _dragThumbForm.Dispose();
                }
                catch
                {
                }
                _dragThumbForm = null;
            }

            // Only an owned image is disposed, but both fields are reset either way.
            if (_dragThumbImageOwned && _dragThumbImage != null)
            {
                try
                {
                    _dragThumbImage.Dispose();
                }
                catch
                {
                }
            }
            _dragThumbImage = null;
            _dragThumbImageOwned = false;
        }

        /// <summary>跟手窗体：显示但不抢前台焦点，且鼠标可穿透</summary>
        private sealed class DragThumbForm : Form
        {
            protected override bool ShowWithoutActivation { get { return true; } }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams cp = base.CreateParams;
                    const int WS_EX_TRANSPARENT = 0x00000020;
                    const int WS_EX_TOOLWINDOW = 0x00000080;
                    const int WS_EX_NOACTIVATE = 0x08000000;
                    // WS_EX_TRANSPARENT lets hit testing fall through to the window beneath, so
                    // the globe under the centered thumbnail still gets the drag events.
                    // WS_EX_TOOLWINDOW keeps the window out of the taskbar and Alt+Tab.
                    // WS_EX_NOACTIVATE, together with ShowWithoutActivation, keeps focus where it
                    // was.
                    cp.ExStyle |= WS_EX_TRANSPARENT | WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
                    return cp;
                }
            }
        }

        /// <summary>
        /// 拖拽时传递的跨控件 payload，携带 Id、LibraryName、FilePath。
        /// </summary>
        private sealed class GroundOverlayDragPayload
        {
            public int Id { get; set; }
            public string LibraryName { get; set; }
            public string FilePath { get; set; }
        }

        private bool HasGroundOverlayPayload(IDataObject data)
        {
            return GetGroundOverlayPayload(data) != null;
        }

        private GroundOverlayDragPayload GetGroundOverlayPayload(IDataObject data)
        {
            if (data == null) return null;
            // Presence is checked before GetData, and the `as` cast yields null for any other
            // object stored under that key.
            if (!data.GetDataPresent(typeof(GroundOverlayDragPayload))) return null;
            return data.GetData(typeof(GroundOverlayDragPayload)) as GroundOverlayDragPayload;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgPanel = new CtrlGroundoverlayImgPanel();
            this.SuspendLayout();
            // 
            // imgPanel
            // 
            this.imgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgPanel.Location = new System.Drawing.Point(0, 0);
            this.imgPanel.Name = "imgPanel";
            this.imgPanel.Size = new System.Drawing.Size(538, 465);
            this.imgPanel.TabIndex = 0;
            // 
            // CtrlGroundoverlaySelectImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.imgPanel);
            this.height = 465;
            this.Name = "CtrlGroundoverlaySelectImg";
            this.Size = new System.Drawing.Size(538, 465);
            this.width = 538;
            this.ResumeLayout(false);
        }
    }
}
