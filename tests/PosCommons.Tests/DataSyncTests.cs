using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using PosCommons.Database;
using PosCommons.Database.BLL;
using PosCommons.Model;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ReturnModel;
using Xunit;
using Sync = PosCommons.SyncData.SyncData;

namespace PosCommons.Tests
{
    public class DataSyncTests
    {
        private static OrderItemModel Item(string seq, string product, decimal amount) =>
            new OrderItemModel { ORDER_ID = "SA1", ORDER_ITEM_SEQ_ID = seq, PRODUCT_ID = product, QUANTITY = "1.5", SALE_AMOUNT = amount, PRODUCT_STORE_ID = "S1", POSTING_DATE = DateTime.Today };

        private static PaymentModel Pay(string id, string method, decimal paid, decimal change) =>
            new PaymentModel { PAYMENT_ID = id, ORDER_ID = "SA1", PAYMENT_METHOD_TYPE_ID = method, MAX_AMOUNT = paid, CHANGE_AMOUNT = change, PRODUCT_STORE_ID = "S1", POSTING_DATE = DateTime.Today, CREATED_STAMP = DateTime.Now, LAST_UPDATED_STAMP = DateTime.Now };

        private static ReturnBaseModel SaveSale(string pauseOrderId = null)
        {
            var header = new OrderHeaderModel { ORDER_ID = "SA1", PRODUCT_STORE_ID = "S1", GRAND_TOTAL = 45m, POSTING_DATE = DateTime.Today, CREATED_STAMP = DateTime.Now, LAST_UPDATED_STAMP = DateTime.Now };
            return DbBLL.SaleDataInsert2(header, null, new List<OrderItemModel> { Item("1", "P1", 30m), Item("2", "P2", 15m) }, null, null, null,
                new List<PaymentModel> { Pay("PA1", "CASH", 50m, 20m), Pay("PA2", "WECHAT", 15m, 0m) }, null, null, pauseOrderId);
        }

        private static ReturnBaseModel HoldOrder(params string[] products)
        {
            var items = new List<PauseOrderItemModel>();
            foreach (var p in products) items.Add(new PauseOrderItemModel { PAUSE_ORDER_ID = "H1", PAUSE_ORDER_ITEM_ID = p, PRODUCT_ID = p });
            return DbBLL.UpdatePauseData("H1", new PauseOrderHeader { PAUSE_ORDER_ID = "H1", PRODUCT_NUM = products.Length }, items);
        }

