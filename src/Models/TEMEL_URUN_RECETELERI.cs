/*
 * Data holder: mre_ana_kodu text may be null, mre_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class TEMEL_URUN_RECETELERI
    {
        public string? mre_ana_kodu { get; set; }
        public Guid mre_Guid { get; set; }
    }
}
