// Program D's external-file pop-up content (missing from the tree): written from its callers (the balloon window, the
// factory); program G's twin is GarneVex.Features.Class.PopupContent.ExternalLinkFile.
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Feature.Class.PopupContent.Class;

namespace DalnoLin.Feature.Class.PopupContent
{
    /// <summary>
    /// A bubble that names a file; clicking the feature opens the file with its associated program.
    /// </summary>
    public class ExternalLinkFile : BasePopUpContent
    {
        private Control _topRightControl;
        private MemoEdit memoEdit;

        public ExternalLinkFile(GSOFeature feature) : base(feature)
        {
        }

        public override int Index => 6;

        public override string Name => "外链文件";

        public override string Identificatiom => "ExternalLinkFile";

        public override bool WindowsSetShow => false;

        public override bool HasContent => memoEdit != null ? !string.IsNullOrEmpty(memoEdit.Text) : !string.IsNullOrEmpty(FilePath);

        public string FilePath { get; set; }

        public string OrginFilePath { get; set; }

        public override Control TopRightControl
        {
            get
            {
                if (_topRightControl == null)
                {
                    int ws = (int)WinFormCommonHelper.GetComputerScreenScale();
                    var btn = new SimpleButton()
                    {
                        Text = "选择文件",
                        Size = new System.Drawing.Size(80 * ws, 24 * ws)
                    };
                    btn.Click += Btn_Click;
                    _topRightControl = btn;
                }
                return _topRightControl;
            }
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog();
            fileDialog.Title = "选择文件";
            fileDialog.Multiselect = false;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                memoEdit.Text = fileDialog.FileName;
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

        /// <summary>The file named in the body, as a full path.</summary>
        public override void AnalysisDescription()
        {
            var node = HtmlDoc.QuerySelector("body");
            string path = node?.TextContent;
            OrginFilePath = FilePath = GetFullName(path);
        }

        public override void LoadDescription()
        {
            if (memoEdit == null)
            {
                var control = BubbleControl;
            }
            memoEdit.Text = FilePath;
        }

        public override void OrginanizeDescription(int width, int height, string windowSizeName)
        {
            if (!string.IsNullOrEmpty(memoEdit?.Text))
            {
                FilePath = memoEdit.Text;
                var fileName = GetRelPath(FilePath, "exter");
                if (!string.IsNullOrEmpty(fileName))
                {
                    Description = string.Format(HtmlStr, WebUtility.HtmlEncode(fileName));
                    SetWindowParams(width, height, windowSizeName);
                }
            }
            else
            {
                Description = string.Empty;
            }
        }

        public override void Clear()
        {
            if (memoEdit != null)
                memoEdit.Text = "";
            FilePath = OrginFilePath;
        }

        public override List<string> GetResources()
        {
            if (string.IsNullOrEmpty(FilePath))
                AnalysisDescription();
            return string.IsNullOrEmpty(FilePath) ? new List<string>() : new List<string> { FilePath };
        }

        /// <summary>Opens the file with its associated program instead of a balloon.</summary>
        public override void PopUpShow()
        {
            if (string.IsNullOrEmpty(FilePath))
            {
                AnalysisDescription();
            }
            if (File.Exists(FilePath))
            {
                try
                {
                    System.Diagnostics.Process.Start(FilePath);
                }
                catch (Exception)
                {
                    XtraMessageBox.Show(GarneVex.Instance.MainForm as Form, "该文件没有与之关联的应用来执行该操作。请安装应用，若已经安装应用，请在“默认应用设置”页面中创建关联。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            Feature.HighLight = false;
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }
    }
}
