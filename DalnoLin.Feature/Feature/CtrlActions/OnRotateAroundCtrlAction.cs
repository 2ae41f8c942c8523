/*
 * Flies the camera around the feature focused in the tree view. Run and Enable apply the same
 * test: there is a focused node, its handle is a FeatureHandle, and its data has a geometry. As a
 * result, the command is enabled exactly when Run would start the flight. Both methods rethrow any
 * exception they catch.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Linq;
using DalnoLin.Core;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 功能描述：绕对象飞行
    /// </summary>
    [ActionAttr("绕对象飞行", "绕对象飞行")]
    class OnRotateAroundCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            try
            {
                ITreeNode node = TreeView.FocusNode;
                if (node != null && node.LayerHandle is FeatureHandle)
                {
                    GSOFeature feature = node.LayerHandle.Data as GSOFeature;
                    if (feature.Geometry != null)
                    {
                        Globe.Globe.FlyAroundFeature(feature, true, 0, EnumFlyRepeatValueType.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }

        }

        public override bool Enable()
        {
            try
            {
                bool result = false;
                ITreeNode node = TreeView.FocusNode;
                if (node != null && node.LayerHandle is FeatureHandle)
                {
                    GSOFeature feature = node.LayerHandle.Data as GSOFeature;
                    if (feature.Geometry != null)
                    {
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }

        }
    }
}
