/*
 * Data holder: utl_Stok_kodu text may be null, utl_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class URETIM_TALEPLERI
    {
        public string? utl_Stok_kodu { get; set; }
        public Guid utl_Guid { get; set; }
    }
}
