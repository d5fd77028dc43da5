/*
 * Data holder: mrk_kod text may be null, mrk_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOK_MARKALARI
    {
        public string? mrk_kod { get; set; }
        public Guid mrk_Guid { get; set; }
    }
}
