/*
 * Turns a picked polyline into a copy that carries an extrusion symbol and hands the copy to the
 * add-feature dialog. Run only switches the globe to object picking with getContourByPolyline as
 * the callback. The callback checks the pick, highlights the source and clones it. It then builds
 * an ExtrusionSymbol whose body and tail take their colors and breathing settings from the source
 * line. Finally it replaces the clone's line symbol, tags the clone with kind and opens the
 * dialog.
 */
using System.Drawing;
using GarneVex.Core;
using GarneVex.Features.Class;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Interface.Control.TreeView;
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Features.CtrlActions
{
    [ActionAttr("选择线生成立面", "设置鼠标状态为拾取状态")]
    public class OnSelectLineToStretchLineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            Globe.SetAction(Core.Scene.MouseAction.EnumMouseAction.SelectObject, getContourByPolyline);
        }

        private string kind = "立面";

        private void getContourByPolyline(Core.Scene.MouseAction.MouseActionEventArgs args)
        {
            if (args.Feature == null)
            {
                return;
            }

            PolylineGeometry geo = args.Feature.Geometry as PolylineGeometry;
            if (geo == null)
            {
                Main.Output("请选择线要素生成立面，ESC取消选择", InfoType.Error);
                return;
            }

            // The cursor is reset only after a polyline was picked; a wrong pick leaves the
            // picking state's cursor.
            Globe.SetDefaultCur();
            args.Feature.Highlight = true;

            Feature polyline = args.Feature.Clone();
            polyline.Description = string.Empty;
            ITxNode node = args.Feature.GetNode();
            TreeView.SetNodeCheck(node, false);

            Class.FeatureStyleCtrlManager.Polyline.LineSymbolStyle lineStyle = new Class.FeatureStyleCtrlManager.Polyline.LineSymbolStyle((args.Feature.Style as PolylineStyle).LineSymbol);
            DalnoLin.Data.Material material = (args.Feature.Style as PolylineStyle).LineSymbol.Material;

            ExtrusionSymbol extrution = new ExtrusionSymbol();
            // Fixed height given to every extrusion built here.
            extrution.Height = 1.5;  //设置高度

            Class.FeatureStyleCtrlManager.Polygon.PolygonSymbolStyle polySymbolStyle = new Class.FeatureStyleCtrlManager.Polygon.PolygonSymbolStyle();
           
            polySymbolStyle.OutlineWidth = lineStyle.LineWidth;
            // Alpha 204 of 255 makes the fill about 80 percent opaque in the line's color, while
            // the outline keeps the full line color and width.
            polySymbolStyle.FillColor = Color.FromArgb(204, lineStyle.LineColor);
            polySymbolStyle.OutlineColor = lineStyle.LineColor;
            PolygonSymbol polygonSymbol = polySymbolStyle.GetPolygonSymbol();

            // Breathing settings come from the source line's material, so the body and its outline
            // use the same rate and on/off state as the original line.
            polygonSymbol.Material.BreathingRate = material.BreathingRate;
            polygonSymbol.Material.EnableBreathing = material.EnableBreathing;
            polygonSymbol.OutLineSymbol.Material.BreathingRate = material.BreathingRate;
            polygonSymbol.OutLineSymbol.Material.EnableBreathing = material.EnableBreathing;

            extrution.BodySymbol = polygonSymbol;

            Symbol tailSym = null;

            // A cloned style is used, so disabling its path does not touch the picked feature's
            // own style object.
            LineSymbol newSymoblOne = ((args.Feature.Style.Clone() as PolylineStyle).LineSymbol as LineSymbol);
            Path newpathOne = newSymoblOne.Path;
            newpathOne.Enabled = false;
            newSymoblOne.Path = newpathOne;

            var mat = newSymoblOne.Material;
            LineOutlineMaterial outline = mat as LineOutlineMaterial;
            // For an outlined line the tail is a plain color line of the inner width: a total
            // width of 7 with OutlineWidth 4 gives a width of 3 in the outline material's Color.
            if (outline != null)
            {
                tailSym = new LineSymbol()
                {
                    Width = newSymoblOne.Width - outline.OutlineWidth,
                    Material = new ColorMaterial() {
                        Color = outline.Color,
                        BreathingRate = material.BreathingRate,
                        EnableBreathing = material.EnableBreathing,
                    }
                };   //设置立面脚线
            }
            else
            {
                // Otherwise the cloned line symbol, with its path disabled, serves as the tail.
                tailSym = newSymoblOne;
            }

            extrution.TailSymbol = tailSym;

            // An overlay line, if present, gets the same disabled path.
            if ((polyline.Style as PolylineStyle).OverlayLineSymbol != null)
            {
                (polyline.Style as PolylineStyle).OverlayLineSymbol.Path = newpathOne;
            }

            (polyline.Style as PolylineStyle).LineSymbol = tailSym as LineSymbol; 
            (polyline.Style as PolylineStyle).ExtrusionSymbol = extrution;
            // Set to None whatever height reference the source feature used.
            polyline.Style.HeightReference = HeightReference.None;

            var define = new UserDefineInfo();
            define.FeatureKind = kind;
            polyline.SaveUserDefineInfo(define);
            Unity.ShowAddFeatureDlg(polyline, Globe);

        }
    }
}
