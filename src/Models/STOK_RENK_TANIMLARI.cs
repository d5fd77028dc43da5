/*
 * Data holder: rnk_kodu text may be null, rnk_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_RENK_TANIMLARI
    {
        public string? rnk_kodu { get; set; }
        public Guid rnk_Guid { get; set; }
    }
}
