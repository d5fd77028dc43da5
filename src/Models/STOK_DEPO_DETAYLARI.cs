/*
 * Data holder: sdp_depo_kod text may be null, sdp_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_DEPO_DETAYLARI
    {
        public string? sdp_depo_kod { get; set; }
        public Guid sdp_Guid { get; set; }
    }
}
