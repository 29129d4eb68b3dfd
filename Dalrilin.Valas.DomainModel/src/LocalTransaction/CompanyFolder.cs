/*
 * Maps rows of table CompanyFolder: an Id that the database generates and that Entity Framework
 * takes as the key by its name, plus URL, ROLES and NAME strings that carry no length limit.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    [Table("CompanyFolder")]
    public class CompanyFolder : BaseEntity
    {
        [Column("Id")]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [Column("URL")]
        public string URL { get; set; }

        public string ROLES { get; set; }

        public string NAME { get; set; }
    }
}
