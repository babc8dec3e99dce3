/*
 * Holds a status and a server time, both kept as unparsed strings.
 */
namespace PosCommons.Model.StocktakingModel
{
    public class GetDateTime
    {
        public string status { get; set; }

        public string serverTime { get; set; }
    }
}
