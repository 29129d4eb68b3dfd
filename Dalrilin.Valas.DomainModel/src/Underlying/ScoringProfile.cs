/*
 * An entity that assigns a decimal SCORE to a general setting id and a parameter type, with an
 * IS_PEP flag.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.Valas.DomainModel.Underlying
{
    public class ScoringProfile : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }
       
        /// <summary>
        /// GENERAL_SETTING_ID and PARAMETER_TYPE are bare longs with no foreign key attributes.
        /// </summary>
        public long GENERAL_SETTING_ID { get; set; }

        public decimal SCORE { get; set; }

        public long PARAMETER_TYPE { get; set; }

        public bool IS_PEP { get; set; }


    }
}
