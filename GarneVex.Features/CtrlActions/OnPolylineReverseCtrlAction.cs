/*
 * Reverses the point order of a polyline feature and marks its new start and end with point icons.
 * Run reverses the geometry in place and saves the layer. It then places the two marker features
 * held in fields on the memory layer, switches the globe to the reverse mouse action and listens
 * for a mouse press. Either the press or the action's end callback unsubscribes and deletes the
 * markers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Properties;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 线逆序
    /// </summary>
    [ActionAttr("线逆序", "线逆序")]
    public class OnPolylineReverseCtrlAction : _CtrlAction
    {
        #region 线逆序

        /// <summary>
        /// The marker features are created on first use and reused on later runs, being
        /// repositioned and shown again each time.
        /// </summary>
        private Feature start;
        private Feature end;

        public override void Run(params object[] data)
        {
            // 处理传入的参数
            TxFeature? node = null;

            if (data.Length > 0)
            {
                node = data[0] as TxFeature;
            }

            node ??= TreeView.FocuseNode as TxFeature;

            if (node != null)
            {
                var feature = node.Fture;
                var line = feature.Geometry as PolylineGeometry;
                // The reversal changes the feature's own geometry, so the positions read
                // afterwards give the new first and last points.
                FeatureMethEx.PolylineReverse(line);
                node.SaveLayer();
                var _positions = line.Positions.ToList();
                if (start == null)
                {
                    start = new Feature();
                    start.Name = "start";
                    start.Style = new Core.Scene.FeatureStyle.TxPointStyle(Resources.start);
                }
                start.Show = true;
                start.Geometry = new PointGeometry() { Position = _positions.First() };
                // Each marker takes the line's height reference so that it is placed the same way
                // as the line.
                start.Style.HeightReference = feature.Style.HeightReference;
                if (end == null)
                {
                    end = new Feature();
                    end.Name = "end";
                    end.Style = new Core.Scene.FeatureStyle.TxPointStyle(Resources.end);
                }
                end.Show = true;
                end.Geometry = new PointGeometry() { Position = _positions.Last() };
                end.Style.HeightReference = feature.Style.HeightReference;
                // The markers are added to the memory layer root only when absent, so repeated
                // runs do not add them twice.
                if (!Globe.MeneryLayer.Root.Contains(start))
                    Globe.MeneryLayer.Root.Add(start);
                if (!Globe.MeneryLayer.Root.Contains(end))
                    Globe.MeneryLayer.Root.Add(end);
                Globe.SetAction(Core.Scene.MouseAction.EnumMouseAction.Reverse, null, "", OverAction);
                Globe.MouseDown += Globe_MouseDown;
            }
            GarneVex.Core.VelviVio.Instance.BuriedMgr?.CatchBuriedException(new Action(() =>
            {
                GarneVex.Core.VelviVio.Instance.BuriedMgr.BuriedInfo(5098);
            }));
        }

        /// <summary>
        /// The first mouse press after a reversal removes the markers and restores the default
        /// cursor. It unsubscribes first so that it handles only that press.
        /// </summary>
        private void Globe_MouseDown(object sender, MouseEventArgs e)
        {
            Globe.MouseDown -= Globe_MouseDown;
            start?.Delete();
            end?.Delete();
            Globe.SetDefaultCur();
        }

        /// <summary>
        /// Cleanup used when the reverse mouse action ends; unlike the mouse press handler, it
        /// leaves the cursor unchanged.
        /// </summary>
        private void OverAction()
        {
            Globe.MouseDown -= Globe_MouseDown;
            start?.Delete();
            end?.Delete();
        }

        public override bool Visible()
        {
            var node = this.ControlCall.data as TxFeature;
            if (node != null)
            {
                if (!(node.Fture.Geometry is PolylineGeometry)) { return false; }
                else return true;
            }
            return false;
        }

        #endregion
    }
}
