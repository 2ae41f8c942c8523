/*
 * Layer-tree right-click command that opens the 2D buffer dialog for the feature behind the
 * focused node. Both Run and Enable require the node's LayerHandle to be a FeatureHandle. Run also
 * checks that its Data is a GSOFeature.
 */
using System;
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Feature.Forms;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("右键菜单-创建缓冲区", "创建2D缓冲区")]
    internal class OnCreateBufferByTreeNodeCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITreeNode node = this.TreeView.FocusNode;
                if (node != null && node.LayerHandle is FeatureHandle)
                {
                    GSOFeature feature = node.LayerHandle.Data as GSOFeature;
                    if (feature != null)
                    {
                        FrmDrawBuffer frm = new FrmDrawBuffer(base.Globe, feature);
                        // Modal dialog; an OK result leads to no further work here.
                        if (frm.FrmShowDialog() == System.Windows.Forms.DialogResult.OK)
                        { 
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            
        }

        public override bool Enable()
        {
            try
            {
                bool bState = false;
                ITreeNode node = this.TreeView.FocusNode;
                if (node != null && node.LayerHandle is FeatureHandle)
                {
                    GSOFeature feature = node.LayerHandle.Data as GSOFeature;
                    // Every feature whose type is not GSOFT_POINT enables the item, whatever its
                    // geometry. A GSOFT_POINT feature enables it only with Point, Polygon or Line
                    // geometry; for example, a GSOFT_POINT feature holding a Polyline3D geometry
                    // leaves it disabled.
                    if (
                        feature.Type != EnumFeatureType.GSOFT_POINT ||
                        feature.Geometry.Type == EnumGeometryType.Point ||
                        feature.Geometry.Type == EnumGeometryType.Polygon ||
                        feature.Geometry.Type == EnumGeometryType.Line
                        )
                    {
                        bState = true;
                    }
                }

                return bState;
            }
            catch (Exception)
            {
                throw;
            }
            
        }
    }
}
