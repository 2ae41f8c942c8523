/*
 * Wraps a GSOGeometry so callers can read and set its style and child properties the same way for
 * a single geometry and a multi-geometry. Reads go to the first sub-geometry of a multi-geometry.
 * Writes fan out to the sub-geometries by index, up to 1000 of them. Style and Type are declared
 * with new, so they take effect only through a TSGeometry reference; code holding the object as
 * GSOGeometry sees the base members.
 */
using GeoScene.Data;
using System;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.Feature.Class
{
    public class TSGeometry : GSOGeometry
    {
        private GSOGeometry geometry = null;

        public TSGeometry(GSOGeometry value)
        {
            this.geometry = value;
        }

        public GSOGeometry GetFirstGeometry()
        {
            // For a multi-geometry, child 0 stands for the whole, so reading Style reports child
            // 0's style.
            if (geometry.Type == EnumGeometryType.ggtMutilGeometry)
            {
                GSOGeoMultiGeometry mutiGe = (geometry as GSOGeoMultiGeometry);
                return mutiGe.GetSubGeometry(0);
            }
            else
                return geometry;
        }

        public new GSOStyle Style
        {
            get
            {
                return GetFirstGeometry().Style;
            }
            set
            {
                // The loop stops at the first null child, so only children contiguous from index 0
                // get the new style.
                if (geometry.Type == EnumGeometryType.ggtMutilGeometry)
                {
                    for (int i = 0; i < 1000; i++)
                    {
                        GSOGeometry ge = ((geometry as GSOGeoMultiGeometry).GetSubGeometry(i));
                        if (ge == null)
                            return;
                        ge.Style = value;
                    }
                }
                else
                {
                    geometry.Style = value;
                }
            }
        }

        public new EnumGeometryType Type => geometry.Type;

        /// <summary>
        /// 设置组合体子体属性，用于结构度属性设置
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public void SetChildProperty(string propertyName, object value)
        {
            try
            {
                // Unlike the Style setter, a null child is skipped rather than ending the loop, so
                // all 1000 indices are probed; a single geometry is not changed at all.
                if (geometry.Type == EnumGeometryType.ggtMutilGeometry)
                {
                    for (int i = 0; i < 1000; i++)
                    {
                        GSOGeometry ge = ((geometry as GSOGeoMultiGeometry).GetSubGeometry(i));
                        if (ge == null)
                            continue;
                        // Sets the property by name through ObjectWrap; an exception on any child
                        // is logged and leaves the remaining children unchanged.
                        ObjectWrap.SetPropertyValue(ge, propertyName, value);
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }
    }
}
