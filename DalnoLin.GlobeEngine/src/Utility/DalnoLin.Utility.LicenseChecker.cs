/*
 * LicenseChecker passes the value returned by Module1.hoo to one Module1 function per operation.
 * ReLoad calls the file, hardware and network reload functions in that order, the same calls the
 * three single reload methods make.
 */
namespace DalnoLin.Utility
{
    /// <summary>授权检查</summary>
    public static partial class LicenseChecker
    {
        #region 授权状态查询
        /// <summary>查询授权类型</summary>
        public static unsafe EnumLicType GetLicType()
        {
            // The native result is cast straight to EnumLicType, with no range check.
            return (EnumLicType)Module1.hvp(Module1.hoo());
        }
        #endregion

        #region 重新读取授权信息
        /// <summary>重新读取授权文件</summary>
        public static unsafe void ReLoadFileLic()
        {
            Module1.hvt(Module1.hoo());
        }
        /// <summary>重新读取硬件授权</summary>
        public static unsafe void ReLoadHardLic()
        {
            Module1.hvv(Module1.hoo());
	    }

        /// <summary>重新读取网络授权</summary>
        public static unsafe void ReLoadNetLic()
        {
            Module1.hvu(Module1.hoo());
	    }

        /// <summary>重新读取所有授权信息</summary>
        public static unsafe void ReLoad()
        {
            Module1.hvt(Module1.hoo());
            Module1.hvv(Module1.hoo());
            Module1.hvu(Module1.hoo());
	    }
        #endregion

    }
}
