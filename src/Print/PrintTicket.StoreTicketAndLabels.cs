/*
 * Builds the text of several printed slips: a merchant copy of a takeaway order split into named
 * sections, per-item label text from the shared itemList, and fixed test slips. It also sets the
 * printed flag on takeaway orders in TAKEAWAY_ORDER_HEADER, renders an order id as a centred
 * barcode bitmap and passes its path to doPrint, and reads the store's seasoning ratio. The
 * methods share static class state such as itemList, language, cashierId, phoneNum, the print-flag
 * fields, isPrint and logger, and they print through BeginPrint, doPrint and
 * PrintTextByPaperWidth. SQL text is built by concatenating values that first pass through
 * escapeSqlText.
 */
using PosCommons.Model.UserModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Model.Temp;
using PosCommons.Database;
using PosCommons.UI;
using System.Drawing.Drawing2D;
using PosCommons.Model.ProductModel;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        /// <summary>
        /// 获取随单小票(外卖)
        /// </summary>
        /// <param name="orderHeaderAndUser"></param>
        /// <param name="saleItemDictionary"></param>
        /// <param name="orderDiscountList"></param>
        /// <returns></returns>
        public static Dictionary<string, Object> printTakeOutStoreTicketTemp(Dictionary<string, Object> orderHeaderAndUser, Dictionary<string, SaleItem> saleItemDictionary
            , List<Dictionary<string, Object>> orderDiscountList,
            string sumMoney,
            string subtractMoney,
            string receivedMoney)
        {
            // Collects the slip under fixed keys: printHeader holds a List<string> of lines, while
            // itemHeader, itemBody, otherString, payString and printContent hold single strings.
            // Each key is added once, so Dictionary.Add cannot hit a duplicate. Any exception in
            // the method makes it return null instead of this map, so callers must check for null
            // before reading the keys.
            Dictionary<string, Object> map = new Dictionary<string, object>();
            try
            {
                // These indexer reads throw KeyNotFoundException when a key is absent, so every
                // key read without a ContainsKey check is required. A missing one sends control to
                // the catch block and the method returns null. Only BUYER_MOBILE and
                // BUYER_TELEPHONE are optional.
                string PLATFORM = StringUtil.toString(orderHeaderAndUser["PLATFORM"]);//平台
                string POI_NAME = StringUtil.toString(orderHeaderAndUser["POI_NAME"]);//店铺
                string ORDER_INDEX = StringUtil.toString(orderHeaderAndUser["ORDER_INDEX"]);//订单号
                string EXPECT_SEND_TIME = StringUtil.toString(orderHeaderAndUser["EXPECT_SEND_TIME"]);//预计配送时间
                string ORDER_START_TIME = StringUtil.toString(orderHeaderAndUser["ORDER_START_TIME"]);//订单开始时间
                string ORDER_BUYER_REMARK = StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_REMARK"]);//用户备注
                string IS_FAVORITE = StringUtil.toString(orderHeaderAndUser["IS_FAVORITE"]);//收藏门店

                string BUYER_FULL_NAME = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_NAME"]);//收货人

                string BUYER_MOBILE = string.Empty;
                if (orderHeaderAndUser.ContainsKey("BUYER_MOBILE"))
                {
                    BUYER_MOBILE = StringUtil.toString(orderHeaderAndUser["BUYER_MOBILE"]);//收货人手机
                }

                string BUYER_TELEPHONE = string.Empty;
                if (orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE"))
                {
                    BUYER_TELEPHONE = StringUtil.toString(orderHeaderAndUser["BUYER_TELEPHONE"]);//收货人电话
                }
                
                string PROVINCE = StringUtil.toString(orderHeaderAndUser["PROVINCE"]);//省
                string CITY = StringUtil.toString(orderHeaderAndUser["CITY"]);//市
                string DISTRICT = StringUtil.toString(orderHeaderAndUser["DISTRICT"]);//区
                string BUYER_FULL_ADDRESS = StringUtil.toString(orderHeaderAndUser["BUYER_FULL_ADDRESS"]);//地址
                string ORDER_PAY_TYPE = StringUtil.toString(orderHeaderAndUser["ORDER_PAY_TYPE"]);//支付方式
                string ORDER_INVOICE_TITLE = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_TITLE"]);//订单发票抬头
                string ORDER_INVOICE_CONTENT = StringUtil.toString(orderHeaderAndUser["ORDER_INVOICE_CONTENT"]);//订单发票其它信息
                string TABLE_NAME = StringUtil.toString(orderHeaderAndUser["TABLE_NAME"]);//桌号

                // Only the exact string "1" prints cash on delivery; any other value, including an
                // empty one, prints online payment.
                if (ORDER_PAY_TYPE.Equals("1"))
                {
                    ORDER_PAY_TYPE = "货到付款";
                }
                else
                {
                    ORDER_PAY_TYPE = "在线支付";
                }

                StringBuilder waimaiFooters = new StringBuilder();
                // The region parts are joined with no separator. For example, a province, a city,
                // a district and a street line become one unbroken string, which is wrapped at 16
                // characters further down.
                BUYER_FULL_ADDRESS = PROVINCE + CITY + DISTRICT + BUYER_FULL_ADDRESS;
                // The value "1" is shown as the word for immediately; any other value is printed
                // as stored.
                EXPECT_SEND_TIME = EXPECT_SEND_TIME.Equals("1") ? "立即" : EXPECT_SEND_TIME;

                if (!string.IsNullOrEmpty(IS_FAVORITE))
                {
                    IS_FAVORITE = "收藏门店:" + IS_FAVORITE;
                    waimaiFooters.Append("  " + IS_FAVORITE + "\r\n");
                }
                // An empty remark still prints the remark label. The label already ends in a line
                // break and another one is appended, so a blank line follows it.
                if (string.IsNullOrEmpty(ORDER_BUYER_REMARK))
                {
                    ORDER_BUYER_REMARK = "备注:\r\n";
                    waimaiFooters.Append("  " + ORDER_BUYER_REMARK + "\r\n");
                }
                else
                {
                    // The remark is wrapped at 10 characters per line. The label is counted in
                    // that length and the count is in chars, not printed width.
                    ORDER_BUYER_REMARK = "备注:" + ORDER_BUYER_REMARK;
                    // Row count is the ceiling of length / 10. Example: the 3-character label plus
                    // a 15-character remark gives 18 chars; 18 / 10 = 1 with remainder 8, so row
                    // becomes 2, holding chars 0–9 and 10–17.
                    int row = (ORDER_BUYER_REMARK.Length / 10);
                    if ((ORDER_BUYER_REMARK.Length % 10) > 0)
                    {
                        row += 1;
                    }
                    for (int i = 0; i < row; i++)
                    {
                        // Skip and Take enumerate the string's chars, so each row is the next
                        // slice of up to 10 chars. The last row may be shorter.
                        waimaiFooters.Append("  " + new string(ORDER_BUYER_REMARK.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                // With no invoice title nothing is added. Otherwise the title is wrapped like the
                // remark.
                if (string.IsNullOrEmpty(ORDER_INVOICE_TITLE))
                {
                }
                else
                {
                    ORDER_INVOICE_TITLE = "发票:" + ORDER_INVOICE_TITLE;
                    // Embedded CR and LF are removed before wrapping. Without this they would
                    // break lines inside a 10-character slice and upset the layout.
                    ORDER_INVOICE_TITLE = Regex.Replace(ORDER_INVOICE_TITLE, "[\\r\\n]", "");
                    int row = (ORDER_INVOICE_TITLE.Length / 10);
                    if ((ORDER_INVOICE_TITLE.Length % 10) > 0)
                    {
                        row += 1;
                    }
                    for (int i = 0; i < row; i++)
                    {
                        waimaiFooters.Append("  " + new string(ORDER_INVOICE_TITLE.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                if (string.IsNullOrEmpty(ORDER_INVOICE_CONTENT))
                {
                }
                else
                {
                    // The tax number gets the same label, newline stripping and 10-character
                    // wrapping as the invoice title.
                    ORDER_INVOICE_CONTENT = "税号:" + ORDER_INVOICE_CONTENT;
                    ORDER_INVOICE_CONTENT = Regex.Replace(ORDER_INVOICE_CONTENT, "[\\r\\n]", "");
                    int row = (ORDER_INVOICE_CONTENT.Length / 10);
                    if ((ORDER_INVOICE_CONTENT.Length % 10) > 0)
                    {
                        row += 1;
                    }
                    for (int i = 0; i < row; i++)
                    {
                        waimaiFooters.Append("  " + new string(ORDER_INVOICE_CONTENT.Skip(i * 10).Take(10).ToArray()) + "\r\n");
                    }
                }

                StringBuilder waimaiHeader = new StringBuilder();
                // The header is kept as a list of separate lines, unlike the other sections, which
                // are stored as one string each.
                List<string> headersList = new List<string>();
                headersList.Add("  给商家\r\n");
                headersList.Add("  " + "--------------------------------" + "\r\n");
                // The order index, the platform name and the takeaway word are joined on one
                // emphasised line, for example "#12" followed by the platform text.
                headersList.Add("  " + "**  #" + ORDER_INDEX + PLATFORM + "外卖**" + "\r\n");
                headersList.Add("     " + "**" + POI_NAME + "**" + "\r\n");
                headersList.Add("   " + "\r\n");
                headersList.Add("  " + "期望" + EXPECT_SEND_TIME + "送达" + "\r\n");
                headersList.Add("  " + "--------------------------------" + "\r\n");
                headersList.Add("  " + "下单时间:" + ORDER_START_TIME + "\r\n");
                // The print time is taken from the local clock when the slip is built, not when it
                // is printed.
                headersList.Add("  " + "打印时间:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n");
                headersList.Add("  " + "打印模式:手动接单打印小票" + "\r\n");
                headersList.Add("  " + "--------------------------------" + "\r\n");
                //加小票内容
                map.Add("printHeader", headersList);
                StringBuilder itemHeader = new StringBuilder();
                itemHeader.Append(" \r\n");
                itemHeader.Append("  ********************************\r\n");
                itemHeader.Append("  --------------------------------\r\n");
                // Column titles for item name, quantity or weight, and amount. The item rows below
                // pad their numbers to fit under these columns.
                itemHeader.Append("      " + "品名" + "    " + "数量/重量" + "      " + "金额" + "  " + "\r\n");
                itemHeader.Append("  --------------------------------\r\n");
                //加小票内容
                map.Add("itemHeader", itemHeader.ToString());

                StringBuilder itemBody = new StringBuilder();
                int packageQty = 0;
                // Items are printed in the dictionary's enumeration order. A null productTypeId on
                // any item throws and makes the whole method return null.
                foreach (KeyValuePair<string, SaleItem> item in saleItemDictionary)
                {
                    SaleItem saleItem = item.Value;
                    // Packing items get no row here. Their cost appears as the packaging fee from
                    // PACKAGING_MONEY in the "other" section instead.
                    if (saleItem.productTypeId.Equals("PACKING")) //判断是否为包装费
                    {
                        packageQty++;
                        continue;
                    }

                    // Each item takes two lines: the name alone, then the quantity and amount on
                    // an 11-space-indented line.
                    itemBody.Append("  " + saleItem.productName);
                    itemBody.Append("  " + "\r\n");
                    itemBody.Append("           ");
                    // The quantity has three decimals and is padded to 6 characters before the
                    // '*'. Example: saleNum 2 gives "2.000" (5 chars), so one space is added and
                    // the text is " *2.000".
                    string saleNumStr = saleItem.saleNum.ToString("F3");
                    if (saleNumStr.Length < 6)
                    {
                        for (int i = 0; i < 6 - saleNumStr.Length; i++)
                        {
                            itemBody.Append(" ");
                        }
                        itemBody.Append("*").Append(saleNumStr);
                    }
                    else
                    {
                        itemBody.Append("*").Append(saleNumStr);
                    }
                    itemBody.Append("  ");
                    // The line amount is computed as quantity times unit price and formatted with
                    // two decimals. Example: 1.5 × 12.8 gives "19.20" (5 chars), which is padded
                    // with one space to " 19.20".
                    string totalPrice = (saleItem.saleNum * saleItem.unitPrice).ToString("F2");
                    if (totalPrice.Length < 6)
                    {
                        for (int i = 0; i < 6 - totalPrice.Length; i++)
                        {
                            itemBody.Append(" ");
                        }
                        itemBody.Append(totalPrice);
                    }
                    else
                    {
                        itemBody.Append(totalPrice);
                    }
                    itemBody.Append(" " + "\r\n");
                }
                //加小票内容
                map.Add("itemBody", itemBody.ToString());

                StringBuilder otherString = new StringBuilder();
                otherString.Append("  " + "---------------其它-------------" + "\r\n");
                otherString.Append("  " + "\r\n");
                // The freight line appears only when the value is non-empty and is not the string
                // "0". The check compares the stored object with the string "0", so a value held
                // as a number or written as "0.00" still passes and is printed. PadLeft(10)
                // right-aligns the amount.
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
                {
                    otherString.Append("  " + "配送费" + "                "
                        + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }

                // The packaging fee follows the same rule as freight: it prints unless empty or
                // the exact string "0".
                if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
                {
                    otherString.Append("  " + "包装费" + "                "
                        + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
                }
                // Only the first entry's DISCOUNT_PRICE decides whether discounts print at all.
                // When it passes, every entry is printed, including later ones priced "0".
                if (UtilValidate.isNotEmpty(orderDiscountList) && !"0".Equals(orderDiscountList[0]["DISCOUNT_PRICE"]))
                {
                    foreach (Dictionary<string, object> item in orderDiscountList)
                    {
                        string DISCOUNT_CODE = item["DISCOUNT_CODE"].ToString();
                        string DISCOUNT_PRICE = item["DISCOUNT_PRICE"].ToString();

                        // Codes of 15 chars or fewer print in brackets on one line with no line
                        // break, so the price lands right after the closing bracket. Codes of
                        // 16–30 chars split after char 10. Example: a 22-char code prints 10
                        // chars, then the remaining 12 on an indented line.
                        if (!(DISCOUNT_CODE.Length > 15))
                        {
                            otherString.Append("[" + StringUtil.toString(DISCOUNT_CODE) + "]");
                        }
                        else if (DISCOUNT_CODE.Length > 15 && !(DISCOUNT_CODE.Length > 30))
                        {
                            string temp = DISCOUNT_CODE;
                            string temp1 = temp.Substring(0, 10);
                            string temp2 = DISCOUNT_CODE.Substring(10, DISCOUNT_CODE.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(temp1) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(temp2) + "]");
                        }
                        else if (DISCOUNT_CODE.Length > 30 && !(DISCOUNT_CODE.Length > 40))
                        {
                            string temp = DISCOUNT_CODE;
                            string temp1 = temp.Substring(0, 10);
                            string temp2 = DISCOUNT_CODE.Substring(10, DISCOUNT_CODE.ToString().Length - 10);
                            otherString.Append("[" + StringUtil.toString(temp1) + "\r\n");
                            otherString.Append("  " + StringUtil.toString(temp2) + "]\r\n");
                        }
                        else
                        {
                            otherString.Append("[" + StringUtil.toString(DISCOUNT_CODE) + "]\r\n");
                        }
                        // The discount price is right-aligned to a width of 5 and ends the entry.
                        otherString.Append(StringUtil.toString(DISCOUNT_PRICE).PadLeft(5, ' ') + "\r\n");
                    }
                }
                otherString.Append("  " + "********************************" + "\r\n");
                //加小票内容
                map.Add("otherString", otherString.ToString());

                StringBuilder payTop = new StringBuilder();
                string goodsPriceStr = "          " + "商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");

                if (goodsPriceStr.Length < 14)
                {
                    for (int i = 0; i < 14 - goodsPriceStr.Length; i++)
                    {
                       payTop.Append(" ");
                    }
                }
                payTop.Append(goodsPriceStr + "\r\n");
                payTop.Append("    ");
                StringBuilder strBuid = new StringBuilder("(" + ORDER_PAY_TYPE + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
                if (strBuid.Length < 14)
                {
                    for (int i = 0; i < 14 - goodsPriceStr.Length; i++)
                    {
                        payTop.Append(" ");
                    }
                }
                // The payment type in parentheses is followed by the buyer's payable amount and
                // the currency unit.
                payTop.Append("(" + ORDER_PAY_TYPE + ")");
                payTop.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元" + "\r\n");
                //加小票内容
                map.Add("payString", payTop.ToString());

                // The footer holds the wrapped address, then mobile, telephone and name, each on
                // its own line even when empty, then six blank lines.
                StringBuilder printfooter = new StringBuilder();
                printfooter.Append("  " + "-------------------------------" + "\r\n");
                //收货人地址
                BUYER_FULL_ADDRESS = Regex.Replace(BUYER_FULL_ADDRESS, "[\\n\\r]", "");
                // The loop prints 16-character chunks while more than 16 chars remain. The rest is
                // printed by the block after it. Example: 40 chars give 16, 16, then 8; exactly 32
                // gives 16 from the loop and 16 from the block after it.
                if (BUYER_FULL_ADDRESS.Length > 16)
                {
                    while (BUYER_FULL_ADDRESS.Length > 16)
                    {
                        printfooter.Append("  " + BUYER_FULL_ADDRESS.Substring(0, 16) + "\r\n");
                        BUYER_FULL_ADDRESS = BUYER_FULL_ADDRESS.Substring(16);
                    }
                }

                // This prints the final chunk of 1–16 chars. An empty address prints no address
                // line.
                if (BUYER_FULL_ADDRESS.Length > 0)
                {
                    printfooter.Append("  " + BUYER_FULL_ADDRESS + "\r\n");
                }

                printfooter.Append("  " + BUYER_MOBILE + "\r\n");
                printfooter.Append("  " + BUYER_TELEPHONE + "\r\n");
                printfooter.Append("  " + BUYER_FULL_NAME + "\r\n");
                printfooter.Append("  " + "-------------------------------" + "\r\n");
                printfooter.Append(" " + "\r\n");
                printfooter.Append(" " + "\r\n");
                printfooter.Append(" " + "\r\n");
                printfooter.Append(" " + "\r\n");
                printfooter.Append(" " + "\r\n");
                printfooter.Append(" " + "\r\n");
                //加小票内容
                map.Add("printContent", printfooter.ToString());

                // BeginPrint(8) is called only after every section has been added, and the map is
                // returned after it. If BeginPrint throws, the catch block returns null.
                BeginPrint(8);
                return map;
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket printTakeOutStoreTicketTemp catch:" + e.ToString());
                return null;
            }
        }
        /// <summary>
        /// 获取外卖订单是否需要打印
        /// </summary>
        /// <param name="platOrderID"></param>
        /// <param name="platformName"></param>
        public static void printWaiMai(string platOrderID, string platformName)
        {
            // Looks up the order header by platform order id and platform. Both values are
            // quote-escaped before they are concatenated into the SQL text.
            string queryOrderHeadSql = "SELECT *  from TAKEAWAY_ORDER_HEADER where PLAT_ORDER_ID='" + escapeSqlText(platOrderID) + "' AND PLATFORM='" + escapeSqlText(platformName) + "'    ";

            DataBase db = new DataBase();
            List<Dictionary<string, Object>> headList = db.getDictionaryList(queryOrderHeadSql);

            if (headList != null && headList.Count > 0)
            {
                // Only the first matching row is examined. A PRINT_OR_NOT value containing "0",
                // which is what updateTakePrintStatus writes, counts as already printed and is
                // only logged. A null or any other value leads to setting the flag. This method
                // prints nothing itself.
                if (headList[0]["PRINT_OR_NOT"] != null && headList[0]["PRINT_OR_NOT"].ToString().Contains("0"))
                {
                    string result = headList[0]["PRINT_OR_NOT"].ToString();
                    if (result.Contains("0"))
                    {
                        logger.Debug("此订单已完成打印无需打印：" + platOrderID + "，" + platformName);
                    }
                }
                else
                {
                    // Sets the flag to '0', so a later call for the same order takes the
                    // already-printed branch.
                    updateTakePrintStatus( platOrderID, platformName);
                }
            }
            else
            {
                // An unknown order is only logged at Debug level; nothing is written to the
                // database.
                logger.Debug("未找到外卖订单：" + platOrderID + "，" + platformName);
            }
        }
        /// <summary>
        /// 修改外卖订单，带上无需打印标识
        /// </summary>
        /// <param name="platOrderID"></param>
        /// <param name="platformName"></param>
        public static void updateTakePrintStatus(string platOrderID, string platformName)
        {
            try
            {
                // Writes PRINT_OR_NOT='0' on every row matching the order id and platform.
                StringBuilder sbUpdate = new StringBuilder();
                sbUpdate.Append(" UPDATE TAKEAWAY_ORDER_HEADER SET PRINT_OR_NOT='0' ");
                sbUpdate.Append(" where PLAT_ORDER_ID='" + escapeSqlText(platOrderID) + "' AND  PLATFORM='" + escapeSqlText(platformName) + "' ");
                DataBase db = new DataBase();
                db.update(sbUpdate.ToString());
                logger.Debug("修改订单号，并增加已打印标识：" + platOrderID + "，" + platformName);
            }
            catch (Exception)
            {
                // Failures are logged without the exception details and are swallowed, so a caller
                // cannot tell whether the flag was written.
                logger.Debug("修改订单号失败：" + platOrderID + "，" + platformName);

            }
        }

        /// <summary>
        /// 打印条形码
        /// </summary>
        /// <param name="imgPath"></param>
        /// <param name="orderId"></param>
        public static void doNotPrintTakeBarCode(string imgPath, string orderId)
        {
            try
            {
                // Every .bmp file in the startup directory is deleted before new files are
                // written, so earlier barcode images do not pile up.
                delTakeBitmap();
                // The raw barcode image is saved under the application base directory as imgPath
                // plus ".bmp". The final padded image goes to a separate file named TAKE_ plus the
                // order id.
                string imagePath = AppDomain.CurrentDomain.BaseDirectory + imgPath + ".bmp";
                Bitmap bm = new Bitmap(BarCode.generateBarCode(orderId));
                logger.Debug("path:" + imagePath);
                bm.Save(imagePath, ImageFormat.Bmp);
                ImageCodecInfo myImageCodecInfo = BarCode.BarCode39.GetEncoderInfo("image/bmp");
                EncoderParameters myEncoderParameters = new EncoderParameters(1);
                System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 25L);
                myEncoderParameters.Param[0] = myEncoderParameter;
                string printPath = AppDomain.CurrentDomain.BaseDirectory + "TAKE_" + orderId +".bmp";
                // The output canvas is 480 × 130 px. The barcode is stretched to at least
                // imgNeedWidth, 400 px for order ids longer than 15 chars and 350 otherwise, then
                // capped at 480 px and drawn at full height.
                int parentWidth = 480;
                Image image = Image.FromFile(imagePath);
                int imgWidth = bm.Width;//截取的宽度
                int imgHeight = bm.Height;
                int imgNeedWidth = orderId.Length > 15 ? 400 : 350;
                int parentHeight = 130;
                int groupImgWidth = imgWidth < imgNeedWidth ? imgNeedWidth : imgWidth;
                groupImgWidth = groupImgWidth > parentWidth ? parentWidth : groupImgWidth;
                int imgStartY = 130;
                Bitmap bitmap2 = new Bitmap(parentWidth, imgStartY);
                Graphics g = Graphics.FromImage(bitmap2);
                // The left margin centres the barcode. Example: a 300 px barcode for a 12-char id
                // is widened to 350, so the margin is (480 − 350) / 2 = 65. A 520 px barcode is
                // capped at 480 and gets a margin of 0.
                int width = (parentWidth - groupImgWidth) / 2;
                Rectangle groupImgZone = new Rectangle(width, 0, groupImgWidth, parentHeight);
                g.DrawImage(bm, groupImgZone, 0, 0, imgWidth, imgHeight, GraphicsUnit.Pixel);
                // A new Bitmap starts transparent, so the margins beside the drawn barcode are
                // filled with white explicitly.
                g.FillRectangle(Brushes.White, new Rectangle(0, 0, width, imgStartY));
                g.FillRectangle(Brushes.White, new Rectangle(width + groupImgWidth, 0, width,imgStartY));
                g.FillRectangle(Brushes.White, new Rectangle(0, parentHeight, parentWidth, imgStartY - parentHeight));
                // The padded image is saved with the encoder obtained for "image/bmp" and the
                // quality parameter set above.
                bitmap2.Save(printPath,myImageCodecInfo,myEncoderParameters);
                string dest = printPath;
                // The path passed to doPrint and written to the log has every backslash doubled.
                // The file itself was saved under the single-backslash path.
                printPath = printPath.Replace("\\", "\\\\");
                logger.Debug("dest"+ printPath);
                // The bitmaps and the image loaded from imagePath are disposed before printing.
                // Image.FromFile keeps its file open until disposal.
                bitmap2.Dispose();
                image.Dispose();
                bm.Dispose();

                doPrint(7, printPath);
            }
            catch (Exception e)
            {
                // Any failure in generating, saving or printing is logged with the message only
                // and is not rethrown.
                logger.Error("PrintTicket doNotPrintTakeBarCode catch:" + e.Message);
            }
        }
        /// <summary>
        /// 删除打印条形码
        /// </summary>
        public static void delTakeBitmap()
        {
            try
            {
                // Without a startup path there is nothing to clean and the method returns.
                string path = Application.StartupPath;
                if (String.IsNullOrEmpty(path)) return;
                // Every .bmp in the startup directory is removed, not only barcode images.
                string[] files = Directory.GetFiles(path, "*.bmp");
                foreach (var barCodeImg in files)
                {
                    logger.Debug("条形码图片位置：" + barCodeImg);
                    File.Delete(barCodeImg);
                    // The zy\TAKE.bmp delete runs once per loop pass and so only happens when at
                    // least one .bmp was found. Any exception ends the loop and leaves the
                    // remaining files in place.
                    File.Delete(Application.StartupPath + "\\zy\\TAKE.bmp");
                }
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket delTakeBitmap catch:" + e.ToString());
            }
        }

        //<summary>
        //江西打印格式（贴标打印）
        //</summary>
        //<returns></returns>
        public static string SaleOrderExternalPrint()
        {
            string result = "";
            try
            {
                // Refreshes the shared class fields from the login model and print parameters. A
                // null login value becomes "" and a null flag becomes "0". This method does not
                // read these fields itself.
                cashierId = (UserLoginModel.USER_LOGIN_ID == null ? "" : UserLoginModel.USER_LOGIN_ID);//收银员
                phoneNum = (UserLoginModel.PRINT_TEL == null ? "" : UserLoginModel.PRINT_TEL);//电话
                isPrintMaling = (isPrintParameter.isPrintMaling == null ? "0" : isPrintParameter.isPrintMaling);// 打印唛领
                isPrintDiscount = (isPrintParameter.isPrintDiscount == null ? "0" : isPrintParameter.isPrintDiscount);// 打印优惠劵
                isPrintRound = (isPrintParameter.isPrintRound == null ? "0" : isPrintParameter.isPrintRound);// 打印优惠抹零
                isPrintSale = (isPrintParameter.isPrintSale == null ? "0" : isPrintParameter.isPrintSale);// 打印营业统计

                StringBuilder sb = new StringBuilder();

                int packageQty = 0;
                // Walks the shared itemList in order, skipping packing items. The output string is
                // built for each remaining item.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].productTypeId.Equals("PACKING")) //判断是否为包装费
                    {
                        packageQty++;
                        continue;
                    }
                    sb.Append("\r\n");
                    string addInfo = "";
                    // An optional attribute is printed in parentheses right after the line break,
                    // before the padding and the name label.
                    if (!String.IsNullOrEmpty(itemList[i].attrName6))
                    {
                        addInfo = "(" + itemList[i].attrName6 + ")";
                        sb.Append(addInfo);
                    }
                    // When name plus attribute is shorter than 6 chars, two spaces are added for
                    // each missing char. Example: a 3-char name with no attribute gets 3 × 2 = 6
                    // spaces before "品名：".
                    if (itemList[i].productName.Length + addInfo.Length < 6)
                    {
                        for (int j = 0; j < 6 - itemList[i].productName.Length - addInfo.Length; j++)
                        {
                            sb.Append("  ");
                        }
                    }
                    sb.Append("品名：" + itemList[i].productName + "\r\n");
                    sb.Append("  " + "编码：" + itemList[i].productId + "\r\n");
                    sb.Append("  " + "数量：" + itemList[i].saleNum.ToString("F3") + "\r\n");
                    sb.Append("  " + "单价：" + (itemList[i].unitPrice).ToString("F2") + "\r\n");
                    // The tare line appears only for a non-zero tare, with three decimals.
                    if (itemList[i].proTare != 0)
                    {
                        sb.Append("  " + "已去皮重(kg)" + (itemList[i].proTare).ToString("F3") + "\r\n");
                    }
                }
                // The text is assigned to result only after BeginPrint(8) returns. On any
                // exception the method shows the driver dialog and returns "".
                BeginPrint(8);
                result = sb.ToString();
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket printTicket exception:" + e.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
            return result;
        }
        //<summary>
        //江西打印格式（贴标打印）
        //</summary>
        //<returns></returns>
        public static string SaleOrderLabelingPrint()
        {
            string result = "";
            try
            {
                // Same field refresh as SaleOrderExternalPrint, with the same null defaults.
                cashierId = (UserLoginModel.USER_LOGIN_ID == null ? "" : UserLoginModel.USER_LOGIN_ID);//收银员
                phoneNum = (UserLoginModel.PRINT_TEL == null ? "" : UserLoginModel.PRINT_TEL);//电话
                isPrintMaling = (isPrintParameter.isPrintMaling == null ? "0" : isPrintParameter.isPrintMaling);// 打印唛领
                isPrintDiscount = (isPrintParameter.isPrintDiscount == null ? "0" : isPrintParameter.isPrintDiscount);// 打印优惠劵
                isPrintRound = (isPrintParameter.isPrintRound == null ? "0" : isPrintParameter.isPrintRound);// 打印优惠抹零
                isPrintSale = (isPrintParameter.isPrintSale == null ? "0" : isPrintParameter.isPrintSale);// 打印营业统计

                StringBuilder sb = new StringBuilder();

                int packageQty = 0;
                // Builds exactly the same per-item text as SaleOrderExternalPrint but does not
                // call BeginPrint.
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].productTypeId.Equals("PACKING")) //判断是否为包装费
                    {
                        packageQty++;
                        continue;
                    }
                    sb.Append("\r\n");
                    string addInfo = "";
                    if (!String.IsNullOrEmpty(itemList[i].attrName6))
                    {
                        addInfo = "(" + itemList[i].attrName6 + ")";
                        sb.Append(addInfo);
                    }
                    if (itemList[i].productName.Length + addInfo.Length < 6)
                    {
                        for (int j = 0; j < 6 - itemList[i].productName.Length - addInfo.Length; j++)
                        {
                            sb.Append("  ");
                        }
                    }
                    sb.Append("品名：" + itemList[i].productName + "\r\n");
                    sb.Append("  " + "编码：" + itemList[i].productId + "\r\n");
                    sb.Append("  " + "数量：" + itemList[i].saleNum.ToString("F3") + "\r\n");
                    sb.Append("  " + "单价：" + (itemList[i].unitPrice).ToString("F2") + "\r\n");
                    if (itemList[i].proTare != 0)
                    {
                        sb.Append("  " + "已去皮重(kg)" + (itemList[i].proTare).ToString("F3") + "\r\n");
                    }
                }
                // When language is "3" the text is passed through SCtoTC before being returned;
                // otherwise it is returned unchanged.
                if (language == "3") { result =SCtoTC(sb.ToString()); }
                else { result = sb.ToString(); }
            }
            catch (Exception e)
            {
                // Failure logs the message, shows the driver dialog and returns "".
                logger.Error("PrintTicket printTicket SaleOrderLabelingPrint exception:" + e.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
            return result;
        }

        //<summary>
        //测试小票
        //</summary>
        public static void testPrintTicket()
        {
            try
            {
                // A fixed sample of Latin letters, numerals, symbols, punctuation and box-drawing
                // characters. It lets a printed test show whether each character set prints, and
                // ends with six blank lines.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("           紫燕POS打印测试\r\n");
                stringBuilder.Append("    亲爱的紫燕POS用户，当你看到此\r\n    小票时，证明你POS打印功能正常；\r\n");
                stringBuilder.Append("    A B C D E F G H I J K L M N\r\n    O P Q R S T U V W X Y Z\r\n    a b c d e f g h i j k l m n\r\n    o p q r s t u v w x y z \r\n    壹贰叁肆伍陆柒捌玖拾\r\n");
                stringBuilder.Append("    ⊙⌒∠∥⊥≈≡≠＝≤≥＜＞≮≯∷\r\n");
                stringBuilder.Append("     ⅠⅡⅢⅣⅤⅥⅦⅧⅨⅩⅪⅫ\r\n");
                stringBuilder.Append("     ⒈⒉⒊⒋⒌⒍⒎⒏⒐⒑\r\n");
                stringBuilder.Append("     ㈠㈡㈢㈣㈤㈥㈦㈧㈨㈩\r\n");
                stringBuilder.Append("     ①②③④⑤⑥⑦⑧⑨⑩ \r\n     ⒒⒓⒔⒕⒖⒗⒘⒙⒚⒛\r\n");
                stringBuilder.Append("     ⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽ \r\n     ⑾⑿⒀⒁⒂⒃⒄⒅⒆⒇\r\n");
                stringBuilder.Append("     āáǎàōóǒòêēéěè \r\n     īíǐìūúǔùǖǘǚǜü\r\n");
                stringBuilder.Append("     。，、；：？！‘’“”々 \r\n    ～‖∶＂＇｀｜〃〔〕\r\n");
                stringBuilder.Append("    〈〉《》「」『』．〖〗【】 \r\n   （）［］｛｝－－－\r\n");
                stringBuilder.Append("    ┏━━━━━━━━━━━━━┓\r\n");
                stringBuilder.Append("    ┃*************************┃\r\n");
                stringBuilder.Append("    ┃*************************┃\r\n");
                stringBuilder.Append("    ┗━━━━━━━━━━━━━┛\r\n");
                stringBuilder.Append(" －－－－－－打印测试结束－－－－－－\r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");

                // The text is laid out with PrintTextByPaperWidth(text, 24, 60), then doPrint(0,
                // "") and BeginPrint(8) run, in that order.
                PrintTextByPaperWidth(stringBuilder.ToString(), 24, 60);
                doPrint(0, "");
                BeginPrint(8);
            }
            catch (Exception e)
            {
                // On failure isPrint is cleared and the driver dialog is shown; no exception
                // reaches the caller.
                isPrint = false;
                logger.Error("PrintTicket printTicket exception:" + e.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
        }

        //<summary>
        //测试小票
        //</summary>
        public static string testSaleOrderPrint()
        {
            string result = "";
            try
            {
                // Same sample text as testPrintTicket with slightly different indentation and only
                // four trailing blank lines. It is returned for the caller to print rather than
                // printed here.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("           紫燕POS打印测试\r\n");
                stringBuilder.Append("    亲爱的紫燕POS用户，当你看到此\r\n    小票时，证明你POS打印功能正常；\r\n");
                stringBuilder.Append("    A B C D E F G H I J K L M N\r\n    O P Q R S T U V W X Y Z\r\n    a b c d e f g h i j k l m n\r\n    o p q r s t u v w x y z \r\n    壹贰叁肆伍陆柒捌玖拾\r\n");
                stringBuilder.Append("    ⊙⌒∠∥⊥≈≡≠＝≤≥＜＞≮≯∷\r\n");
                stringBuilder.Append("    ⅠⅡⅢⅣⅤⅥⅦⅧⅨⅩⅪⅫ\r\n");
                stringBuilder.Append("    ⒈⒉⒊⒋⒌⒍⒎⒏⒐⒑\r\n");
                stringBuilder.Append("    ㈠㈡㈢㈣㈤㈥㈦㈧㈨㈩\r\n");
                stringBuilder.Append("    ①②③④⑤⑥⑦⑧⑨⑩ \r\n    ⒒⒓⒔⒕⒖⒗⒘⒙⒚⒛\r\n");
                stringBuilder.Append("    ⑴⑵⑶⑷⑸⑹⑺⑻⑼⑽ \r\n    ⑾⑿⒀⒁⒂⒃⒄⒅⒆⒇\r\n");
                stringBuilder.Append("    āáǎàōóǒòêēéěè \r\n    īíǐìūúǔùǖǘǚǜü\r\n");
                stringBuilder.Append("    。，、；：？！‘’“”々 \r\n    ～‖∶＂＇｀｜〃〔〕\r\n");
                stringBuilder.Append("   〈〉《》「」『』．〖〗【】 \r\n   （）［］｛｝－－－\r\n");
                stringBuilder.Append("    ┏━━━━━━━━━━━━━┓\r\n");
                stringBuilder.Append("    ┃*************************┃\r\n");
                stringBuilder.Append("    ┃*************************┃\r\n");
                stringBuilder.Append("    ┗━━━━━━━━━━━━━┛\r\n");
                stringBuilder.Append(" －－－－－－打印测试结束－－－－－－\r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                stringBuilder.Append(" \r\n");
                result = stringBuilder.ToString();
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket testSaleOrderPrint exception:" + e.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
            return result;
        }
        //<summary>
        //测试小票
        //</summary>
        public static string testSaleOrderExternalPrint()
        {
            string result = "";
            try
            {
                // A one-line test message for the labelling machine, returned to the caller
                // without printing.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("贴标机测试打印正常\r\n");
                result = stringBuilder.ToString();
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket tstSaleOrderExternalPrint exception:" + e.Message);
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
            }
            return result;
        }

        /// <summary>
        /// Returns the logged-in store's seasoning ratio as text. It returns "0" when the store row
        /// is missing or the ratio is empty, zero or negative. The method has no try/catch, so
        /// database or conversion errors reach the caller.
        /// </summary>
        public static string getSeasoningRatio()
        {
            string ratio = "0";

            DataBase database = new DataBase();
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT * FROM PRODUCT_STORE where PRODUCT_STORE_ID='" + escapeSqlText(UserLoginModel.PRODUCT_STORE_ID) + "' ");

            // Only the first returned row is used.
            List<ProductStore> list = database.GetDataSql<ProductStore>(sb.ToString());

            if (list != null && list.Count > 0)
            {
                if (!string.IsNullOrEmpty(list[0].SEASONING_RATIO.ToString()))
                {
                    // Example: a stored ratio of 5 returns "5", while 0 or −1 returns "0". A value
                    // that Convert.ToInt32 cannot parse throws here.
                    if (Convert.ToInt32(list[0].SEASONING_RATIO) > 0)
                    {
                        ratio = list[0].SEASONING_RATIO.ToString();
                    }
                    else
                    {
                        ratio = "0";
                    }
                }
                else
                {
                    ratio = "0";
                }
            }
            return ratio;
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted SQL literal, for example
        /// a'b becomes a''b. Null returns null, which string concatenation in the callers turns
        /// into an empty literal.
        /// </summary>
        private static string escapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
