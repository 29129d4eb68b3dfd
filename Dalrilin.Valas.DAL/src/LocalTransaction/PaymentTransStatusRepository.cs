/*
 * Gives data access for TrxPaymentTransStatus entities through the inherited BaseRepository
 * members alone. The constructor only stores the injected context, cast to ValasContext, in a
 * field that no member here reads.
 */
using Dalrilin.DAL;
using Unity;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DomainModel.LocalTransaction;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class PaymentTransStatusRepository : BaseRepository<TrxPaymentTransStatus>, IPaymentTransStatusRepository
    {
        ValasContext context;
        public PaymentTransStatusRepository([Dependency("ValasContext")] IDbContext dbContext) : base(dbContext) 
        {
            context = (ValasContext)dbContext;
        }
    }
}
