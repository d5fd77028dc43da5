/*
 * Data holder: rec_anakod text may be null, rec_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class URUN_RECETELERI
    {
        public string? rec_anakod { get; set; }
        public Guid rec_Guid { get; set; }
    }
}
