/*
 * Gives callers static entry points for the point-of-sale database. Most members are
 * pass-throughs: they build a new DbDAL, hand over the caller's arguments and ref variables, and
 * return the DAL's ReturnBaseModel or bool untouched. Three members do their own work.
 * queryFacilityId and queryFFacilityId run a parameterized query through DataBase. getStoreImgs
 * reads the store's advertisement file record, downloads a newer image through imgSave when
 * needed, and records the new version only after a successful download. The only state shared
 * across calls is the static NLog logger, and InsertDischarge is the one member that needs a DbBLL
 * instance.
 */
using System.Collections.Generic;
using PosCommons.Model;
using System.Data;
using PosCommons.Model.Temp;
using PosCommons.Database.DAL;
using PosCommons.Model.ReturnModel;
using PosCommons.Model.ProductModel;
using static PosCommons.UI.GetWeightWin;
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using PosCommons.Model.ProductStoreEvaluator;
using System.Data.Common;
using PosCommons.Model.ReceiveModel;
using Stocktaking;

using NLog;
using System.Data.SqlClient;

namespace PosCommons.Database.BLL
{
    /// <summary>
    /// Holds no per-instance data, so a DbDAL is created per call and no connection or DAL object
    /// lives between calls.
    /// </summary>
    public class DbBLL
    {
        /// <summary>
        /// Shared by getStoreImgs and imgSave to record failures that are swallowed and turned into
        /// a "500" result.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 销售数据插入
        /// </summary>
        /// <param name="orderHeader"></param>
        /// <param name="orderItems"></param>
        /// <param name="orderDiscount"></param>
        /// <param name="deliveryHeader"></param>
        /// <param name="deliveryItems"></param>
        /// <param name="payItems"></param>
        /// <param name="miyaPayList"></param>
        /// <param name="invenTranItems"></param>
        /// <returns></returns>
        public static ReturnBaseModel SaleDataInsert2(OrderHeaderModel orderHeader, ReserveOrderHeaderModel reserveOrderHeaderModel, List<OrderItemModel> orderItems, List<OrderDiscout> orderDiscount, DeliveryHeaderModel deliveryHeader, List<DeliveryItemModel> deliveryItems, List<PaymentModel> payItems, List<MiyaPaymentModel> miyaPayList, List<InventoryTransferModel> invenTranItems, string pauseOrderId)
        {
            // A new DAL per call means nothing from an earlier sale carries over; the whole sale,
            // including the paused-order id, goes to the DAL in one call so it can be written as
            // one unit there.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.SaleDataInsert2(orderHeader, reserveOrderHeaderModel, orderItems, orderDiscount, deliveryHeader, deliveryItems, payItems, miyaPayList, invenTranItems, pauseOrderId);
        }

        /// <summary>
        /// 退货数据插入
        /// </summary>
        /// <param name="returnOrderHead"></param>
        /// <param name="returnOrderItems"></param>
        /// <param name="returnOrderDiscout"></param>
        /// <param name="refundOrder"></param>
        /// <param name="receiveHeader"></param>
        /// <param name="receiveItems"></param>
        /// <param name="inventoryTransfers"></param>
        /// <param name="miyaPayItems"></param>
        /// <param name="returnItemList"></param>
        /// <param name="payList"></param>
        /// <param name="serialNum"></param>
        /// <returns></returns>
        public static ReturnBaseModel ReturnDataInsert(ReturnOrderHeadModel returnOrderHead, List<ReturnOrderItemModel> returnOrderItems, List<ReturnOrderDiscout> returnOrderDiscout, List<RefundOrderModel> refundOrder, ReceiveHeaderModel receiveHeader, List<ReceiveItemModel> receiveItems, List<InventoryTransferModel> inventoryTransfers, List<MiyaPaymentModel> miyaPayItems, List<ReturnItem> returnItemList, List<PayItem> payList, string serialNum)
        {
            // The return rows, refunds, receiving documents, inventory moves and payment lists all
            // go down together with serialNum; this layer does not check or reorder them.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.ReturnDataInsert(returnOrderHead, returnOrderItems, returnOrderDiscout, refundOrder, receiveHeader, receiveItems, inventoryTransfers, miyaPayItems, returnItemList,payList, serialNum);
        }

