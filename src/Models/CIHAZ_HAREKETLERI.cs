/*
 * Data holder: ChHar_StokKodu text may be null, ChHar_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class CIHAZ_HAREKETLERI
    {
        public string? ChHar_StokKodu { get; set; }
        public Guid ChHar_Guid { get; set; }
    }
}
