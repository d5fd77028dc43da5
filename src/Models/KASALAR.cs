/*
 * Data holder: kas_kod text may be null, kas_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class KASALAR
    {
        public string? kas_kod { get; set; }
        public Guid kas_Guid { get; set; }
    }
}
