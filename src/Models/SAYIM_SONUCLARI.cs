/*
 * Data holder: sym_Stokkodu text may be null, sym_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class SAYIM_SONUCLARI
    {
        public string? sym_Stokkodu { get; set; }
        public Guid sym_Guid { get; set; }
    }
}
