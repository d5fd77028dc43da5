/*
 * Data holder: cari_kod text may be null, cari_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class CARI_HESAPLAR
    {
        public string? cari_kod { get; set; }
        public Guid cari_Guid { get; set; }
    }
}