        /// <summary>
        /// 挂单订单更新
        /// </summary>
        /// <param name="pauseOrderId"></param>
        /// <param name="pauseOrderHeader"></param>
        /// <param name="pauseItems"></param>
        /// <returns></returns>
        public static ReturnBaseModel UpdatePauseData(string pauseOrderId, PauseOrderHeader pauseOrderHeader, List<PauseOrderItemModel> pauseItems)
        {
            // The paused order is identified by pauseOrderId; the new header and item list are
            // passed as given, so an empty item list reaches the DAL unchanged.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.UpdatePauseData(pauseOrderId, pauseOrderHeader, pauseItems);
        }
        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="pauseOrderId">挂单号</param>
        /// <returns></returns>
        public static ReturnBaseModel DeletePauseOrder(string pauseOrderId)
        {
            // The result of the delete, including a failure, comes back only through the returned
            // model; nothing here throws or shows a message.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.DeletePauseOrder(pauseOrderId);
        }
        #region 实体类转换
        /// <summary>
        /// 实体类转换成sql语句及参数
        /// </summary>
        /// <param name="t"></param>
        /// <param name="sql"></param>
        /// <param name="paras"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool DataConvert<T>(T t, ref string sql, ref SqlParameter[] paras, string tableName)
        {
            // sql and paras are ref so the DAL can write the generated statement and its parameter
            // array back into the caller's variables; the bool return tells the caller whether
            // those values are usable.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.DataConvert(t, ref sql, ref paras, tableName);
        }

        /// <summary>
        /// 实体类转换成更新sql语句
        /// </summary>
        /// <param name="t"></param>
        /// <param name="sql"></param>
        /// <param name="tableName"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static bool DataUpdate<T>(T t, ref string sql, string tableName, string condition)
        {
            // Unlike DataConvert, no parameter array comes back, and condition reaches the DAL as
            // raw text, so it is joined into the statement as the caller wrote it.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.DataUpdate(t, ref sql, tableName, condition);
        }
        #endregion


        /// <summary>
        /// 查询当前销售点所有支付金额
        /// </summary>
        public static ReturnBaseModel getCheckoutAmountByPaymentMethod(DateTime postingDate, string storeId, ref DataTable checkoutTable)
        {
            // checkoutTable is ref so the DAL can fill or replace the caller's table; read it only
            // after checking the returned model.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getCheckoutAmountByPaymentMethod(postingDate, storeId, ref checkoutTable);
        }

        /// <summary>
        /// 查询订单商品信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static ReturnBaseModel getOrderItemById(string orderId, ref DataTable allOrderItem, ref DataTable reOrderItems)
        {
            // Forwards to the DAL's getOrderItem, a different name from this wrapper. Two tables
            // come back by ref: allOrderItem and reOrderItems.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getOrderItem(orderId, ref allOrderItem, ref reOrderItems);
        }

        /// <summary>
        /// 查询订单支付信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="payitems"></param>
        /// <returns></returns>
        public static ReturnBaseModel gePaymentItemById(string orderId, ref DataTable payitems)
        {
            // payitems is passed by ref so the DAL's result table replaces or fills the caller's
            // variable.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.gePaymentItemById(orderId, ref payitems);
        }

        /// <summary>
        /// 查询小类
        /// </summary>
        public static ReturnBaseModel getProductCategory(ref List<ProductCategory> categoryList)
        {
            // The category list comes back through the ref parameter, so the caller's list may be
            // replaced rather than appended to.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getProductCategory(ref categoryList);

        }

