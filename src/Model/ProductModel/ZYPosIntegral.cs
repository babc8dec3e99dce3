/*
 * Holds one points record as three unparsed strings: points, a description and an amount.
 */
namespace PosCommons.Model.ProductModel
{
    public class ZYPosIntegral
    {
        public string POINTS
        {
            get;
            set;
        }

        public string DESCRIBE
        {
            get;
            set;
        }

        public string AMOUNT
        {
            get;
            set;
        }
    }
}
