/*
 * Data holder: krg_kodu text may be null, krg_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class KARGO_TANIMLARI
    {
        public string? krg_kodu { get; set; }
        public Guid krg_Guid { get; set; }
    }
}
