/*
 * Data holder: upl_kodu text may be null, upl_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class URETIM_MALZEME_PLANLAMA
    {
        public string? upl_kodu { get; set; }
        public Guid upl_Guid { get; set; }
    }
}
