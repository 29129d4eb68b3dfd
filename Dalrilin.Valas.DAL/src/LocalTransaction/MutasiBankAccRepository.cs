using Dalrilin.DAL;
using Unity;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// Bank account statement lines. A line is unused while its ref_id is 0; linking it to a
    /// payment sets ref_id.
    /// </summary>
    public class MutasiBankAccRepository : BaseRepository<MutasiBankAcc>, IMutasiBankAccRepository
    {
        private ValasContext context;

        public MutasiBankAccRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }

        /// <summary>
        /// Returns the first stored line equal on all six fields, or null.
        /// </summary>
        public MutasiBankAcc GetMutasiBankAcc(DateTime trxDt, string desc, string branch, Decimal amount, string dbCr, Decimal balance)
        {
            return context.MutasiBankAccs.Where(x => x.TrxDt == trxDt && x.Desc == desc && x.Branch == branch
                && x.Amount == amount && x.DbCr == dbCr && x.Balance == balance).FirstOrDefault();
        }

        public IList<MutasiBankAcc> GetMutasiBankAccUnused()
        {
            return context.MutasiBankAccs.Where(x => x.ref_id == 0).ToList();
        }
    }
}
