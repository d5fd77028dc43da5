/*
 * Data holder: pl_partikodu text may be null, pl_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class PARTILOT
    {
        public string? pl_partikodu { get; set; }
        public Guid pl_Guid { get; set; }
    }
}
