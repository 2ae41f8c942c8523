/*
 * Lets the user click a 3D Tiles feature in the globe and, if it has BIM attribute data,
 * highlights it and opens the BIM properties window near the cursor. OnSwitch installs the
 * select-object mouse action, and each click runs Select3DtilesFeature. That method calls
 * CheckBIMProperties, which reads the feature's DbId into strDBID and confirms that the matching
 * info JSON exists, either over HTTP (HEAD, then a download) or on disk. The fields carry the
 * highlighted feature and its DbId between these calls, and OverAction restores the colour and
 * unchecks the menu item when the action ends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Features.Forms;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("查看BIM模型属性", "查看BIM模型属性")]
    class OnCheckBIMModelPropertiesCtrlAction : _CtrlAction
    {
        /// <summary>
        /// The feature currently tinted as selected; it is reset to white before every new pick and
        /// when the action ends, so at most one feature stays highlighted.
        /// </summary>
        Txe3DTileFeature currentSelectFeature = null;
        /// <summary>
        /// Set by CheckBIMProperties on each pick and handed to the properties form, so it must be
        /// read only after that check has run.
        /// </summary>
        string strDBID = "";

        public OnCheckBIMModelPropertiesCtrlAction()
        {

        }

        /// <summary>
        /// Returning true makes this a toggle action, so OnSwitch rather than Run starts the
        /// picking mode.
        /// </summary>
        public override bool IsSwitch
        {
            get { return true; }
        }

        public override void Run(params object[] data)
        {
        }

        public override void OnSwitch(params object[] data)
        {
            // Each click calls Select3DtilesFeature; OverAction runs when the user ends the mode
            // (for example with ESC).
            Globe.SetAction(EnumMouseAction.SelectObject, Select3DtilesFeature, "查看BIM属性，ESC取消", OverAction);
        }

        public void OverAction()
        {
            if (currentSelectFeature != null)
            {
                currentSelectFeature.Color = Color.White;
                currentSelectFeature = null;
            }
            // Unchecks the menu item so it matches the picking mode having ended.
            ControlCall.itemChecked = CheckState.Unchecked;
        }
        public override void OnClose()
        {
            Globe.SetDefaultCur();
        }
        private void Select3DtilesFeature(MouseActionEventArgs e)
        {
            // Clears the previous highlight first, so a click on empty space or on a feature
            // without data still removes the old tint.
            if (currentSelectFeature != null)
            {
                currentSelectFeature.Color = Color.White;
                currentSelectFeature = null;
            }
            if ( e.Feature3DTile == null)
            {
                return;    
            }
            // The cursor position is captured before any checks, which may do network requests, so
            // the window is placed where the click happened.
            Point p = Cursor.Position;
            currentSelectFeature = e.Feature3DTile;
            bool isExist = CheckBIMProperties();
            if (!isExist)
            {
                currentSelectFeature.Color = Color.White;
                VelviVio.Instance.MainForm.Output("该模型没有属性信息!",InfoType.Error);
                return;
            }
            currentSelectFeature.Color = Color.FromArgb(44, 80, 102);
            //载入窗口
            FormBIMProperties f = FormBIMProperties.GetInstance(e.Feature3DTile, strDBID);
            f.Text = ControlCall.itemCaption;
            f.StartPosition = FormStartPosition.Manual;
            int X = 0, Y = 0;
            // These are the right and bottom edges the form would reach if placed 10 px
            // below-right of the cursor. Example: cursor X 1600, form width 400, screen width 1920
            // gives w = 2010 > 1920, so the form flips left to X = 1600 - 400 - 10 = 1190.
            int w = p.X + f.Width + 10;
            int h = p.Y + f.Height + 10;
            Form form = GarneVex.Core.VelviVio.Instance.MainForm as Form;
            Screen s = Screen.FromControl(form);
            // The bottom 50 px are excluded from the usable height, so the form flips above the
            // cursor a little before it would reach the screen's lower edge.
            int height = s.Bounds.Height-50;
            int width = s.Bounds.Width;
                if (w > width)
                {
                    X = p.X -f.Width -10;
                }
                else
                {
                    X = p.X + 10;
                }
            if (h > height)
            {
                Y = p.Y - f.Height - 10;
            }
            else
            {
                Y = p.Y + 10;
            }
            Point pos = new Point(X, Y);
            f.Location = pos;
            // In full-screen mode the form is made TopMost and shown without an owner; otherwise
            // it is owned by the globe control.
            if (Main.IsFullScreen)
            {
                f.TopMost = true;
                f.Show();
            }
            else
            {
                f.Show(Globe);
            }
        }
        /// <summary>
        /// 当前点选的BIM图层是否存在属性信息
        /// </summary>
        private bool CheckBIMProperties()
        {
            // Reset so a DbId from a previous pick cannot leak into this one when the current
            // feature has no DbId property.
            strDBID = "";
            int lenth = currentSelectFeature.PropertyNames.Length;
            if (lenth > 0)
            {
                for (int i = 0; i < lenth; i++)
                {
                    string strFPName = currentSelectFeature.PropertyNames[i];
                    string propertyValue = (currentSelectFeature.GetProperty(strFPName))?.ToString();
                    if (strFPName == "DbId")
                    {
                        strDBID = propertyValue;
                        break;
                    }
                }
                if (!string.IsNullOrWhiteSpace(strDBID))
                {
                    Layer layer = currentSelectFeature.GetLayer();
                    if (layer == null || layer.Type != LayerType.Txe3DTiles)
                    {
                        return false;
                    }
                    // A BasePath starting with "http" selects the remote check; any other layer is
                    // looked up through the directory of layer.Url on the local disk.
                    if ((layer as Txe3DTilesLayer).BasePath.StartsWith("http"))
                    {
                        Txe3DTilesLayer layer3dtile = layer as Txe3DTilesLayer;
                        string basePath = layer3dtile.BasePath;
                        // Attributes are bucketed 100 ids per file. For example, DbId "1234" gives
                        // 1234 / 100.0 = 12.34, floored to 12, so the URL is basePath +
                        // "info/12.json". The timestamp query makes each URL distinct, so a cache
                        // cannot return an older copy. strDBID must parse as an integer, or
                        // Convert.ToInt32 throws.
                        string attrFilePath = basePath + "info/" + Math.Floor(Convert.ToInt32(strDBID) / 100.0).ToString() + ".json?v="+DateTime.Now.ToString("yyyyMMddHHmmss");
                        string content = "";
                        bool isExistance = CheckIfFileExists(attrFilePath);
                        if (isExistance)
                        {
                            try
                            {
                                using (WebClient web = new WebClient())
                                {
                                    // The download only has to be non-empty to count as present;
                                    // any download error is logged and reported as a network
                                    // problem.
                                    byte[] downloadFile = web.DownloadData(attrFilePath);
                                    content = System.Text.Encoding.UTF8.GetString(downloadFile);
                                    if (String.IsNullOrEmpty(content))
                                    {
                                        VelviVio.Instance.MainForm.Output("该模型没有属性信息!", InfoType.Error);
                                        return false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                VelviVio.Instance.LogManager.Logger.Error(ex);
                                VelviVio.Instance.MainForm.Output("请检查当前设备网络！", InfoType.Error);
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        string DirPath = Path.GetDirectoryName(layer.Url);
                        // Uses the same 100-per-file bucketing as the HTTP branch, but only checks
                        // that the file exists.
                        string filePath = DirPath + "/info/" + Math.Floor(Convert.ToInt32(strDBID) / 100.0).ToString() + ".json";
                        bool isExist = File.Exists(filePath);//判断文件否存在
                        if (!isExist)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
                return true;

            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 检查网络文件是否存在
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool CheckIfFileExists(string url)
        {
            HttpWebResponse response = null;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    response.Close();
                    return true;
                }
                response.Close();
                response = null;
            }
            catch (WebException ex)
            {
                response = ex.Response as HttpWebResponse;
            }
            if (response != null)
            {
               HttpStatusCode statusCode= response.StatusCode;
                if (statusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                else if (statusCode == HttpStatusCode.NotFound)
                {
                    VelviVio.Instance.MainForm.Output("该模型没有属性信息!", InfoType.Error);
                    return false;
                }
                else
                {
                    VelviVio.Instance.MainForm.Output("请检查当前设备网络！", InfoType.Error);
                    return false;
                }
            }
            else
            {
                VelviVio.Instance.MainForm.Output("请检查当前设备网络！", InfoType.Error);
                return false;
            }
        }
    }
}
