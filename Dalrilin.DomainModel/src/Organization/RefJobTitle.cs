/*
 * Maps a job title reference row with a required name and an optional description; RefEmp points
 * at it through a nullable RefJobTitleId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.DomainModel.Organization
{
    [Table("REF_JOB_TITLE")]
    public class RefJobTitle : BaseEntity
    {
        /// <summary>
        /// Key by Entity Framework's naming convention, assigned by the database.
        /// </summary>
        [Column("REF_JOB_TITLE_ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long RefJobTitleId { get; set; }

        [Required]
        [Column("JOB_TITLE_NAME")]
        [StringLength(100)]
        public string JobTitleName { get; set; }

        [Column("DESC")]
        [StringLength(200)]
        public string Desc { get; set; }
    }
}
