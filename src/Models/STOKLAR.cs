/*
 * Data holder: sto_kod text may be null, sto_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class STOKLAR
    {
        public string? sto_kod { get; set; }
        public Guid sto_Guid { get; set; }
    }
}
