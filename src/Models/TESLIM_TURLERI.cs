/*
 * Data holder: tslt_kod text may be null, tslt_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class TESLIM_TURLERI
    {
        public string? tslt_kod { get; set; }
        public Guid tslt_Guid { get; set; }
    }
}
