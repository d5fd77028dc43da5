/*
 * Data holder with one nullable string and no Guid or ID.
 */
namespace GarmeLor.Models
{
    public class KONSINYE_HAREKETLERI_OZET
    {
        public string? kho_StokKodu { get; set; }
    }
}
