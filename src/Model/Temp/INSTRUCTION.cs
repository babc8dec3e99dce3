/*
 * Bundles a product's order number, taste and excluded-ingredient strings with a nullable height
 * into one serializable record; no member computes anything.
 */
using System;

namespace PosCommons.Model.Temp
{
   [Serializable]
    public class INSTRUCTION
    {
       public string PRODUCT_ID { get; set; }
       public string PRODUCT_NAME { get; set; }

       public string orderNum { get; set; }

       public decimal? Height { get; set; }

       public string Taste { get; set; }

       public string TasteEng { get; set; }

       public string STATUS{ get; set; }

       public string NoMetail { get; set; }

       public string NoMetailStr { get; set; }
    }
}
