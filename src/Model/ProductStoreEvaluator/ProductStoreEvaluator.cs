using System;

namespace PosCommons.Model.ProductStoreEvaluator
{
    /// <summary>
    /// One store evaluation record. IS_SYNC is Y when the change must be pushed out and N when it
    /// need not be.
    /// </summary>
    public class ProductStoreEvaluator
    {
        /// <summary>
        /// 唯一id流水
        /// </summary>
        public String DOC_ID { get; set; }
        /// <summary>
        /// 门店Id
        /// </summary>
        public String PRODUCT_STORE_ID { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public String PRODUCT_STORE_NAME { get; set; }
        /// <summary>
        /// 评价类型ID
        /// </summary>
        public String EVALUATOR_ID { get; set; }
        /// <summary>
        /// 评价名称
        /// </summary>
        public String EVALUATOR_NAME { get; set; }
        /// <summary>
        /// 是否进行同步通知 Y同步 N不需要同步
        /// </summary>
        public String IS_SYNC { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CREATED_TIME { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UPDATED_TIME { get; set; }
    }
}
