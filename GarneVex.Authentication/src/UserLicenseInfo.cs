/*
 * Data-only classes with public read-write properties and no behavior. UserInfo holds user profile
 * fields. PackageInfo wraps a status code, a message and a PackData, which pairs a cipher text
 * with a plain-text detail holding product id, combo names, expiry text and a list of interest
 * items.
 */
using System;
using System.Collections.Generic;


namespace GarneVex.Authentication
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// Dates here, like most fields, are held as text and are not parsed by these classes;
        /// registDate is the only one typed as a nullable DateTime.
        /// </summary>
        public string lastLoginDate { get; set; }
        public string serviceExpire { get; set; }
        public string certificatDate { get; set; }
        /// <summary>
        /// A string rather than a bool; nothing here checks its values.
        /// </summary>
        public string enable { get; set; }
        public string id { get; set; }
        /// <summary>
        /// Nullable, so an absent value stays null instead of becoming 0.
        /// </summary>
        public int? uid { get; set; }
        public string loginName { get; set; }
        public string loginNameModify { get; set; }
        public string nickName { get; set; }
        public string realName { get; set; }
        public string sex { get; set; }
        public string birthday { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string userType { get; set; }
        public string admin { get; set; }
        public string adminName { get; set; }
        public string photo { get; set; }
        public string orgName { get; set; }
        public string provinceId { get; set; }
        public string provinceName { get; set; }
        public string cityId { get; set; }
        public string cityName { get; set; }
        public string districtId { get; set; }
        public string districtName { get; set; }
        public string positionGeneralId { get; set; }
        public string positionGeneralName { get; set; }
        public string positionMiddleId { get; set; }
        public string positionMiddleName { get; set; }
        public string positionId { get; set; }
        public string positionName { get; set; }
        public DateTime? registDate { get; set; }
        public string activatePrd { get; set; }
        public string registerSource { get; set; }
        public string verifyStatus { get; set; }
        public string serverUpload { get; set; }
        public string certificatStatus { get; set; }
        public string changeUserTypeStatus { get; set; }
        public string certificatApplyDate { get; set; }
        public string certificatMsg { get; set; }
        public string idCard { get; set; }
        public string jurisdicalPerson { get; set; }
        public string orgType { get; set; }
        public string orgCertificateName { get; set; }
        public string orgCertificateType { get; set; }
        public string orgCertificateCode { get; set; }
        public string idCardPicA { get; set; }
        public string idCardPicB { get; set; }
        public string jurisdicalCertificatePic { get; set; }
        public string orgCertificatePic { get; set; }
    }

    /// <summary>
    /// 包信息
    /// </summary>
    public class PackageInfo
    {
        /// <summary>
        /// Status code beside the payload; these classes do not interpret it.
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// Same type as CustomOnlineLicense.Package.
        /// </summary>
        public PackData data { get; set; }
        public string message { get; set; }
    }

    /// <summary>
    /// 包数据
    /// </summary>
    public class PackData
    {
        /// <summary>
        /// 密文
        /// </summary>
        public string cipherText { get; set; }

        /// <summary>
        /// 明文
        /// </summary>
        public DetialInfo plainText { get; set; }
    }

    /// <summary>
    /// 细节信息
    /// </summary>
    public class DetialInfo
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        public string productId { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public string comboAbName { get; set; }

        /// <summary>
        /// 会员名字
        /// </summary>
        public string comboName { get; set; }

        /// <summary>
        /// 过期时间
        /// </summary>
        public string expire { get; set; }

        /// <summary>
        /// 兴趣信息列表
        /// </summary>
        public List<InterestListItem> interestList { get; set; }
        public string free { get; set; }
    }

    /// <summary>
    /// 兴趣列表项
    /// </summary>
    public class InterestListItem
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; }

        /// <summary>
        /// 具有特权，Y-有，N-无
        /// </summary>
        public string hasInterest { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public string specsValue { get; set; }
    }
}
