/*
 * Extends IRepository<TrxBN_AdjustmentIsOpen> with two list queries: one narrowed by a cif string
 * and one that takes no filter.
 */
using Dalrilin.DAL.Interface.Repositories;
using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using System.Collections.Generic;

namespace Dalrilin.Valas.DAL.Interface.LocalTransaction
{
    public interface IBNAdjustmentIsOpenRepository : IRepository<TrxBN_AdjustmentIsOpen>
    {
        List<TrxBN_AdjustmentIsOpen> GetAdjByCif(string cif);
        List<TrxBN_AdjustmentIsOpen> GetAdjList();
    }
}
