using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// A named list of values, found by Code. LOVRepository creates lists and items without audit
    /// values, so neither entity carries them.
    /// </summary>
    [Table("LOV")]
    public class LOV
    {
        [Column("LOV_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [Required]
        [Column("CODE")]
        [StringLength(50)]
        public string Code { get; set; }

        [Column("NAME")]
        [StringLength(100)]
        public string Name { get; set; }

        [Column("IS_ACTIVE")]
        public bool IsActive { get; set; }

        public virtual ICollection<LOVItem> Items { get; set; }
    }
}
