/*
 * Data holder: ktg_kod text may be null, ktg_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_KATEGORILERI
    {
        public string? ktg_kod { get; set; }
        public Guid ktg_Guid { get; set; }
    }
}
