/*
 * Holds a user's id, full name and office together with a customer's id and name, with
 * DataAnnotations validation limits but no table or column attributes.
 */
using Dalrilin.DomainModel;
using System.ComponentModel.DataAnnotations;

namespace Dalrilin.CommBus.KYC.DomainModel
{
    public class CustViewLog : BaseEntity
    {
        public long CustViewLogId { get; set; }
        public long UserId { get; set; }
        /// <summary>
        /// UserFullName and OfficeCode are the only Required members, so validation fails on null
        /// or blank values there, while OfficeName and CustName may be left empty.
        /// </summary>
        [StringLength(100)]
        [Required]
        public string UserFullName { get; set; }
        public long UserOfficeId { get; set; }
        [StringLength(10)]
        [Required]
        public string OfficeCode { get; set; }
        [StringLength(100)]
        public string OfficeName { get; set; }
        public long CustId { get; set; }
        [StringLength(100)]
        public string CustName { get; set; }
    }
}
