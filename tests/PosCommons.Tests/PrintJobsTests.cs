/*
 * Checks the text that PrintTicket's print jobs produce: the stocktake slip, the sales volume
 * report, the card top-up slip, the label texts, the product tip or saying, and the printer test
 * pages. Each test opens a PrintTests.PrintSetup in a using block and fills PrintTicket's static
 * state, either through PrintTests.SetSale or by passing lists. It then calls a job and reads the
 * output through s.Printed, or calls the matching method that returns the text, and asserts on
 * substrings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PosCommons.Model.ProductModel;
using PosCommons.Model.SalesFlowModel;
using PosCommons.Model.StocktakingModel;
using PosCommons.Model.UserModel;
using PosCommons.Print;
using Xunit;

namespace PosCommons.Tests
{
    // Printing jobs 6, 7, 8, 11, 13 and 14, on PrintTests' setup.
    public class PrintJobsTests
    {
        [Fact]
        public void StocktakeSlipListsItemsQuantitiesAndAmounts()
        {
            using (var s = new PrintTests.PrintSetup())
            {
                var stock = new List<StocktakingItem>
                {
                    new StocktakingItem { commodityCode = "10001", commodityName = "夫妻肺片", piecemeal = 12.5m, firmOfferMoney = 750m },
                    new StocktakingItem { commodityCode = "10002", commodityName = "卤鸭脖", piecemeal = 3m, firmOfferMoney = null },
                };
                PrintTicket.NewStocktakingPrint("春熙路店", "cashier7", stock, "ST0042", "2026-12-13", "S1", "2026-12-12");
                string p = s.Printed;
                Assert.Contains("盘点数据", p);
                // Quantity 12.5 prints with three decimals as 12.500, and 750m prints as 750.00 on
                // the line under the indented name.
                Assert.Contains("    夫妻肺片\r\n    10001       12.500    750.00\r\n", p);
                // A null firmOfferMoney prints as 0.00.
                Assert.Contains("    10002       3.000     0.00\r\n", p);
                Assert.Contains("盘点商品:             2 个", p);
                // The total is 750 + null, and the null counts as 0, giving 750.00.
                Assert.Contains("合计金额:             750.00", p);
                Assert.Contains("流水编号:ST0042", p);
                // The business date is taken from the last argument, not from the argument before
                // it.
                Assert.Contains("业务日期:2026-12-12", p);

                // The Temp variant takes no business date and returns the slip text instead of
                // printing it.
                Assert.Contains("    10001       12.500    750.00\r\n", PrintTicket.StocktakingPrintTemp("春熙路店", "cashier7", stock, "ST0042", "2026-12-13"));
            }
        }

        [Fact]
        public void SalesVolumeReportListsEachRowAndTheTotals()
        {
            using (new PrintTests.PrintSetup())
            {
                var rows = new List<SalesVolume>
                {
                    new SalesVolume { productName = "夫妻肺片", unit = "千克", quality = "1.250", amount = "75.00" },
                    new SalesVolume { productName = "卤鸭脖", unit = "千克", quality = "0.500", amount = "30.00" },
                };
                string text = PrintTicket.SalesVolumePrintTemp("春熙路店", "cashier7", rows, "1.750", "105.00");
                Assert.Contains("门店名称：春熙路店", text);
                Assert.Contains("夫妻肺片", text);
                // Quantity and amount strings are printed as given, joined by one space.
                Assert.Contains("1.250 75.00\r\n", text);
                Assert.Contains("卤鸭脖", text);
                Assert.Contains("0.500 30.00\r\n", text);
                Assert.Contains("数量合计:1.750", text);
                Assert.Contains("金额合计:105.00", text);
            }
        }

        [Fact]
        public void TopUpSlipCarriesCardAndAmounts()
        {
            using (var s = new PrintTests.PrintSetup())
            {
                PrintTests.SetSale();
                UserLoginModel.PRINT_TEL = "400-800-1234";
                PrintTicket.Recharge("2026-12-13 10:00:00", "C8800123", "现金", "200.00", "180.00", false);
                string p = s.Printed;
                Assert.Contains("卡充值交易凭条", p);
                Assert.Contains("卡号：C8800123", p);
                Assert.Contains("充值金额：200.00", p);
                Assert.Contains("实收金额：180.00", p);
                Assert.Contains("客服电话：400-800-1234", p);
                // With the reprint flag false, no reprint marker appears anywhere.
                Assert.DoesNotContain("(重打印)", p);
                // With the flag true, the marker is the first line of the returned text.
                Assert.StartsWith("               (重打印)\r\n", PrintTicket.RechargeTemp("2026-12-13 10:00:00", "C8800123", "现金", "200.00", "180.00", true));
                UserLoginModel.PRINT_TEL = null;
            }
        }

        [Fact]
        public void LabelTextsListTheItemsButNotPacking()
        {
            using (new PrintTests.PrintSetup())
            {
                PrintTests.SetSale();
                // A non-zero tare adds an extra 已去皮重 line, here only under the second item.
                PrintTicket.itemList[1].proTare = 0.015m;
                // An item with productTypeId "PACKING" must not appear in either label text.
                PrintTicket.itemList.Add(new SaleItem { productId = "PK01", productName = "包装袋", saleNum = 1m, unitPrice = 0.5m, productTypeId = "PACKING" });
                string expected = "\r\n    品名：夫妻肺片\r\n  编码：10001\r\n  数量：0.512\r\n  单价：60.00\r\n"
                    + "\r\n      品名：卤鸭脖\r\n  编码：10002\r\n  数量：0.248\r\n  单价：60.00\r\n  已去皮重(kg)0.015\r\n";
                Assert.Equal(expected, PrintTicket.SaleOrderExternalPrint());
                // The external print and the labeling print must give identical text.
                Assert.Equal(expected, PrintTicket.SaleOrderLabelingPrint());
            }
        }

        [Fact]
        public void ProductTipOrElseASayingIsPrinted()
        {
            // doPrintLiyu reads liyu.txt from Application.StartupPath: the test host's folder here.
            string shipped = Path.Combine(Path.GetDirectoryName(typeof(PrintTicket).Assembly.Location), "liyu.txt");
            string liyu = Path.Combine(Application.StartupPath, "liyu.txt");
            // copied is true only when no liyu.txt existed, so the finally block deletes only a
            // file this test added.
            bool copied = !File.Exists(liyu);
            if (copied) File.Copy(shipped, liyu);
            try
            {
                using (var s = new PrintTests.PrintSetup())
                {
                    PrintTests.SetSale();
                    PrintTicket.doPrintProductLiyu();
                    PrintTicket.BeginPrint(8);
                    // While the first sale item is present, its product tip is printed instead of
                    // a saying.
                    Assert.Equal("  夫妻肺片汤汁可拌小菜\r\n", s.Printed);

                    // Deleting the output file makes the second check see only the new print.
                    File.Delete(s.Out);
                    // With the first item removed, no tip applies, so a saying from liyu.txt is
                    // printed.
                    PrintTicket.itemList.RemoveAt(0);
                    PrintTicket.doPrintProductLiyu();
                    PrintTicket.BeginPrint(8);
                    // Line breaks are dropped, double spaces become commas, and the leading comma
                    // is cut, so "  A  B\r\n" becomes "A,B". The result must equal one of the
                    // '|'-separated entries of the file.
                    string saying = s.Printed.Replace("\r\n", "").Replace("  ", ",").Substring(1);
                    Assert.Contains(saying, File.ReadAllText(shipped).Split('|'));
                }
            }
            finally
            {
                if (copied) File.Delete(liyu);
            }
        }

        [Fact]
        public void PrinterTestPages()
        {
            using (var s = new PrintTests.PrintSetup())
            {
                PrintTicket.testPrintTicket();
                Assert.Contains("POS打印测试", s.Printed);
                Assert.Contains("打印测试结束", s.Printed);
                Assert.Contains("打印测试结束", PrintTicket.testSaleOrderPrint());
                // The labeler test returns exactly one line.
                Assert.Equal("贴标机测试打印正常\r\n", PrintTicket.testSaleOrderExternalPrint());
            }
        }
    }
}
