/*
 * Holds one product category row. CATEGORY_SEQUENCE is a non-nullable int, so an unset sequence
 * reads as zero; the identifier, type and name are strings.
 */
using System;

namespace PosCommons.Model.SyncModel
{
    /// <summary>
    /// 产品种类
    /// </summary>
    public class ProductCategoryModel
    {
        public int CATEGORY_SEQUENCE
        {
            get;
            set;
        }
        public String PRODUCT_CATEGORY_ID
        {
            get;
            set;
        }

        public String CATEGORY_TYPE
        {
            get;
            set;
        }
        public String CATEGORY_NAME
        {
            get;
            set;
        }
    }
}
