/*
 * Hosts popup content for a feature inside one shared floating form. GetFrmCustomBalloon returns
 * that instance, building a new one when none exists or the last one was disposed. Init swaps in
 * the new content, titles and sizes the form, and records a usage event. Closing the form clears
 * the current feature's highlight.
 */
using GeoScene.Data;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Feature.Class.PopupContent;

namespace DalnoLin.Feature.Forms.Balloon
{
    public partial class FrmCustomBalloon : XtraFormBase
    {
        private static FrmCustomBalloon instance;
        private static object instanceLock = new object();
        private GSOFeature currentFeature = null;
        private BasePopUpContent currentPopUpContent = null;

        public FrmCustomBalloon()
        {
            InitializeComponent();
            this.FormClosing += FrmCustomBalloon_FormClosing;
            this.ControlRibbonTreeEnable = false;
        }

        /// <summary>
        /// The lock stops two threads from each seeing no instance and building two forms. A
        /// disposed instance, such as one that was closed, is replaced.
        /// </summary>
        public static FrmCustomBalloon GetFrmCustomBalloon()
        {
            lock (instanceLock)
            {
                if (instance == null || instance.IsDisposed)
                {
                    instance = new FrmCustomBalloon();
                }
                return instance;
            }
        }

        public void Init(BasePopUpContent popUpContent)
        {
            // The form holds only the popup control, so index 0 is the previous content's control.
            // It is detached before its content object is released.
            if (this.Controls.Count > 0)
            {
                this.Controls.RemoveAt(0);
                currentPopUpContent?.Dispoise();
                System.GC.Collect();
            }

            popUpContent.PopUpControl.Dock = DockStyle.Fill;
            this.Controls.Add(popUpContent.PopUpControl);

            // The previous feature is un-highlighted here, before its reference is overwritten and
            // lost.
            if (currentFeature != null)
            {
                currentFeature.HighLight = false;
            }
            currentFeature = popUpContent.Feature;
            currentPopUpContent = popUpContent;
            this.Text = popUpContent.Feature.Name;


            var scale = (int)WinFormCommonHelper.GetComputerScreenScale();//1.25f 或1.5f
            this.Width = popUpContent.DicParams.Width * scale;
            this.Height = popUpContent.DicParams.Height * scale;

            #region 逻辑埋点

            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("projectName", GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentProjectInfo?.Title);
            dict.Add("featureName", currentFeature.Name);
            dict.Add("contentType", currentPopUpContent.Name);
            // The extension is read from the first resource path, so a resource "a.pdf" records
            // ".pdf". Other content types send no extension.
            if (currentPopUpContent is ExternalLinkFile && currentPopUpContent.HasContent)
            {
                dict.Add("fileExtension", Path.GetExtension(currentPopUpContent.GetResources()[0]));//一定要配置外链文件扩展名具体到pdf、png、bmp格式。
            }
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() => { GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5040, true, dict); });

            #endregion 逻辑埋点
        }

        public void SetLocationCenter()
        {
            // Centers the form over the parent. A 1000x600 parent and an 800x500 form give (100,
            // 50) in parent coordinates, which are converted to screen coordinates because the
            // form's Location is set in screen terms.
            var location = base.ParentControl.PointToScreen(new Point((this.ParentControl.Width - this.Width) / 2, (this.ParentControl.Height - this.Height) / 2));
            base.Location = location;
        }

        private void FrmCustomBalloon_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (currentFeature != null)
            {
                currentFeature.HighLight = false;
                GarneVex.Instance.MainForm.GlobeControl.Refresh();
            }
        }
    }
}
