/*
 * An entity recording a set date, a set time kept as text, the user, the branch and the company
 * name.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.LocalTransaction
{
    public class NeracaChecklistTime : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public DateTime SET_DATE { get; set; }

        /// <summary>
        /// SET_TIME is stored as text next to SET_DATE, so reading the full moment means combining
        /// the two fields.
        /// </summary>
        [StringLength(150)]
        public string SET_TIME { get; set; }

        [StringLength(150)]
        public string USER_BY { get; set; }

        [StringLength(150)]
        public string BRANCH { get; set; }

        [StringLength(50)]
        public string CompanyName { get; set; }

    }
}
