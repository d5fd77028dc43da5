/*
 * Data holder: DB_kod text may be null, DB_Guid cannot.
 */
namespace GarmeLor.Models
{
    public class VERI_TABANLARI
    {
        public string? DB_kod { get; set; }
        public Guid DB_Guid { get; set; }
    }
}
