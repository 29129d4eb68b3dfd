/*
 * Maps the LOV_ITEM table: one key/value entry of a list of values, tied to its parent LOV by
 * LOVId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.General
{
    /// <summary>
    /// One key/value entry of a LOV.
    /// </summary>
    [Table("LOV_ITEM")]
    public class LOVItem
    {
        [Column("LOV_ITEM_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [Column("LOV_ID")]
        public long LOVId { get; set; }

        /// <summary>
        /// ForeignKey names the LOVId property, so EF uses that column as the link to LOV instead
        /// of adding one of its own.
        /// </summary>
        [ForeignKey("LOVId")]
        public virtual LOV LOV { get; set; }

        /// <summary>
        /// Key is required and holds at most 50 characters, while Value below may be null and holds
        /// up to 500.
        /// </summary>
        [Required]
        [Column("KEY")]
        [StringLength(50)]
        public string Key { get; set; }

        [Column("VALUE")]
        [StringLength(500)]
        public string Value { get; set; }

        [Column("IS_ACTIVE")]
        public bool IsActive { get; set; }
    }
}
