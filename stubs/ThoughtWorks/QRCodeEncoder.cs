// Stand-in for ThoughtWorks.QRCode's encoder, which no package registry serves: the members
// PosCommons uses, handing the work on to the QRCoder package.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        public int QRCodeScale { get; set; } = 4;
        public int QRCodeVersion { get; set; }

        public Bitmap Encode(string content, Encoding encoding)
        {
            // The text is encoded in the encoding given, and those bytes make the symbol.
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(encoding.GetBytes(content), (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect))
            using (var code = new QRCoder.QRCode(data))
                return code.GetGraphic(QRCodeScale);
        }
    }
}