        /// <summary>
        /// 查询商品
        /// </summary>
        public static ReturnBaseModel getProductById(string productId, ref List<Product> productList)
        {
            // A list comes back even for a single productId, so callers handle zero, one or more
            // matches.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getProductById(productId, ref productList);
        }
        

        /// <summary>
        /// 查询门店商品信息
        /// </summary>
        public static ReturnBaseModel getProductStore(string storeId, ref List<ProductStore> productStoreList)
        {
            // The store's product records are returned through productStoreList; the model reports
            // whether the query succeeded.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getProductStore(storeId, ref productStoreList);
        }

        /// <summary>
        /// 查询是否去皮
        /// </summary>
        public static ReturnBaseModel queryIsPeeling(string storeId, ref string isPeeling)
        {
            // isPeeling is a string written by the DAL, so callers compare its text rather than a
            // bool.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.queryIsPeeling(storeId, ref isPeeling);
        }
        /// <summary>
        /// 查询当前售货点是否启用积分
        /// </summary>
        public static ReturnBaseModel queryPromoIntegral(string storeId, ref string promoIntegral,ref string integralConsumePercent)
        {
            // Two settings come back from one call: whether points are enabled and the consumption
            // percentage, both as strings.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.queryPromoIntegral(storeId, ref promoIntegral, ref integralConsumePercent);
        }

        /// <summary>
        /// 查询商品是否存在去皮
        /// </summary>
        public static ReturnBaseModel queryProTareW(string proId, string storeId, string saleStatus, ref  List<ProductTakeTare> productTakeTares)
        {
            // saleStatus is passed through with proId and storeId; any matching tare rows arrive
            // in productTakeTares.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.queryProTareW(proId, storeId, saleStatus, ref productTakeTares);
        }



        #region 商超版去皮重量标准值查询

        /// <summary>
        /// 查询商品是否存在去皮
        /// </summary>
        public static ReturnBaseModel WMqueryProTare(string proId, string storeId, string saleStatus, ref  List<ProductTakeTare> productTakeTares)
        {
            // Same signature as queryProTareW but calls the DAL's separate WMqueryProTare query.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.WMqueryProTare(proId, storeId, saleStatus, ref productTakeTares);
        }

        #endregion


