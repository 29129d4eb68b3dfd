/*
 * Reads rows of the TrxBN_AdjustmentIsOpen set through the Valas context cast in the constructor;
 * both methods run the query at once and return a materialised list.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.LocalTransaction;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Linq;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class BNAdjustmentIsOpenRepository : BaseRepository<TrxBN_AdjustmentIsOpen>, IBNAdjustmentIsOpenRepository
    {
        private ValasContext context;
        public BNAdjustmentIsOpenRepository([Dependency("ValasContext")]IDbContext dbContext) : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }

        public List<TrxBN_AdjustmentIsOpen> GetAdjByCif(string cif)
        {
            // Matches CIFNumber exactly and yields an empty list, not null, when the customer has
            // no rows.
            List<TrxBN_AdjustmentIsOpen> model_list = context.TrxBN_AdjustmentIsOpen.Where(x => x.CIFNumber == cif).ToList();
            
            return model_list;
        }

        public List<TrxBN_AdjustmentIsOpen> GetAdjList()
        {
            // Loads the whole table into memory.
            List<TrxBN_AdjustmentIsOpen> model_list = context.TrxBN_AdjustmentIsOpen.ToList();

            return model_list;
        }
    }
}
