/*
 * Data holder: adr_cari_kod text may be null, adr_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class CARI_HESAP_ADRESLERI
    {
        public string? adr_cari_kod { get; set; }
        public Guid adr_Guid { get; set; }
    }
}
