/*
 * NearFarScalar holds two distance-value pairs, Near with NearValue and Far with FarValue, set
 * together by the constructor and compared field by field through the equality operators.
 */
using System.Runtime.InteropServices;
namespace DalnoLin.Data
{
    /// <summary>值结构</summary>
    ///<remarks>
    ///<para>标量接近，值是指在接近视口中心一点处的一种计算的误差近似值与一定阈值的比较</para>
    ///<para>Near 视口中心一边的阈值，小于视口中心的值是Near，大于的值是Far</para>
    ///<para>Far 视口中心另一边的阈值，小于视口中心的值是Near，大于的值是Far</para>
    ///</remarks>
    public struct NearFarScalar
    {
        #region 结构成员变量
        public double Near            ;
        public double NearValue       ;
        public double Far             ;
        public double FarValue        ;
        #endregion
        #region 构造函数
        /// <summary>创建一个新的实例</summary>
        public NearFarScalar(double n, double nv, double f, double fv) 
        {
            Near = n;
            NearValue = nv;
            Far = f;
            FarValue = fv;
        }
        #endregion
        /// <summary>
        /// The result is marshalled as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator == (NearFarScalar left, NearFarScalar right)
        {
            // Exact double comparison of all four fields; because NaN never equals itself, a value
            // with any NaN field is unequal even to an identical copy.
            return left.Near == right.Near && left.NearValue == right.NearValue && left.Far == right.Far && left.FarValue == right.FarValue;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator != (NearFarScalar left, NearFarScalar right)
        {
            // Written as the negation of == so the two operators can never disagree.
            return !(left == right);
        }
    }

}
