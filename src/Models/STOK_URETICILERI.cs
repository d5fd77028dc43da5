/*
 * Data holder: urt_kod text may be null, urt_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_URETICILERI
    {
        public string? urt_kod { get; set; }
        public Guid urt_Guid { get; set; }
    }
}
