/*
 * Data-only classes describing a product. ProductInfo wraps a status code, a message and a
 * ProductInfoData. ProductInfoData carries product attributes, mostly as strings, plus nested
 * lists of compose items, resources and attribute groups and one description object. Each compose
 * item in turn holds unsold spec values, typed price entries and single-product prices. None of
 * the classes has behavior.
 */
using System.Collections.Generic;

namespace GarneVex.Authentication
{
    public class ProductInfo
    {
        /// <summary>
        /// Status code beside the payload, not interpreted here.
        /// </summary>
        public int code { get; set; }

        public ProductInfoData data { get; set; }

        public string message { get; set; }
    }

    public class ProductInfoData
    {
        public string brandId { get; set; }
        public string categoryId { get; set; }
        public string createBy { get; set; }
        public string createDate { get; set; }
        public string delFlag { get; set; }
        /// <summary>
        /// The effect times are strings, as are the str-prefixed copies below; nothing here parses
        /// them or relates the two.
        /// </summary>
        public string endEffectTime { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string remarks { get; set; }
        public string resourcesCode { get; set; }
        public string showAmount { get; set; }
        public string showFlag { get; set; }
        /// <summary>
        /// One of the few numeric fields; it is 0 when unset.
        /// </summary>
        public int sort { get; set; }
        public string spuNo { get; set; }
        public string startEffectTime { get; set; }
        public string type { get; set; }
        public string updateBy { get; set; }
        public string updateDate { get; set; }
        public string spuType { get; set; }

        /// <summary>
        /// 字符串开始生效日期
        /// </summary>
        public string strStartEffectTime { get; set; }

        /// <summary>
        /// 字符串结束生效日期
        /// </summary>
        public string strEndEffectTime { get; set; }
        public string backCategoryName { get; set; }

        public string brandName { get; set; }

        /// <summary>
        /// A single string, separate from the typed list in txCmsProductComposeList.
        /// </summary>
        public string txComposeSKUProduct { get; set; }

        public string summary { get; set; }

        public string briefImageUrl { get; set; }

        public string mainImageUrl { get; set; }

        public List<TxCmsProductComposeListItem> txCmsProductComposeList { get; set; }

        public List<string> txTypeAttributeGroupList { get; set; }

        public List<TxResourcesListItem> txResourcesList { get; set; }

        public TxProductDescribe txProductDescribe { get; set; }
    }

    /// <summary>
    /// A purchasable combination. stock, upgradeNumber and buyNum are integers; the other fields
    /// are text or nested lists.
    /// </summary>
    public class TxCmsProductComposeListItem
    {

        public string id { get; set; }

        public string name { get; set; }

        public string productId { get; set; }

        public string skuNo { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public int stock { get; set; }

        public int upgradeNumber { get; set; }

        public int buyNum { get; set; }

        public List<NoSalesSpecsValueItem> noSalesSpecsValue { get; set; }

        /// <summary>
        /// These four list-named members are plain strings, distinct from the two typed lists that
        /// follow.
        /// </summary>
        public string produtComposePriceList { get; set; }

        public string productComposeNoSaleList { get; set; }

        public string productSingleComposeList { get; set; }

        public string txProductComposePriceList { get; set; }

        /// <summary>
        /// Typed price entries; each pairs an original amount and a discounted amount with a
        /// duration and its unit.
        /// </summary>
        public List<TxProdutComposePriceListItem> txProdutComposePriceList { get; set; }

        public List<TxSingleProductPricesItem> txSingleProductPrices { get; set; }
    }

    /// <summary>
    /// One price option. The amounts are doubles, so arithmetic on them carries binary
    /// floating-point rounding, and time is a count that is read together with timeUnit.
    /// </summary>
    public class TxProdutComposePriceListItem
    {
        /// <summary>
        /// 组合ID
        /// </summary>
        public string composeId { get; set; }

        public string id { get; set; }

        /// <summary>
        /// 原始金额
        /// </summary>
        public double originalAmount { get; set; }

        /// <summary>
        /// 折扣后金额
        /// </summary>
        public double realAmount { get; set; }

        /// <summary>
        /// 购买时长
        /// </summary>
        public int time { get; set; }

        /// <summary>
        /// 购买时长单元
        /// </summary>
        public string timeUnit { get; set; }

        /// <summary>
        /// 名称，年会员，赠
        /// </summary>
        public string name { get; set; }
    }

    /// <summary>
    /// Resource entry; amount is text, not a number.
    /// </summary>
    public class TxResourcesListItem
    {
        public string code { get; set; }

        public string delFlag { get; set; }

        public string id { get; set; }

        public string name { get; set; }
        public string remarks { get; set; }
        public string type { get; set; }
        public string unit { get; set; }
        public string amount { get; set; }

    }

    /// <summary>
    /// Descriptive texts for one product, linked by productId.
    /// </summary>
    public class TxProductDescribe
    {
        public string help { get; set; }
        public string id { get; set; }
        public string productId { get; set; }
        public string remarks { get; set; }
        public string superiority { get; set; }
        public string synopsis { get; set; }

        public string appSynopsis { get; set; }
    }

    /// <summary>
    /// Spec value entry; isSale and inputType are strings, and nothing here constrains their
    /// values.
    /// </summary>
    public class NoSalesSpecsValueItem
    {
        public string createBy { get; set; }
        public string createDate { get; set; }
        public string delFlag { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int sort { get; set; }
        public string updateBy { get; set; }
        public string updateDate { get; set; }

        /// <summary>
        /// specsValue, specsSelectValue and specsSelectId are independent strings; no link between
        /// them is enforced.
        /// </summary>
        public string specsValue { get; set; }
        public string specsSelectValue { get; set; }
        public string specsSelectId { get; set; }

        /// <summary>
        /// 是否销售
        /// </summary>
        public string isSale { get; set; }

        /// <summary>
        /// 输入框类型
        /// </summary>
        public string inputType { get; set; }

        /// <summary>
        /// 唯一key
        /// </summary>
        public string uniquekey { get; set; }
    }
}