        /// <summary>
        /// 查询门店ID
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public static string queryFacilityId(string storeId)
        {
            // Any failure shows the exception message in a dialog and returns null, so a null
            // result covers both "no matching facility" and "query failed".
            try
            {
                DataBase data = new DataBase();
                // storeId is bound as @storeId through the dictionary rather than pasted into the
                // text; the facility type is fixed to 'WAREHOUSE'.
                string sql = "SELECT FACILITY_ID FROM FACILITY WHERE OWNER_STORE_ID = @storeId AND FACILITY_TYPE_ID = 'WAREHOUSE'";
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // The dictionary key has no "@" prefix; DataBase is expected to map it to the
                // @storeId placeholder.
                dic.Add("storeId", storeId);
                // Only one row is read; if several facilities match, which one is returned depends
                // on GetDataRow.
                DataRow dr = data.GetDataRow(sql, dic);
                // A null row means no warehouse facility matched, so the method returns null
                // without showing anything.
                if (dr != null)
                {
                    return dr["FACILITY_ID"].ToString();
                }

                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// 查询生鲜门店ID
        /// </summary>
        /// <param name="storeId"></param>
        /// <returns></returns>
        public static string queryFFacilityId(string storeId)
        {
            // Same as queryFacilityId but filters on the 'F-WAREHOUSE' facility type. It also
            // returns null both when no row matches and when the query fails, with a dialog shown
            // only for the failure.
            try
            {
                DataBase data = new DataBase();
                string sql = "SELECT FACILITY_ID FROM FACILITY WHERE OWNER_STORE_ID = @storeId AND FACILITY_TYPE_ID = 'F-WAREHOUSE'";
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("storeId", storeId);
                DataRow dr = data.GetDataRow(sql, dic);
                if (dr != null)
                {
                    return dr["FACILITY_ID"].ToString();
                }

                return null;
            }
            catch (Exception ex)
            {
                // A modal dialog here blocks the calling UI thread until it is dismissed.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 查询当前售货点支付方式是金额的所有支付记录
        /// </summary>
        /// <param name="serialNum"></param>
        /// <param name="payments"></param>
        /// <returns></returns>
        public static ReturnBaseModel queryPayMoneyByMethodType(string serialNum, string type, ref DataTable payments)
        {
            // The type filter and serialNum are passed through as given; the matching payment rows
            // fill the ref table.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.queryPayMoneyByMethodType(serialNum, type, ref payments);
        }

        /// <summary>
        /// 查询当前售货点支付方式是提货卷的所有支付记录
        /// </summary>
        /// <param name="serialNum"></param>
        /// <param name="payments"></param>
        /// <returns></returns>
        public static ReturnBaseModel queryTakeByMethodType(string serialNum, string type, ref DataTable payments)
        {
            // Same shape as queryPayMoneyByMethodType but forwards to the DAL's
            // queryTakeByMethodType.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.queryTakeByMethodType(serialNum, type, ref payments);
        }


        /// <summary>
        /// 查询记帐日期
        /// </summary>
        /// <returns></returns>
        public static ReturnBaseModel getPostingData(string storeId, ref DateTime postingDate)
        {
            // postingDate is ref, so it keeps the caller's value unless the DAL assigns one; check
            // the returned model first.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getPostingData(storeId, ref postingDate);
        }


        /// <summary>
        /// 获取计量单位
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public static ReturnBaseModel getProducUnit(string productId, ref string productUnit)
        {
            // The unit comes back as a string through productUnit.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getProducUnit(productId, ref productUnit);
        }

        /// <summary>
        /// 查询当前销售点待取货的订单
        /// </summary>
        /// <returns></returns>
        public static ReturnBaseModel queryTakeOutOrder(string storeId, string takeOutOrderId, DateTime postingDate,string platForm)
        {
            // Unlike most lookups, no ref output is taken, so any order data can only come back
            // inside the returned model.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.queryTakeOutOrder(storeId, takeOutOrderId, postingDate, platForm);
        }

        /// <summary>
        /// 获取商品自定义特性
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ReturnBaseModel getProuctFeature(string productId, ref List<ProductFeatureCategory> list)
        {
            // Fetches feature categories for the product; getProuctFeatureData then takes one of
            // their featureCategoryId values to list the values.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getProuctFeature(productId, ref list);
        }

        /// <summary>
        /// 获取商品自定义特性数据集合
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ReturnBaseModel getProuctFeatureData(string productId, string featureCategoryId, ref List<ProductFeature> list)
        {
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getProuctFeatureData(productId, featureCategoryId, ref list);
        }

        /// <summary>
        /// 获取门店常量配置
        /// </summary>
        /// <param name="productStoreId"></param>
        /// <param name="type"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ReturnBaseModel DllControl(string productStoreId, string type, ref List<DllConstantModel> list)
        {
            // type selects which group of store constants the DAL returns into list.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.DllControl(productStoreId, type, ref list);
        }

        /// <summary>
        /// 获取纸条的信息
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static ReturnBaseModel getPrintMessage(string storeId, ref string message, ref string title,ref string message1)
        {
            // Three strings come back by ref in one call: message, title and message1.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getPrintMessage(storeId, ref message, ref title, ref message1);
        }
        /// <summary>
        /// 获取商品是否专柜
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static ReturnBaseModel getStoreBrand(string storeId, ref string message)
        {
            // The answer comes back as text in message.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.getStoreBrand(storeId,ref message);
        }

        /// <summary>
        /// 报废单插入
        /// </summary>
        /// <param name="sourceModel"></param>
        /// <returns></returns>
        public ReturnBaseModel InsertDischarge(DisChargeHeaderModel sourceModel)
        {
            DbDAL dbDAL = new DbDAL();
            return dbDAL.InsertDischarge(sourceModel);
        }

        /// <summary>
        /// 插入所有商品
        /// </summary>
        /// <param name="allItemList"></param>
        /// <returns></returns>
        public static ReturnBaseModel InsertAllItemData(List<SalePosLog> allItemList)
        {
            // The whole list is passed in one call; splitting or batching it is left to the DAL.
            DbDAL dbLog = new DbDAL();
            return dbLog.InsertAllItemData(allItemList);
        }

        /// <summary>
        /// 插入操作日志
        /// </summary>
        /// <param name="allItemList"></param>
        /// <returns></returns>
        public static ReturnBaseModel InsertStoreSaleOprLog(List<StoreSaleOprLog> allItemList)
        {
            // Same shape as InsertAllItemData, for operation log rows.
            DbDAL dbLog = new DbDAL();
            return dbLog.InsertStoreSaleOprLog(allItemList);
        }

        /// <summary>
        /// 获取门店广告图片
        /// </summary>
        /// <param name="storeId"></param>
        /// <param name="currentVersion"></param>
        /// <param name="verSion"></param>
        /// <param name="link2Name"></param>
        /// <returns></returns>
        public static String getStoreImgs(String storeId ,ref String currentVersion,ref String verSion,ref String link2Name)
        {
            // Returns "200" when a usable image name is in link2Name and "500" otherwise. The ref
            // strings are set along the way, so on "500" some of them may already be assigned.
            try {
                DbDAL dbDAL = new DbDAL();
                DataRow drZyStoreFileLink = null;
                dbDAL.getZyStoreFileLink(storeId,ref drZyStoreFileLink);
                // No link record for the store: return "500" before any ref output is assigned.
                if (drZyStoreFileLink == null)
                {
                    return "500";
                }
                // Both versions are assigned before the empty-link check, so the caller sees them
                // even when "500" comes back for a missing link.
                currentVersion = drZyStoreFileLink["VERSION_LOCAL"].ToString();
                verSion = drZyStoreFileLink["VERSION_NEW"].ToString();
                String fileLink = drZyStoreFileLink["FILE_LINK"].ToString();
                if (fileLink == "")
                {
                    return "500";
                }
                // Takes everything from the last dot on, e.g. "banner.jpg" gives ".jpg". A link
                // with no dot makes LastIndexOf return -1, Substring throws, and the catch below
                // turns that into "500".
                String ext = fileLink.Substring(fileLink.LastIndexOf("."));   //获取图片后缀名
                //如果当前版本跟最新版本一致不需要下载图片
                if (currentVersion.Equals(verSion))
                {
                    link2Name = "ad_" + verSion + ext;
                    return "200";
                }
                // Images go in an img folder under the application's startup directory, created if
                // absent before anything is written there.
                String strZyStoreFileLinkOutUrl = Application.StartupPath + @"\img\";
                if (!System.IO.Directory.Exists(strZyStoreFileLinkOutUrl))
                {
                    System.IO.Directory.CreateDirectory(strZyStoreFileLinkOutUrl);
                }
                // The file name carries the new version, so each version is saved as its own file
                // rather than overwriting the previous one.
                String imgName = "ad_" + verSion + ext;  //下载存储
                String flag = imgSave(fileLink, strZyStoreFileLinkOutUrl, imgName);
                if ("200".Equals(flag))
                {
                    link2Name = imgName;
                    // The stored local version is updated only after a successful download. A
                    // failed download leaves the versions unequal, so the next call tries again.
                    dbDAL.updateZyStoreFileLink(storeId, verSion);
                    return "200";
                }
                // On a failed download, link2Name falls back to "ad_1" plus the same extension,
                // e.g. "ad_1.jpg", while the result is still "500".
                link2Name = "ad_1" + ext;

                return "500";
            }
            catch (Exception e)
            {
                // Any exception, including the no-dot Substring case, is logged and reported as
                // "500"; link2Name may be left unassigned.
                logger.Error("getStoreImgs："+e.Message);
                return "500";
            }
        }
        /// <summary>
        /// Downloads imgUrl to outUrl + imgName with plain string joining, so outUrl must end with
        /// a separator, as getStoreImgs provides. Returns "200" or "500" instead of throwing.
        /// </summary>
        private static String imgSave(string imgUrl, string outUrl,string imgName)
        {
            // The WebClient is disposed on both the success and the failure path, so no download
            // handle outlives the call.
            System.Net.WebClient wc = new System.Net.WebClient();
            try
            {
                wc.DownloadFile(imgUrl, outUrl + imgName);
                wc.Dispose();
                return "200";
            }
            catch (Exception e)
            {
                wc.Dispose();
                // The failure is logged here, and the caller only sees "500".
                logger.Error("图片下载失败："+e.Message);
                return "500";
            }
        }

        /// <summary>
        /// 下载日志表
        /// </summary>
        /// <param name="allItemList"></param>
        /// <returns></returns>
        public static ReturnBaseModel insertDownloadLog(List<DownloadLog> allItemList)
        {
            // Download log rows are inserted as one list.
            DbDAL dbLog = new DbDAL();
            return dbLog.insertDownloadLog(allItemList);
        }

        /// <summary>
        ///料理店商品口味图片下載日誌保存
        /// </summary>
        /// <param name="evaluatorList"></param>
        /// <returns></returns>
        public static ReturnBaseModel InsertEvaluator(List<ProductStoreEvaluator> evaluatorList)
        {
            // The whole evaluator list is passed in one call.
            DbDAL dbLog = new DbDAL();
            return dbLog.InsertEvaluator(evaluatorList);
        }

        /// <summary>
        /// 扫描保存商品数据插入
        /// </summary>
        /// <param name="proStkWeight"></param>
        /// <returns></returns>
        public static ReturnBaseModel importScanCode(List<ProductStocktakingWeighTwo> proStkWeight)
        {
            // Scanned stocktaking weight rows are passed to the DAL unchanged.
            DbDAL dbLog = new DbDAL();
            return dbLog.importScanCode(proStkWeight);
        }

        /// <summary>
        /// 料理店备餐信息插入zy_store_taste_temp表
        /// </summary>
        public static ReturnBaseModel insertBlanking(List<ZyStoreTasteTempModel> modelList)
        {
            // The list is handed over as is; rows are not filtered or validated here.
            DbDAL dbLog = new DbDAL();
            return dbLog.insertBlanking(modelList);
        }

        /// <summary>
        /// 根据输入条件删除表,删除备餐数据条件 strWhere< and BLANKING_ID= ''>
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="strWhere"></param>
        public static ReturnBaseModel deleteTenpData(string tableName, string strWhere)
        {
            // tableName and strWhere are passed through unchanged, so whatever condition text the
            // caller builds is what the DAL applies.
            DbDAL dbLog = new DbDAL();
            return dbLog.deleteTenpData(tableName, strWhere);
        }

        /// <summary>
        /// 获取连接IP状态数据
        /// </summary>
        /// <param name="blankingIp"></param>
        /// <param name="blankingPort"></param>
        /// <returns></returns>
        public static ReturnBaseModel getIPSatusData(string blankingIp, int blankingPort)
        {
            // The address and port are passed as given; the status result comes back in the
            // returned model.
            DbDAL dbLog = new DbDAL();
            return dbLog.getIPSatusData(blankingIp, blankingPort);
        }

        /// <summary>
        /// 獲取列表的信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ReturnBaseModel selectFeedingTemp(ref List<ZyStoreTasteTemp> list)
        {
            // list is ref, so the DAL can assign a new list to the caller's variable.
            DbDAL dbDAL = new DbDAL();
            return dbDAL.selectFeedingTemp(ref list);
        }
    }
}
