/*
 * Nullable Bdn_kodu text and a Guid; the two prefixes differ in case.
 */
namespace GarmeLor.Models
{
    public class STOK_BEDEN_TANIMLARI
    {
        public string? Bdn_kodu { get; set; }
        public Guid bdn_Guid { get; set; }
    }
}
