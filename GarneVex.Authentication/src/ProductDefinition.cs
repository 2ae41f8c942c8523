/*
 * Holds plain data for one row of a product's VIP package price table and for the sale
 * specification entries that row lists. The row type nests two lists of specification items. Every
 * member is an auto-property with no logic, so any checking of values is left to the code that
 * fills or reads them.
 */
using System.Collections.Generic;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 单个产品VIP规格套餐价格列表表格里面每一项.
    /// </summary>
    public class TxSingleProductPricesItem
    {
        public string id { get; set; }

        /// <summary>
        /// Amounts are kept as strings, so any arithmetic on prices needs parsing by the caller.
        /// </summary>
        public string originalAmount { get; set; }

        public string productId { get; set; }

        public string realAmount { get; set; }

        public string remarks { get; set; }

        public string skuNo { get; set; }

        public string specsValue { get; set; }

        /// <summary>
        /// stock, times, buyNum and number are the only integer fields. A missing value reads as
        /// zero, not null.
        /// </summary>
        public int stock { get; set; }

        public string timeUnit { get; set; }

        public int times { get; set; }

        public int buyNum { get; set; }

        public string productSpecs { get; set; }

        public string productNoSaleSpecs { get; set; }

        public string productName { get; set; }

        public string spuNo { get; set; }

        public int number { get; set; }

        public string discount { get; set; }

        public string resourcesCode { get; set; }

        /// <summary>
        /// sort is a string here but an int in SaleSpecsValueItem, so the two cannot be compared
        /// directly.
        /// </summary>
        public string sort { get; set; }

        /// <summary>
        /// Neither list has an initializer, so both stay null until they are assigned.
        /// </summary>
        public List<SaleSpecsValueItem> saleSpecsValue { get; set; }

        public List<NoSalesSpecsValueItem> noSalesSpecsValue { get; set; }

        public string code { get; set; }
    }

    /// <summary>
    /// 规格明细
    /// </summary>
    public class SaleSpecsValueItem
    {
        public string createBy { get; set; }

        public string createDate { get; set; }

        public string delFlag { get; set; }

        public string id { get; set; }

        public string name { get; set; }

        public string remarks { get; set; }

        /// <summary>
        /// Unlike the price row's sort, this one is numeric.
        /// </summary>
        public int sort { get; set; }

        public string updateBy { get; set; }

        public string updateDate { get; set; }

        public string specsValue { get; set; }

        public string specsSelectValue { get; set; }

        public string specsSelectId { get; set; }

        public string isSale { get; set; }

        public string inputType { get; set; }

        public string uniquekey { get; set; }
    }
}
