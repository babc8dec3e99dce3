/*
 * Tests PrintTicket's sale receipts, return and takings texts, takeout tickets and barcode
 * bitmaps. Each test opens a PrintSetup, which makes a temp database, seeds store S1's print texts
 * and sets the static login fields. It also points POS_PRINT_OUT at a file that the tests read
 * back through Printed. PrintTicket keeps its sale in static fields, so SetSale must run before
 * any sale print in a test. Calls expected to raise a NewMessageDialog run through
 * DialogTests.ShowAndClick, which answers with NewMessageDialog.confirmBtn.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PosCommons.Database;
using PosCommons.Model.CheckoutModel;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ReturnModel;
using PosCommons.Model.Temp;
using PosCommons.Model.UserModel;
using PosCommons.Print;
using PosCommons.UI;
using Xunit;
using ZXing;

namespace PosCommons.Tests
{
    public class PrintTests
    {
        // A fresh database with the store's print texts, and an empty print-out file.
        internal sealed class PrintSetup : IDisposable
        {
            /// <summary>
            /// Out is placed inside this database's directory, and disposal at the end of each
            /// using block goes through it.
            /// </summary>
            private readonly TempDb db = new TempDb();
            public readonly string Out;

            public PrintSetup()
            {
                Out = Path.Combine(db.Dir, "print.txt");
                // The environment variable is process-wide, so each new PrintSetup overwrites
                // where the previous test's print-out went.
                Environment.SetEnvironmentVariable("POS_PRINT_OUT", Out);
                // These login fields are static and shared by all tests, so every setup assigns
                // them again rather than relying on an earlier test.
                UserLoginModel.PRODUCT_STORE_ID = "S1";
                UserLoginModel.USER_LOGIN_ID = "cashier7";
                UserLoginModel.STORE_NAME = "春熙路店";
                var dataBase = new DataBase();
                // The '*' marks inside MESSAGE and MESSAGE1 are what the line-splitting assertions
                // near the end of the first test check.
                dataBase.updateData("INSERT INTO PRINT_MESSAGE(PRODUCT_STORE_ID,TITLE,MESSAGE,MESSAGE1) VALUES (@s,@t,@m,@m1)",
                    new[] { new SqlParameter("@s", "S1"), new SqlParameter("@t", "欢迎光临"), new SqlParameter("@m", "*凉菜请冷藏*当日食用"), new SqlParameter("@m1", "*扫码关注有礼") });
                dataBase.updateData("INSERT INTO SYSTEM_INFO_CSALE(PRODUCT_STORE_ID,LANGUAGE) VALUES (@s,'1')", new[] { new SqlParameter("@s", "S1") });
            }

            /// <summary>
            /// Gives "" when nothing has created the file, which the failure test relies on to show
            /// that nothing was printed.
            /// </summary>
            public string Printed => File.Exists(Out) ? File.ReadAllText(Out) : "";

            public void Dispose() => db.Dispose();
        }

        /// <summary>
        /// The numbers agree with each other: items 30.72 + 14.88 = 45.60, payments 20 cash + 30
        /// WeChat = 50.00 received, change 50.00 − 45.60 = 4.40.
        /// </summary>
        internal static void SetSale()
        {
            PrintTicket.storeId = "S1";
            PrintTicket.productStoreName = "春熙路店";
            PrintTicket.serialNum = "SA0001";
            PrintTicket.serialNo = 12;
            PrintTicket.scaleId = "07";
            PrintTicket.sumMoney = "45.60";
            PrintTicket.shouldPayMoney = "45.60";
            PrintTicket.totalDisount = "0";
            PrintTicket.receivedMoney = "50.00";
            PrintTicket.changeMoney = "4.40";
            // Both items start with attrName1 "0", and the first test later blanks the second
            // item's value to check the empty case.
            PrintTicket.itemList = new List<SaleItem>
            {
                new SaleItem { productId = "10001", productName = "夫妻肺片", saleNum = 0.512m, saleUnitName = "千克", unitPrice = 60m, shouldPay = 30.72m, realPay = 30.72m, attrName1 = "0", productTypeId = "FINISHED_GOOD" },
                new SaleItem { productId = "10002", productName = "卤鸭脖", saleNum = 0.248m, saleUnitName = "千克", unitPrice = 60m, shouldPay = 14.88m, realPay = 14.88m, attrName1 = "0", productTypeId = "FINISHED_GOOD" },
            };
            // Cash carries the change amount, so the receipt is expected to show cash as 20.00 −
            // 4.40 = 15.60, while WeChat shows its full 30.00.
            PrintTicket.payList = new List<PayItem>
            {
                new PayItem { payMethod = "现金", payMethodTypeId = "CASH", statusId = "PMNT_RECEIVED", maxAmount = 20m, changeAmount = 4.40m },
                new PayItem { payMethod = "微信", payMethodTypeId = "MOBILEPAYMENTS", statusId = "PMNT_RECEIVED", maxAmount = 30m, paymentId = "WX123" },
            };
        }

        [Fact]
        public void PrintTicketPutsStoreItemsTotalsAndPaymentsOnThePrintOut()
        {
            using (var s = new PrintSetup())
            {
                SetSale();
                // Reads only the static fields filled by SetSale; no arguments are passed.
                PrintTicket.printTicket();
                string p = s.Printed;
                Assert.Contains("欢迎光临", p);
                Assert.Contains("春熙路店", p);
                Assert.Contains("夫妻肺片", p);
                Assert.Contains("卤鸭脖", p);
                Assert.Contains("0.512", p);
                Assert.Contains("45.60", p);
                // Exact padding is asserted here and on the next line, so any change to column
                // widths in the receipt layout fails these checks.
                Assert.Contains("合计实收:                  50.00", p);
                Assert.Contains("找零金额:                   4.40", p);
                Assert.Contains("现金          15.60", p); // 20.00 paid less 4.40 change
                Assert.Contains("微信          30.00", p); // cash 20.00 less 4.40 change
                Assert.Contains("微信", p);
                Assert.Contains("WX123", p);
                Assert.Contains("取餐号:12", p);
                // '*' in the store's advert texts starts a new line; each line prints whole
                foreach (string text in new[] { p, PrintTicket.SaleOrderPrint(), PrintTicket.NewSaleOrderPrint() })
                {
                    Assert.Contains("\r\n  凉菜请冷藏\r\n  当日食用\r\n", text);
                    Assert.Contains("\r\n  扫码关注有礼\r\n", text);
                }
                // The sale's serial number SA0001 is expected in the OPERAT column of the row that
                // printing logged.
                Assert.Contains("SA0001", new DataBase().GetDataRow("SELECT REMARK, OPERAT FROM SALE_POS_LOG")["OPERAT"].ToString());
                // An empty extra discount or print count counts as 0 instead of losing the receipt
                PrintTicket.itemList[1].attrName1 = "";
                // An ORDER_HEADER row for SA0001 with an empty PRINT_NUM exercises the empty
                // print-count case the comment above describes.
                new DataBase().updateData("INSERT INTO ORDER_HEADER(ORDER_ID,PRINT_NUM) VALUES ('SA0001','')", new SqlParameter[0]);
                string saleText = null;
                DialogTests.ShowAndClick(() => { PrintTicket.printTicket(); return DialogResult.OK; }, () => NewMessageDialog.confirmBtn);
                DialogTests.ShowAndClick(() => { saleText = PrintTicket.SaleOrderPrint(); return DialogResult.OK; }, () => NewMessageDialog.confirmBtn);
                // The file must be longer than the first print-out p, showing that the second
                // printTicket added output.
                Assert.True(s.Printed.Length > p.Length);
                Assert.Contains("卤鸭脖", saleText);
                // The template receipt goes to the store's configured printer
                isPrintParameter.scPrintName = "XP-58IIH";
                isPrintParameter.scPrintId = "T58";
                DialogTests.ShowAndClick(() => { PrintTicket.SaleOrderPrintColor(); return DialogResult.OK; }, () => NewMessageDialog.confirmBtn);
                Assert.Contains("printer: XP-58IIH\ntemplate: T58", s.Printed);
            }
        }

        [Fact]
        public void ReturnAndTakingsTextsCarryTheGivenAmounts()
        {
            using (new PrintSetup())
            {
                SetSale();
                var items = new List<ReturnItem> { new ReturnItem { productId = "10002", productName = "卤鸭脖", price = "60.00", saleNum = "0.248", realPay = "14.88", unit = "千克" } };
                var pays = new List<PayItem> { new PayItem { payMethod = "现金", payMethodTypeId = "CASH", statusId = "PMNT_RECEIVED", maxAmount = 14.88m } };
                // returnPrintTemp returns the text instead of printing it, so the assertions read
                // its result directly.
                string ret = PrintTicket.returnPrintTemp("x", items, "14.88", "0", "14.88", "0", pays, "RE0009", "", null, "", "");
                Assert.Contains("卤鸭脖", ret);
                Assert.Contains("RE0009", ret);
                Assert.Contains("14.88", ret);

                var bill = new List<CheckoutItem>
                {
                    new CheckoutItem { paymentMethod = "现金", totalNum = 3, totalMoney = 120.50m },
                    new CheckoutItem { paymentMethod = "微信", totalNum = 2, totalMoney = 79.50m },
                };
                // With 'Y' the per-method totals 120.50 and 79.50 appear; the same call with 'N'
                // on the last assertion must leave 120.50 out.
                string text = PrintTicket.BillPrintTemp("S1", "cashier7", bill, "200.00", "", "", "春熙路店", 'Y', "200.00", "5", "2026-12-13");
                Assert.Contains("门店名称：春熙路店", text);
                Assert.Contains("120.50", text);
                Assert.Contains("79.50", text);
                Assert.Contains("200.00", text);
                Assert.DoesNotContain("120.50", PrintTicket.BillPrintTemp("S1", "cashier7", bill, "200.00", "", "", "春熙路店", 'N', "200.00", "5", "2026-12-13"));
            }
        }

        /// <summary>
        /// Keys mirror the takeout order columns the ticket reads; ORDER_PAY_TYPE "2" is the value
        /// for which the test expects "(在线支付)" before the payable amount.
        /// </summary>
        private static Dictionary<string, object> OrderRow() => new Dictionary<string, object>
        {
            { "PLATFORM", "美团外卖" }, { "PLAT_ORDER_ID", "MT778899" }, { "POI_NAME", "春熙路店" }, { "ORDER_INDEX", "15" },
            { "EXPECT_SEND_TIME", "2026-12-13 12:30" }, { "ORDER_START_TIME", "2026-12-13 12:00" }, { "ORDER_BUYER_REMARK", "少辣" },
            { "IS_FAVORITE", "" }, { "BUYER_FULL_NAME", "张三" }, { "BUYER_MOBILE", "13800000000" }, { "BUYER_TELEPHONE", "" },
            { "PROVINCE", "四川" }, { "CITY", "成都" }, { "DISTRICT", "锦江" }, { "BUYER_FULL_ADDRESS", "春熙路1号" },
            { "ORDER_PAY_TYPE", "2" }, { "ORDER_PRE_DELIVERY_TIME", "" }, { "ORDER_AGING_TYPE", "" }, { "ORDER_INVOICE_TITLE", "" },
            { "ORDER_INVOICE_CONTENT", "" }, { "TABLE_NAME", "" }, { "IS_PHF", "" }, { "ORDER_FREIGHT_MONEY", "5" },
            { "PACKAGING_MONEY", "1" }, { "ORDER_BUYER_PAYABLE_MONEY", "36.00" },
        };

        /// <summary>
        /// FOOD_PROPERTY is null here, as in the queue message below, so the ticket is built with
        /// an item that has no property value.
        /// </summary>
        private static Dictionary<string, object> OrderItem() => new Dictionary<string, object>
        {
            { "SKU_NAME", "夫妻肺片" }, { "FOOD_PROPERTY", null }, { "UNIT", "份" }, { "QUANTITY", "2" }, { "PRICE", "15.00" },
            { "ITEM_TYPE", "" }, { "DETAILS", "" },
        };

        [Fact]
        public void TakeoutTicketsFromAnOrderRowAndFromAQueueMessage()
        {
            using (var s = new PrintSetup())
            {
                // Links order T1 to platform order MT778899; after printing, PRINT_OR_NOT on this
                // row is expected to read "0".
                new DataBase().updateData("INSERT INTO TAKEAWAY_ORDER_HEADER(ORDER_ID,PLAT_ORDER_ID,PLATFORM) VALUES ('T1',@id,'meituan')", new[] { new SqlParameter("@id", "MT778899") });
                PrintTicket.printTakeOutDbTicket(OrderRow(), new List<Dictionary<string, object>> { OrderItem() }, new List<Dictionary<string, object>>(),
                    "36.00", "0", "30.00", "36.00", "", "正常打印外卖单", "不打印");
                string p = s.Printed;
                Assert.Contains("#15", p);
                Assert.Contains("夫妻肺片", p);
                Assert.Contains("张三", p);
                Assert.Contains("(在线支付)36.00元", p);
                Assert.Equal("0", new DataBase().GetDataRow("SELECT PRINT_OR_NOT FROM TAKEAWAY_ORDER_HEADER")["PRINT_OR_NOT"]);

                // Clearing the file means the next assertions see only the ticket built from the
                // queue message.
                File.Delete(s.Out);
                // The message holds header, user and productList arrays of one element each, using
                // camelCase keys in place of the column names.
                string msg = Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, object>
                {
                    { "header", new[] { new Dictionary<string, object> { { "platform", "eleme" }, { "platOrderId", "EL42" }, { "poiName", "春熙路店" },
                        { "orderIndex", "8" }, { "expectSendTime", "" }, { "orderStartTime", "2026-12-13 12:00" }, { "orderPreDeliveryTime", "" },
                        { "orderPayType", "2" }, { "orderAgingType", "" }, { "orderInvoiceTitle", "" }, { "orderInvoiceContent", "" }, { "tableName", "" },
                        { "isPhf", "" }, { "orderFreightMoney", "0" }, { "packagingMoney", "0" }, { "orderBuyerPayableMoney", "21.00" }, { "orderOriginPrice", "21.00" } } } },
                    { "user", new[] { new Dictionary<string, object> { { "buyerFullName", "李四" }, { "buyerMobile", "13900000000" }, { "province", "四川" },
                        { "city", "成都" }, { "district", "锦江" }, { "buyerFullAddress", "红星路2号" } } } },
                    { "productList", new[] { new Dictionary<string, object> { { "skuName", "卤鸭脖" }, { "FOOD_PROPERTY", null }, { "unit", "份" },
                        { "quantity", "1" }, { "price", "21.00" } } } },
                });
                PrintTicket.printTakeOutTicket(msg);
                p = s.Printed;
                // The message names the platform "eleme", yet the ticket is expected to show 饿了么.
                Assert.Contains("饿了么", p);
                Assert.Contains("卤鸭脖", p);
                Assert.Contains("李四", p);
                Assert.Contains("21.00", p);
            }
        }

        [Fact]
        public void OnlineTakeoutTicketIsPrintedAndMarked()
        {
            using (var s = new PrintSetup())
            {
                // The header row carries the same id as the order object, ON555, so the print can
                // be matched to it and PRINT_OR_NOT checked afterwards.
                new DataBase().updateData("INSERT INTO TAKEAWAY_ORDER_HEADER(ORDER_ID,PLAT_ORDER_ID,PLATFORM) VALUES ('T2',@id,'eleme')", new[] { new SqlParameter("@id", "ON555") });
                var orders = new List<OnLineTakeOutOrder> { new OnLineTakeOutOrder { id = "ON555", platformType = "饿了么", orderIndex = "3", ctime = "2026-12-13 11:00", ptime = "2026-12-13 11:40", remark = "",
                    isPhf = "0", userName = "王五", userMobil = "13700000000", userAddress = "总府路3号" } };
                var items = new List<OnLineTakeOutOrderItemInfo> { new OnLineTakeOutOrderItemInfo { itemName = "卤鸭脖", quantity = "2", price = "12.00", total = "24.00", unit = "份", itemType = "0" } };
                var amounts = new List<OnLineTakeOutOrderAmountInfo> { new OnLineTakeOutOrderAmountInfo { deliveryFee = "3", totalAmount = "27.00", actualAmount = "27.00", discountAmount = "0" } };
                // The discount list is empty here; the delivery copy below is given null instead.
                PrintTicket.OnLinePrintTakeOutDbTicket(orders, items, new List<OnLineTakeOutOrderDiscountInfo>(), amounts, "27.00", "27.00", "", "正常打印外卖单", "不打印");
                string p = s.Printed;
                Assert.Contains("卤鸭脖", p);
                Assert.Contains("27.00", p);
                Assert.Equal("0", new DataBase().GetDataRow("SELECT PRINT_OR_NOT FROM TAKEAWAY_ORDER_HEADER")["PRINT_OR_NOT"]);
                // An order without a discount list still gets its delivery copy
                Assert.NotNull(PrintTicket.OnLinePrintLFTakeOutDeliverTicketTemp(orders, items, null, amounts, "27.00", "27.00", "", "正常打印外卖单", "不打印"));
            }
        }

        /// <summary>
        /// Returns null when ZXing finds no code in the bitmap; TryHarder makes it search the image
        /// more thoroughly.
        /// </summary>
        private static string Decode(string file)
        {
            using (var bmp = new Bitmap(file))
                return new BarcodeReader { Options = { TryHarder = true } }.Decode(bmp)?.Text;
        }

        [Fact]
        public void BarcodeAndQrImagesDecodeToTheOrderId()
        {
            using (var s = new PrintSetup())
            {
                // The code joins BaseDirectory and the file name as they are.
                string big = AppDomain.CurrentDomain.BaseDirectory + "big_";
                try
                {
                    // Expected to write big_ plus the order id as a .bmp under BaseDirectory,
                    // which Decode then reads back to the same digits.
                    PrintTicket.doNotPrintBarCode("zy_CRM", "20261213000123");
                    Assert.Equal("20261213000123", Decode(big + "20261213000123.bmp"));
                    PrintTicket.doNotPrintQrCode("SA20261213000124");
                    Assert.Equal("SA20261213000124", Decode(big + "SA20261213000124.bmp"));
                    // Both bitmaps are expected in the print-out in call order, each as a "[bitmap
                    // path]" line.
                    Assert.Contains("[bitmap " + big + "20261213000123.bmp]\n[bitmap " + big + "SA20261213000124.bmp]", s.Printed);
                }
                finally
                {
                    // Removes the big_ bitmaps and zy_CRM.bmp from BaseDirectory, plus the QR file
                    // under StartupPath, even when an assertion fails.
                    foreach (var f in new[] { "big_20261213000123", "big_SA20261213000124", "zy_CRM" })
                        File.Delete(AppDomain.CurrentDomain.BaseDirectory + f + ".bmp");
                    File.Delete(Path.Combine(Application.StartupPath, "SA20261213000124.bmp"));
                }
            }
        }

        [Fact]
        public void ReceiptWithoutItemsShowsThePrintFailure()
        {
            using (var s = new PrintSetup())
            {
                SetSale();
                // A null item list makes printTicket fail and show its error dialog.
                PrintTicket.itemList = null;
                string shown = null;
                DialogTests.ShowAndClick(() => { PrintTicket.printTicket(); return DialogResult.OK; },
                    () => { shown = Application.OpenForms.OfType<NewMessageDialog>().Single().message.Text; return NewMessageDialog.confirmBtn; });
                Assert.StartsWith("打印小票失败", shown);
                // The title was queued before the failure, but nothing was started on the printer.
                Assert.Equal("", s.Printed);
                PrintTicket.BeginPrint(8); // the queued title goes to this test's print-out, not the next one
                // No SALE_POS_LOG row may exist, so a failed receipt is not logged as a sale.
                Assert.Null(new DataBase().GetDataRow("SELECT * FROM SALE_POS_LOG"));
            }
        }
    }
}
