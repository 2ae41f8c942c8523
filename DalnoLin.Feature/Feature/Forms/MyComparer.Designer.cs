	using System.Collections.Generic;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using NPOI.HSSF.UserModel;

namespace DalnoLin.Feature.Forms
{
    internal sealed class MyComparer : IEqualityComparer<GeoScene.Data.GSOFeature>
    {
        public bool Equals(GeoScene.Data.GSOFeature x, GeoScene.Data.GSOFeature y)
        {
            if (x == null)
            {
                return y == null;
            }
            if (y == null)
            {
                return false;
            }
            return x.IsSameInnerObject(y);

        }

        public int GetHashCode(GeoScene.Data.GSOFeature obj)
        {
            return obj.ID.GetHashCode();

        }
    }
}
