/*
 * Defines a sub-account entity that belongs to one Master_Account through Master_Account_Id and
 * its navigation property. It has a required name of up to 50 characters, an optional account
 * number of up to 20, an optional Int64 reference id and a decimal balance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Dalrilin.DomainModel;

namespace Dalrilin.CommBus.ACCMT.DomainModel
{
    public class SubAccount_Type : BaseEntity
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// Unlike Name, the type code has neither Required nor a length cap.
        /// </summary>
        public String SubAccType_Code { get; set; }

        [Required, StringLength(50)]
        public String Name { get; set; }

        [StringLength(20)]
        public String AccNo { get; set; }

        public String Description { get; set; }

        /// <summary>
        /// A non-nullable Int64, so Required never fails validation; an unset id is 0. Unlike
        /// Master_Account, no ForeignKey attribute links this id to the navigation property below.
        /// </summary>
        [Required]
        public Int64 Master_Account_Id { get; set; }
        public Master_Account Master_Account { get; set; }


        /// <summary>
        /// Nullable, so a sub-account may have no reference id at all.
        /// </summary>
        public Int64? RefId { get; set; }
        public Decimal Balance { get; set; }
    }

}
