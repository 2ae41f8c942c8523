/*
 * Holds a control action, registered through ActionAttr, with a recursive test of whether a
 * feature group contains no plain features.
 */
using System;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.DataImport.CtrlActions
{
    [ActionAttr("另存为右键菜单是否置灰判断", "另存为右键菜单是否置灰判断")]
    public class OnLayerSaveAsEnableCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
        }

        /// <summary>
        /// Returns true for a null or zero-length group. Otherwise it returns false at the first
        /// Feature item or at the first nested Group that is itself non-empty, so a tree made only
        /// of empty subgroups counts as empty.
        /// </summary>
        private bool CheckLayerIsEmpty(DalnoLin.Data.FeatureGroup featureGroup)
        {
            if (featureGroup == null || featureGroup.Length == 0)
            {
                return true;
            }
            else
            {
                foreach (var item in featureGroup)
                {
                    if (item.Type == DalnoLin.Data.FeatureType.Feature)
                    {
                        return false;
                    }
                    else if (item.Type == DalnoLin.Data.FeatureType.Group && !CheckLayerIsEmpty(item as DalnoLin.Data.FeatureGroup))
                    {
                        return false;
                    }
                }
                return true;

            }
        }
    }
}
