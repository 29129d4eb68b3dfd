/*
 * Entity Framework status record paired with one Trx_Overseas, holding who opened and closed it,
 * when, and an integer Status.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_Overseas_Status : BaseEntity
    {
        public long Id { get; set; }
        public long OpenBy_UserId { get; set; }
        public long OpenBy_OfficeId { get; set; }
        public long OpenBy_RoleId { get; set; }
        public DateTime? OpenDate { get; set; }
        /// <summary>
        /// Close-side ids are int, topping out at 2,147,483,647, while open-side ids are long.
        /// </summary>
        public int CloseBy_UserId { get; set; }
        public int CloseBy_OfficeId { get; set; }
        public int CloseBy_RoleId { get; set; }
        public DateTime? CloseDate { get; set; }
        public int Status { get; set; }
        public virtual Trx_Overseas TrxOverseas { get; set; }
    }
}
