/*
 * Data holder: sfiyat_stokkod text may be null, sfiyat_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_SATIS_FIYAT_LISTELERI
    {
        public string? sfiyat_stokkod { get; set; }
        public Guid sfiyat_Guid { get; set; }
    }
}
