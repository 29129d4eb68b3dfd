using Microsoft.Practices.Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Exceptions;
using Dalrilin.DAL.Interface;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.BusinessRules;
using Dalrilin.Valas.BusinessRules.Helper;
using Dalrilin.Valas.BusinessRules.Helper.Logic.LCL;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.queryString;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DomainModel.Parameter;
using Dalrilin.Valas.Messages;
using Dalrilin.Valas.Messages.BusinessIntentions;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    /// <summary>
    /// Repository for estimated cash transactions; it adds nothing beyond the BaseRepository
    /// members.
    /// </summary>
    public class CashPerkiraanRepository : BaseRepository<TrxPerkiraanCash>, ICashPerkiraanDRepository
    {
        private ValasContext context;
        public CashPerkiraanRepository([Dependency("ValasContext")]IDbContext dbContext)
            : base(dbContext)
        {
            // Same cast as the other repositories: the "ValasContext" registration must resolve to
            // a ValasContext, or construction fails.
            context = (ValasContext)dbContext;
        }
    }
}
