/*
 * Data holder: chz_stok_kodu text may be null, chz_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_SERINO_TANIMLARI
    {
        public string? chz_stok_kodu { get; set; }
        public Guid chz_Guid { get; set; }
    }
}
