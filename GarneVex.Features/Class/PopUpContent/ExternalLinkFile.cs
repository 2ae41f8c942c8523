/*
 * Stores one linked file path for a feature and opens that file with its associated application
 * when the popup is shown. AnalysisDescription reads the path from the body of HtmlDoc and
 * resolves it with GetFullName. If the path is an attachment, it also exports a cached copy into
 * LayerCachPath, and PopUpShow opens that copy or else the path itself. The memo editor from
 * BubbleControl holds the editable path, and the top-right button fills it from a file dialog.
 * OrginanizeDescription writes the path back into Description and TxAttachmentFiles.
 */
using AngleSharp.Dom;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.CommonTools;
using GarneVex.Core;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.PopupContent
{
    public class ExternalLinkFile : BasePopUpContent
    {
        private Control _topRightControl;
        private MemoEdit memoEdit;
        /// <summary>
        /// Cached copy of an attachment; when it is null, the file is opened from FilePath
        /// directly.
        /// </summary>
        private string wirtePath = null;

        public ExternalLinkFile(Feature feature) : base(feature)
        {
        }

        public override int Index => 6;

        public override string Name => "外链文件";

        public override string Identificatiom => "ExternalLinkFile";

        public override bool WindowSizeSetShow => false;

        /// <summary>
        /// memoEdit is created lazily by BubbleControl, which has to run before these two
        /// properties are read.
        /// </summary>
        public override bool HasContent => !string.IsNullOrEmpty(memoEdit.Text);

        public override bool ContentChanged => memoEdit.Text != OrginFilePath;

        public string FilePath { get; set; }

        public string OrginFilePath { get; set; }

        public override Control TopRightControl
        {
            get
            {
                if (this._topRightControl == null)
                {
                    // The screen scale is truncated to an integer, so a scale of 1.5 gives an
                    // 80x24 button and 2.0 gives 160x48.
                    int ws = (int)WinFormCommonHelper.GetComputerScreenScale();
                    var btn = new DevExpress.XtraEditors.SimpleButton()
                    {
                        Text = "选择文件",
                        Size = new System.Drawing.Size(80 * ws, 24 * ws)
                    };
                    btn.Click += this.Btn_Click;
                    this._topRightControl = btn;
                }
                return this._topRightControl;
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            var fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Title = "选择文件";
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var filePath = fileDialog.FileName;
                // Only fills the editor; Description is rebuilt later, when OrginanizeDescription
                // runs.
                this.memoEdit.Text = filePath;
            }
        }

        public override Control BubbleControl
        {
            get
            {
                if (memoEdit == null)
                {
                    memoEdit = new MemoEdit();
                    memoEdit.Dock = DockStyle.Fill;
                    memoEdit.Properties.ScrollBars = ScrollBars.Vertical;
                    memoEdit.Properties.WordWrap = true;
                    memoEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                }
                return memoEdit;
            }
        }

        public override void AnalysisDescription()
        {
            wirtePath = null;
            var node = this.HtmlDoc.QuerySelector("body");
            this.FilePath = node?.InnerHtml;
            // OrginFilePath keeps the resolved path so ContentChanged can compare the editor text
            // against it, and Clear can restore it.
            OrginFilePath = this.FilePath = this.GetFullName(this.FilePath);

            if (this.TxAttachmentFiles.ContainsKey(FilePath))
            {
                wirtePath = Path.Combine(LayerCachPath, Path.GetFileName(FilePath));
                // Exports only when the cache lacks the file, so repeated shows reuse the existing
                // copy.
                if (!File.Exists(wirtePath))
                {
                    var success = this.ExportFile(FilePath, wirtePath, true);
                }
            }
        }

        /// <summary>
        /// Returns the raw body text, without the GetFullName resolution that AnalysisDescription
        /// applies.
        /// </summary>
        public string GetFilePath()
        {
            var node = this.HtmlDoc.QuerySelector("body");
            return node?.InnerHtml;
        }

        public override void LoadDescription()
        {
            this.memoEdit.Text = FilePath;
        }

        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            if (!string.IsNullOrEmpty(this.memoEdit.Text))
            {
                this.FilePath = this.memoEdit.Text;
                // Description gets the value from GetRelPath, while the attachment map is keyed by
                // the full path from the editor. The map is replaced even when GetRelPath returns
                // empty and Description stays unchanged.
                var fileName = this.GetRelPath(FilePath, "exter");

                if (!string.IsNullOrEmpty(fileName))
                {
                    this.Description = string.Format(this.HtmlStr, fileName);
                    this.SetWindowParams(width, height, windowSizeName);
                }

                this.TxAttachmentFiles.Clear();
                this.TxAttachmentFiles.Add(FilePath, FilePath);
            }
            else
            {
                this.Description = string.Empty;
            }
        }

        public override void Clear()
        {
            this.memoEdit.Text = "";
            FilePath = OrginFilePath;
        }

        public override void PopUpShow()
        {
            // The flag is reset before parsing, so only an export failure during this call can
            // stop the file from opening. Parsing happens only while FilePath is still empty.
            ExportAttachmentFileUsscee = true;

            if (string.IsNullOrEmpty(FilePath))
            {
                AnalysisDescription();
            }

            if (!ExportAttachmentFileUsscee)
                return;

            // The cached copy takes precedence over the stored path; a missing file is skipped
            // without a message.
            if (File.Exists(wirtePath ?? FilePath))
            {
                try
                {
                    // Any exception from starting the process is reported to the user as a missing
                    // file association.
                    System.Diagnostics.Process.Start(wirtePath ?? FilePath);
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "该文件没有与之关联的应用来执行该操作。请安装应用，若已经安装应用，请在“默认应用设置”页面中创建关联。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Clears the feature's highlight and redraws the globe control; when an export fails,
            // the method returns before this point.
            this.Fture.Highlight = false;
            VelviVio.Instance.MainForm.GlobeControl.Refresh();
        }
    }
}
