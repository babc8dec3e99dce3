/*
 * Runs the sales terminal's local queries and writes through one DataBase instance. Multi-table
 * saves such as sales, returns and held orders gather parallel lists of SQL text and parameter
 * arrays, then pass them to updateTran together. Most inserts come from DataConvert, which builds
 * an INSERT from an entity's public properties. Read methods hand their results back through ref
 * arguments and report success or failure in a ReturnBaseModel. Each method catches its own
 * exceptions, logs them and returns "F" with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Reflection;
using NLog;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ProductStoreEvaluator;
using PosCommons.Model.ReceiveModel;
using PosCommons.Model.ReturnModel;
using PosCommons.Model.Temp;
using Stocktaking;
using static PosCommons.UI.GetWeightWin;

namespace PosCommons.Database.DAL
{
    /// <summary>
    /// 本地数据库的数据访问层，DbBLL 的每个方法在这里落到 DataBase 上。
    /// 返回 ReturnBaseModel 的方法：flag "S" 成功，"F" 失败(msg 为原因)。
    /// </summary>
    public class DbDAL
    {
        /// <summary>
        /// Catch blocks log the method name followed by the exception message.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// All methods of one DbDAL use this same DataBase object.
        /// </summary>
        private DataBase db = new DataBase();

        private static ReturnBaseModel result(string flag, string msg)
        {
            ReturnBaseModel rb = new ReturnBaseModel();
            rb.flag = flag;
            rb.msg = msg;
            return rb;
        }

        /// <summary>
        /// Arguments are read as name/value pairs, for example ("storeId", "S001", "postingDate",
        /// d) becomes two entries. An odd count throws an out-of-range error, and a repeated name
        /// throws from Dictionary.Add.
        /// </summary>
        private static Dictionary<string, object> param(params object[] nameValues)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                dic.Add((string)nameValues[i], nameValues[i + 1]);
            }
            return dic;
        }

        #region 实体类转换
        /// <summary>
        /// 由实体的公共属性生成 INSERT 语句(列名即属性名)和参数，null 属性写入 NULL
        /// </summary>
        public bool DataConvert<T>(T t, ref string sql, ref SqlParameter[] paras, string tableName)
        {
            // Columns follow the order returned by GetProperties, and each column name is the
            // property name, so every public property must exist as a column in tableName.
            try
            {
                List<string> cols = new List<string>();
                List<SqlParameter> ps = new List<SqlParameter>();
                foreach (PropertyInfo pi in typeof(T).GetProperties())
                {
                    cols.Add(pi.Name);
                    // A null property value is sent as DBNull.Value, so the column receives NULL.
                    ps.Add(new SqlParameter("@" + pi.Name, pi.GetValue(t, null) ?? DBNull.Value));
                }
                // For properties A and B on table T this yields "INSERT INTO T (A,B) VALUES
                // (@A,@B)".
                sql = "INSERT INTO " + tableName + " (" + string.Join(",", cols) + ") VALUES (@" + string.Join(",@", cols) + ")";
                paras = ps.ToArray();
                return true;
            }
            catch (Exception ex)
            {
                // On failure the ref arguments keep the values they had on entry.
                logger.Error("DataConvert " + tableName + ":" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 由实体的公共属性生成 UPDATE 语句并执行，condition 为 WHERE 之后的条件；有行被更新时返回 true
        /// </summary>
        public bool DataUpdate<T>(T t, ref string sql, string tableName, string condition)
        {
            // Every public property is written, including null ones, so the UPDATE overwrites all
            // mapped columns, not just changed ones.
            try
            {
                List<string> sets = new List<string>();
                List<SqlParameter> ps = new List<SqlParameter>();
                foreach (PropertyInfo pi in typeof(T).GetProperties())
                {
                    sets.Add(pi.Name + "=@" + pi.Name);
                    ps.Add(new SqlParameter("@" + pi.Name, pi.GetValue(t, null) ?? DBNull.Value));
                }
                // condition is appended after WHERE as given, so the caller must supply the
                // complete filter.
                sql = "UPDATE " + tableName + " SET " + string.Join(",", sets) + " WHERE " + condition;
                // Returns true only when at least one row changed; zero matched rows gives false,
                // as does any exception.
                return db.updateData(sql, ps.ToArray()) > 0;
            }
            catch (Exception ex)
            {
                logger.Error("DataUpdate " + tableName + ":" + ex.Message);
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 把实体插入语句加入事务语句列表，实体为 null 时跳过
        /// </summary>
        private void addInsert<T>(List<string> sqls, List<SqlParameter[]> ps, T t, string tableName)
        {
            // Optional parts of a save, such as a missing reserve order or delivery header, are
            // skipped this way.
            if (t == null)
            {
                return;
            }
            string sql = null;
            SqlParameter[] paras = null;
            DataConvert(t, ref sql, ref paras, tableName);
            // SQL text and parameters are added as a pair, so entry i of sqls always belongs with
            // entry i of ps when updateTran runs them.
            sqls.Add(sql);
            ps.Add(paras);
        }

        private void addInserts<T>(List<string> sqls, List<SqlParameter[]> ps, List<T> list, string tableName)
        {
            // A null list adds nothing, and so does an empty one; the save continues with the
            // remaining parts.
            if (list == null)
            {
                return;
            }
            foreach (T t in list)
            {
                addInsert(sqls, ps, t, tableName);
            }
        }

        /// <summary>
        /// 在一个事务里插入列表中的所有实体
        /// </summary>
        private ReturnBaseModel insertList<T>(List<T> list, string tableName, string okMsg, string failMsg)
        {
            // An empty or null list still calls updateTran with no statements and returns "S".
            try
            {
                List<string> sqls = new List<string>();
                List<SqlParameter[]> ps = new List<SqlParameter[]>();
                addInserts(sqls, ps, list, tableName);
                // Any exception from building or running the statements is caught below, so the
                // caller sees only the "F" result and message.
                db.updateTran(sqls, ps);
                return result("S", okMsg);
            }
            catch (Exception ex)
            {
                logger.Error(failMsg + ex.Message);
                return result("F", failMsg + ex.Message);
            }
        }

        /// <summary>
        /// 销售保存：订单头、预订单头、订单行、优惠、出库单头和行、支付、米雅支付、库存转移在一个事务里写入，
        /// 并删除来源挂单(pauseOrderId 非空时)
        /// </summary>
        public ReturnBaseModel SaleDataInsert2(OrderHeaderModel orderHeader, ReserveOrderHeaderModel reserveOrderHeaderModel, List<OrderItemModel> orderItems, List<OrderDiscout> orderDiscount, DeliveryHeaderModel deliveryHeader, List<DeliveryItemModel> deliveryItems, List<PaymentModel> payItems, List<MiyaPaymentModel> miyaPayList, List<InventoryTransferModel> invenTranItems, string pauseOrderId)
        {
            // Statements run in this order: headers, then lines, discounts, delivery, payments,
            // then inventory transfers. A header is therefore inserted before the rows that belong
            // to it.
            try
            {
                List<string> sqls = new List<string>();
                List<SqlParameter[]> ps = new List<SqlParameter[]>();
                addInsert(sqls, ps, orderHeader, "ORDER_HEADER");
                addInsert(sqls, ps, reserveOrderHeaderModel, "RESERVE_ORDER_HEADER");
                addInserts(sqls, ps, orderItems, "ORDER_ITEM");
                addInserts(sqls, ps, orderDiscount, "ORDER_DISCOUNT");
                addInsert(sqls, ps, deliveryHeader, "DELIVERY_HEADER");
                addInserts(sqls, ps, deliveryItems, "DELIVERY_ITEM");
                addInserts(sqls, ps, payItems, "PAYMENT");
                addInserts(sqls, ps, miyaPayList, "MIYA_PAYMENT");
                addInserts(sqls, ps, invenTranItems, "INVENTORY_TRANSFER");
                // The held order that the sale came from is deleted in the same batch as the sale
                // is written.
                if (!string.IsNullOrEmpty(pauseOrderId))
                {
                    addPauseDelete(sqls, ps, pauseOrderId);
                }
                db.updateTran(sqls, ps);
                return result("S", "销售数据保存成功!");
            }
            catch (Exception ex)
            {
                logger.Error("SaleDataInsert2:" + ex.Message);
                return result("F", "销售数据保存失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 退货保存：退货单头和行、退货优惠、退款、入库单头和行、库存转移、米雅支付在一个事务里写入；
        /// 同时把退货数量记到原订单行(ORDER_ITEM.RETURN_QUANTITY)、退款金额记到原支付(PAYMENT.RETURN_AMOUNT)，
        /// 原订单(serialNum)的 RETURN_STATUS 置为 Y
        /// </summary>
        public ReturnBaseModel ReturnDataInsert(ReturnOrderHeadModel returnOrderHead, List<ReturnOrderItemModel> returnOrderItems, List<ReturnOrderDiscout> returnOrderDiscout, List<RefundOrderModel> refundOrder, ReceiveHeaderModel receiveHeader, List<ReceiveItemModel> receiveItems, List<InventoryTransferModel> inventoryTransfers, List<MiyaPaymentModel> miyaPayItems, List<ReturnItem> returnItemList, List<PayItem> payList, string serialNum)
        {
            try
            {
                List<string> sqls = new List<string>();
                List<SqlParameter[]> ps = new List<SqlParameter[]>();
                addInsert(sqls, ps, returnOrderHead, "RETURN_ORDER_HEAD");
                addInserts(sqls, ps, returnOrderItems, "RETURN_ORDER_ITEM");
                addInserts(sqls, ps, returnOrderDiscout, "RETURN_ORDER_DISCOUNT");
                addInserts(sqls, ps, refundOrder, "REFUND_ORDER");
                addInsert(sqls, ps, receiveHeader, "RECEIVE_HEADER");
                addInserts(sqls, ps, receiveItems, "RECEIVE_ITEM");
                addInserts(sqls, ps, inventoryTransfers, "INVENTORY_TRANSFER");
                addInserts(sqls, ps, miyaPayItems, "MIYA_PAYMENT");
                // Each returned line adds its quantity to the original order line instead of
                // overwriting it, so partial returns build up over time.
                if (returnItemList != null)
                {
                    foreach (ReturnItem item in returnItemList)
                    {
                        // IFNULL treats a NULL return quantity as 0; with 1.5 already returned, a
                        // new return of 0.5 makes 2.0.
                        sqls.Add("UPDATE ORDER_ITEM SET RETURN_QUANTITY = IFNULL(RETURN_QUANTITY,0) + @quantity WHERE ORDER_ID = @orderId AND ORDER_ITEM_SEQ_ID = @lineNo");
                        ps.Add(new SqlParameter[] {
                            new SqlParameter("@quantity", Convert.ToDecimal(item.saleNum)),
                            new SqlParameter("@orderId", item.orderId ?? serialNum),
                            new SqlParameter("@lineNo", item.orderLineNo)
                        });
                    }
                }
                if (payList != null)
                {
                    foreach (PayItem pay in payList)
                    {
                        // The refunded amount is added to each original payment row, matched by
                        // paymentId.
                        sqls.Add("UPDATE PAYMENT SET RETURN_AMOUNT = IFNULL(RETURN_AMOUNT,0) + @amount WHERE PAYMENT_ID = @paymentId");
                        ps.Add(new SqlParameter[] {
                            new SqlParameter("@amount", pay.shouldAmount),
                            new SqlParameter("@paymentId", pay.paymentId)
                        });
                    }
                }
                // The original order is marked as returned whenever this method runs, even when
                // both update lists are null.
                sqls.Add("UPDATE ORDER_HEADER SET RETURN_STATUS = 'Y' WHERE ORDER_ID = @orderId");
                ps.Add(new SqlParameter[] { new SqlParameter("@orderId", serialNum) });
                db.updateTran(sqls, ps);
                return result("S", "退货数据保存成功!");
            }
            catch (Exception ex)
            {
                logger.Error("ReturnDataInsert:" + ex.Message);
                return result("F", "退货数据保存失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Held-order lines are deleted before their header, and both statements use the same
        /// pauseOrderId.
        /// </summary>
        private static void addPauseDelete(List<string> sqls, List<SqlParameter[]> ps, string pauseOrderId)
        {
            sqls.Add("DELETE FROM PAUSE_ORDER_ITEM WHERE PAUSE_ORDER_ID = @pauseOrderId");
            ps.Add(new SqlParameter[] { new SqlParameter("@pauseOrderId", pauseOrderId) });
            sqls.Add("DELETE FROM PAUSE_ORDER_HEADER WHERE PAUSE_ORDER_ID = @pauseOrderId");
            ps.Add(new SqlParameter[] { new SqlParameter("@pauseOrderId", pauseOrderId) });
        }

        /// <summary>
        /// 挂单更新：删除 pauseOrderId 的旧挂单头和行，写入新的挂单头和行(一个事务)
        /// </summary>
        public ReturnBaseModel UpdatePauseData(string pauseOrderId, PauseOrderHeader pauseOrderHeader, List<PauseOrderItemModel> pauseItems)
        {
            try
            {
                List<string> sqls = new List<string>();
                List<SqlParameter[]> ps = new List<SqlParameter[]>();
                // Old rows for pauseOrderId are removed before the new ones are added, so saving
                // again under the same id replaces the order instead of colliding with it.
                addPauseDelete(sqls, ps, pauseOrderId);
                addInsert(sqls, ps, pauseOrderHeader, "PAUSE_ORDER_HEADER");
                addInserts(sqls, ps, pauseItems, "PAUSE_ORDER_ITEM");
                db.updateTran(sqls, ps);
                return result("S", "挂单更新成功!");
            }
            catch (Exception ex)
            {
                logger.Error("UpdatePauseData:" + ex.Message);
                return result("F", "挂单更新失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 删除挂单头和行
        /// </summary>
        public ReturnBaseModel DeletePauseOrder(string pauseOrderId)
        {
            try
            {
                List<string> sqls = new List<string>();
                List<SqlParameter[]> ps = new List<SqlParameter[]>();
                addPauseDelete(sqls, ps, pauseOrderId);
                db.updateTran(sqls, ps);
                return result("S", "删除挂单成功!");
            }
            catch (Exception ex)
            {
                logger.Error("DeletePauseOrder:" + ex.Message);
                return result("F", "删除挂单失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 记帐日期当天本店各支付方式的实收合计(付款额减找零)：列 PAYMENT_METHOD_TYPE_ID, AMOUNT
        /// </summary>
        public ReturnBaseModel getCheckoutAmountByPaymentMethod(DateTime postingDate, string storeId, ref DataTable checkoutTable)
        {
            try
            {
                // Collected money is the amount paid minus change, with NULL counted as 0. A
                // payment of 100.00 with 20.20 change counts as 79.80.
                string sql = "SELECT PAYMENT_METHOD_TYPE_ID, SUM(IFNULL(MAX_AMOUNT,0) - IFNULL(CHANGE_AMOUNT,0)) AS AMOUNT FROM PAYMENT"
                    + " WHERE PRODUCT_STORE_ID = @storeId AND DATE(POSTING_DATE) = DATE(@postingDate) GROUP BY PAYMENT_METHOD_TYPE_ID ORDER BY PAYMENT_METHOD_TYPE_ID";
                // Both sides go through DATE(), so only the calendar day of postingDate matters
                // and the time of day is ignored.
                checkoutTable = db.GetDataTable(sql, param("storeId", storeId, "postingDate", postingDate));
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getCheckoutAmountByPaymentMethod:" + ex.Message);
                return result("F", "查询支付金额失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 订单的全部订单行，以及以该订单为来源(BASE_ENTRY)的退货行
        /// </summary>
        public ReturnBaseModel getOrderItem(string orderId, ref DataTable allOrderItem, ref DataTable reOrderItems)
        {
            try
            {
                // The order's own lines are sorted by line sequence.
                allOrderItem = db.GetDataTable("SELECT * FROM ORDER_ITEM WHERE ORDER_ID = @orderId ORDER BY ORDER_ITEM_SEQ_ID", param("orderId", orderId));
                // Return lines that point to this order through BASE_ENTRY are sorted by the
                // original line number they return.
                reOrderItems = db.GetDataTable("SELECT * FROM RETURN_ORDER_ITEM WHERE BASE_ENTRY = @orderId ORDER BY BASE_LINE_NO", param("orderId", orderId));
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getOrderItem:" + ex.Message);
                return result("F", "查询订单商品失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 订单的支付行
        /// </summary>
        public ReturnBaseModel gePaymentItemById(string orderId, ref DataTable payitems)
        {
            try
            {
                payitems = db.GetDataTable("SELECT * FROM PAYMENT WHERE ORDER_ID = @orderId ORDER BY LINE_NO", param("orderId", orderId));
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("gePaymentItemById:" + ex.Message);
                return result("F", "查询订单支付失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 商品分类，按 CATEGORY_SEQUENCE 排序
        /// </summary>
        public ReturnBaseModel getProductCategory(ref List<ProductCategory> categoryList)
        {
            try
            {
                // Columns are aliased to the camelCase names that GetDataSql<ProductCategory>
                // receives as result column names.
                string sql = "SELECT CATEGORY_SEQUENCE AS categorySequence, PRODUCT_CATEGORY_ID AS productCategoryId, CATEGORY_TYPE AS categoryType, CATEGORY_NAME AS categoryName"
                    + " FROM PRODUCT_CATEGORY ORDER BY CATEGORY_SEQUENCE";
                categoryList = db.GetDataSql<ProductCategory>(sql);
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getProductCategory:" + ex.Message);
                return result("F", "查询商品分类失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 商品信息，单位名称取自 UOM，分类名称取自商品所属的第一个分类
        /// </summary>
        public ReturnBaseModel getProductById(string productId, ref List<Product> productList)
        {
            try
            {
                // The LEFT JOIN keeps products whose sale unit has no UOM row; unitName is then
                // NULL. The category subquery has no ORDER BY, so when a product has several
                // categories the database chooses which one is returned.
                string sql = "SELECT P.SALE_PRICE AS salePrice, P.UPDATED_STAMP AS updatedStamp, P.PRODUCT_ID AS productId, P.PRODUCT_BARCODE AS productBarcode,"
                    + " P.PRODUCT_NAME AS productName, P.SALE_UNIT AS saleUnit, P.PRODUCT_TYPE_ID AS productTypeId, P.MNEMONIC_CODE AS mnemonicCode,"
                    + " P.MALING_WAY AS malingWay, P.MALING_DIGITS AS malingDigits, U.DESCRIPTION AS unitName, P.OTHER_NAME AS otherName,"
                    + " (SELECT C.CATEGORY_NAME FROM CATEGORY_PRODUCT_REF R JOIN PRODUCT_CATEGORY C ON C.PRODUCT_CATEGORY_ID = R.PRODUCT_CATEGORY_ID"
                    + " WHERE R.PRODUCT_ID = P.PRODUCT_ID LIMIT 1) AS productCategoryName, P.ABBREVIATION AS abbreviation"
                    + " FROM PRODUCT P LEFT JOIN UOM U ON U.UOM_ID = P.SALE_UNIT WHERE P.PRODUCT_ID = @productId";
                // When the id does not match, the query returns no rows, and the method still
                // reports "S".
                productList = db.GetDataSql<Product>(sql, new SqlParameter[] { new SqlParameter("@productId", productId) });
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getProductById:" + ex.Message);
                return result("F", "查询商品失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 门店信息
        /// </summary>
        public ReturnBaseModel getProductStore(string storeId, ref List<ProductStore> productStoreList)
        {
            try
            {
                // SELECT * returns the raw columns, and the aliases add the same values again
                // under camelCase names.
                string sql = "SELECT *, CREATED_STAMP AS createdStamp, UPDATED_STAMP AS updatedStamp, PRODUCT_STORE_ID AS productStoreId, STORE_NAME AS storeName"
                    + " FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = @storeId";
                productStoreList = db.GetDataSql<ProductStore>(sql, new SqlParameter[] { new SqlParameter("@storeId", storeId) });
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getProductStore:" + ex.Message);
                return result("F", "查询门店失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 门店一行的一列；没有该门店时返回 null
        /// </summary>
        private DataRow storeRow(string columns, string storeId)
        {
            // The columns text is pasted into the SQL unchanged; callers in this class pass only
            // fixed column lists.
            return db.GetDataRow("SELECT " + columns + " FROM PRODUCT_STORE WHERE PRODUCT_STORE_ID = @storeId", param("storeId", storeId));
        }

        /// <summary>
        /// 门店是否去皮(PRODUCT_STORE.IS_PEELING)；没有该门店时为 F
        /// </summary>
        public ReturnBaseModel queryIsPeeling(string storeId, ref string isPeeling)
        {
            try
            {
                DataRow dr = storeRow("IS_PEELING", storeId);
                // A missing store gives "F" and leaves isPeeling unchanged.
                if (dr == null)
                {
                    return result("F", "未找到门店信息!");
                }
                // DBNull in IS_PEELING becomes an empty string through ToString.
                isPeeling = dr["IS_PEELING"].ToString();
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("queryIsPeeling:" + ex.Message);
                return result("F", "查询是否去皮失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 门店是否启用积分及积分抵扣比例
        /// </summary>
        public ReturnBaseModel queryPromoIntegral(string storeId, ref string promoIntegral, ref string integralConsumePercent)
        {
            try
            {
                DataRow dr = storeRow("PROMO_INTEGRAL, INTEGRAL_CONSUME_PERCENT", storeId);
                if (dr == null)
                {
                    return result("F", "未找到门店信息!");
                }
                // Both values come back as strings; the percentage is not parsed here.
                promoIntegral = dr["PROMO_INTEGRAL"].ToString();
                integralConsumePercent = dr["INTEGRAL_CONSUME_PERCENT"].ToString();
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("queryPromoIntegral:" + ex.Message);
                return result("F", "查询积分设置失败:" + ex.Message);
            }
        }

        /// <summary>
        /// Results for both tare queries are converted here. saleStatus is not passed into this
        /// method.
        /// </summary>
        private ReturnBaseModel queryTare(string sql, string proId, string storeId, ref List<ProductTakeTare> productTakeTares)
        {
            try
            {
                DataTable dt = db.GetDataTable(sql, param("proId", proId, "storeId", storeId));
                // The list is replaced before rows are read, so no rows gives an empty list rather
                // than null.
                productTakeTares = new List<ProductTakeTare>();
                foreach (DataRow dr in dt.Rows)
                {
                    ProductTakeTare tare = new ProductTakeTare();
                    // A NULL quantity stays null, so callers can tell "not set" apart from a
                    // stored value.
                    tare.quantity = dr["QUANTITY"] == DBNull.Value ? null : dr["QUANTITY"].ToString();
                    tare.quantity2 = dr["QUANTITY2"] == DBNull.Value ? null : dr["QUANTITY2"].ToString();
                    tare.quantity3 = dr["QUANTITY3"] == DBNull.Value ? null : dr["QUANTITY3"].ToString();
                    tare.quantity4 = dr["QUANTITY4"] == DBNull.Value ? null : dr["QUANTITY4"].ToString();
                    productTakeTares.Add(tare);
                }
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("queryTare:" + ex.Message);
                return result("F", "查询商品皮重失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 本门店为该商品设的固定皮重(PRODUCT_STORE_TARE)
        /// </summary>
        public ReturnBaseModel queryProTareW(string proId, string storeId, string saleStatus, ref List<ProductTakeTare> productTakeTares)
        {
            // Only this store's rows are returned; a product with no tare set here gives an empty
            // list.
            return queryTare("SELECT QUANTITY, QUANTITY2, QUANTITY3, QUANTITY4 FROM PRODUCT_STORE_TARE WHERE PRODUCT_ID = @proId AND PRODUCT_STORE_ID = @storeId", proId, storeId, ref productTakeTares);
        }

        /// <summary>
        /// 商超版：商品的皮重标准值，本门店没有设置时取其他门店的设置
        /// </summary>
        public ReturnBaseModel WMqueryProTare(string proId, string storeId, string saleStatus, ref List<ProductTakeTare> productTakeTares)
        {
            // Rows from all stores are returned. This store's rows sort first, so the first
            // element is this store's setting when it exists.
            return queryTare("SELECT QUANTITY, QUANTITY2, QUANTITY3, QUANTITY4 FROM PRODUCT_STORE_TARE WHERE PRODUCT_ID = @proId"
                + " ORDER BY CASE WHEN PRODUCT_STORE_ID = @storeId THEN 0 ELSE 1 END", proId, storeId, ref productTakeTares);
        }

        /// <summary>
        /// 订单中属于该类支付方式(PAYMENT_METHOD_TYPE.METHOD_TYPE)的支付，按支付方式合计实收金额
        /// </summary>
        public ReturnBaseModel queryPayMoneyByMethodType(string serialNum, string type, ref DataTable payments)
        {
            try
            {
                // Payments join their method type and are filtered by the type's METHOD_TYPE. Each
                // row is one payment method with its paid-minus-change total.
                string sql = "SELECT P.PAYMENT_METHOD_TYPE_ID, T.DESCRIPTION, SUM(IFNULL(P.MAX_AMOUNT,0) - IFNULL(P.CHANGE_AMOUNT,0)) AS AMOUNT"
                    + " FROM PAYMENT P JOIN PAYMENT_METHOD_TYPE T ON T.PAYMENT_METHOD_TYPE_ID = P.PAYMENT_METHOD_TYPE_ID"
                    + " WHERE P.ORDER_ID = @serialNum AND T.METHOD_TYPE = @type GROUP BY P.PAYMENT_METHOD_TYPE_ID, T.DESCRIPTION";
                payments = db.GetDataTable(sql, param("serialNum", serialNum, "type", type));
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("queryPayMoneyByMethodType:" + ex.Message);
                return result("F", "查询支付记录失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 订单中属于该类支付方式(提货券)的支付，按支付方式合计券数和券面金额
        /// </summary>
        public ReturnBaseModel queryTakeByMethodType(string serialNum, string type, ref DataTable payments)
        {
            try
            {
                // Counts and face values of coupons are summed separately, with NULL counted as 0.
                string sql = "SELECT P.PAYMENT_METHOD_TYPE_ID, T.DESCRIPTION, SUM(IFNULL(P.COUPON_NUM,0)) AS COUPON_NUM, SUM(IFNULL(P.COUPON_AMOUNT,0)) AS COUPON_AMOUNT"
                    + " FROM PAYMENT P JOIN PAYMENT_METHOD_TYPE T ON T.PAYMENT_METHOD_TYPE_ID = P.PAYMENT_METHOD_TYPE_ID"
                    + " WHERE P.ORDER_ID = @serialNum AND T.METHOD_TYPE = @type GROUP BY P.PAYMENT_METHOD_TYPE_ID, T.DESCRIPTION";
                payments = db.GetDataTable(sql, param("serialNum", serialNum, "type", type));
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("queryTakeByMethodType:" + ex.Message);
                return result("F", "查询提货券记录失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 门店的记帐日期(PRODUCT_STORE.POSTING_DATE)，未设置时为今天
        /// </summary>
        public ReturnBaseModel getPostingData(string storeId, ref DateTime postingDate)
        {
            try
            {
                DataRow dr = storeRow("POSTING_DATE", storeId);
                // A missing store and a NULL POSTING_DATE both give today's date with the time set
                // to midnight.
                postingDate = dr == null || dr["POSTING_DATE"] == DBNull.Value ? DateTime.Now.Date : Convert.ToDateTime(dr["POSTING_DATE"]);
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getPostingData:" + ex.Message);
                return result("F", "查询记帐日期失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 商品销售单位的名称，UOM 中没有时为单位编码
        /// </summary>
        public ReturnBaseModel getProducUnit(string productId, ref string productUnit)
        {
            try
            {
                DataRow dr = db.GetDataRow("SELECT P.SALE_UNIT, U.DESCRIPTION FROM PRODUCT P LEFT JOIN UOM U ON U.UOM_ID = P.SALE_UNIT WHERE P.PRODUCT_ID = @productId", param("productId", productId));
                if (dr == null)
                {
                    return result("F", "未找到商品信息!");
                }
                // The UOM description is preferred; a sale unit with no UOM row falls back to its
                // code, such as "KG".
                productUnit = dr["DESCRIPTION"] == DBNull.Value ? dr["SALE_UNIT"].ToString() : dr["DESCRIPTION"].ToString();
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getProducUnit:" + ex.Message);
                return result("F", "查询计量单位失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 本门店记帐日期内该平台的外卖订单是否存在：存在为 S(msg 为订单号)，否则为 F
        /// </summary>
        public ReturnBaseModel queryTakeOutOrder(string storeId, string takeOutOrderId, DateTime postingDate, string platForm)
        {
            try
            {
                string sql = "SELECT ORDER_ID FROM TAKEAWAY_ORDER_HEADER WHERE PRODUCT_STORE_ID = @storeId AND PLAT_ORDER_ID = @takeOutOrderId"
                    + " AND PLATFORM = @platForm AND DATE(POSTING_DATE) = DATE(@postingDate)";
                // Store, platform order id, platform and calendar day must all match.
                DataRow dr = db.GetDataRow(sql, param("storeId", storeId, "takeOutOrderId", takeOutOrderId, "platForm", platForm, "postingDate", postingDate));
                if (dr == null)
                {
                    return result("F", "未找到外卖订单!");
                }
                // On success msg holds the local ORDER_ID, not a message, so callers must read the
                // id from msg.
                return result("S", dr["ORDER_ID"].ToString());
            }
            catch (Exception ex)
            {
                logger.Error("queryTakeOutOrder:" + ex.Message);
                return result("F", "查询外卖订单失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 商品用到的特性分类
        /// </summary>
        public ReturnBaseModel getProuctFeature(string productId, ref List<ProductFeatureCategory> list)
        {
            try
            {
                // DISTINCT is needed because a product with several features in one category would
                // otherwise repeat that category.
                string sql = "SELECT DISTINCT C.PRODUCT_FEATURE_CATEGORY_ID AS productFeatureCategoryId, C.PARENT_CATEGORY_ID AS parentCategoryId, C.DESCRIPTION AS description"
                    + " FROM PRODUCT_FEATURE_APPL A JOIN PRODUCT_FEATURE F ON F.PRODUCT_FEATURE_ID = A.PRODUCT_FEATURE_ID"
                    + " JOIN PRODUCT_FEATURE_CATEGORY C ON C.PRODUCT_FEATURE_CATEGORY_ID = F.PRODUCT_FEATURE_CATEGORY_ID WHERE A.PRODUCT_ID = @productId";
                list = db.GetDataSql<ProductFeatureCategory>(sql, new SqlParameter[] { new SqlParameter("@productId", productId) });
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getProuctFeature:" + ex.Message);
                return result("F", "查询商品特性失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 商品在某特性分类下的特性
        /// </summary>
        public ReturnBaseModel getProuctFeatureData(string productId, string featureCategoryId, ref List<ProductFeature> list)
        {
            try
            {
                string sql = "SELECT F.PRODUCT_FEATURE_ID AS productFeatureId, F.DESCRIPTION AS description"
                    + " FROM PRODUCT_FEATURE_APPL A JOIN PRODUCT_FEATURE F ON F.PRODUCT_FEATURE_ID = A.PRODUCT_FEATURE_ID"
                    + " WHERE A.PRODUCT_ID = @productId AND F.PRODUCT_FEATURE_CATEGORY_ID = @featureCategoryId";
                list = db.GetDataSql<ProductFeature>(sql, new SqlParameter[] { new SqlParameter("@productId", productId), new SqlParameter("@featureCategoryId", featureCategoryId) });
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getProuctFeatureData:" + ex.Message);
                return result("F", "查询商品特性数据失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 门店某个 DLL(type) 的常量配置
        /// </summary>
        public ReturnBaseModel DllControl(string productStoreId, string type, ref List<DllConstantModel> list)
        {
            try
            {
                string sql = "SELECT * FROM DLL_CONSTANT WHERE STORE_ID = @storeId AND DLL_NAME = @type";
                // Rows are matched on both store id and the DLL_NAME value passed as type.
                list = db.GetDataSql<DllConstantModel>(sql, new SqlParameter[] { new SqlParameter("@storeId", productStoreId), new SqlParameter("@type", type) });
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("DllControl:" + ex.Message);
                return result("F", "查询门店常量失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 小票的标题和广告语(PRINT_MESSAGE)；门店没有设置时三者为空串
        /// </summary>
        public ReturnBaseModel getPrintMessage(string storeId, ref string message, ref string title, ref string message1)
        {
            try
            {
                // A missing row is not an error: all three outputs become empty strings and the
                // result is "S".
                DataRow dr = db.GetDataRow("SELECT TITLE, MESSAGE, MESSAGE1 FROM PRINT_MESSAGE WHERE PRODUCT_STORE_ID = @storeId", param("storeId", storeId));
                message = dr == null ? "" : dr["MESSAGE"].ToString();
                title = dr == null ? "" : dr["TITLE"].ToString();
                message1 = dr == null ? "" : dr["MESSAGE1"].ToString();
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getPrintMessage:" + ex.Message);
                return result("F", "查询小票信息失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 门店经营类型(PRODUCT_STORE.DEAL_TYPE)
        /// </summary>
        public ReturnBaseModel getStoreBrand(string storeId, ref string message)
        {
            try
            {
                DataRow dr = storeRow("DEAL_TYPE", storeId);
                if (dr == null)
                {
                    return result("F", "未找到门店信息!");
                }
                // DBNull in DEAL_TYPE becomes an empty string.
                message = dr["DEAL_TYPE"].ToString();
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("getStoreBrand:" + ex.Message);
                return result("F", "查询门店类型失败:" + ex.Message);
            }
        }

        public ReturnBaseModel InsertDischarge(DisChargeHeaderModel sourceModel)
        {
            // The single header is wrapped in a list; a null sourceModel is skipped by addInsert,
            // so nothing is written and the result is still "S".
            return insertList(new List<DisChargeHeaderModel> { sourceModel }, "DISCHARGE_HEADER", "报废单保存成功!", "报废单保存失败:");
        }

        public ReturnBaseModel InsertAllItemData(List<SalePosLog> allItemList)
        {
            return insertList(allItemList, "SALE_POS_LOG", "商品日志保存成功!", "商品日志保存失败:");
        }

        public ReturnBaseModel InsertStoreSaleOprLog(List<StoreSaleOprLog> allItemList)
        {
            return insertList(allItemList, "STORE_SALE_OPR_LOG", "操作日志保存成功!", "操作日志保存失败:");
        }

        /// <summary>
        /// 门店广告图片的文件链接行，没有时为 null
        /// </summary>
        public void getZyStoreFileLink(string storeId, ref DataRow drZyStoreFileLink)
        {
            // No try/catch here, so database errors reach the caller.
            drZyStoreFileLink = db.GetDataRow("SELECT * FROM ZY_STORE_FILE_LINK WHERE PRODUCT_STORE_ID = @storeId", param("storeId", storeId));
        }

        /// <summary>
        /// 下载完成后把本地版本记为 verSion
        /// </summary>
        public void updateZyStoreFileLink(string storeId, string verSion)
        {
            // UPDATE_TIME is the local time when this call runs. Any exception reaches the caller.
            db.update("UPDATE ZY_STORE_FILE_LINK SET VERSION_LOCAL = @verSion, UPDATE_TIME = @updateTime WHERE PRODUCT_STORE_ID = @storeId",
                param("verSion", verSion, "updateTime", DateTime.Now, "storeId", storeId));
        }

        public ReturnBaseModel insertDownloadLog(List<DownloadLog> allItemList)
        {
            return insertList(allItemList, "DOWNLOAD_LOG", "下载日志保存成功!", "下载日志保存失败:");
        }

        public ReturnBaseModel InsertEvaluator(List<ProductStoreEvaluator> evaluatorList)
        {
            return insertList(evaluatorList, "PRODUCT_STORE_EVALUATOR", "评价人保存成功!", "评价人保存失败:");
        }

        public ReturnBaseModel importScanCode(List<ProductStocktakingWeighTwo> proStkWeight)
        {
            return insertList(proStkWeight, "PRODUCT_STOCKTAKING_WEIGH_TWO", "扫描数据保存成功!", "扫描数据保存失败:");
        }

        public ReturnBaseModel insertBlanking(List<ZyStoreTasteTempModel> modelList)
        {
            return insertList(modelList, "ZY_STORE_TASTE_TEMP", "备餐数据保存成功!", "备餐数据保存失败:");
        }

        /// <summary>
        /// 删除表 tableName 中满足 strWhere(形如 " and BLANKING_ID = ''")的行
        /// </summary>
        public ReturnBaseModel deleteTenpData(string tableName, string strWhere)
        {
            try
            {
                // WHERE 1=1 lets strWhere start with "and". An empty strWhere deletes every row in
                // tableName, and the returned count is the number of rows removed.
                int count = db.update("DELETE FROM " + tableName + " WHERE 1=1 " + strWhere);
                return result("S", "删除" + count + "行!");
            }
            catch (Exception ex)
            {
                logger.Error("deleteTenpData:" + ex.Message);
                return result("F", "删除数据失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 备餐设备 IP:端口 能否连上：能连上为 S，否则为 F
        /// </summary>
        public ReturnBaseModel getIPSatusData(string blankingIp, int blankingPort)
        {
            try
            {
                // The client is disposed when the using block ends, closing any connection this
                // check opened.
                using (TcpClient client = new TcpClient())
                {
                    // The wait is 3000 ms. If the connect task fails within that time, Wait throws
                    // and the catch returns "F". If the time runs out, the method returns "F" with
                    // the timeout message.
                    if (client.ConnectAsync(blankingIp, blankingPort).Wait(3000) && client.Connected)
                    {
                        return result("S", "连接成功!");
                    }
                    return result("F", "连接超时!");
                }
            }
            catch (Exception ex)
            {
                logger.Error("getIPSatusData:" + ex.Message);
                return result("F", "连接失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 备餐临时表 ZY_STORE_TASTE_TEMP 的全部行
        /// </summary>
        public ReturnBaseModel selectFeedingTemp(ref List<ZyStoreTasteTemp> list)
        {
            try
            {
                // Every row of the table is read with no filter, with columns aliased for
                // GetDataSql<ZyStoreTasteTemp>.
                string sql = "SELECT PRODUCT_ID AS productId, PRODUCT_NAME AS productName, TASTE AS taste, STATUS AS status, FORMULA_TYPE AS formulaType,"
                    + " ORDER_ID AS orderId, CORNET AS cornet, POSTING_DATE AS postingDate FROM ZY_STORE_TASTE_TEMP";
                list = db.GetDataSql<ZyStoreTasteTemp>(sql);
                return result("S", "查询成功!");
            }
            catch (Exception ex)
            {
                logger.Error("selectFeedingTemp:" + ex.Message);
                return result("F", "查询备餐数据失败:" + ex.Message);
            }
        }
    }
}
