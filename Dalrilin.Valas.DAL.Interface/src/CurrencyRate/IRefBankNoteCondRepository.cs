/*
 * Declares data access for RefBankNoteCond reference records: untyped and typed full listings, a
 * listing limited to active entries, and a single lookup by Id through FindCondBankForUpdate.
 */
using Dalrilin.Valas.DomainModel.CurrencyRate;
using Dalrilin.DAL.Interface.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Dalrilin.Valas.DAL.Interface.CurrencyRate
{
    public interface IRefBankNoteCondRepository : IRepository<RefBankNoteCond>
    {
        IQueryable GetRefBankNoteCondList();
        IList<RefBankNoteCond> GetRefBankNoteCondAllList();
        RefBankNoteCond FindCondBankForUpdate(long Id);
        IList<RefBankNoteCond> GetRefBankNoteCondActiveAllList();
    }
}
