/*
 * Entity Framework status record paired with one Trx_CheckIn, holding who opened and closed it,
 * when, and an integer Status. The close-side ids are int, so they hold values up to
 * 2,147,483,647, while the open-side ids are long.
 */
using Dalrilin.DomainModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Dalrilin.Valas.DomainModel.InternationalTrans
{
    public class Trx_CheckIn_Status : BaseEntity
    {
        public long Id { get; set; }
        public long OpenBy_UserId { get; set; }
        public long OpenBy_OfficeId { get; set; }
        public long OpenBy_RoleId { get; set; }
        public DateTime? OpenDate { get; set; }
        public int CloseBy_UserId { get; set; }
        public int CloseBy_OfficeId { get; set; }
        public int CloseBy_RoleId { get; set; }
        public DateTime? CloseDate { get; set; }
        public int Status { get; set; }
        public virtual Trx_CheckIn TrxCheckIn { get; set; }
    }
}
