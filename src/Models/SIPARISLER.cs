/*
 * Data holder: sip_satici_kod text may be null, sip_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class SIPARISLER
    {
        public string? sip_satici_kod { get; set; }
        public Guid sip_Guid { get; set; }
    }
}
