/*
 * Keeps one floating legend image on the globe in step with the imagery layers in the layer tree.
 * The three tree events (add, check-state change, remove) and Run build a legend path by joining
 * the layer's LegendImageName onto the directory of its layer Url, then pass it to SetLegendImage.
 * SetLegendImage creates the widget when the reference it gets is null and otherwise reloads it in
 * place. The widget's ImageName links it back to a layer: hiding, showing and toggling act only
 * when a layer's legend name matches it. bSceneLegendImage records whether the legend should be
 * on, so Run(bool) can hide it and later restore that state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Controls;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Core;
using GarneVex.Core.Interface.Control;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.BasePlugin.CtrlActions
{
    /// <summary>
    /// 处理图例图层
    /// </summary>
    public class OnHandLegendImageLayersCtrlAction : _CtrlAction
    {
        //影像图例 Widget
        private ImageWidget _legendImageWidget = null;

        //定义一个变量表示该图例是跟随联动的图例
        private bool bSceneLegendImage = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OnHandLegendImageLayersCtrlAction()
        {
            // All three handlers share _legendImageWidget, so every imagery layer with a legend
            // competes for the same single legend slot on the globe.
            Main.TreeView.AfterAddLayerTxNodeEvent += TreeView_AfterAddLayerTxNodeEvent;
            Main.TreeView.AfterLayerTxNodeCheckStateEvent += TreeView_AfterLayerTxNodeCheckStateEvent;
            Main.TreeView.AfterRemoveLayerTxNodeEvent += TreeView_AfterRemoveLayerTxNodeEvent;
        }

        /// <summary>
        /// 移除图层后触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_AfterRemoveLayerTxNodeEvent(object sender, LayerNodeArgs e)
        {
            if (e?.Node == null)
                return;
            if (e.Node.TxNodeType == NodeType.ImageryLayer)
            {
                // Removal only hides the widget. It stays attached to the globe, so a later add or
                // Run can reload it through SetLegendImage.
                if (_legendImageWidget != null && _legendImageWidget.Show)
                {
                    TxImageryLayer imageryLayer = e.Node as TxImageryLayer;
                    // Only the layer whose legend is on screen hides it; removing an imagery layer
                    // with a different legend name leaves the widget alone. The empty check stops
                    // a layer with no legend name from matching an unset ImageName.
                    if (!string.IsNullOrEmpty(imageryLayer.LegendImageName) && imageryLayer.LegendImageName == _legendImageWidget.ImageName)
                    {
                        _legendImageWidget.Show = false;
                        // Clearing the flag stops a later Run(true) from bringing back the legend
                        // of a layer that is gone.
                        bSceneLegendImage = false;
                    }
                }
            }
        }

        /// <summary>
        /// 图层可见性改变后触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_AfterLayerTxNodeCheckStateEvent(object sender, LayerNodeArgs e)
        {
            if (e?.Node == null)
                return;
            // Unlike the removal handler, this also requires TxLayer, because its Url is needed to
            // find the legend file.
            if (e.Node.TxLayer != null && e.Node.TxNodeType == NodeType.ImageryLayer)
            {
                TxImageryLayer imageryLayer = e.Node as TxImageryLayer;

                //如果图例为空则加载图例
                if (_legendImageWidget == null)
                {
                    // The first widget is created only if the layer has a legend name, the file
                    // exists, and the layer has just become visible. Unchecking a layer before any
                    // widget exists does nothing.
                    if (!string.IsNullOrEmpty(imageryLayer.LegendImageName))
                    {
                        string path = imageryLayer.TxLayer.Url;
                        // For example, Url "D:\img\city.tif" and LegendImageName "legend.png" give
                        // "D:\img\legend.png": the legend must sit in the same folder as the layer
                        // source.
                        string legendImagPath = Path.Combine(Path.GetDirectoryName(path), imageryLayer.LegendImageName);
                        if (File.Exists(legendImagPath) && imageryLayer.Visible)
                        {
                            SetLegendImage(ref _legendImageWidget, legendImagPath);
                        }
                    }
                }
                else
                {
                    //反之显示和隐藏
                    if (!string.IsNullOrEmpty(imageryLayer.LegendImageName) && imageryLayer.LegendImageName == _legendImageWidget?.ImageName)
                    {
                        // Once a widget exists, a layer with a different legend name is ignored
                        // here. Switching to another legend happens only through the add handler
                        // or Run. The flag follows Show so that Run(true) restores the same state.
                        _legendImageWidget.Show = imageryLayer.Visible;
                        bSceneLegendImage = imageryLayer.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// 树图添加图层后触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_AfterAddLayerTxNodeEvent(object sender, LayerNodeArgs e)
        {
            if (e?.Node == null)
                return;
            if (e.Node.TxLayer != null && e.Node.TxNodeType == NodeType.ImageryLayer)
            {
                TxImageryLayer imageryLayer = e.Node as TxImageryLayer;
                // Adding a visible layer with a legend file always reloads the widget, so the most
                // recently added layer's legend is the one shown.
                if (!string.IsNullOrEmpty(imageryLayer.LegendImageName))
                {
                    string path = imageryLayer.TxLayer.Url;
                    string legendImagPath = Path.Combine(Path.GetDirectoryName(path), imageryLayer.LegendImageName);
                    if (File.Exists(legendImagPath) && imageryLayer.Visible)
                    {
                        SetLegendImage(ref _legendImageWidget, legendImagPath);
                    }
                }
            }
        }

        /// <summary>
        /// 图例图片
        /// </summary>
        /// <param name="LegendImageWidget">图例图片控件</param>
        /// <param name="legendImagePath">图例图片路径</param>
        private void SetLegendImage(ref ImageWidget LegendImageWidget, string legendImagePath)
        {
            try
            {
                // Scale factor of the screen relative to standard DPI; for example, 1.5 on a 150%
                // display. It scales both the image and the widget's size and margins.
                float dpi = WinFormCommonHelper.GetComputerScreenScaleByDpi();
                // Loading and scaling come before any widget change, so an exception here is
                // logged by the catch and no widget is created or modified.
                System.Drawing.Image imgsrc = ImgHelper.FromFile(legendImagePath);
                //图片自适应屏幕缩放
                System.Drawing.Bitmap ScaleImage = ImgHelper.GetImageByScale(imgsrc as System.Drawing.Bitmap, dpi);

                if (LegendImageWidget == null)
                {
                    LegendImageWidget = new ImageWidget();
                    Main.GlobeControl.AddWidget(LegendImageWidget);
                    Main.GlobeControl.RaiseWidgetToTop(LegendImageWidget);
                    // The flag is set only when the widget is created. A reload into an existing
                    // widget still sets Show to true below but leaves the flag as it was.
                    bSceneLegendImage = true;
                }
                // Size comes from the unscaled source times dpi, truncated. For example, a 200x120
                // image at 1.25 gives a 250x150 widget.
                LegendImageWidget.Width = (int)(imgsrc.Width * dpi);
                LegendImageWidget.Height = (int)(imgsrc.Height * dpi);
                // The widget is pinned bottom-left. At dpi 1.5 the margins are 25 (17 × 1.5 =
                // 25.5) and 172 (115 × 1.5 = 172.5) pixels.
                LegendImageWidget.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
                LegendImageWidget.DrillPickCheckEnabled = false;
                LegendImageWidget.DrillPickEnabled = true;
                LegendImageWidget.LeftMargin = (int)(17 * dpi);
                LegendImageWidget.BottomMargin = (int)(115 * dpi);
                LegendImageWidget.DrillPickOpacity = 0;
                LegendImageWidget.Show = true;
                LegendImageWidget.Image = ScaleImage;
                // Only the file name is stored, since that is what the handlers and Run compare
                // with a layer's LegendImageName.
                LegendImageWidget.ImageName = Path.GetFileName(legendImagePath);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the tree handlers and Run never see an
                // exception from loading a legend.
                VelviVio.Instance.LogManager.Logger.Error($"图例显示失败: {ex}");

            }
        }

        /// <summary>
        /// 执行指令
        /// </summary>
        /// <param name="data">参数</param>
        public override void Run(params object[] data)
        {
            // Run accepts three argument shapes: one TxImageryLayer (load or toggle its legend),
            // one bool (hide or restore), or a path string plus an ImageWidget (load into the
            // caller's widget).
            if (data != null && data.Length == 1)
            {
                if (data[0] is TxImageryLayer)
                {
                    TxImageryLayer imageryLayer = data[0] as TxImageryLayer;
                    if (!string.IsNullOrEmpty(imageryLayer.LegendImageName))
                    {
                        //如果当前图例名和影像文件不一样则重新加载图例
                        if (imageryLayer.LegendImageName != _legendImageWidget?.ImageName)
                        {
                            string path = imageryLayer.TxLayer.Url;
                            string legendImagPath = Path.Combine(Path.GetDirectoryName(path), imageryLayer.LegendImageName);
                            // Unlike the tree handlers, this path does not require the layer to be
                            // visible before loading its legend.
                            if (File.Exists(legendImagPath))
                            {
                                SetLegendImage(ref _legendImageWidget, legendImagPath);
                            }
                        }
                        else
                        {
                            //否则表示是一个已知的图例，直接切换显示即可
                            _legendImageWidget.Show = !_legendImageWidget.Show;
                        }
                    }
                }
                else if (data[0] is bool)
                {
                    // Run(false) saves the current Show into the flag before hiding, and Run(true)
                    // restores it. Two Run(false) calls in a row store false the second time, so
                    // the following Run(true) leaves the legend hidden.
                    if (_legendImageWidget != null)
                    {
                        bool isShow = (bool)data[0];
                        if (isShow)
                        {
                            _legendImageWidget.Show = bSceneLegendImage;
                        }
                        else
                        {
                            //把当前的状态记录到bSceneLegendImage，然后隐藏
                            bSceneLegendImage = _legendImageWidget.Show;
                            _legendImageWidget.Show = false;
                        }
                    }

                }
            }
            else if (data != null && data.Length == 2)
            {
                if (data[0] is string && data[1] is ImageWidget)
                {
                    string legendImagPath = data[0] as string;
                    ImageWidget LegendImageWidget = data[1] as ImageWidget;
                    // data[1] passed the is-check, so it is non-null. SetLegendImage therefore
                    // only reconfigures that widget and never creates one, and it leaves
                    // _legendImageWidget and bSceneLegendImage untouched.
                    SetLegendImage(ref LegendImageWidget, legendImagPath);
                }
            }
        }

        /// <summary>
        /// 显示状态
        /// </summary>
        /// <returns></returns>
        public override bool Visible()
        {
            // The command is offered only when the context node is an imagery layer that has a
            // legend name.
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                if (node is TxImageryLayer)
                {
                    TxImageryLayer imageryLayer = node as TxImageryLayer;
                    if (!string.IsNullOrEmpty(imageryLayer.LegendImageName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 启用状态
        /// </summary>
        /// <returns></returns>
        public override bool Enable()
        {
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                // The command is enabled only while the node is checked in the tree.
                return node.GetCheckStat();
            }
            return false;
        }
    }
}
