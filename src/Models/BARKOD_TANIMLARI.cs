/*
 * Data holder: bar_kodu text may be null, bar_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class BARKOD_TANIMLARI
    {
        public string? bar_kodu { get; set; }
        public Guid bar_Guid { get; set; }
    }
}
