/*
 * Data holder: cari_per_kod text may be null, cari_per_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class CARI_PERSONEL_TANIMLARI
    {
        public string? cari_per_kod { get; set; }
        public Guid cari_per_Guid { get; set; }
    }
}
