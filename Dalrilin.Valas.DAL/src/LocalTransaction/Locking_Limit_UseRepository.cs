/*
 * Reads Locking_Limit_Usage rows from the context's LockingLimitUsages set, filtered either by one
 * calendar day with a currency pair and office, or by ref_id. The constructor keeps the injected
 * context as a ValasContext so both queries can use that typed set.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class Locking_Limit_UseRepository : BaseRepository<Locking_Limit_Usage>, ILocking_Limit_UseRepository
    {
        #region - Constructor -
        private ValasContext context;

        public Locking_Limit_UseRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            // An explicit cast, so construction throws InvalidCastException if the injected
            // context is not a ValasContext.
            context = (ValasContext)dbContext;
        }
        #endregion

        #region - Methods -

        public IList<Locking_Limit_Usage> GetLimitListByDate(DateTime TransDate, string basecurrcode, string currcode, long officeid)
        {
            // Comparing day, month and year separately ignores the time of day, so a row stamped
            // 08:00 and one stamped 14:30 on TransDate's date both match.
            IList<Locking_Limit_Usage> records = context.LockingLimitUsages.Where(x => x.Tgl_Transaksi.Day == TransDate.Day &&
            x.Tgl_Transaksi.Month == TransDate.Month && x.Tgl_Transaksi.Year == TransDate.Year
            && x.BaseCurrCode == basecurrcode && x.CurrCode == currcode && x.Office_Id == officeid).ToList();
            return records;
        }

        public IList<Locking_Limit_Usage> GetLimitListByRef_Id(long RefId)
        {
            // Returns an empty list, not null, when no row has this ref_id.
            IList<Locking_Limit_Usage> records = context.LockingLimitUsages.Where(x => x.ref_id == RefId).ToList();
            return records;
        }

        #endregion
    }
}
