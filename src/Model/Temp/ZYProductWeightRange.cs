/*
 * Pairs a product id and XSC_TAG with a MIN_XSC to MAX_XSC decimal range.
 */
namespace PosCommons.Model.Temp
{
    public class ZYProductWeightRange
    {
       public string PRODUCT_ID { get; set; }

       public string XSC_TAG { get; set; }

       public decimal MIN_XSC { get; set; }

       public decimal MAX_XSC { get; set; }
    }
}
