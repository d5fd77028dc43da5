/*
 * Data holder: stl_Stok_kodu text may be null, stl_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class SATINALMA_TALEPLERI
    {
        public string? stl_Stok_kodu { get; set; }
        public Guid stl_Guid { get; set; }
    }
}
