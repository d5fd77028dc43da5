/*
 * Data holder: mdl_kodu text may be null, mdl_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_MODEL_TANIMLARI
    {
        public string? mdl_kodu { get; set; }
        public Guid mdl_Guid { get; set; }
    }
}
