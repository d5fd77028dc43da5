/*
 * Data holder with one nullable string and no Guid or ID.
 */
namespace GarmeLor.Models
{
    public class STOK_HAREKETLERI_OZET
    {
        public string? sho_StokKodu { get; set; }
    }
}
