/*
 * Ties a party to one contact mechanism and its type.
 */
namespace PosCommons.Model.Temp
{
    public class ContactMech
    {
        public string partyId { get; set; }
        public string contactMechId { get; set; }
        public string contactMethType { get; set; }
    }
}
