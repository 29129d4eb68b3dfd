/*
 * An entity that marks a CIF number as checked or not, with a total and the name and alias stored
 * for it.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class NeracaChecklist : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [StringLength(25)]
        public string NERACA_CIF_NUMBER { get; set; }

        /// <summary>
        /// IS_CHECK is a plain bool with no user or time stored beside it.
        /// </summary>
        public bool IS_CHECK { get; set; }

        public decimal TOTAL { get; set; }

        [StringLength(180)]
        public string NAME { get; set; }

        [StringLength(180)]
        public string ALIAS { get; set; }

    }
}
