/*
 * Data holder: sktr_kod text may be null, sktr_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_SEKTORLERI
    {
        public string? sktr_kod { get; set; }
        public Guid sktr_Guid { get; set; }
    }
}