        // The test host's BaseDirectory has no trailing separator, so the path SyncData forms from it
        // ("...net48" + "XML\\SyncConfig.xml") lies beside the output folder: put the shipped file there.
        static DataSyncTests()
        {
            string target = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "XML\\SyncConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML", "SyncConfig.xml"), target, true);
        }

        private static long Count(string sql) => Convert.ToInt64(new DataBase().GetDataRow(sql)[0]);

        [Fact]
        public void SaleWithTwoItemsAndTwoPaymentsReadsBackAndClearsItsHeldOrder()
        {
            using (new TempDb())
            {
                HoldOrder("P1");
                Assert.Equal("S", SaveSale("H1").flag);
                DataTable items = null, returned = null, pays = null, totals = null;
                Assert.Equal("S", DbBLL.getOrderItemById("SA1", ref items, ref returned).flag);
                Assert.Equal(new object[] { "P1", "P2" }, new[] { items.Rows[0]["PRODUCT_ID"], items.Rows[1]["PRODUCT_ID"] });
                Assert.Equal(0, returned.Rows.Count);
                DbBLL.gePaymentItemById("SA1", ref pays);
                Assert.Equal(2, pays.Rows.Count);
                DbBLL.getCheckoutAmountByPaymentMethod(DateTime.Today, "S1", ref totals);
                Assert.Equal(30m, Convert.ToDecimal(totals.Select("PAYMENT_METHOD_TYPE_ID = 'CASH'")[0]["AMOUNT"]));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM PAUSE_ORDER_HEADER"));
            }
        }

        [Fact]
        public void ReturnOfOneItemIsSavedAgainstTheOrderLine()
        {
            using (new TempDb())
            {
                SaveSale();
                var head = new ReturnOrderHeadModel { DOC_ID = "RA1", ORDER_ID = "SA1", RETURN_AMOUNT = 15m, LAST_UPDATED_STAMP = DateTime.Now };
                var line = new ReturnOrderItemModel { DOC_ID = "RA1", LINE_NO = "1", BASE_ENTRY = "SA1", BASE_LINE_NO = "2", PRODUCT_ID = "P2", QUANTITY = 1.5m };
                var back = new ReturnItem { orderId = "SA1", orderLineNo = "2", productId = "P2", saleNum = "1.5" };
                Assert.Equal("S", DbBLL.ReturnDataInsert(head, new List<ReturnOrderItemModel> { line }, null, null, null, null, null, null,
                    new List<ReturnItem> { back }, null, "SA1").flag);
                DataTable items = null, returned = null;
                DbBLL.getOrderItemById("SA1", ref items, ref returned);
                Assert.Equal("P2", returned.Rows[0]["PRODUCT_ID"]);
                Assert.Equal(1.5m, Convert.ToDecimal(items.Rows[1]["RETURN_QUANTITY"]));
                Assert.Equal("Y", new DataBase().GetDataRow("SELECT RETURN_STATUS FROM ORDER_HEADER")[0]);
            }
        }

        [Fact]
        public void HeldOrderIsReplacedThenDeleted()
        {
            using (new TempDb())
            {
                HoldOrder("P1", "P2");
                Assert.Equal("S", HoldOrder("P3").flag);
                Assert.Equal("P3", new DataBase().GetDataRow("SELECT GROUP_CONCAT(PRODUCT_ID) FROM PAUSE_ORDER_ITEM")[0]);
                Assert.Equal("S", DbBLL.DeletePauseOrder("H1").flag);
                Assert.Equal(0, Count("SELECT COUNT(*) FROM PAUSE_ORDER_ITEM") + Count("SELECT COUNT(*) FROM PAUSE_ORDER_HEADER"));
            }
        }

        [Fact]
        public void UploadedOrderIsMarkedSentAndNotUploadedAgain()
        {
            using (new TempDb())
            {
                SaveSale();
                List<string> upload = Sync.getUploadData("OrderUpload");
                Assert.Contains("\"ORDER_ID\":\"SA1\"", Assert.Single(upload));
                Assert.Equal("S", Sync.updateOrderIsSync(upload[0]).flag);
                Assert.Empty(Sync.getUploadData("OrderUpload"));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM ORDER_ITEM WHERE IS_SYNC <> '1'"));
            }
        }

        [Fact]
        public void OrderChangedAfterUploadStaysUnsentWithoutAFailure()
        {
            using (new TempDb())
            {
                SaveSale();
                string upload = Sync.getUploadData("OrderUpload")[0];
                new DataBase().update("UPDATE ORDER_HEADER SET LAST_UPDATED_STAMP = '2000-01-01 00:00:00'");
                Assert.NotEqual("F", Sync.updateOrderIsSync(upload).flag);
                Assert.Single(Sync.getUploadData("OrderUpload"));
            }
        }

        private static DataSet Download(string table, string columns, params object[][] rows)
        {
            var t = new DataTable(table);
            foreach (var c in columns.Split(' '))
                t.Columns.Add(c);
            foreach (var r in rows)
                t.Rows.Add(r);
            var ds = new DataSet();
            ds.Tables.Add(t);
            return ds;
        }

        private static DataSet Products(decimal price) =>
            Download("PRODUCT", "productId productBarCode isOverSale productName productTypeId requireInventory productPrice saleUnit createdStamp lastUpdatedStamp",
                new object[] { "P1", "691", "N", "鸭脖", "FINISHED_GOOD", "Y", price.ToString(), "KG", "0", "1000" },
                new object[] { "P2", "692", "N", "鸡爪", "FINISHED_GOOD", "Y", "20", "KG", "0", "1000" });

        [Fact]
        public void DownloadedRowsAreInsertedThenUpdatedEachColumnFromItsOwn()
        {
            using (new TempDb())
            {
                Assert.Equal("S", Sync.insertProductData(Products(10m)).flag);
                Assert.Equal("S", Sync.insertProductData(Products(12.5m)).flag);
                List<Product> list = null;
                DbBLL.getProductById("P1", ref list);
                Assert.Equal(12.5m, Assert.Single(list).salePrice);
                Assert.Equal(2, Count("SELECT COUNT(*) FROM PRODUCT"));
                Assert.Equal("S", Sync.insertMenuData(Download("MENU_POS", "menuId menuClass menuDll menuLevel menuMethod menuName menuPic menuShortcuts menuSort parentMenuId createdStamp lastUpdatedStamp",
                    new object[] { "M1", "Sale", "Pos.dll", "1", "Open", "销售", "", "F2", "1", "", "0", "1000" })).flag);
                Assert.Equal("F2", new DataBase().GetDataRow("SELECT MENU_SHORTCUTS FROM MENU_POS WHERE MENU_ID = 'M1'")[0]);
                Assert.Equal("S", Sync.insertDeliCommData(Download("DELIVERY_COMMAND_HEADER", "aMOUNT dOC_ID dOC_STATUS iS_SYNC mOVEMENT_TYPE_ID pRINT_NUM pRODUCT_STORE_ID pRODUCT_STORE_ID_TO sTATUS uPDATE_USER_ID cREATED_STAMP uPDATED_STAMP",
                    new object[] { "12", "DC1", "2", "0", "OUT", "0", "S1", "S2", "A", "U1", "0", "1000" })).flag);
                Assert.Equal("2", new DataBase().GetDataRow("SELECT DOC_STATUS FROM DELIVERY_COMMAND_HEADER WHERE DOC_ID = 'DC1'")[0]);
            }
        }
    }
}
