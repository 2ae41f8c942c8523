/*
 * Lets the user click a BIM element in a 3D tiles layer and see its attributes in a floating
 * window. Run flips the shared isChecked flag and, when turning it on, registers a Pick mouse
 * action and subscribes to feature clicks. Check later tears everything down through ExitAction
 * once the flag is off while actionKey is still set. Each click restores the previous highlight
 * and tints the new tile feature. It opens FormBIMProperties only after CheckBIMProperties finds a
 * DbId field and a matching info JSON, on disk or on the tile server. The static isChecked and
 * currentSelectFeature are also cleared by the close-window action.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;
using static GeoScene.Globe.GSOGlobeControl;



namespace DalnoLin.Feature.CtrlActions
{

    #region  BIM属性查看
    /// <summary>
    /// BIM属性查询
    /// </summary>
    [ActionAttr("查看BIM模型属性", "查看BIM模型属性")]
    internal class OnCheckBIMModelPropertiesCtrlAction : _CtrlAction
    {
        /// <summary>
        /// Shared with OnCloseBIMModelPropertiesFormCtrlAction, which sets it to false to end the
        /// tool from outside; Check reads it to report the button state.
        /// </summary>
        public static bool isChecked = false;
        private bool isSingleUse = false;

        /// <summary>
        /// Key returned by SetAction when the tool starts. It is compared with
        /// MouseActionType.ActionType.CurrentKey to tell whether this tool still owns the mouse,
        /// and ExitAction empties it so teardown runs once.
        /// </summary>
        private string actionKey = string.Empty;       

        /// <summary>
        /// The tile feature currently tinted as picked. It is static so the close action can reset
        /// its color to White and clear it. Each path here that replaces or clears it restores
        /// White first.
        /// </summary>
        public static GSOFeature currentSelectFeature;

        /// <summary>
        /// DbId value found by CheckBIMProperties for the latest click and handed to
        /// FormBIMProperties; reset to empty at the start of each check.
        /// </summary>
        private string strDBID = "";


        public OnCheckBIMModelPropertiesCtrlAction()
        {
           
        }

        private void OnCheckBIMModelPropertiesCtrlAction_KeyUp(object sender, KeyEventArgs e)
        {
            if (isChecked)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    isChecked = false;
                    ButtonStyleOut();

                }
            }
        }

        void ButtonStyleOut()
        {
            //设置关闭功能状态
            MouseActionType.ActionType.SetAction(EnumAction3D.Default, "", null);
            MouseActionType.ActionType.SetMouseText("");
            base.Globe.FeatureMouseClickEvent -= this.Globe_FeatureMouseClickEvent;
            MouseActionType.ActionType.SetMouseIcon("", EnumCursorAction.LayerSelect);
            base.Globe.Globe.SetActionFeatureMouseClickEnable(EnumAction3D.Pick, false);
            if (currentSelectFeature != null)
            {
                ((GSO3DTileFeature)currentSelectFeature).FeatureColor = Color.White;
                currentSelectFeature = null;
            }

            base.RefreshStatus();
            base.Globe.Refresh();
        }



        public override void Run(params object[] data)
        {
            // Each press toggles the flag. On the off press nothing is unsubscribed here; teardown
            // happens when Check next sees isChecked false with a non-empty actionKey and calls
            // ExitAction.
            isChecked = !isChecked;
            if (isChecked)
            {
                //设置当前功能状态
                actionKey = MouseActionType.ActionType.SetAction(EnumAction3D.Pick, "查看BIM属性，ESC取消", OverAction);

                string urlname = Path.Combine(ConfigPath.CurrentResourcesDirPath, "icon\\mouseAction\\BIMProperties.png");
                // The custom cursor is optional: if the icon file is missing, the default cursor
                // stays.
                if (File.Exists(urlname))
                {
                    base.Globe.SetActionCursor(EnumCursorAction.LayerSelect, 10, 10, urlname);
                }
                //设置那些功能状态可点击获取事件
                base.Globe.Globe.SetActionFeatureMouseClickEnable(EnumAction3D.Pick, true);
                // Removed again with -= in ExitAction.
                base.Globe.FeatureMouseClickEvent += this.Globe_FeatureMouseClickEvent;
            }
            base.RefreshStatus();
            base.Globe.Refresh();
        }




        private void Globe_FeatureMouseClickEvent(object sender, FeatureMouseClickEventArgs e)
        {
            // Restore the previous pick first, so at most one feature is tinted. This also runs
            // when the click hits no feature (e.Feature null), which just clears the selection.
            if (currentSelectFeature != null)
            {
                if (currentSelectFeature is GSO3DTileFeature)
                {
                    ((GSO3DTileFeature)currentSelectFeature).FeatureColor = Color.White;
                }
                currentSelectFeature = null;
            }

            if (e.Feature == null)
                return;

            // Captured in screen coordinates at click time and used below to place the window next
            // to the click.
            Point cursorPoint = Cursor.Position;

            // Only 3D tile features are handled; any other feature type returns with nothing
            // selected.
            if (e.Feature is GSO3DTileFeature)
            {
                ((GSO3DTileFeature)e.Feature).FeatureColor = Color.FromArgb(44, 80, 102);
                base.Globe.Refresh();
            }
            else
                return;


            // The Highlight blend at 0.6 mixes the tint set above into the rendering; both
            // properties are set on the feature's layer object.
            currentSelectFeature = e.Feature;
            (currentSelectFeature.Layer as GSO3DTilesLayer).ColorBlendMode = GSO3DTileColorBlendMode.Highlight;
            (currentSelectFeature.Layer as GSO3DTilesLayer).ColorBlendAmount = 0.6f;
            // If no attributes are found the tint is removed, but currentSelectFeature stays set
            // until the next click or ExitAction resets it.
            bool roadCheck = CheckBIMProperties();
            if (!roadCheck)
            {
                (currentSelectFeature as GSO3DTileFeature).FeatureColor = Color.White;
                return;
            }

            FormBIMProperties fbp = FormBIMProperties.GetInstance(e.Feature, strDBID, true);
            fbp.Text = base.ControlCall.itemCaption;
            fbp.StartPosition = FormStartPosition.Manual;
            int x = 0;
            int y = 0;
            // Right and bottom edges the window would reach if placed 10 pixels below and right of
            // the cursor.
            int width = cursorPoint.X + (fbp.Width) + 10;
            int height = cursorPoint.Y + (fbp.Height) + 10;
            Form f = (Form)GarneVex.Instance.MainForm;
            Screen currScreen = Screen.FromControl(f);
            // 50 pixels are held back at the bottom of the screen that contains the main form.
            int formHeight = currScreen.Bounds.Height - 50;
            int formWidth = currScreen.Bounds.Width;
            //单击点为右上角布置窗体
            if (width > formWidth)
            {
                // Example: cursor X 1800, window 400 wide, screen 1920 wide. 1800+400+10 = 2210
                // exceeds 1920, so x = 1800-400-10 = 1390 and the window opens left of the cursor.
                x = cursorPoint.X - fbp.Width - 10;
            }
            else
            {
                x = cursorPoint.X + 10;
            }
            if (height > formHeight)
            {
                // Likewise cursor Y 900, window 300 high, screen 1080 high: 900+300+10 = 1210
                // exceeds 1030, so y = 590 and the window opens above the cursor.
                y = cursorPoint.Y - fbp.Height - 10;
            }
            else
            {
                y = cursorPoint.Y + 10;
            }
            Point p = new Point(x, y);
            fbp.Location = p;
            // In full screen mode the window is shown without an owner but TopMost; otherwise it
            // is owned by the globe control.
            if (base.Main.IsFullScreen)
            {
                fbp.TopMost = true;
                fbp.Show();
            }
            else
                fbp.Show(base.Globe);
        }

        /// <summary>
        /// 检查BIM是否有属性
        /// </summary>
        private bool CheckBIMProperties()
        {
            // Cleared first, so a feature without a DbId field leaves it empty and fails the check
            // below.
            strDBID = "";
            int count = currentSelectFeature.GetFieldCount();
            if (count > 0)
            {
                int i, iCount;
                iCount = currentSelectFeature.GetFieldCount();

                for (i = 0; i < iCount; i++)
                {
                    GSOFieldDefn fDef = currentSelectFeature.GetFieldDefn(i);
                    string strKey = fDef.Name;
                    string strVal = currentSelectFeature.GetFieldAsString(i);
                    // Field names are compared exactly and case-sensitively; the first DbId field
                    // found ends the scan.
                    if (strKey == "DbId")
                    {
                        strDBID = strVal;
                        break;
                    }
                }


                // An empty or whitespace DbId counts as having no attributes.
                if (!string.IsNullOrWhiteSpace(strDBID))
                {
                    GSOLayer layer = currentSelectFeature.Layer;
                    if (layer != null && layer.Type == EnumLayerType.Layer3DTile)
                    {
                        // Two sources: with a GSONetworkDataset the info file is fetched over HTTP
                        // from the layer's base URL; otherwise it is looked up in a folder on
                        // disk.
                        if (layer.Dataset is GSONetworkDataset)
                        {
                            GSO3DTilesLayer layer3DTiles = layer as GSO3DTilesLayer;
                            string url = layer3DTiles.GetBaseUrl();
                            // Attributes are grouped 100 ids per JSON file: DbId 1234 gives
                            // floor(12.34) = 12, so the URL is the base url plus info/12.json.
                            // DbId must parse as an Int32. The timestamp query makes the URL
                            // change every second, so an HTTP cache cannot return an older copy.
                            string jsonUrl = url + "info/" + Math.Floor(Convert.ToInt32(strDBID) / 100.0) + ".json?v=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                            string jsonContent = "";
                            // CheckIfFileExists shows its own warning or error message, so the
                            // else branch returns without another one.
                            if (CheckIfFileExists(jsonUrl))
                            {
                                try
                                {
                                    using (WebClient web = new WebClient())
                                    {
                                        // The download only has to succeed and be non-empty. Any
                                        // exception, including a network error, lands in the catch
                                        // below, is logged and yields false.
                                        byte[] buffer = web.DownloadData(jsonUrl);
                                        jsonContent = Encoding.UTF8.GetString(buffer);
                                        if (string.IsNullOrEmpty(jsonContent))
                                        {
                                            GarneVex.Instance.MainForm.Output("该模型没有属性信息!", InfoType.Warning);
                                            return false;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    GarneVex.Instance.LogManager.Logger.Error(ex);
                                    GarneVex.Instance.MainForm.Output("请检查当前设备网络！", InfoType.Error);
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
                            // layer.Name is treated as the tileset file path, and the info folder
                            // sits next to it. For example, DbId 250 looks for dir/info/2.json.
                            string s3DTilePath = Path.GetDirectoryName(layer.Name);
                            string s3Dinfo = s3DTilePath + "/info/" + Math.Floor(Convert.ToInt32(strDBID) / 100.0) + ".json";
                            bool bFlag = File.Exists(s3Dinfo);
                            if (!bFlag)
                            {

                                GarneVex.Instance.MainForm.Output("该模型没有属性信息", InfoType.Warning);
                                return false;
                            }
                        }

                    }
                    else
                    {
                        // A missing layer or one that is not a 3D tile layer fails without a
                        // message.
                        return false;
                    }
                }
                else
                {
                    GarneVex.Instance.MainForm.Output("该模型没有属性信息", InfoType.Warning);
                    return false;
                }
            }
            else
            {
                GarneVex.Instance.MainForm.Output("该模型没有属性信息", InfoType.Warning);
                return false;
            }

            // Reached only when the info JSON was found, and for network tilesets also downloaded
            // non-empty.
            return true;
        }


        /// <summary>
        /// 验证网络文件是否存在
        /// </summary>
        public bool CheckIfFileExists(string url)
        {
            HttpWebResponse response = null;
            // A HEAD request asks only for the headers, so the check transfers no body.
            try
            {
                //创建一个HttpWebRequest对象  
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                //设置该HttpWebRequest发送的方式  
                request.Method = "HEAD";
                //获取HttpWebResponse对象  
                response = request.GetResponse() as HttpWebResponse;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    response.Close();
                    return true;
                }
                //关闭该HttpWebResponse  
                response.Close();
                response = null;
            }
            catch (WebException ex)
            {
                // HttpWebRequest throws WebException for error statuses such as 404; taking its
                // Response lets the status code be inspected below.
                response = ex.Response as HttpWebResponse;
            }

            // A null response means no server reply at all or an unexpected success status,
            // reported as a network problem.
            if (response != null)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                else
                {
                    // 404 means the server has no info file for this id group and is reported as
                    // missing attributes; any other status counts as a network problem.
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        GarneVex.Instance.MainForm.Output("该模型没有属性信息!", InfoType.Warning);
                        return false;
                    }
                    else
                    {
                        GarneVex.Instance.MainForm.Output("请检查当前设备网络！", InfoType.Error);
                        return false;
                    }
                }
            }
            else
            {
                GarneVex.Instance.MainForm.Output("请检查当前设备网络！", InfoType.Error);
                return false;
            }
        }


        private Point calculateStartPoint(int x, int y,Size formSize)
        {
            Point screenPoint = new Point(x, y);

            //屏幕尺寸
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int screenWidth = Math.Abs(x - workingArea.Left);
            int screenHeight = Math.Abs(y - workingArea.Top);
            if (screenWidth < formSize.Width)
            {
                screenPoint.X = formSize.Width;
            }

            if (screenHeight < formSize.Height)
            {
                screenPoint.Y = formSize.Height;
            }
            return screenPoint;
        }

        private void AfterClearAction(object sender, EventArgs e)
        {
            GarneVex.Instance.RefreshRibbonChildControlStatus();
            MouseActionType.ActionType.SetMouseText("");
            MouseActionType.ActionType.SetMouseText(Path.Combine(ConfigPath.CurrentResourcesDirPath, @"Icon\mouseAction\selectPoint48.png"));
        }


        private void GetBIMProperties(DalnoLin.Core.MouseActionEventArgs obj)
        {
            if (currentSelectFeature != null)
            {
                //设置上次查询的模型材质为正常显示状态
                (currentSelectFeature as GSO3DTileFeature).FeatureColor = Color.White;
                currentSelectFeature = null;
            }

            if (obj.Feature == null)
                return;
            currentSelectFeature = obj.Feature;

            //设置当次查询的模型显示材质
            if (currentSelectFeature is GSO3DTileFeature)
            {
                (currentSelectFeature as GSO3DTileFeature).FeatureColor = Color.LightBlue;
            }
            else
                return;

            FormBIMProperties fbp = FormBIMProperties.GetInstance(obj.Feature, strDBID, true);
            if (base.Main.IsFullScreen)
            {
                fbp.Show(base.Globe.Parent);
            }
            else
                fbp.Show(base.Globe);

            //设置窗体弹出位置
            fbp.Location = new Point(Cursor.Position.X + 20, Cursor.Position.Y + 20);
        }

        public void OverAction()
        {
            isChecked = false;
            base.RefreshStatus();
        }

        /// <summary>
        /// Called to refresh the button state. Any call with isChecked true reports Checked. Once
        /// isChecked is false, a still-set actionKey triggers ExitAction; because ExitAction
        /// empties actionKey, later calls return Unchecked without doing work.
        /// </summary>
        public override CheckState Check()
        {
            if (actionKey.Equals(MouseActionType.ActionType.CurrentKey) && isChecked)
            {
                return CheckState.Checked;
            }
            if (isChecked) return CheckState.Checked;

            if (string.IsNullOrEmpty(actionKey))
            {
                return CheckState.Unchecked;
            }
            else
            {
                //退出当前功能
                ExitAction();
                return CheckState.Unchecked;
            }
        }


        /// <summary>
        /// 退出当前功能
        /// </summary>
        public void ExitAction()
        {
            // Only when this tool still owns the mouse is the global action reset to Default. If
            // another tool has taken over, its action is left alone and only this tool's own state
            // is dropped.
            if (actionKey.Equals(MouseActionType.ActionType.CurrentKey))
            {
                MouseActionType.ActionType.SetMouseText("");
                MouseActionType.ActionType.SetAction(EnumAction3D.Default, "", null);
                GarneVex.Instance.RefreshRibbonChildControlStatus();
                base.Globe.FeatureMouseClickEvent -= this.Globe_FeatureMouseClickEvent;
                isChecked = false;
                isSingleUse = false;
            }
            else
            {
                base.Globe.FeatureMouseClickEvent -= this.Globe_FeatureMouseClickEvent;
                isChecked = false;
                isSingleUse = false;
            }


            actionKey = "";
            MouseActionType.ActionType.SetMouseIcon("", EnumCursorAction.LayerSelect);
            base.Globe.Globe.SetActionFeatureMouseClickEnable(EnumAction3D.Pick, false);
            // The cast holds because the click handler stores only GSO3DTileFeature instances
            // here.
            if (currentSelectFeature != null)
            {
                ((GSO3DTileFeature)currentSelectFeature).FeatureColor = Color.White;
                currentSelectFeature = null;
            }
            base.Globe.Refresh();
        }







    }
    #endregion
}
