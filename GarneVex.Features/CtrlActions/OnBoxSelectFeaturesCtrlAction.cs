/*
 * Puts the globe into rectangle-drawing mouse mode; each drawn box calls GetSelectFeatures with
 * the features it hit. That method keeps only non-null features with point, polyline or polygon
 * geometry (single or multi), hands them to the globe as the box selection and records usage event
 * 5185. The cursor is reset to the default after every callback, whether or not anything was
 * selected.
 */
using System.Linq;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Scene.MouseAction;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("框选要素", "绘制矩形框选要素")]
    public class OnBoxSelectFeaturesCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            // GetSelectFeatures is the callback for each finished rectangle, and the prompt tells
            // the user that ESC leaves the mode.
            VelviVio.Instance.MainForm.GlobeControl.SetAction(EnumMouseAction.SelectRectangleObject,
                  GetSelectFeatures, "按ESC退出", null, false);


        }

        private void GetSelectFeatures(MouseActionEventArgs args)
        {
            if (args.Features != null && args.Features.Count > 0)
            {
                var features = args.Features.Where(o => o != null && (o.Geometry.Type == GeometryType.Point ||
                    o.Geometry.Type == GeometryType.MultiPoint ||
                    o.Geometry.Type == GeometryType.Polyline ||
                    o.Geometry.Type == GeometryType.MultiPolyline ||
                    o.Geometry.Type == GeometryType.Polygon ||
                    o.Geometry.Type == GeometryType.MultiPolygon))?.ToList();
                if (features.Count > 0)
                {
                    Globe.SetBoxSelectedFeatures(features);
                    VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                    {
                        VelviVio.Instance.BuriedMgr.BuriedInfo(5185);
                    });
                  
                }
            }
            Globe.SetDefaultCur();
        }

    }
}
