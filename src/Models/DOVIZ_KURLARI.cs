/*
 * Binds to the DOVIZ_KURLARI table through [Table] and makes dov_Guid the key through [Key]; the
 * other eight properties are plain nullable columns with no logic attached.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace GarmeLor.Models
{
    [Table("DOVIZ_KURLARI")]
    public class DOVIZ_KURLARI
    {
        [Key]
        public Guid? dov_Guid { get; set; }
        public DateTime? dov_create_date { get; set; }
        public DateTime? dov_lastup_date { get; set; }
        public Byte? dov_no { get; set; }
        public DateTime? dov_tarih { get; set; }
        public Double? dov_fiyat1 { get; set; }
        public Double? dov_fiyat2 { get; set; }
        public Double? dov_fiyat3 { get; set; }
        public Double? dov_fiyat4 { get; set; }
    }
}
