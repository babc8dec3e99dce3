/*
 * Renders an order barcode or QR code into padded bitmaps and sends them to the ticket printer. It
 * also prints product tips or a random saying at the foot of a ticket, scales bitmaps
 * proportionally, and prints a card recharge slip. The two code-printing methods share one
 * pattern: delBitmap clears the .bmp files, the code is rendered and saved, and it is redrawn
 * centred on a fixed-size white canvas saved as big_<orderId>.bmp, whose path goes to the printer
 * calls. doPrintProductLiyu reads the class's static itemList and storeId and falls back to
 * doPrintLiyu. Where a printer call's return value is checked, the next step runs only when it
 * equals 240.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlClient;
using Newtonsoft.Json;
using NLog;
using PosCommons.Model;

namespace PosCommons.Print
{
    public partial class PrintTicket
    {
        #region 打印条形码和流水号显示条形码

        /// <summary>
        /// 打印条形码
        /// </summary>
        /// <param name="imgPath"></param>
        /// <param name="orderId"></param>
        public static void doNotPrintBarCode(string imgPath, string orderId)
        {
            // Any exception from deletion, encoding, saving or printing lands in the catch below
            // and is only logged, so the caller cannot tell whether the barcode printed.
            try
            {
                //先删除已有的图片（防止因为订单号一致导致新生成的图片不被加载
                delBitmap();

                // The first save path is the base directory plus imgPath with .bmp appended;
                // imgPath is used as given, so it must be a bare file name or a path relative to
                // that directory.
                string imgPath2 = AppDomain.CurrentDomain.BaseDirectory + imgPath + ".bmp";
                // Wraps the result of BarCode.generateBarCode in a new Bitmap so the rendered
                // barcode's native size can be read below as imgWidth and imgHeight.
                System.Drawing.Bitmap barCode = new System.Drawing.Bitmap((System.Drawing.Image)BarCode.generateBarCode(orderId));
                barCode.Save(imgPath2, System.Drawing.Imaging.ImageFormat.Bmp);

                System.Drawing.Imaging.Encoder myEncoder;
                System.Drawing.Imaging.EncoderParameter myEncoderParameter;
                System.Drawing.Imaging.EncoderParameters myEncoderParameters;
                // The BMP codec plus a single Quality parameter of 25 form the encoder settings
                // used when the padded canvas is saved under pdfFileName.
                System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = BarCode.BarCode39.GetEncoderInfo("image/bmp");

                myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                myEncoder = System.Drawing.Imaging.Encoder.Quality;
                myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 25L);
                myEncoderParameters.Param[0] = myEncoderParameter;

                // The padded output goes to a second file, big_<orderId>.bmp, in the base
                // directory, next to the unpadded one.
                string pdfFileName = AppDomain.CurrentDomain.BaseDirectory + "big_" + orderId + ".bmp";

                int maxwidth = 480;//最大宽度480
                System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath2);
                img.Dispose();
                int imgWidth = barCode.Width;
                int imgHeight = barCode.Height;

                // The drawn barcode is stretched to at least minWidth and at most 480 px. Example:
                // a 12-character orderId whose barcode is 300 px wide gives minWidth 350, WWidth
                // 350 and a left margin w of (480-350)/2 = 65; a 700 px barcode is squeezed to 480
                // with w = 0.
                int minWidth = orderId.Length > 15 ? 400 : 350;//订单号较长时最小宽度400，否则350
                int minHeight = 130;//最小高度130

                int WWidth = imgWidth < minWidth ? minWidth : imgWidth;
                WWidth = WWidth > maxwidth ? maxwidth : WWidth;
                // Height is fixed at 130, the same as minHeight, so the bottom fill below has zero
                // height and the barcode is always scaled vertically to 130 px whatever its source
                // height.
                int WHeight = 130;

                // The canvas is always 480 px wide regardless of WWidth; the barcode is centred in
                // it and the side margins are painted white.
                System.Drawing.Bitmap image1 = new System.Drawing.Bitmap(maxwidth, WHeight);
                System.Drawing.Graphics b = System.Drawing.Graphics.FromImage(image1);
                int w = (maxwidth - WWidth) / 2;

                System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(w, 0, WWidth, minHeight);
                // Copies the whole source barcode into destRect, scaling it to WWidth by 130.
                b.DrawImage(barCode, destRect, 0, 0, imgWidth, imgHeight, System.Drawing.GraphicsUnit.Pixel);
                //填充左右两边
                b.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, 0, w, WHeight));
                // The right margin starts just after the barcode and reuses the left margin width
                // w.
                b.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(w + WWidth, 0, w, WHeight));
                //填充下边
                b.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, minHeight, maxwidth, WHeight - minHeight));

                image1.Save(pdfFileName, myImageCodecInfo, myEncoderParameters);

                // Every backslash in the path is doubled before the path is passed to doPrint.
                pdfFileName = pdfFileName.Replace("\\", "\\\\");

                //释放图片
                image1.Dispose();

                // Both bitmaps are disposed before printing; doPrint receives only the path of the
                // file already written.
                barCode.Dispose();

                doPrint(7, pdfFileName);
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket doNotPrintBarCode catch:" + e.ToString());
            }
        }

        /// <summary>
        /// 删除程序目录下的bmp图片
        /// </summary>
        public static void delBitmap()
        {
            try
            {
                // Clears every .bmp in the startup directory, not just the current order's, so an
                // image saved there by any call is removed. Returns quietly when the path is
                // empty; a file that cannot be deleted ends the loop, and the error is logged with
                // the remaining files left in place.
                string path = Application.StartupPath;
                if (string.IsNullOrEmpty(path))
                    return;
                string[] files = Directory.GetFiles(path, "*.bmp");
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket delBitmap catch:" + e.ToString());
            }
        }

        /// <summary>
        /// 俚语并且打印对应的产品
        /// </summary>
        public static void doPrintProductLiyu()
        {
            // hasProduct records whether any item produced a tip line; productNames accumulates
            // matched keywords so each keyword fires at most once per ticket.
            bool hasProduct = false;
            string productNames = "";
            string dealType = "";
            // maleCount counts matches of the last two keywords, 猪蹄 and 猪手, together, so their
            // shared collagen line prints only for the first of them.
            int maleCount = 0;

            // dealType starts empty and is passed by ref; its value after the call decides the
            // branch below.
            ReturnBaseModel rbm = Database.BLL.DbBLL.getStoreBrand(storeId, ref dealType);
            // The single fixed line replaces all product tips while the current time is before the
            // cutoff in the code and dealType is empty, "01" or "04". The double negation reduces
            // to IsNullOrEmpty(dealType) || dealType == "01", and the "04" test is reached only
            // with a non-empty value, so a null dealType does not throw.
            if (DateTime.Compare(Convert.ToDateTime("2018-9-23 23:59:59"), DateTime.Now) > 0 && (!(!string.IsNullOrEmpty(dealType) && !dealType.Equals("01")) || dealType.Equals("04")))
            {
                PrintTextByPaperWidth("  9.17紫燕卤味节\r\n", 32, 60);
            }
            else
            {
                // Each item is checked against all five keywords in order; when one item matches
                // several, productDescription keeps only the last match, so at most one tip prints
                // per item.
                for (int p = 0; p < itemList.Count; p++)
                {
                    string productDescription = "";
                    if (itemList[p].productName.Contains("百味鸡") && !productNames.Contains("百味鸡"))
                    {
                        productNames += "百味鸡";
                        productDescription = "百味鸡加热1-2分钟更香";
                    }
                    if (itemList[p].productName.Contains("夫妻肺片") && !productNames.Contains("夫妻肺片"))
                    {
                        productNames += "夫妻肺片";
                        productDescription = "夫妻肺片汤汁可拌小菜";
                    }
                    if (itemList[p].productName.Contains("藤椒鸡") && !productNames.Contains("藤椒鸡"))
                    {
                        productNames += "藤椒鸡";
                        productDescription = "藤椒鸡汤汁拌面条真鲜";
                    }
                    // Example: items 猪蹄 then 猪手. The first match sets maleCount to 1 and prints
                    // the collagen line. The second adds 猪手 to productNames but sees maleCount 2,
                    // leaves productDescription empty and prints nothing.
                    if (itemList[p].productName.Contains("猪蹄") && !productNames.Contains("猪蹄"))
                    {
                        maleCount += 1;
                        productNames += "猪蹄";
                        if (maleCount == 1)
                        {
                            productDescription = "猪蹄含超多胶原蛋白";
                        }
                    }
                    if (itemList[p].productName.Contains("猪手") && !productNames.Contains("猪手"))
                    {
                        maleCount += 1;
                        productNames += "猪手";
                        if (maleCount == 1)
                        {
                            productDescription = "猪蹄含超多胶原蛋白";
                        }
                    }
                    // A tip is split on full-width or ASCII commas and each piece printed as its
                    // own indented line; none of the tips above contains a comma, so each prints
                    // as one line.
                    if (productDescription != "")
                    {
                        hasProduct = true;
                        char[] delimiterChars = { '，', ',' };
                        string[] liyuArray = productDescription.Trim().Split(delimiterChars);
                        foreach (var s in liyuArray)
                        {
                            PrintTextByPaperWidth("  " + s + "\r\n", 32, 60);
                        }
                    }
                }
                // Only when no item matched any keyword does the ticket get a random saying from
                // liyu.txt instead.
                if (!hasProduct)
                {
                    doPrintLiyu();
                }
            }
        }

        /// <summary>
        /// 俚语
        /// </summary>
        public static void doPrintLiyu()
        {
            string str;

            // A missing liyu.txt is logged and leaves str empty, so nothing prints; an existing
            // file is read with Encoding.Default, the system ANSI code page on .NET Framework.
            if (!File.Exists(Application.StartupPath + "\\liyu.txt"))
            {
                str = "";
                logger.Error("找不到俚语文件");
            }
            else
            {
                StreamReader sr = new StreamReader(Application.StartupPath + "\\liyu.txt", Encoding.Default);
                str = sr.ReadToEnd().ToString();
                sr.Close();
            }
            if (str != "")
            {
                char[] delimiterChars = { '|' };
                // Example: a file holding "a,b|c" splits into the entries "a,b" and "c"; if the
                // random pick is 0, the lines "  a" and "  b" are printed.
                string[] strArray = str.Split(delimiterChars);

                // A new Random is created per call; Next(n) returns 0 to n-1, so x is always a
                // valid index. A trailing '|' in the file yields an empty entry that can be picked
                // and prints a blank indented line.
                Random r = new Random();
                int x = r.Next(strArray.Length);

                string[] liyuArray;
                char[] delimiterCharss = { '，', ',' };
                liyuArray = strArray[x].Trim().Split(delimiterCharss);

                foreach (var s in liyuArray)
                {
                    PrintTextByPaperWidth("  " + s + "\r\n", 32, 60);
                }
            }
        }

        /// <summary>
        /// 打印二维码
        /// </summary>
        /// <param name="orderId"></param>
        public static void doNotPrintQrCode(string orderId)
        {
            // Follows the same flow as doNotPrintBarCode with a QR code: clear bitmaps, encode,
            // save, pad onto a white canvas, then print. Exceptions are only logged.
            try
            {
                //先删除已有的二维码图片（防止因为订单号一致导致新生成的图片不被加载
                delBitmap();

                // Combined with the platform separator: the image is saved and read by GDI+, which
                // does not map a backslash on Mono.
                string imgPath2 = Path.Combine(Application.StartupPath, orderId + ".bmp");
                ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
                // Scale 4 gives a much smaller image than the scale 15 used by CreateQRCode2;
                // orderId is encoded as GB2312 bytes in byte mode with error-correction level M.
                qrCodeEncoder.QRCodeScale = 4;
                qrCodeEncoder.QRCodeVersion = 0;
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
                string content = orderId;
                System.Drawing.Bitmap qr = qrCodeEncoder.Encode(content.ToString(), System.Text.Encoding.GetEncoding("GB2312"));
                qr.Save(imgPath2, System.Drawing.Imaging.ImageFormat.Bmp);

                System.Drawing.Imaging.Encoder myEncoder;
                System.Drawing.Imaging.EncoderParameter myEncoderParameter;
                System.Drawing.Imaging.EncoderParameters myEncoderParameters;
                System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo = BarCode.BarCode39.GetEncoderInfo("image/bmp");

                myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                myEncoder = System.Drawing.Imaging.Encoder.Quality;
                myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(myEncoder, 25L);
                myEncoderParameters.Param[0] = myEncoderParameter;

                string pdfFileName = AppDomain.CurrentDomain.BaseDirectory + "big_" + orderId + ".bmp";

                // Example: a QR image 132 px wide is stretched to minWidth 300 and centred on the
                // 400 px canvas with w = 50; the destination is always 250 px high, so the image
                // is scaled to 250 vertically whatever its source height.
                int maxwidth = 400;//最大宽度400
                System.Drawing.Image img = System.Drawing.Image.FromFile(imgPath2);
                img.Dispose();
                int imgWidth = qr.Width;
                int imgHeight = qr.Height;

                int minWidth = 300;//最小宽度300
                int minHeight = 250;//最小高度250

                int WWidth = imgWidth < minWidth ? minWidth : imgWidth;
                WWidth = WWidth > maxwidth ? maxwidth : WWidth;
                int WHeight = 250;

                System.Drawing.Bitmap image1 = new System.Drawing.Bitmap(maxwidth, WHeight);
                System.Drawing.Graphics b = System.Drawing.Graphics.FromImage(image1);
                int w = (maxwidth - WWidth) / 2;

                System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(w, 0, WWidth, minHeight);
                b.DrawImage(qr, destRect, 0, 0, imgWidth, imgHeight, System.Drawing.GraphicsUnit.Pixel);
                //填充左右两边
                b.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, 0, w, WHeight));
                b.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(w + WWidth, 0, w, WHeight));
                //填充下边
                b.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, minHeight, maxwidth, WHeight - minHeight));

                image1.Save(pdfFileName, myImageCodecInfo, myEncoderParameters);

                pdfFileName = pdfFileName.Replace("\\", "\\\\");

                //添加打印
                int ret = PrintBitmapFile(pdfFileName.ToCharArray(), 0);

                if (ret == 240)
                {
                    BeginPrint(7);
                }

                //释放图片
                image1.Dispose();

                qr.Dispose();
            }
            catch (Exception e)
            {
                logger.Error("PrintTicket doNotPrintQrCode catch:" + e.ToString());
            }
        }


        /// <summary>
        /// 创建缩略图 保持比例
        /// </summary>
        /// <param name="loBMP">原图Image对象</param>
        /// <param name="lnWidth">缩略图宽度</param>
        /// <param name="lnHeight">缩略图高度</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap CreateThumbnail(System.Drawing.Bitmap loBMP, int lnWidth, int lnHeight)
        {
            // Returns loBMP itself when both sides are strictly smaller than the target, so the
            // caller may get back the same object it passed in.
            System.Drawing.Bitmap bmpOut = null;
            try
            {
                System.Drawing.Imaging.ImageFormat loFormat = loBMP.RawFormat;

                decimal lnRatio;
                int lnNewWidth = 0;
                // Landscape images scale to lnWidth, all others, squares included, to lnHeight,
                // keeping the aspect ratio, with the other side truncated by the int cast.
                // Example: 800x400 into 200x200 gives ratio 0.25 and 200x100; 400x800 gives
                // 100x200.
                int lnNewHeight = 0;

                //如果原图片小于缩略图大小 直接返回原图
                if (loBMP.Width < lnWidth && loBMP.Height < lnHeight)
                    return loBMP;

                //按比例缩放           
                if (loBMP.Width > loBMP.Height)
                {
                    lnRatio = (decimal)lnWidth / loBMP.Width;
                    lnNewWidth = lnWidth;
                    decimal lnTemp = loBMP.Height * lnRatio;
                    lnNewHeight = (int)lnTemp;
                }
                else
                {
                    lnRatio = (decimal)lnHeight / loBMP.Height;
                    lnNewHeight = lnHeight;
                    decimal lnTemp = loBMP.Width * lnRatio;
                    lnNewWidth = (int)lnTemp;
                }
                // If the truncated side comes out as 0, for instance 1000x2 scaled to width 100,
                // the Bitmap constructor throws and the catch returns null.
                bmpOut = new System.Drawing.Bitmap(lnNewWidth, lnNewHeight);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmpOut);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                //白色背景色  扫描专用
                g.FillRectangle(System.Drawing.Brushes.White, 0, 0, lnNewWidth, lnNewHeight);
                g.DrawImage(loBMP, 0, 0, lnNewWidth, lnNewHeight);

                //释放图片
                loBMP.Dispose();
            }
            catch
            {
                return null;
            }
            // On success the source bitmap has been disposed, so callers must use only the
            // returned bitmap; on the early return or a null return it is left undisposed.
            return bmpOut;
        }

        /// <summary>
        /// 创建缩略图 保持比例
        /// </summary>
        /// <param name="loBMP">原图Image对象</param>
        /// <param name="lnWidth">缩略图宽度</param>
        /// <param name="lnHeight">缩略图高度</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap CreateThumbnail2(System.Drawing.Bitmap loBMP, int lnWidth, int lnHeight)
        {
            // Takes exactly the same steps and returns the same results as CreateThumbnail,
            // including disposing loBMP on success.
            System.Drawing.Bitmap bmpOut = null;
            try
            {
                System.Drawing.Imaging.ImageFormat loFormat = loBMP.RawFormat;

                decimal lnRatio;
                int lnNewWidth = 0;
                int lnNewHeight = 0;

                //如果原图片小于缩略图大小 直接返回原图
                if (loBMP.Width < lnWidth && loBMP.Height < lnHeight)
                    return loBMP;

                //按比例缩放           
                if (loBMP.Width > loBMP.Height)
                {
                    lnRatio = (decimal)lnWidth / loBMP.Width;
                    lnNewWidth = lnWidth;
                    decimal lnTemp = loBMP.Height * lnRatio;
                    lnNewHeight = (int)lnTemp;
                }
                else
                {
                    lnRatio = (decimal)lnHeight / loBMP.Height;
                    lnNewHeight = lnHeight;
                    decimal lnTemp = loBMP.Width * lnRatio;
                    lnNewWidth = (int)lnTemp;
                }
                bmpOut = new System.Drawing.Bitmap(lnNewWidth, lnNewHeight);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmpOut);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                //白色背景色  扫描专用
                g.FillRectangle(System.Drawing.Brushes.White, 0, 0, lnNewWidth, lnNewHeight);
                g.DrawImage(loBMP, 0, 0, lnNewWidth, lnNewHeight);

                //释放图片
                loBMP.Dispose();
            }
            catch
            {
                return null;
            }
            return bmpOut;
        }

        /// <summary>
        /// 生成图片对象
        /// </summary>
        /// <param name="nr">二维码文本内容</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap CreateQRCode2(string nr)
        {
            string content = nr;
            ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            // Scale 15 makes this image much larger than the scale-4 code printed by
            // doNotPrintQrCode; content is encoded as GB2312 bytes with error-correction level M.
            qrCodeEncoder.QRCodeScale = 15;
            qrCodeEncoder.QRCodeVersion = 0;
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;

            return qrCodeEncoder.Encode(content, System.Text.Encoding.GetEncoding("GB2312"));
        }

        /// <summary>
        /// 生成二维码图片对象
        /// </summary>
        /// <param name="nr">二维码文本内容</param>
        /// <returns></returns>
        public static System.Drawing.Bitmap QRCodeSave(string nr)
        {
            // Returns the bitmap from CreateQRCode2 unchanged and writes no file; the caller owns
            // the bitmap.
            System.Drawing.Bitmap qr = CreateQRCode2(nr);
            return qr;
        }

        /// <summary>
        /// 充值页面
        /// </summary>
        /// <param name="dealDate"></param>
        /// <param name="cardNum"></param>
        /// <param name="rechargeMode"></param>
        /// <param name="rechargeMoney"></param>
        /// <param name="realMoney"></param>
        /// <param name="printAgain"></param>
        public static void Recharge(string dealDate, string cardNum, string rechargeMode, string rechargeMoney, string realMoney, bool printAgain)
        {
            //打印小票
            //通知打印机打印小票
            SetUSBPrinterDirection(0x00000000);	//方式0
            // The USB printer direction and the take-up motor are both set to mode 0 before any
            // text is queued.
            SetTakeupMotorDirection(0x00000000);	//模式0

            // Three header lines, a blank line, a dashed rule and the title, come before the body
            // that RechargeTemp builds from the deal values and the printAgain flag.
            PrintTextByPaperWidth("  \r\n", 40, 60);
            PrintTextByPaperWidth("  --------------------------------\r\n", 24, 60);
            PrintTextByPaperWidth("     卡充值交易凭条\r\n", 40, 60);

            string rechargeStr = RechargeTemp(dealDate, cardNum, rechargeMode, rechargeMoney, realMoney, printAgain);
            // Only the body's return value is checked: 240 leads to BeginPrint(0), and a second
            // 240 from that leads to BeginPrint(8). Any other value at either step shows the same
            // driver-check dialog; the inner failure logs both codes, the outer one logs ret after
            // showing the dialog.
            int ret = PrintTextByPaperWidth(rechargeStr, 24, 60);
            if (ret == 240)
            {
                int sss = BeginPrint(0);
                if (sss == 240)
                {
                    BeginPrint(8);
                }
                else
                {
                    logger.Error("打印状态：" + sss + "," + ret);
                    UI.NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                }
            }
            else
            {
                UI.NewMessageDialog.showDialog("提示信息", "打印小票失败，请先检查是否正确安装打印机驱动，后退出程序，重新登录！");
                logger.Error("PrintTicket Recharge 充值打印设置状态为:" + ret.ToString());
            }

        }


        #endregion
    }
}
