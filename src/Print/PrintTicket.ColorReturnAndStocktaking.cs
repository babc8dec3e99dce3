/*
 * Builds receipt output for sales, returns and stock counts. SaleOrderPrintColor reads the current
 * sale from class-level state (items, payments, totals, serial number). It assembles a JSON
 * document in stages, adding discount groups and the reprint count from the database, and passes
 * the finished text to printColor. printColor converts that text with the SDK's get_command and
 * sends the result to the configured driver. returnPrintTemp and the two stocktaking templates
 * instead lay out plain text lines that end in CRLF and are aligned with spaces.
 * NewStocktakingPrint sets the printer direction, prints a heading and the NewStocktakingPrintTemp
 * text through PrintTextByPaperWidth, then calls BeginPrint and reports failures in a dialog.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using PosCommons.Database;
using PosCommons.UI;
using PosCommons.Database.BLL;
using System.Linq;
using PosCommons.Model.ProductModel;
using PosCommons.Model.ReturnModel;
using PosCommons.Model.StocktakingModel;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        /// <summary>
        /// 实体机小票打印
        /// </summary>
        /// <returns></returns>
        public static string SaleOrderPrintColor()
        {
            // saleTemp is never reassigned, so the method returns an empty string. The ticket is
            // delivered only through the printColor call at the end.
            string saleTemp = "";
            // An exception anywhere in the build is logged and shown as a dialog, and then nothing
            // is printed. Causes include an unparseable amount string, a database error or a
            // failed seasoning-ratio conversion.
            try
            {
                #region 全局变量、方法初始化
                // printJson holds the header and the product array. The later sections are joined
                // as plain strings, and each stage extends the string from the stage before.
                StringBuilder printJson = new StringBuilder();
                getPosLanguage();

                // Cashier and phone fall back to an empty string. The print flags fall back to "0"
                // when unset, so the discount branch below runs only when isPrintDiscount holds
                // some other value.
                cashierId = PosCommons.Model.UserModel.UserLoginModel.USER_LOGIN_ID == null ? "" : PosCommons.Model.UserModel.UserLoginModel.USER_LOGIN_ID;
                phoneNum = PosCommons.Model.UserModel.UserLoginModel.PRINT_TEL == null ? "" : PosCommons.Model.UserModel.UserLoginModel.PRINT_TEL;
                isPrintMaling = PosCommons.Model.UserModel.isPrintParameter.isPrintMaling == null ? "0" : PosCommons.Model.UserModel.isPrintParameter.isPrintMaling;
                isPrintDiscount = PosCommons.Model.UserModel.isPrintParameter.isPrintDiscount == null ? "0" : PosCommons.Model.UserModel.isPrintParameter.isPrintDiscount;
                isPrintRound = PosCommons.Model.UserModel.isPrintParameter.isPrintRound == null ? "0" : PosCommons.Model.UserModel.isPrintParameter.isPrintRound;
                isPrintSale = PosCommons.Model.UserModel.isPrintParameter.isPrintSale == null ? "0" : PosCommons.Model.UserModel.isPrintParameter.isPrintSale; //是否打印销售小票
                // getPrintMessage fills printAdMessage, printTitle and printAdMessage1 by ref for
                // storeId. The two ad messages decide which advertisement fields end the document.
                var message = DbBLL.getPrintMessage(storeId, ref printAdMessage, ref printTitle, ref printAdMessage1);
				// The date parts are not padded, so month and day appear without leading zeros.
				// They are followed by the current culture's long time string.
				string dateStr = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + " "+ DateTime.Now.ToLongTimeString().ToString();
				// sumMoney feeds both subtotal and totalReceivables below, so those two fields
				// always show the same value.
				string sumCost = Convert.ToDouble(sumMoney).ToString("F2");
				// The object is left open at the productList array. Every later stage appends to
				// it, and only the final "}" closes it.
				printJson.Append("{\"storeName\":\"" + productStoreName + "\",\"cashier\":\"" + cashierId + "\",\"scaleNumber\":\"秤号:" + scaleId + "\",\"serialNumber\":\"" + serialNum + "\"," +
					"\"printTime\":\"" + dateStr + "\",\"productList\":[");
                #endregion

                #region 小票上半部分
                // productPackingCount counts items of type PACKING. These are left out of the
                // product list and subtracted from productQuantity.
                int productPackingCount = 0;
                string discountPertien = "";
                string tareReplenishments = "";
                //当打印折扣时，订单备注下方的有所不同，
                if (isPrintDiscount == "0")
                {
                    // Without discount printing, each product's amount is its realPay.
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        //商品打包费
                        if (itemList[i].productTypeId.Equals("PACKING"))
                        {
                            productPackingCount++;
                        }
                        else
                        {
                            // A nonzero tare adds a "tare" field; for example, proTare 0.015 gives
                            // the tare label followed by 0.015. Items without tare omit the field.
                            if (itemList[i].proTare != 0)
                            {
                                tareReplenishments = "已去皮重(kg)" + itemList[i].proTare.ToString("F3");
                                // Each entry ends with a comma. The comma after the last entry is
                                // removed by TrimEnd before the array is closed.
                                printJson.Append("{");                              
								printJson.Append("\"productName\":\"" + itemList[i].productName + "\",\"code\":\"" + itemList[i].productId + "\"" +
									",\"price\":\"" + itemList[i].unitPrice.ToString("F2") + "\",\"number\":\"" + itemList[i].saleNum.ToString("F3") + "\",\"amount\":\"" + Convert.ToDouble(itemList[i].realPay).ToString("F2") + 
									"\",\"tare\":\"" + tareReplenishments + "\"},");
							}
							else
							{
								printJson.Append("{");                                
								printJson.Append("\"productName\":\"" + itemList[i].productName + "\",\"code\":\"" + itemList[i].productId + "\"" +
									",\"price\":\"" + itemList[i].unitPrice.ToString("F2") + "\",\"number\":\"" + itemList[i].saleNum.ToString("F3") + "\",\"amount\":\"" + Convert.ToDouble(itemList[i].realPay).ToString("F2") + "\"},");
							}
                           
                        }
                    }
                }
                else
                {
                    // With discount printing, the amount is shouldPay minus malingAmount, and each
                    // entry also carries a discount field.
                    productPackingCount = 0;
                    for (int i = 0; i < itemList.Count; i++)
                    {
                        //商品打包费
                        if (itemList[i].productTypeId.Equals("PACKING"))
                        {
                            productPackingCount++;
                        }
                        else
                        {
                            string discount = "";
                            // A nonzero discountAmount gets a "-" prefix, so 1.5 prints as -1.50.
                            // Zero prints as 0.00 with no sign.
                            if (itemList[i].discountAmount != 0)
                            {
                                discount = "-" + itemList[i].discountAmount.ToString("F2");
                                discountPertien = discount;
                            }
                            else
                            {
                                discount = itemList[i].discountAmount.ToString("F2");
                                discountPertien = discount;
                            }
                            if (itemList[i].proTare != 0)
                            {
                                tareReplenishments = "已去皮重(kg)" + itemList[i].proTare.ToString("F3");
								printJson.Append("{");                               
								printJson.Append("\"productName\":\"" + itemList[i].productName + "\",\"code\":\"" + itemList[i].productId + "\"" +
									",\"price\":\"" + itemList[i].unitPrice.ToString("F2") + "\",\"number\":\"" + itemList[i].saleNum.ToString("F3") + "\",\"amount\":\"" + (itemList[i].shouldPay - itemList[i].malingAmount).ToString("F2") + 
									"\",\"discount\":\"" + discountPertien + "\",\"tare\":\"" + tareReplenishments + "\"},");
							}
							else
							{
								printJson.Append("{");                                
								printJson.Append("\"productName\":\"" + itemList[i].productName + "\",\"code\":\"" + itemList[i].productId + "\"" +
									",\"price\":\"" + itemList[i].unitPrice.ToString("F2") + "\",\"number\":\"" + itemList[i].saleNum.ToString("F3") + "\",\"amount\":\"" + (itemList[i].shouldPay - itemList[i].malingAmount).ToString("F2") + 
									"\",\"discount\":\"" + discountPertien + "\"},");
							}
                        }
                    }
                }
                #endregion

				// Closes productList and appends the totals. For example, 5 items including 1
				// PACKING give productQuantity "4". totalDiscount always gets a leading "-". With
				// no products the array is "[]", because TrimEnd finds no comma after "[".
				string productJson = printJson.ToString().TrimEnd(',') + "],\"productQuantity\":\"" + (itemList.Count - productPackingCount).ToString() + "\",\"subtotal\":\"" + sumCost + "\"" +
					",\"totalDiscount\":\"-" + Convert.ToDouble(totalDisount).ToString("F2") + "\",\"totalReceivables\":\"" + Convert.ToDouble(sumMoney).ToString("F2") + "\",\"totalPaidIn\":\"" + Convert.ToDouble(receivedMoney).ToString("F2") + "\"" +
					",\"changeAmount\":\"" + Convert.ToDouble(changeMoney).ToString("F2") + "\",\"paymentTitle\":\"------------支付明细------------\",\"paymentList\":[";

				#region 支付明细
				StringBuilder PaymentList = new StringBuilder();
				for (int i = 0; i < payList.Count; i++)
				{
					// The printed amount is maxAmount minus changeAmount; for example, 100
					// tendered with 12.5 change prints 87.50.
					string actualMax = (Convert.ToDouble(payList[i].maxAmount) - Convert.ToDouble(payList[i].changeAmount)).ToString("F2");
					// Only payments with status PMNT_RECEIVED are listed, so other statuses leave
					// no entry.
					if (payList[i].statusId.Equals("PMNT_RECEIVED"))
					{
						PaymentList.Append("{");
						PaymentList.Append("\"paymentMethod\":\"" + payList[i].payMethod + "\",\"paymentAmount\":\"" + actualMax + "\"},");
					}
				}
				#endregion

				#region 优惠明细
				string printJsonString = productJson + PaymentList.ToString().TrimEnd(',') + "],\"discountList\":[";
				StringBuilder DiscoountList = new StringBuilder();
				Dictionary<string, object> sqlVal = new Dictionary<string, object>();
				// Sums PROMO_AMOUNT from this document's ORDER_DISCOUNT rows, one group per
				// promotion team type, ordered by FX_CODE. The display name FX_NAME comes from
				// ZDEV_PARAM_CONTENT under FL_CODE '1022'. Single quotes in serialNum are doubled
				// before the value is placed in the text. sqlVal stays empty.
				string sql = " SELECT OD.DOC_ID ,ZPC.FX_CODE,ZPC.FX_NAME,ZPC.FL_REMARK,SUM(OD.PROMO_AMOUNT) AS PROMO_AMOUNT  FROM ORDER_DISCOUNT  OD " +
					" LEFT JOIN PRODUCT_PROMO PP ON PP.PRODUCT_PROMO_ID=OD.PRODUCT_PROMO_ID" +
					" LEFT JOIN ZDEV_PARAM_CONTENT ZPC ON ZPC.FL_CODE='1022' AND  ZPC.FX_CODE=PP.PRODUCT_PROMO_TEAM_TYPE" +
					" WHERE   OD.DOC_ID='" + (serialNum ?? "").Replace("'", "''") + "' " +
					" GROUP BY   OD.DOC_ID ,ZPC.FX_CODE,ZPC.FL_REMARK,ZPC.FX_NAME ORDER BY ZPC.FX_CODE  ";
				DataBase db = new DataBase();
				DataTable discountDt = db.GetDataTable(sql, sqlVal);
				foreach (DataRow row in discountDt.Rows)
				{
					string FX_NAME = row["FX_NAME"].ToString();
					string PROMO_AMOUNT = Convert.ToDecimal(row["PROMO_AMOUNT"]).ToString("F2");
					DiscoountList.Append("{");
					DiscoountList.Append("\"preferentialName\":\"" + FX_NAME + "\",\"preferentialAmount\":\"" + PROMO_AMOUNT + "\"},");
				}
				string printDiscountJson = "";
				// preferentialTitle is added only when at least one discount group exists.
				// Otherwise discountList is an empty array with no title.
				if (discountDt != null && discountDt.Rows.Count > 0)
				{
					printDiscountJson = printJsonString + DiscoountList.ToString().TrimEnd(',') + "],\"preferentialTitle\":\"------------优惠明细------------\",\"kwList\":[";
				}
				else
				{
					printDiscountJson = printJsonString + DiscoountList.ToString().TrimEnd(',') + "],\"kwList\":[";
				}
				#endregion

				#region 口味明细
				StringBuilder KwList = new StringBuilder();
				string printKwJson = string.Empty;
				// When language is "2", taste details are skipped entirely and kwList is closed as
				// an empty array.
				if (language != "2")
				{
					// The ratio is stored in the class-level seasoningRatio. If Convert.ToInt32
					// cannot parse the value, control goes to the catch and the whole ticket is
					// abandoned.
					seasoningRatio = Convert.ToInt32(getSeasoningRatio());
					// Only items whose productId is one of these six ids get a taste line.
					List<SaleItem> kwList = itemList.Where(w => w.productId == "10003" || w.productId == "1010254" || w.productId == "10004"
						|| w.productId == "10445" || w.productId == "10491" || w.productId == "10488").ToList();
					if (kwList != null && kwList.Count > 0)
					{
						for (int i = 0; i < kwList.Count; i++)
						{
							KwList.Append("{");
							// Each line joins productName, attrName4 and attrName3, with the fixed
							// labels placed between them.
							KwList.Append("\"tasteName\":\"" + kwList[i].productName + "口味:" + kwList[i].attrName4 + "不放" + kwList[i].attrName3 + "\"},");
						}
						// tasteTitle follows the array only when at least one taste line exists.
						printKwJson = printDiscountJson + KwList.ToString().TrimEnd(',') + "],\"tasteTitle\":\"------------口味明细------------\"";
					}
					else
					{
						printKwJson = printDiscountJson + "]";
					}
				}
				else
				{
					printKwJson = printDiscountJson + "]";
				}
				#endregion
				//判断此流水是否重打过，重打的标记为：此小票为重打小票，合计打印N次
				string sqlRe = "SELECT PRINT_NUM FROM ORDER_HEADER WHERE ORDER_ID = '" + (serialNum ?? "").Replace("'", "''") + "'";
				var dbRe = new DataBase();
				DataRow drr = dbRe.GetDataRow(sqlRe);
				string adtJson = "";
				// Prefixing "0" makes a null or DBNull value, which gives empty text, parse as 0.
				// A stored "3" becomes "03", which is 3; that is above 1, so the ticket is marked
				// as a reprint.
				if (drr != null && Convert.ToInt16("0" + drr["PRINT_NUM"]?.ToString()) > 1)
				{
					adtJson = "此小票为重打小票，合计打印" + drr["PRINT_NUM"].ToString() + "次";
				}
				//广告信息
				string rePrintJson = "";
				string adJson = "";
				string adJson1 = "";
				if (drr != null && Convert.ToInt16("0" + drr["PRINT_NUM"]?.ToString()) > 1)
				{
					// A reprint adds retype with the total print count, followed by a separator
					// line.
					rePrintJson = printKwJson + ",\"retype\":\"" + adtJson + "\",\"publicTitle1\":\"--------------------------------\"";
				}
				else
				{
					rePrintJson = printKwJson;
				}
				// Each non-empty ad message adds its text and a separator. A null or empty message
				// adds nothing.
				if ((printAdMessage ?? "").Length > 0)
				{
					//广告信息
					adJson = rePrintJson + ",\"advertisement1\":\"" + printAdMessage + "\",\"publicTitle2\":\"--------------------------------\"";
				}
				else
				{
					adJson = rePrintJson;
				}
				if ((printAdMessage1 ?? "").Length > 0)
				{
					//广告信息
					adJson1 = adJson + ",\"advertisement2\":\"" + printAdMessage1 + "\",\"publicTitle3\":\"--------------------------------\"";
				}
				else
				{
					adJson1 = adJson;
				}
				// Closes the top-level object that the header opened.
				adJson1 = adJson1 + "}";
				printColor(adJson1);
            }
            catch (Exception ex)
            {
                logger.Error("PrintTicket printTicket exception:" + ex.Message);
                NewMessageDialog.showDialog("提示信息", "系统异常，打印小票失败!");
            }
            return saleTemp;
        }
		/// <summary>
		/// 实体机打印
		/// </summary>
		/// <param name="postJson"></param>
		public static void printColor(string postJson)
		{
			// The whole conversion sits inside a catch that discards the exception. A failure
			// therefore prints nothing and leaves no log or dialog.
			try
			{
				// Empty settings become "不打印", so a single Contains check covers both an unset
				// value and a value containing that word. Both the name and the id must pass
				// before anything is printed.
				var printDriver = string.IsNullOrEmpty(PosCommons.Model.UserModel.isPrintParameter.scPrintName) ? "不打印" : PosCommons.Model.UserModel.isPrintParameter.scPrintName;
				var printType = string.IsNullOrEmpty(PosCommons.Model.UserModel.isPrintParameter.scPrintId) ? "不打印" : PosCommons.Model.UserModel.isPrintParameter.scPrintId;
				if (printDriver != "" && !printDriver.ToString().Contains("不打印"))
				{
					if (printType != "" && !printType.ToString().Contains("不打印"))
					{
						// The JSON is handed to the SDK as UTF-8 bytes together with their
						// explicit byte length.
						byte[] byCallCmd = Encoding.UTF8.GetBytes(postJson);
						int iCmdLen = byCallCmd.Length;
						// get_command writes into an unmanaged buffer of 1024000 bytes. The buffer
						// is read back as a null-terminated ANSI string and freed before the
						// driver call.
						int iRetLen = 1024000;
						IntPtr ptrRet = System.Runtime.InteropServices.Marshal.AllocHGlobal(iRetLen);
						//生成打印数据
						int r = PosSdkApis.get_command(printType, byCallCmd, iCmdLen, "", ptrRet, iRetLen);
						// The result must be read before FreeHGlobal, because the memory cannot be
						// read once it is freed.
						string str2 = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptrRet);
						System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrRet);
						//调用打印机驱动打印
						PosSdkApis.print_to_driver(printDriver, str2);
					}
				}
			}
			catch (Exception)
			{
				
			}
		}
		/// <summary>
		/// Lays out a return ticket as space-padded plain text and returns it. realPay, the
		/// subtotal, receivedMoney and payment maxAmount are multiplied by -1 before printing.
		/// subtractMoney and changeMoney are printed exactly as passed.
		/// </summary>
		public static string returnPrintTemp(string cashierId, List<ReturnItem> itemList, string sumMoney, string subtractMoney, string receivedMoney, string changeMoney, List<PayItem> payList, string returnId, string phoneNum, string[] party, string isYd,string qhrq)
        {
            // The cashierId and phoneNum arguments are overwritten from the login model here, so
            // the values a caller passes are not used.
            cashierId = PosCommons.Model.UserModel.UserLoginModel.USER_LOGIN_ID == null ? "" : PosCommons.Model.UserModel.UserLoginModel.USER_LOGIN_ID;
            phoneNum = PosCommons.Model.UserModel.UserLoginModel.PRINT_TEL == null ? "" : PosCommons.Model.UserModel.UserLoginModel.PRINT_TEL;
            // sumCost accumulates the raw realPay values and is negated only when the subtotal is
            // printed.
            double sumCost = 0;
            StringBuilder printJson = new StringBuilder();
            printJson.Append("  " + productStoreName + "\r\n");
            printJson.Append("  收银员:" + cashierId + "          秤号:" + scaleId + "\r\n");
            printJson.Append("  --------------销售--------------\r\n");
            printJson.Append("  品名          编码       \r\n");
            printJson.Append("      单价    数量/重量      金额  \r\n");
            printJson.Append("  --------------------------------\r\n");
            for (int i = 0; i < itemList.Count; i++)
            {
                printJson.Append("  " + itemList[i].productName);
                // A name shorter than 6 characters gets two spaces per missing character before
                // the code; a 4-character name gets 4 spaces.
                if (itemList[i].productName.Length < 6)
                {
                    for (int j = 0; j < 6 - itemList[i].productName.Length; j++)
                    {
                        printJson.Append("  ");
                    }
                }
                printJson.Append("  " + itemList[i].productId + "\r\n");
                printJson.Append("  ");
                // The price is right-aligned in 8 columns: "12.5" (4 characters) gets 4 leading
                // spaces. Longer values are printed without padding.
                if (itemList[i].price.ToString().Length < 8)
                {
                    for (int j = 0; j < 8 - itemList[i].price.ToString().Length; j++)
                    {
                        printJson.Append(" ");
                    }
                    printJson.Append(itemList[i].price);
                }
                else
                {
                    printJson.Append(itemList[i].price);
                }
                printJson.Append("      ");
                if (itemList[i].saleNum.ToString().Length < 8)
                {
                    for (int j = 0; j < 8 - itemList[i].saleNum.ToString().Length; j++)
                    {
                        printJson.Append(" ");
                    }
                    printJson.Append(itemList[i].saleNum);
                }
                else
                {
                    printJson.Append(itemList[i].saleNum);
                }
                printJson.Append("  ");
                // Padding is measured from the raw realPay text against 7 columns, and the value
                // is then printed negated with two decimals. For example, -3.5 is 4 characters, so
                // 3 spaces are added and 3.50 is printed.
                if (itemList[i].realPay.ToString().Length < 8)
                {
                    for (int j = 0; j < 7 - itemList[i].realPay.ToString().Length; j++)
                    {
                        printJson.Append(" ");
                    }
                    printJson.Append((Convert.ToDouble(itemList[i].realPay) * -1).ToString("F2") + "\r\n");
                }
                else
                    printJson.Append((Convert.ToDouble(itemList[i].realPay) * -1).ToString("F2") + "\r\n"); 	
				// A tare line appears only for a nonzero tare, printed with three decimals.
				if (itemList[i].proTare != 0 && itemList[i].proTare != null)
				{
					printJson.Append("已去皮重(kg)" + Convert.ToDecimal(itemList[i].proTare).ToString("F3")+ "\r\n");
				}
                sumCost += Convert.ToDouble(itemList[i].realPay);
            }
            printJson.Append("  --------------------------------\r\n");
            printJson.Append("  品    项:");
            // The item count is right-aligned in 4 columns and includes every item in the list.
            if (itemList.Count.ToString().Length < 4)
            {
                for (int j = 0; j < 4 - itemList.Count.ToString().Length; j++)
                {
                    printJson.Append(" ");
                }
            }
            printJson.Append(itemList.Count.ToString() + "     小 计:");
            // The check uses sumMoney's length, but the padding width comes from the negated
            // sumCost text, which is the value actually printed.
            if (sumMoney.Length < 8)
            {
                for (int i = 0; i < 8 - (Convert.ToDouble(sumCost) * -1).ToString("F2").Length; i++)
                {
                    printJson.Append(" ");
                }
            }
            printJson.Append((sumCost * -1).ToString("F2") + "\r\n");
            printJson.Append("  抹零金额:               ");
            if (subtractMoney.Length < 8)
            {
                for (int i = 0; i < 8 - subtractMoney.Length; i++)
                {
                    printJson.Append(" ");
                }
            }
            printJson.Append(subtractMoney + "\r\n");
            printJson.Append("  合计实退:               ");
            if (receivedMoney.Length < 8)
            {
                for (int i = 0; i < 8 - (Convert.ToDouble(receivedMoney) * -1).ToString("F2").Length; i++)
                {
                    printJson.Append(" ");
                }
            }
            printJson.Append((Convert.ToDouble(receivedMoney) * -1).ToString("F2") + "\r\n");
            printJson.Append("  找零金额:               ");
            if (changeMoney.Length < 8)
            {
                for (int i = 0; i < 8 - changeMoney.Length; i++)
                {
                    printJson.Append(" ");
                }
            }
            printJson.Append(changeMoney + "\r\n");
			// The member block reads party[0] through party[4], so a non-empty party array needs
			// at least five entries. Each value is right-aligned to 23 columns after its label.
			if (party != null && party.Length > 0)
			{
				printJson.Append("  ------------会员信息------------\r\n");
				printJson.Append("  会员编号:");
				for (int i = 0; i < 23 - (party[0].ToString().Length); i++)
				{
					printJson.Append(" ");
				}
				printJson.Append(party[0].ToString() + "\r\n");
				printJson.Append("  累计积分:");
				for (int i = 0; i < 23 - (party[1].ToString().Length); i++)
				{
					printJson.Append(" ");
				}
				printJson.Append(party[1] + "\r\n");
				printJson.Append("  本次积分:");
				for (int i = 0; i < 23 - (party[2].ToString().Length); i++)
				{
					printJson.Append(" ");
				}
				printJson.Append(party[2] + "\r\n");
				printJson.Append("  折扣比例:");
				for (int i = 0; i < 23 - (party[3].ToString().Length); i++)
				{
					printJson.Append(" ");
				}
				printJson.Append(party[3] + "\r\n");
				printJson.Append("  优惠金额:");
				for (int i = 0; i < 23 - (party[4].ToString().Length); i++)
				{
					printJson.Append(" ");
				}
				printJson.Append(party[4] + "\r\n");
			}
            printJson.Append("  ------------支付明细------------\r\n");
            for (int i = 0; i < payList.Count; i++)
            {
                // On a return ticket the amount is maxAmount negated, and change is not subtracted
                // as it is on the sale ticket.
                string actualMax = (Convert.ToDouble(payList[i].maxAmount) * -1).ToString("F2");
                if (payList[i].statusId.Equals("PMNT_RECEIVED"))
                {
                    printJson.Append("  ");
                    // A method name shorter than 6 characters is followed by two spaces per
                    // missing character, and the amount stays on the same line. A longer name ends
                    // its line, so the amount prints on the next line.
                    if (payList[i].payMethod.Length < 6)
                    {
                        printJson.Append(payList[i].payMethod);
                        for (int j = 0; j < 6 - payList[i].payMethod.Length; j++)
                        {
                            printJson.Append("  ");
                        }
                    }
                    else
                    {
                        printJson.Append(payList[i].payMethod + "\r\n");
                    }
                    if (actualMax.Length < 8)
                    {
                        for (int j = 0; j < 8 - actualMax.Length; j++)
                        {
                            printJson.Append(" ");
                        }
                        printJson.Append(actualMax + "\r\n");
                    }
                    else
                        printJson.Append(actualMax + "\r\n");
                }
            }
            printJson.Append("  --------------------------------\r\n");
            printJson.Append("  流水编号:" + returnId + "\r\n");
            printJson.Append("  打印时间:" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + " " + DateTime.Now.ToLongTimeString().ToString() + "\r\n");
            printJson.Append("  客服电话:" + phoneNum + "\r\n");
            // When isYd is "yes", an extra block prints returnId again, then qhrq and phoneNum
            // under their labels, then a cancellation line.
            if (isYd== "yes")
            {
                printJson.Append("  --------------------------------\r\n");
                printJson.Append("  预定单号:" + returnId + "\r\n");
                printJson.Append("  取货日期:" + qhrq + "\r\n");
                printJson.Append("  取货门店:" + phoneNum + "\r\n");
                printJson.Append("  --------------------------------\r\n");
                printJson.Append("  该笔订单已取消");
            }
            // Eight blank lines end the ticket, as they do in the stocktaking templates.
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            string returnTemp = printJson.ToString();
            // BeginPrint(8) is called here, while the text itself is returned to the caller.
            PrintTicket.BeginPrint(8);
            return returnTemp;
        }
        //盘点打印模板
        public static string StocktakingPrintTemp(string store, string Cashier, List<StocktakingItem> stockList, string stocktakingId, string inventroyDate)
        {
            StringBuilder printJson = new StringBuilder();
            // The stocktaking time is the current time, and inventroyDate is printed as the
            // business date.
            string postingDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            printJson.Append("  " + store + "\r\n");
            // storeId here is the class-level field, not one of the method's parameters.
            printJson.Append("  门店编码:" + storeId + "\r\n");
            printJson.Append("  业务日期:" + inventroyDate + "\r\n");
            printJson.Append("  盘点时间:" + postingDate + "\r\n");
            printJson.Append("  盘点人员:" + Cashier + "\r\n");
            printJson.Append("  ------------商品明细-----------\r\n");
            printJson.Append("     商品       数量       金额    \r\n");
            printJson.Append("  --------------------------------\r\n");
            // An empty list prints eight blank lines in place of items, followed by a count of 0
            // and an amount of 0.00.
            if (stockList.Count > 0)
            {
                for (int i = 0; i < stockList.Count; i++)
                {
                    // Padding counts bytes in Encoding.Default. For example, 12.500 is 6 bytes, so
                    // 2 spaces follow it. Text longer than 8 bytes gets a single separating space,
                    // and exactly 8 bytes gets none.
                    byte[] bs_piecemeal = Encoding.Default.GetBytes(stockList[i].piecemeal.GetValueOrDefault().ToString("F3"));
                    printJson.Append("    " + stockList[i].commodityName + "\r\n");
                    printJson.Append("    " + stockList[i].commodityCode + "   ");
                    printJson.Append("    " + stockList[i].piecemeal.GetValueOrDefault().ToString("F3"));
                    if (bs_piecemeal.Length > 8)
                    {
                        printJson.Append(" ");
                    }
                    else
                    {
                        for (int j = 0; j < 8 - bs_piecemeal.Length; j++)
                        {
                            printJson.Append(" ");
                        }
                    }
                    printJson.Append("  " + stockList[i].firmOfferMoney.GetValueOrDefault().ToString("F2") + "\r\n");
                }
            }
            else
            {
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
            }
            printJson.Append("  --------------------------------\r\n");
            // Sum skips null amounts and returns 0 for an empty list, so drSum prints 0.00 in that
            // case.
            string drSum = Convert.ToDecimal(stockList.Sum(t => t.firmOfferMoney)).ToString("F2");
            printJson.Append("  盘点商品:             " + stockList.Count().ToString() + " 个\r\n");
            printJson.Append("  盘点金额:             " + drSum + "\r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            string stockTemp = printJson.ToString();
            return stockTemp;
        }

        //新盘点打印模板
        public static void NewStocktakingPrint(string store, string Cashier, List<StocktakingItem> stockList, string stocktakingId, string inventroyDate, string storeId,string postingDate)
        {
            // The printer direction and take-up motor direction are both set to 0 before the
            // heading and body are sent.
            SetUSBPrinterDirection(0);

            SetTakeupMotorDirection(0);

            // The heading lines use 40 as the first PrintTextByPaperWidth argument, while the
            // separator and body use 24. The return values of these heading calls are not checked.
            PrintTextByPaperWidth("  \r\n", 40, 60);

            PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);

            PrintTextByPaperWidth("       盘点数据\r\n", 40, 60);
            // The body text comes from NewStocktakingPrintTemp and is printed with the same
            // arguments as the separator.
            string str = NewStocktakingPrintTemp(store, Cashier, stockList, stocktakingId, inventroyDate, storeId, postingDate);
            int lpPrintState = PrintTextByPaperWidth(str, 24, 60);
            // BeginPrint runs only when the body call returns 240. Any other value shows the
            // driver dialog and logs that value.
            if (lpPrintState == 240)
            {
                int printState = BeginPrint(0);
                // A BeginPrint(0) result of 240 or 255 is logged as info and followed by
                // BeginPrint(8). Any other result logs both statuses and shows the dialog. The log
                // uses the class-level serialNum, not stocktakingId.
                if (printState == 240 || printState == 255)
                {
                    logger.Info("盘点打印,订单号为" + serialNum + "打印状态为:" + printState);
                    BeginPrint(8);
                }
                else
                {
                    logger.Error("PrintTicket printTicket exception:" + "盘点打印小票失败,订单号为" + serialNum + "打印状态为:" + printState + ","+lpPrintState);
                    NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                }
            }
            else
            { 
                NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                logger.Error("PrintTicket NewStocktakingPrint 设置状态为:" + lpPrintState);
            }
        }

        //新盘点打印模板
        public static string NewStocktakingPrintTemp(string store, string Cashier, List<StocktakingItem> stockList, string stocktakingId, string inventroyDate, string storeId,string postingDate)
        {
            // Uses the same layout as StocktakingPrintTemp, with three differences. storeId comes
            // from the parameter. postingDate is printed as the business date and inventroyDate as
            // the stocktaking date. The footer adds stocktakingId, the print time and signature
            // fields.
            StringBuilder printJson = new StringBuilder();
            // nowTime appears only as the print time in the footer.
            string nowTime= DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); ;
            printJson.Append("  " + store + "\r\n");
            printJson.Append("  门店编码:" + storeId + "\r\n");
            printJson.Append("  业务日期:" + postingDate + "\r\n");
            printJson.Append("  盘点日期:" + inventroyDate + "\r\n");
            printJson.Append("  盘点人员:" + Cashier + "\r\n");
            printJson.Append("  ------------商品明细-----------\r\n");
            printJson.Append("     商品       数量       金额    \r\n");
            printJson.Append("  --------------------------------\r\n");
            if (stockList.Count > 0)
            {
                for (int i = 0; i < stockList.Count; i++)
                {
                    // The quantity column is padded to 8 bytes of Encoding.Default text, the same
                    // way as in StocktakingPrintTemp.
                    byte[] bs_piecemeal = Encoding.Default.GetBytes(stockList[i].piecemeal.GetValueOrDefault().ToString("F3"));
                    printJson.Append("    " + stockList[i].commodityName + "\r\n");
                    printJson.Append("    " + stockList[i].commodityCode + "   ");
                    printJson.Append("    " + stockList[i].piecemeal.GetValueOrDefault().ToString("F3"));
                    if (bs_piecemeal.Length > 8)
                    {
                        printJson.Append(" ");
                    }
                    else
                    {
                        for (int j = 0; j < 8 - bs_piecemeal.Length; j++)
                        {
                            printJson.Append(" ");
                        }
                    }
                    printJson.Append("  " + stockList[i].firmOfferMoney.GetValueOrDefault().ToString("F2") + "\r\n");
                }
            }
            else
            {
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
                printJson.Append(" \r\n");
            }
            printJson.Append("  --------------------------------\r\n");
            // Null amounts are skipped, and an empty list gives 0.00.
            string drSum = Convert.ToDecimal(stockList.Sum(t => t.firmOfferMoney)).ToString("F2");
            printJson.Append("  盘点商品:             " + stockList.Count().ToString() + " 个\r\n");
            printJson.Append("  合计金额:             " + drSum + "\r\n");
            printJson.Append("  流水编号:" + stocktakingId + "\r\n");
            printJson.Append("  打印时间:" + nowTime + "\r\n");
            printJson.Append("\r\n");
            // Leaves blank space after each label for the stocktaker's and checker's signatures.
            printJson.Append("  盘点人:         核对人：        \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            printJson.Append(" \r\n");
            string stockTemp = printJson.ToString();
            return stockTemp;
        }
    }
}
