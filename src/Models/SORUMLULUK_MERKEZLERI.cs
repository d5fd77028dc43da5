/*
 * Data holder: som_kod text may be null, som_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class SORUMLULUK_MERKEZLERI
    {
        public string? som_kod { get; set; }
        public Guid som_Guid { get; set; }
    }
}
