using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace PosCommons.Print
{
    /// <summary>
    /// 条形码图片(Code 39，由 ZXing.Net 生成)
    /// </summary>
    public class BarCode
    {
        /// <summary>
        /// 生成 code 的 Code 39 条形码图片(不带文字)：480x130，即小票纸宽，条宽取整数倍像素，
        /// 调用方按纸宽放置时不再缩放；条码本身宽于480时图片随之加宽
        /// </summary>
        public static Image generateBarCode(string code)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.CODE_39;
            writer.Options = new EncodingOptions { Width = 480, Height = 130, Margin = 10, PureBarcode = true };
            return writer.Write(code);
        }

        public static class BarCode39
        {
            /// <summary>
            /// 取 MIME 类型为 mimeType 的图片编码器，没有时为 null
            /// </summary>
            public static ImageCodecInfo GetEncoderInfo(string mimeType)
            {
                foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders())
                {
                    if (encoder.MimeType == mimeType)
                    {
                        return encoder;
                    }
                }
                return null;
            }
        }
    }
}
