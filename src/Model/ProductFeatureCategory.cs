/*
 * Two string-only records: a feature category that names its parent through parentCategoryId, and
 * a feature with an id and a description.
 */
namespace PosCommons.Model
{
    public class ProductFeatureCategory
    {
        public string productFeatureCategoryId { get; set; }
        public string parentCategoryId { get; set; }
        public string description { get; set; }
    }

    public class ProductFeature
    {
        public string productFeatureId { get; set; }
        public string description { get; set; }
    }
}
