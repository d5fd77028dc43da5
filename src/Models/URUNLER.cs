/*
 * Data holder: uru_stok_kod text may be null, uru_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class URUNLER
    {
        public string? uru_stok_kod { get; set; }
        public Guid uru_Guid { get; set; }
    }
}
