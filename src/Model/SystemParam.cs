/*
 * Holds one named system parameter as strings, keeping REGEXP_STR beside the value without
 * applying it.
 */
namespace PosCommons.Model
{
    public class SystemParam
    {
        public string PARAM_ID { get; set; }
        public string PARAM_NAME { get; set; }
        public string PARAM_VALUE { get; set; } 
        public string PARAM_DESC{ get; set; }
        public string REGEXP_STR { get; set; }
    }
}
