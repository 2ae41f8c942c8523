// The beginner's guide window, missing from the tree (OnOpenBeginnerGuideCtrlAction opens it, on the first start
// and from the menu): it pages through the guide pictures of the resource folder 新手指导 in name order, and closes
// at once when there are none.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;

namespace GarneVex.BasePlugin.Forms
{
    public class FormGuideBeginner : XtraFormBase
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".gif" };

        private readonly List<string> _pages;
        private readonly PictureBox _picture = new PictureBox();
        private readonly LabelControl _pageLabel = new LabelControl();
        private readonly SimpleButton _btnPrevious = new SimpleButton { Size = new Size(90, 26), Text = "上一页" };
        private readonly SimpleButton _btnNext = new SimpleButton { Size = new Size(90, 26), Text = "下一页" };
        private int _index;

        public FormGuideBeginner()
        {
            Text = "新手指南";
            ClientSize = new Size(800, 520);
            _pages = GuidePages(ConfigPath.CurrentGuideBeginnerImageDirPath);

            _picture.Dock = DockStyle.Fill;
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            _btnPrevious.Click += (s, e) => ShowPage(_index - 1);
            _btnNext.Click += (s, e) => ShowPage(_index + 1);
            var close = new SimpleButton { Size = new Size(90, 26), Text = "关闭" };
            close.Click += (s, e) => Close();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            buttons.Controls.Add(close);
            buttons.Controls.Add(_btnNext);
            buttons.Controls.Add(_btnPrevious);
            buttons.Controls.Add(_pageLabel);
            Controls.Add(_picture);
            Controls.Add(buttons);
            ShowPage(0);
        }

        /// <summary>The guide pictures of the folder, sorted by file name; none when the folder is missing.</summary>
        public static List<string> GuidePages(string directory)
        {
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                return new List<string>();
            }
            return Directory.GetFiles(directory)
                .Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>With no guide pictures there is nothing to show, so the window closes as soon as it opens.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_pages.Count == 0)
            {
                BeginInvoke(new Action(Close));
            }
        }

        private void ShowPage(int index)
        {
            if (_pages.Count == 0)
            {
                _pageLabel.Text = "没有新手指南";
                _btnPrevious.Enabled = _btnNext.Enabled = false;
                return;
            }
            _index = Math.Max(0, Math.Min(index, _pages.Count - 1));
            _picture.Image = ImgHelper.FromFile(_pages[_index]);
            _pageLabel.Text = $"{_index + 1}/{_pages.Count}";
            _btnPrevious.Enabled = _index > 0;
            _btnNext.Enabled = _index < _pages.Count - 1;
        }
    }
}
