/*
 * An entity mapped to LOG_ERROR_DB that records one error entry with its type, the database table
 * it concerns and the error message.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel
{
    [Table("LOG_ERROR_DB")]
    public class LogErrorDB : BaseEntity
    {
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(50)]
        [Column("TYPE")]
        public string Type { get; set; }

        [StringLength(520)]
        [Column("DB_TABLE")]
        public string DBTable { get; set; }

        /// <summary>
        /// ErrorMessage is capped at 4000 characters, so validation rejects longer messages unless
        /// they are shortened first.
        /// </summary>
        [StringLength(4000)]
        [Column("ERROR_MESSAGE")]
        public string ErrorMessage { get; set; }
    }
}
