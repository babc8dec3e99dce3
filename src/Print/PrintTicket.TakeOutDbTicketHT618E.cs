/*
 * Lays out a takeout order receipt as fixed-width text from dictionary-shaped order data, passes
 * it piece by piece to PrintTextByPaperWidth, and then starts the job with BeginPrint. A single
 * method reads the header dictionary into strings and wraps the remark, invoice, address and item
 * names into fixed-length chunks. It emits up to two copies, a delivery copy and a customer copy,
 * chosen by the printSmallTicket text, followed by an optional barcode and trailing blank lines.
 * Before starting the job it waits on the class-wide isPrint flag, which it shares with other
 * print calls. It then hands the order id and a platform code to printWaiMai.
 */
using IND880.Advance.APIClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Model.UserModel;
using PosCommons.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

namespace PosCommons.Print
{
	public partial class PrintTicket
	{
		/// <summary>
		/// printSmallTicket selects the copies. An exact match of the skip text returns at once.
		/// Otherwise the text is searched for the delivery-only, customer-only or normal phrases,
		/// and the normal phrase prints both copies. barCode must equal its expected text exactly
		/// to print the barcode footer. subtractMoney, receivedMoney and manualTakeOrdersStatus are
		/// not read in this method.
		/// </summary>
		public static void printTakeOutDbTicketAboutHT618E(Dictionary<string, object> orderHeaderAndUser, List<Dictionary<string, object>> orderItemList, List<Dictionary<string, object>> orderDiscountList, string sumMoney, string totalActivityAmount, string subtractMoney, string receivedMoney, string manualTakeOrdersStatus, string printSmallTicket, string barCode)
		{
			try
			{
				// This is an exact comparison, while the later copy checks use Contains. A value
				// that only contains the skip phrase therefore does not return here; it goes on
				// and prints only the footer.
				if (printSmallTicket == "不打印外卖单")
				{
					return;
				}
				// Each header field is read with a key-and-null guard, so a missing or null value
				// becomes an empty string. Later reads of ORDER_FREIGHT_MONEY, PACKAGING_MONEY,
				// ORDER_BUYER_PAYABLE_MONEY and PLAT_ORDER_ID index the dictionary directly. A
				// missing key there throws KeyNotFoundException, which lands in the catch.
				string platform = ((orderHeaderAndUser.ContainsKey("PLATFORM") && orderHeaderAndUser["PLATFORM"] != null) ? orderHeaderAndUser["PLATFORM"].ToString() : "");
				string poiName = ((orderHeaderAndUser.ContainsKey("POI_NAME") && orderHeaderAndUser["POI_NAME"] != null) ? orderHeaderAndUser["POI_NAME"].ToString() : "");
				string orderIndex = ((orderHeaderAndUser.ContainsKey("ORDER_INDEX") && orderHeaderAndUser["ORDER_INDEX"] != null) ? orderHeaderAndUser["ORDER_INDEX"].ToString() : "");
				string expectSendTime = ((orderHeaderAndUser.ContainsKey("EXPECT_SEND_TIME") && orderHeaderAndUser["EXPECT_SEND_TIME"] != null) ? orderHeaderAndUser["EXPECT_SEND_TIME"].ToString() : "");
				string orderStartTime = ((orderHeaderAndUser.ContainsKey("ORDER_START_TIME") && orderHeaderAndUser["ORDER_START_TIME"] != null) ? orderHeaderAndUser["ORDER_START_TIME"].ToString() : "");
				string buyerRemark = ((orderHeaderAndUser.ContainsKey("ORDER_BUYER_REMARK") && orderHeaderAndUser["ORDER_BUYER_REMARK"] != null) ? orderHeaderAndUser["ORDER_BUYER_REMARK"].ToString() : "");
				string favorite = ((orderHeaderAndUser.ContainsKey("IS_FAVORITE") && orderHeaderAndUser["IS_FAVORITE"] != null) ? orderHeaderAndUser["IS_FAVORITE"].ToString() : "");
				string buyerName = ((orderHeaderAndUser.ContainsKey("BUYER_FULL_NAME") && orderHeaderAndUser["BUYER_FULL_NAME"] != null) ? orderHeaderAndUser["BUYER_FULL_NAME"].ToString() : "");
				string buyerMobile = ((orderHeaderAndUser.ContainsKey("BUYER_MOBILE") && orderHeaderAndUser["BUYER_MOBILE"] != null) ? orderHeaderAndUser["BUYER_MOBILE"].ToString() : "");
				string buyerTelephone = ((orderHeaderAndUser.ContainsKey("BUYER_TELEPHONE") && orderHeaderAndUser["BUYER_TELEPHONE"] != null) ? orderHeaderAndUser["BUYER_TELEPHONE"].ToString() : "");
				string province = ((orderHeaderAndUser.ContainsKey("PROVINCE") && orderHeaderAndUser["PROVINCE"] != null) ? orderHeaderAndUser["PROVINCE"].ToString() : "");
				string city = ((orderHeaderAndUser.ContainsKey("CITY") && orderHeaderAndUser["CITY"] != null) ? orderHeaderAndUser["CITY"].ToString() : "");
				string district = ((orderHeaderAndUser.ContainsKey("DISTRICT") && orderHeaderAndUser["DISTRICT"] != null) ? orderHeaderAndUser["DISTRICT"].ToString() : "");
				string fullAddress = ((orderHeaderAndUser.ContainsKey("BUYER_FULL_ADDRESS") && orderHeaderAndUser["BUYER_FULL_ADDRESS"] != null) ? orderHeaderAndUser["BUYER_FULL_ADDRESS"].ToString() : "");
				string payType = ((orderHeaderAndUser.ContainsKey("ORDER_PAY_TYPE") && orderHeaderAndUser["ORDER_PAY_TYPE"] != null) ? orderHeaderAndUser["ORDER_PAY_TYPE"].ToString() : "");
				string agingType = ((orderHeaderAndUser.ContainsKey("ORDER_AGING_TYPE") && orderHeaderAndUser["ORDER_AGING_TYPE"] != null) ? orderHeaderAndUser["ORDER_AGING_TYPE"].ToString() : "");
				string invoiceTitle = ((orderHeaderAndUser.ContainsKey("ORDER_INVOICE_TITLE") && orderHeaderAndUser["ORDER_INVOICE_TITLE"] != null) ? orderHeaderAndUser["ORDER_INVOICE_TITLE"].ToString() : "");
				string invoiceContent = ((orderHeaderAndUser.ContainsKey("ORDER_INVOICE_CONTENT") && orderHeaderAndUser["ORDER_INVOICE_CONTENT"] != null) ? orderHeaderAndUser["ORDER_INVOICE_CONTENT"].ToString() : "");
				string tableName = ((orderHeaderAndUser.ContainsKey("TABLE_NAME") && orderHeaderAndUser["TABLE_NAME"] != null) ? orderHeaderAndUser["TABLE_NAME"].ToString() : "");
				string isPhf = ((orderHeaderAndUser.ContainsKey("IS_PHF") && orderHeaderAndUser["IS_PHF"] != null) ? orderHeaderAndUser["IS_PHF"].ToString() : "");
				// Only the exact value "1" maps to the cash-on-delivery label. Every other value,
				// including the empty string from a missing key, maps to the online-payment label.
				payType = (payType.Equals("1") ? "货到付款" : "在线支付");
				string preDeliveryTime = ((orderHeaderAndUser.ContainsKey("ORDER_PRE_DELIVERY_TIME") && orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"] != null) ? orderHeaderAndUser["ORDER_PRE_DELIVERY_TIME"].ToString() : "");
				string platOrderId = ((orderHeaderAndUser.ContainsKey("PLAT_ORDER_ID") && orderHeaderAndUser["PLAT_ORDER_ID"] != null) ? orderHeaderAndUser["PLAT_ORDER_ID"].ToString() : "");
				StringBuilder remarkBuilder = new StringBuilder();
				// The four parts are joined with no separator. The result is wrapped later, and
				// only in the delivery copy.
				fullAddress = province + city + district + fullAddress;
				if (!string.IsNullOrEmpty(favorite))
				{
					favorite = "收藏门店:" + favorite;
					remarkBuilder.Append("  " + favorite + "\r\n");
				}
				// An empty remark still prints the label. Because the label already ends in CRLF
				// and another CRLF is appended, this adds one extra blank line.
				if (string.IsNullOrEmpty(buyerRemark))
				{
					buyerRemark = "备注:\r\n";
					remarkBuilder.Append("  " + buyerRemark + "\r\n");
				}
				else
				{
					buyerRemark = "备注:" + buyerRemark;
					// Line breaks are stripped before chunking so that each printed row holds
					// exactly the chunk taken. Without this, an embedded newline would break a row
					// early and shift the layout.
					buyerRemark = Regex.Replace(buyerRemark, "[\\r\\n]", "");
					// This is the row count by ceiling division over 15 characters. For example, a
					// 32-character string gives 32/15 = 2 and remainder 2, so 3 rows of 15, 15 and
					// 2 characters, each indented by two spaces.
					int remarkLines = buyerRemark.Length / 15;
					if (buyerRemark.Length % 15 > 0)
					{
						remarkLines++;
					}
					for (int i = 0; i < remarkLines; i++)
					{
						remarkBuilder.Append("  " + new string(buyerRemark.Skip(i * 15).Take(15).ToArray()) + "\r\n");
					}
				}
				// The invoice title and tax number use the same 15-character wrapping as the
				// remark. They are added only when non-empty, and they share remarkBuilder, so
				// they print inside the remark block of the delivery copy.
				if (!string.IsNullOrEmpty(invoiceTitle))
				{
					invoiceTitle = "发票:" + invoiceTitle;
					invoiceTitle = Regex.Replace(invoiceTitle, "[\\r\\n]", "");
					int invoiceLines = invoiceTitle.Length / 15;
					if (invoiceTitle.Length % 15 > 0)
					{
						invoiceLines++;
					}
					for (int j = 0; j < invoiceLines; j++)
					{
						remarkBuilder.Append("  " + new string(invoiceTitle.Skip(j * 15).Take(15).ToArray()) + "\r\n");
					}
				}
				if (!string.IsNullOrEmpty(invoiceContent))
				{
					invoiceContent = "税号:" + invoiceContent;
					invoiceContent = Regex.Replace(invoiceContent, "[\\r\\n]", "");
					int taxLines = invoiceContent.Length / 15;
					if (invoiceContent.Length % 15 > 0)
					{
						taxLines++;
					}
					for (int k = 0; k < taxLines; k++)
					{
						remarkBuilder.Append("  " + new string(invoiceContent.Skip(k * 15).Take(15).ToArray()) + "\r\n");
					}
				}
				// This holds the item rows for the delivery copy. The customer copy builds its own
				// rows separately, from the same orderItemList.
				StringBuilder deliveryItems = new StringBuilder();
				if (printSmallTicket.Contains("只打印配送联") || printSmallTicket.Contains("正常打印外卖单"))
				{
					// For this platform (either spelling), the delivery heading prints only when
					// agingType is non-empty, and it carries agingType as a suffix. Every other
					// platform always gets the plain heading.
					if (platform == "koubei" || platform == "口碑")
					{
						if (!string.IsNullOrEmpty(agingType))
						{
							PrintTextByPaperWidth("  给配送" + agingType + "\r\n", 40, 60);
						}
					}
					else
					{
						PrintTextByPaperWidth("  给配送\r\n", 40, 60);
					}
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					// The title suffix is chosen in a fixed order: the platform name first, then
					// ZITI (table number printed on the next row), then WAIDAI, then any other
					// non-empty agingType with no suffix. isPhf is consulted only when agingType
					// is empty.
					if (platform == "口碑")
					{
						PrintTextByPaperWidth(" #" + orderIndex + platform + "点餐\r\n", 50, 60);
					}
					else if (agingType != null && agingType != "")
					{
						if (agingType == "ZITI")
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "堂食\r\n", 50, 60);
							PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 50, 60);
						}
						else if (agingType == "WAIDAI")
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "自提\r\n", 50, 60);
						}
						else
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "\r\n", 50, 60);
						}
					}
					else if (isPhf == "1")
					{
						PrintTextByPaperWidth(" #" + orderIndex + platform + "外卖-拼好饭\r\n", 50, 60);
					}
					else
					{
						PrintTextByPaperWidth(" #" + orderIndex + platform + "\r\n", 50, 60);
					}
					PrintTextByPaperWidth("     *" + poiName + "*\r\n", 32, 60);
					PrintTextByPaperWidth("   \r\n", 40, 60);
					// With no pre-delivery time, a single "as soon as possible" row prints, worded
					// for pickup when agingType is ZITI. Otherwise the time is printed between a
					// leading row and a trailing pickup-or-delivery row.
					if (string.IsNullOrEmpty(preDeliveryTime))
					{
						if (agingType != null && agingType != "")
						{
							if (agingType == "ZITI")
							{
								PrintTextByPaperWidth("  期望立即取餐！\r\n", 40, 60);
							}
							else
							{
								PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
							}
						}
						else
						{
							PrintTextByPaperWidth("  期望立即送达！\r\n", 40, 60);
						}
					}
					else
					{
						PrintTextByPaperWidth("  期望于\r\n", 40, 60);
						PrintTextByPaperWidth("    " + preDeliveryTime + "\r\n", 28, 60);
						if (agingType != null && agingType != "")
						{
							if (agingType == "ZITI")
							{
								PrintTextByPaperWidth("                 取餐\r\n", 40, 60);
							}
							else
							{
								PrintTextByPaperWidth("                 送达\r\n", 40, 60);
							}
						}
						else
						{
							PrintTextByPaperWidth("                 送达\r\n", 40, 60);
						}
					}
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24, 60);
					// The print timestamp comes from the local clock at the moment this row is
					// built, not from the order data.
					PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
					PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
					PrintTextByPaperWidth("  订单号:" + platOrderId + "\r\n", 24, 60);
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					// The remark block holds the favorite line, the remark rows and any invoice
					// rows built earlier. It is sent as one string.
					PrintTextByPaperWidth(remarkBuilder.ToString(), 40, 60);
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					StringBuilder addressBuilder = new StringBuilder();
					// The address block is the second place where CR and LF are removed. It wraps
					// at 15 characters like the remark, but with a while loop instead of a
					// precomputed count.
					fullAddress = Regex.Replace(fullAddress, "[\\n\\r]", "");
					// The loop leaves a remainder of 1 to 15 characters, so the remainder is empty
					// only when the address was empty. For example, 30 characters give one
					// 15-character row in the loop and the last 15 at the check below.
					if (fullAddress.Length > 15)
					{
						while (fullAddress.Length > 15)
						{
							addressBuilder.Append("  " + fullAddress.Substring(0, 15) + "\r\n");
							fullAddress = fullAddress.Substring(15);
						}
					}
					if (fullAddress.Length > 0)
					{
						addressBuilder.Append("  " + fullAddress + "\r\n");
					}
					// Mobile, telephone and name are each printed on their own row even when
					// empty, so the block always ends with three rows.
					addressBuilder.Append("  " + buyerMobile + "\r\n");
					addressBuilder.Append("  " + buyerTelephone + "\r\n");
					addressBuilder.Append("  " + buyerName + "\r\n");
					PrintTextByPaperWidth(addressBuilder.ToString(), 40, 60);
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					StringBuilder itemHeader = new StringBuilder();
					itemHeader.Append(" \r\n");
					itemHeader.Append("  --------------------------------\r\n");
					itemHeader.Append("      品名    数量/重量      金额\r\n");
					itemHeader.Append("  --------------------------------\r\n");
					PrintTextByPaperWidth(itemHeader.ToString(), 24, 60);
					// Each item prints a name row, then a quantity-and-amount row. An item whose
					// ITEM_TYPE is "1" is followed by its sub-items, indented two more spaces.
					// SKU_NAME, FOOD_PROPERTY, UNIT, QUANTITY, PRICE and ITEM_TYPE must exist as
					// keys, and SKU_NAME and ITEM_TYPE must not be null, or the catch ends the
					// whole ticket.
					foreach (Dictionary<string, object> orderItem in orderItemList)
					{
						string skuName = orderItem["SKU_NAME"].ToString() + ((orderItem["FOOD_PROPERTY"] == null) ? "" : orderItem["FOOD_PROPERTY"].ToString());
						string unit = ((orderItem["UNIT"] == null) ? "" : orderItem["UNIT"].ToString());
						// Names wrap at 18 characters. The unit is appended only to the last
						// chunk. For example, a 40-character name prints rows of 18 and 18, then
						// the last 4 characters followed by the unit.
						if (skuName.Length > 18)
						{
							while (skuName.Length > 18)
							{
								deliveryItems.Append("  " + skuName.Substring(0, 18) + "\r\n");
								skuName = skuName.Substring(18);
							}
						}
						// The remainder is empty only when the name itself was empty. In that case
						// neither the name row nor the five-space indent is written, and the
						// quantity row starts directly with its padding.
						if (skuName.Length > 0)
						{
							deliveryItems.Append("  " + skuName + "  " + unit + "\r\n");
							deliveryItems.Append("     ");
						}
						string quantity = StringUtil.toString(orderItem["QUANTITY"]);
						// This left-pads the quantity toward six positions using two spaces per
						// missing character. For example, quantity "2" gets 5 × 2 = 10 spaces
						// before "*2". Quantities of six or more characters get no padding.
						if (quantity.Length < 6)
						{
							for (int pad = 0; pad < 6 - quantity.Length; pad++)
							{
								deliveryItems.Append("  ");
							}
							deliveryItems.Append("*").Append(quantity);
						}
						else
						{
							deliveryItems.Append("*").Append(quantity);
						}
						deliveryItems.Append(" ");
						// The amount is PRICE × QUANTITY formatted to two decimals. For example,
						// price 12.5 and quantity 2 give "25.00", which gets 7 leading spaces to
						// fill 12 columns.
						string amount = (Convert.ToDouble(orderItem["PRICE"]) * Convert.ToDouble(orderItem["QUANTITY"])).ToString("F2");
						if (amount.Length < 12)
						{
							for (int pad = 0; pad < 12 - amount.Length; pad++)
							{
								deliveryItems.Append(" ");
							}
							deliveryItems.Append(amount);
						}
						else
						{
							deliveryItems.Append(amount);
						}
						deliveryItems.Append("  \r\n");
						if (orderItem["ITEM_TYPE"].ToString() == "1")
						{
							// DETAILS must hold a JSON array of objects with skuName, quantity and
							// price. A parse failure or a missing skuName throws and ends the
							// whole ticket in the catch.
							List<JObject> details = JsonConvert.DeserializeObject<List<JObject>>(orderItem["DETAILS"].ToString());
							foreach (JObject detail in details)
							{
								string detailName = detail["skuName"].ToString() + ((detail["foodProperty"] == null) ? "" : detail["foodProperty"].ToString());
								string detailUnit = ((detail["unit"] == null) ? "" : detail["unit"].ToString());
								if (detailName.Length > 18)
								{
									while (detailName.Length > 18)
									{
										deliveryItems.Append("    " + detailName.Substring(0, 18) + "\r\n");
										detailName = detailName.Substring(18);
									}
								}
								if (detailName.Length > 0)
								{
									deliveryItems.Append("    " + detailName + "  " + detailUnit + "\r\n");
									deliveryItems.Append("               ");
								}
								string detailQuantity = StringUtil.toString(detail["quantity"]);
								// Sub-item quantities pad with one space per missing character
								// rather than two, after a 15-space indent. They are also followed
								// by three spaces instead of one, so these rows align differently
								// from top-level items.
								if (detailQuantity.Length < 6)
								{
									for (int pad = 0; pad < 6 - detailQuantity.Length; pad++)
									{
										deliveryItems.Append(" ");
									}
									deliveryItems.Append("*").Append(detailQuantity);
								}
								else
								{
									deliveryItems.Append("*").Append(detailQuantity);
								}
								deliveryItems.Append("   ");
								string detailAmount = (Convert.ToDouble(detail["price"]) * Convert.ToDouble(detail["quantity"])).ToString("F2");
								if (detailAmount.Length < 12)
								{
									for (int pad = 0; pad < 12 - detailAmount.Length; pad++)
									{
										deliveryItems.Append(" ");
									}
									deliveryItems.Append(detailAmount);
								}
								else
								{
									deliveryItems.Append(detailAmount);
								}
								deliveryItems.Append(" \r\n");
							}
						}
					}
					PrintTextByPaperWidth(deliveryItems.ToString(), 32, 60);
					StringBuilder otherBuilder = new StringBuilder();
					otherBuilder.Append("  ---------------其它-------------\r\n");
					otherBuilder.Append("  \r\n");
					// A fee row is skipped when the value is empty or equals the string "0".
					// Otherwise it is right-aligned in 10 characters after the label.
					if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
					{
						otherBuilder.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
					}
					if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
					{
						otherBuilder.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
					}
					if (UtilValidate.isNotEmpty(orderDiscountList))
					{
						foreach (Dictionary<string, object> orderDiscount in orderDiscountList)
						{
							string discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
							string discountPrice = orderDiscount["DISCOUNT_PRICE"].ToString();
							// Discount codes of up to 15 characters print as "[code]", and the
							// price follows on the same row. Codes of 16 to 40 characters split
							// after 10 characters. For example, a 20-character code prints "["
							// plus 10 characters, then the other 10 plus "]" on the next row. From
							// 31 characters on, a CRLF follows the closing bracket, so the price
							// gets its own row.
							if (discountCode.Length <= 15)
							{
								otherBuilder.Append("[" + StringUtil.toString(discountCode) + "]");
							}
							else if (discountCode.Length > 15 && discountCode.Length <= 30)
							{
								string codeText = discountCode;
								string firstPart = codeText.Substring(0, 10);
								string restPart = discountCode.Substring(10, discountCode.ToString().Length - 10);
								otherBuilder.Append("[" + StringUtil.toString(firstPart) + "\r\n");
								otherBuilder.Append("  " + StringUtil.toString(restPart) + "]");
							}
							else if (discountCode.Length > 30 && discountCode.Length <= 40)
							{
								string codeText = discountCode;
								string firstPart = codeText.Substring(0, 10);
								string restPart = discountCode.Substring(10, discountCode.ToString().Length - 10);
								otherBuilder.Append("[" + StringUtil.toString(firstPart) + "\r\n");
								otherBuilder.Append("  " + StringUtil.toString(restPart) + "]\r\n");
							}
							else
							{
								otherBuilder.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
							}
							// The price is left-padded to at least 5 characters. It closes the
							// discount row, or forms its own row when the code branch already
							// ended the line.
							otherBuilder.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
						}
					}
					// totalActivityAmount is printed exactly as passed in. It is not recomputed
					// from the discount list above.
					otherBuilder.Append("  优惠合计:               " + totalActivityAmount + "\r\n");
					otherBuilder.Append("  ********************************\r\n");
					PrintTextByPaperWidth(otherBuilder.ToString(), 24, 60);
					StringBuilder totalBuilder = new StringBuilder();
					string goodsPrice = " 商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
					if (goodsPrice.Length < 20)
					{
						for (int pad = 0; pad < 20 - goodsPrice.Length; pad++)
						{
							totalBuilder.Append("");
						}
					}
					totalBuilder.Append(" ");
					totalBuilder.Append(goodsPrice + "\r\n");
					PrintTextByPaperWidth(totalBuilder.ToString(), 40, 60);
					totalBuilder = new StringBuilder("");
					totalBuilder.Append("  ");
					StringBuilder payLine = new StringBuilder("(" + payType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
					if (payLine.Length < 14)
					{
						for (int pad = 0; pad < 14 - goodsPrice.Length; pad++)
						{
							totalBuilder.Append(" ");
						}
					}
					totalBuilder.Append("(" + payType + ")");
					// The final row reads as the pay-type label in parentheses, followed by
					// ORDER_BUYER_PAYABLE_MONEY as given and the currency character.
					totalBuilder.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
					PrintTextByPaperWidth(totalBuilder.ToString(), 40, 60);
					// Four blank rows end the delivery copy, which separates it from the customer
					// copy when both print.
					StringBuilder feedBuilder = new StringBuilder();
					feedBuilder.Append(" \r\n");
					feedBuilder.Append(" \r\n");
					feedBuilder.Append(" \r\n");
					feedBuilder.Append(" \r\n");
					PrintTextByPaperWidth(feedBuilder.ToString(), 40, 60);
				}
				// The customer copy omits the order id row, the expected-time block, the remark
				// block and the address block. Its title logic also differs from the delivery
				// copy: isPhf is checked only when agingType is non-empty, and an empty agingType
				// adds a fixed takeout suffix.
				if (printSmallTicket.Contains("只打印客户联") || printSmallTicket.Contains("正常打印外卖单"))
				{
					PrintTextByPaperWidth("  给客户\r\n", 40, 60);
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					if (platform == "口碑")
					{
						PrintTextByPaperWidth(" #" + orderIndex + platform + "点餐\r\n", 50, 60);
					}
					else if (agingType != null && agingType != "")
					{
						if (agingType == "ZITI")
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "堂食\r\n", 50, 60);
							PrintTextByPaperWidth("  台号:" + tableName + "\r\n", 50, 60);
						}
						else if (agingType == "WAIDAI")
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "自提\r\n", 50, 60);
						}
						else if (isPhf == "1")
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "外卖-拼好饭\r\n", 50, 60);
						}
						else
						{
							PrintTextByPaperWidth(" #" + orderIndex + platform + "\r\n", 50, 60);
						}
					}
					else
					{
						PrintTextByPaperWidth(" #" + orderIndex + platform + "外卖\r\n", 50, 60);
					}
					PrintTextByPaperWidth("     *" + poiName + "*\r\n", 32, 60);
					PrintTextByPaperWidth("   \r\n", 40, 60);
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					PrintTextByPaperWidth("  下单时间:" + orderStartTime + "\r\n", 24, 60);
					PrintTextByPaperWidth("  打印时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", 24, 60);
					PrintTextByPaperWidth("  打印模式:手动接单打印小票\r\n", 24, 60);
					PrintTextByPaperWidth("  ------------------------------\r\n", 24, 60);
					StringBuilder itemHeader = new StringBuilder();
					itemHeader.Append(" \r\n");
					itemHeader.Append("  --------------------------------\r\n");
					itemHeader.Append("      品名    数量/重量      金额\r\n");
					itemHeader.Append("  --------------------------------\r\n");
					PrintTextByPaperWidth(itemHeader.ToString(), 24, 60);
					StringBuilder customerItems = new StringBuilder();
					// This repeats the delivery-copy item layout row for row, so a layout change
					// made in one copy must also be made in the other to keep the two aligned.
					foreach (Dictionary<string, object> orderItem in orderItemList)
					{
						string skuName = orderItem["SKU_NAME"].ToString() + ((orderItem["FOOD_PROPERTY"] == null) ? "" : orderItem["FOOD_PROPERTY"].ToString());
						string unit = ((orderItem["UNIT"] == null) ? "" : orderItem["UNIT"].ToString());
						if (skuName.Length > 18)
						{
							while (skuName.Length > 18)
							{
								customerItems.Append("  " + skuName.Substring(0, 18) + "\r\n");
								skuName = skuName.Substring(18);
							}
						}
						if (skuName.Length > 0)
						{
							customerItems.Append("  " + skuName + "  " + unit + "\r\n");
							customerItems.Append("     ");
						}
						string quantity = StringUtil.toString(orderItem["QUANTITY"]);
						if (quantity.Length < 6)
						{
							for (int pad = 0; pad < 6 - quantity.Length; pad++)
							{
								customerItems.Append("  ");
							}
							customerItems.Append("*").Append(quantity);
						}
						else
						{
							customerItems.Append("*").Append(quantity);
						}
						customerItems.Append(" ");
						string amount = (Convert.ToDouble(orderItem["PRICE"]) * Convert.ToDouble(orderItem["QUANTITY"])).ToString("F2");
						if (amount.Length < 12)
						{
							for (int pad = 0; pad < 12 - amount.Length; pad++)
							{
								customerItems.Append(" ");
							}
							customerItems.Append(amount);
						}
						else
						{
							customerItems.Append(amount);
						}
						customerItems.Append("  \r\n");
						if (orderItem["ITEM_TYPE"].ToString() == "1")
						{
							List<JObject> details = JsonConvert.DeserializeObject<List<JObject>>(orderItem["DETAILS"].ToString());
							foreach (JObject detail in details)
							{
								string detailName = detail["skuName"].ToString() + ((detail["foodProperty"] == null) ? "" : detail["foodProperty"].ToString());
								string detailUnit = ((detail["unit"] == null) ? "" : detail["unit"].ToString());
								if (detailName.Length > 18)
								{
									while (detailName.Length > 18)
									{
										customerItems.Append("    " + detailName.Substring(0, 18) + "\r\n");
										detailName = detailName.Substring(18);
									}
								}
								if (detailName.Length > 0)
								{
									customerItems.Append("    " + detailName + "  " + detailUnit + "\r\n");
									customerItems.Append("               ");
								}
								string detailQuantity = StringUtil.toString(detail["quantity"]);
								if (detailQuantity.Length < 6)
								{
									for (int pad = 0; pad < 6 - detailQuantity.Length; pad++)
									{
										customerItems.Append(" ");
									}
									customerItems.Append("*").Append(detailQuantity);
								}
								else
								{
									customerItems.Append("*").Append(detailQuantity);
								}
								customerItems.Append("   ");
								string detailAmount = (Convert.ToDouble(detail["price"]) * Convert.ToDouble(detail["quantity"])).ToString("F2");
								if (detailAmount.Length < 12)
								{
									for (int pad = 0; pad < 12 - detailAmount.Length; pad++)
									{
										customerItems.Append(" ");
									}
									customerItems.Append(detailAmount);
								}
								else
								{
									customerItems.Append(detailAmount);
								}
								customerItems.Append(" \r\n");
							}
						}
					}
					PrintTextByPaperWidth(customerItems.ToString(), 32, 60);
					StringBuilder otherBuilder = new StringBuilder();
					otherBuilder.Append("  ---------------其它-------------\r\n");
					otherBuilder.Append("  \r\n");
					if (UtilValidate.isNotEmpty(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]) && !"0".Equals(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]))
					{
						otherBuilder.Append("  配送费                " + StringUtil.toString(orderHeaderAndUser["ORDER_FREIGHT_MONEY"]).PadLeft(10, ' ') + "\r\n");
					}
					if (UtilValidate.isNotEmpty(orderHeaderAndUser["PACKAGING_MONEY"]) && !"0".Equals(orderHeaderAndUser["PACKAGING_MONEY"]))
					{
						otherBuilder.Append("  包装费                " + StringUtil.toString(orderHeaderAndUser["PACKAGING_MONEY"]).PadLeft(10, ' ') + "\r\n");
					}
					if (UtilValidate.isNotEmpty(orderDiscountList))
					{
						foreach (Dictionary<string, object> orderDiscount in orderDiscountList)
						{
							string discountCode = orderDiscount["DISCOUNT_CODE"].ToString();
							// Unlike the delivery copy, this copy appends two spaces to the price.
							// A null DISCOUNT_PRICE becomes just those two spaces instead of
							// throwing.
							string discountPrice = orderDiscount["DISCOUNT_PRICE"]?.ToString() + "  ";
							if (discountCode.Length <= 15)
							{
								otherBuilder.Append("[" + StringUtil.toString(discountCode) + "]");
							}
							else if (discountCode.Length > 15 && discountCode.Length <= 30)
							{
								string codeText = discountCode;
								string firstPart = codeText.Substring(0, 10);
								string restPart = discountCode.Substring(10, discountCode.ToString().Length - 10);
								otherBuilder.Append("[" + StringUtil.toString(firstPart) + "\r\n");
								otherBuilder.Append("  " + StringUtil.toString(restPart) + "]");
							}
							else if (discountCode.Length > 30 && discountCode.Length <= 40)
							{
								string codeText = discountCode;
								string firstPart = codeText.Substring(0, 10);
								string restPart = discountCode.Substring(10, discountCode.ToString().Length - 10);
								otherBuilder.Append("[" + StringUtil.toString(firstPart) + "\r\n");
								otherBuilder.Append("  " + StringUtil.toString(restPart) + "]\r\n");
							}
							else
							{
								otherBuilder.Append("[" + StringUtil.toString(discountCode) + "]\r\n");
							}
							otherBuilder.Append(StringUtil.toString(discountPrice).PadLeft(5, ' ') + "\r\n");
						}
					}
					otherBuilder.Append("  优惠合计:               " + totalActivityAmount + "\r\n");
					otherBuilder.Append("  ********************************\r\n");
					PrintTextByPaperWidth(otherBuilder.ToString(), 24, 60);
					StringBuilder totalBuilder = new StringBuilder();
					string goodsPrice = " 商品价格:" + Convert.ToDouble(sumMoney).ToString("F2");
					if (goodsPrice.Length < 20)
					{
						for (int pad = 0; pad < 20 - goodsPrice.Length; pad++)
						{
							totalBuilder.Append("");
						}
					}
					totalBuilder.Append(" ");
					totalBuilder.Append(goodsPrice + "\r\n");
					PrintTextByPaperWidth(totalBuilder.ToString(), 40, 60);
					totalBuilder = new StringBuilder("");
					totalBuilder.Append("  ");
					StringBuilder payLine = new StringBuilder("(" + payType + ")" + StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]));
					if (payLine.Length < 14)
					{
						for (int pad = 0; pad < 14 - goodsPrice.Length; pad++)
						{
							totalBuilder.Append(" ");
						}
					}
					totalBuilder.Append("(" + payType + ")");
					totalBuilder.Append(StringUtil.toString(orderHeaderAndUser["ORDER_BUYER_PAYABLE_MONEY"]) + "元\r\n");
					PrintTextByPaperWidth(totalBuilder.ToString(), 40, 60);
				}
				// The footer runs after whichever copies printed, including when none did.
				StringBuilder footer = new StringBuilder();
				// The barcode footer needs barCode to equal its expected text exactly, and both
				// version fields to be non-empty, equal to each other, and one of the listed
				// values. In every other case the footer is only blank rows.
				if (barCode == "打印" && !string.IsNullOrEmpty(AttrationItem.cDllVersion) && !string.IsNullOrEmpty(AttrationItem.posDllVersion) && AttrationItem.cDllVersion == AttrationItem.posDllVersion && (AttrationItem.posDllVersion == "1.0.1.42" || AttrationItem.posDllVersion == "1.0.1.42_REL" || AttrationItem.posDllVersion == "2.0.1.1" || AttrationItem.posDllVersion == "2.0.1.1_REL" || AttrationItem.posDllVersion == "3, 0, 0, 22" || AttrationItem.posDllVersion == "3, 0, 0, 22_REL" || AttrationItem.posDllVersion == "1.0.0.2" || AttrationItem.posDllVersion == "1.0.0.2_REL" || AttrationItem.posDllVersion == "10.20.6.9" || AttrationItem.posDllVersion == "10.20.6.9_REL" || AttrationItem.posDllVersion == "1.0.1.41" || AttrationItem.posDllVersion == "1.0.1.41_REL"))
				{
					footer.Append(" \r\n");
					PrintTextByPaperWidth(footer.ToString(), 24, 60);
					doNotPrintTakeBarCode("zy\\TAKE", platOrderId);
					footer.Append(" \r\n");
					// The footer still holds the blank row already sent before the barcode call,
					// so that row goes out again with the order id text and the closing blank
					// rows.
					footer.Append("  " + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
					logger.Debug("printTakeOutDbTicketAboutHT618E给客户打印条形码成功：" + orderHeaderAndUser["PLAT_ORDER_ID"].ToString());
				}
				footer.Append(" \r\n");
				footer.Append(" \r\n");
				footer.Append(" \r\n");
				footer.Append(" \r\n");
				footer.Append(" \r\n");
				footer.Append(" \r\n");
				// Only this last call's status is kept and checked below. Earlier
				// PrintTextByPaperWidth results are ignored.
				int printStatus = PrintTextByPaperWidth(footer.ToString(), 40, 60);
				// Waits up to 60 one-second rounds while another ticket holds the shared isPrint
				// flag. If the flag stays set for the whole time, the loop ends without BeginPrint
				// or printWaiMai, and the order is logged and shown as not printed.
				for (int attempt = 0; attempt < 60; attempt++)
				{
					if (isPrint)
					{
						Thread.Sleep(1000);
						continue;
					}
					// Claims the printer for this call. Every exit path clears the flag again: the
					// success path, the failure paths, and the catch. This keeps a failed ticket
					// from blocking later ones.
					isPrint = true;
					// Any status other than 240 stops here, after clearing the flag and showing
					// the driver dialog, and BeginPrint is never called.
					if (printStatus != 240)
					{
						isPrint = false;
						NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
						logger.Error("PrintTicket printTakeOutDbTicketAboutHT618E 设置状态为:" + printStatus);
						return;
					}
					// BeginPrint(0) must also return 240. On any other value both statuses are
					// logged, and the method returns without calling BeginPrint(8) or printWaiMai.
					int beginStatus = BeginPrint(0);
					if (beginStatus != 240)
					{
						isPrint = false;
						logger.Error("PrintTicket printTakeOutDbTicketAboutHT618E：打印状态为:" + beginStatus + "," + printStatus);
						NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
						return;
					}
					// The flag is released as soon as BeginPrint(0) succeeds, before BeginPrint(8)
					// and printWaiMai run, so another waiting ticket may claim it during those
					// calls.
					isPrint = false;
					BeginPrint(8);
					// The display platform name is mapped to a lowercase code by substring,
					// checked in this order, so the first match wins. A name that matches none is
					// passed on unchanged. The headings printed above have already used the
					// original name.
					if (platform.Contains("饿了么"))
					{
						platform = "eleme";
					}
					else if (platform.Contains("美团"))
					{
						platform = "meituan";
					}
					else if (platform.Contains("小程序"))
					{
						platform = "qimai";
					}
					else if (platform.Contains("京东"))
					{
						platform = "jdhome";
					}
					else if (platform.Contains("抖音"))
					{
						platform = "douyin";
					}
					printWaiMai(platOrderId, platform);
					return;
				}
				// This is reached only when all 60 rounds found the flag set.
				printerBusy("printTakeOutDbTicketAboutHT618E", platOrderId);
			}
			catch (Exception ex)
			{
				// The flag is cleared here so that an exception thrown after claiming it cannot
				// block later tickets. Exceptions are only logged; no dialog is shown.
				isPrint = false;
				logger.Error("PrintTicket printTakeOutDbTicketAboutHT618E catch:" + ex.ToString());
			}
		}
	}
}
