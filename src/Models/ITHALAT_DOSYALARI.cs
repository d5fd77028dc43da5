/*
 * Data holder: ith_kodu text may be null, ith_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class ITHALAT_DOSYALARI
    {
        public string? ith_kodu { get; set; }
        public Guid ith_Guid { get; set; }
    }
}
