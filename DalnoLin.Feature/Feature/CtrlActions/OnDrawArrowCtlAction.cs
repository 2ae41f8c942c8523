/*
 * Arrow drawing tool. Run switches the globe to the DrawArrow mouse action and hooks the
 * feature-added and double-click events. Each newly drawn feature is added to the layer tree and
 * stored in Class.Unity.feature_drawAdd, and a left double-click ends the drawing through
 * Class.Unity.drawEnd. Both handlers act only while MouseActionType's current key equals the key
 * from the latest Run, so they stay idle after another tool takes the mouse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GeoScene.Data;
using DalnoLin.Core;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("绘制箭头", "绘制箭头")]
    public class OnDrawArrowCtlAction : _CtrlAction
    {
        private Point locationPoint;
        /// <summary>
        /// Key returned by SetAction, compared with CurrentKey to tell whether this tool still owns
        /// the mouse.
        /// </summary>
        private string actionKey = string.Empty;
     
        public OnDrawArrowCtlAction()
        {
        }

        #region 按钮按下
        /// <summary>
        /// Handlers are removed before being added, so each stays attached once even if Run is
        /// pressed repeatedly.
        /// </summary>
        public override void Run(params object[] data)
        {
            //设置鼠标绘制动作
            actionKey = MouseActionType.ActionType.SetAction(EnumAction3D.DrawArrow, "", null);

            //取消鼠标双击事件
            base.Globe.MouseDoubleClick -= this.Globe_MouseDoubleClick;
            //移除图形绘制完成事件
            base.Globe.DrawAddFeatureEvent -= this.Globe_DrawAddFeatureEvent;

            //注册鼠标双击事件
            base.Globe.MouseDoubleClick += this.Globe_MouseDoubleClick;
            //添加图形绘制完成事件
            base.Globe.DrawAddFeatureEvent += this.Globe_DrawAddFeatureEvent;
        }

        private void Globe_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            if (MouseActionType.ActionType.CurrentKey.Equals(this.actionKey))
            {
                if (e.Layer != null && e.Feature != null)
                {
                    // Adds a tree node for the drawn feature (second argument true) and records it
                    // as the last drawn feature.
                    Class.Unity.createNodeByFeature(e.Feature, true);
                    Class.Unity.feature_drawAdd = e.Feature; 
                }
            }
        }

        private void Globe_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//图形绘制状态 且是左键双击事件
            {
                if (MouseActionType.ActionType.CurrentKey.Equals(this.actionKey))
                {
                        // Ends drawing with a null feature and false, unlike the dynamic line
                        // tool, which passes its copy and true.
                        Class.Unity.drawEnd(null,false);
                }
            }
        }

        private void getContourByPolygon(MouseActionEventArgs args)
        {
            MouseActionType.ActionType.ClearKeyAndAction();

            GSOGeoPolygon3D polygon = args.Feature.Geometry as GSOGeoPolygon3D;
            if (polygon == null)
                return;
            Class.Unity.createNodeByFeature(args.Feature, true);
            Class.Unity.feature_drawAdd = args.Feature;

            Class.Unity.drawEnd(null,false);
        }
        #endregion
    }

    
}
