/*
 * Data holder: sth_yat_tes_kodu may be null, sthek_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_HAREKETLERI_EK
    {
        public string? sth_yat_tes_kodu { get; set; }
        public Guid sthek_Guid { get; set; }
    }
}
