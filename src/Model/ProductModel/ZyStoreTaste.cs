/*
 * Per-product taste setting with an integer pperLimit and string taste and formula types.
 */
namespace PosCommons.Model.ProductModel
{
    public class ZyStoreTaste
    {
        public string productId { get; set; }
        public int pperLimit { get; set; }
        public string tasteType { get; set; }
        public string formulaType { get; set; }
    }
}
