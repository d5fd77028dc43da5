/*
 * Data holder: per_kod text may be null, per_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class PERSONELLER
    {
        public string? per_kod { get; set; }
        public Guid per_Guid { get; set; }
    }
}
