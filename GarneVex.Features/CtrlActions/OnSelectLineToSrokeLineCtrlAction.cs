/*
 * Turns a picked polyline into a copy drawn with a white outline and hands the copy to the
 * add-feature dialog. Run switches the globe to object picking with getContourByPolyline as the
 * callback and records usage event 5051. The callback clones the picked feature and unchecks its
 * tree node. Unless the node is a stretch line, it restyles the clone. It then tags the clone with
 * kind and opens the dialog.
 */
using System.Drawing;
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Interface.Control.TreeView;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("选择线生成描边线", "设置鼠标状态为拾取状态")]
    public class OnSelectLineToSrokeLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Globe.SetAction(Core.Scene.MouseAction.EnumMouseAction.SelectObject,getContourByPolyline);
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
              VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5051, true);
            });
        }

        /// <summary>
        /// Stored in the clone's user-defined info as its feature kind.
        /// </summary>
        private string kind="描边线";

        private  void getContourByPolyline( Core.Scene.MouseAction.MouseActionEventArgs args )
        {
            if (args.Feature == null)
            {
                return;
            }

            // The cursor is reset before the geometry check, so a non-polyline pick also returns
            // to the default cursor.
            Globe.SetDefaultCur();

            PolylineGeometry geo = args.Feature.Geometry as PolylineGeometry;
            if (geo == null)
            {
                Main.Output("请选择线要素生成描边线，ESC取消选择", InfoType.Error);
                return;
            }

            Feature polyline = args.Feature.Clone();
            ITxNode node = args.Feature.GetNode();
            TreeView.SetNodeCheck(node, false);
            PolylineStyle style = polyline.Style as PolylineStyle;
            polyline.Style.HeightReference = args.Feature.Style.HeightReference;

            polyline.Description = "";

            // Stretch-line features keep their style and are only tagged and passed to the dialog.
            if (  (node as TxFeature).FeatureType != TxFeatureType.StretchLine )
            {
                LineOutlineMaterial material = new LineOutlineMaterial();

                float width = style.LineSymbol.Width;

                material.OutlineColor = Color.FromArgb(255, 255, 255, 255);
                material.OutlineWidth = 4;
                // The outline width is added on top of the base width: a width of 3 becomes 7
                // while OutlineWidth is 4.
                style.LineSymbol.Width = 4 + width;

                var bdMaterial = style.LineSymbol.Material;
                LineDashMaterial dashMateral = bdMaterial as LineDashMaterial;
                if (dashMateral != null)
                {
                    // Only dash and plain color materials pass their color and breathing settings
                    // on; any other material leaves the new material's defaults.
                    material.Color = dashMateral.Color;
                    material.EnableBreathing = dashMateral.EnableBreathing;
                    material.BreathingRate = dashMateral.BreathingRate;
                }
                else
                {
                    ColorMaterial colorMaterial = bdMaterial as ColorMaterial;
                    if (colorMaterial != null)
                    {
                        material.Color = colorMaterial.Color;
                        material.EnableBreathing = colorMaterial.EnableBreathing;
                        material.BreathingRate = colorMaterial.BreathingRate;
                    }
                }


                style.LineSymbol.Material = material;

                // The overlay and extrusion symbols are dropped, so the clone keeps only the
                // outlined line symbol.
                style.OverlayLineSymbol = null;
                style.ExtrusionSymbol = null;
            }


            var define = new UserDefineInfo();
            define.FeatureKind = kind;
            polyline.SaveUserDefineInfo(define);
            Unity.ShowAddFeatureDlg(polyline, Globe);

        }
    }
}
