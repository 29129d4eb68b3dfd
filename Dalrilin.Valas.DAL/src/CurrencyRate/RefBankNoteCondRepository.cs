/*
 * Reads bank-note condition reference rows from ValasContext as id/description pairs, full lists,
 * active-only lists or one row by id. The constructor's cast requires the injected context to be a
 * ValasContext.
 */
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.CurrencyRate;
using Dalrilin.Valas.DomainModel.CurrencyRate;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Dalrilin.Valas.DAL.CurrencyRate
{
    public class RefBankNoteCondRepository : BaseRepository<RefBankNoteCond>, IRefBankNoteCondRepository
    {
        ValasContext context;
        public RefBankNoteCondRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            context = (ValasContext)dbContext;
        }
        public IQueryable GetRefBankNoteCondList()
        {
            // The deferred anonymous projection exposes Desc under the name Name, so callers bind
            // to Id and Name.
            var data = context.RefBankNoteConds.Select(refBankNoteCond => new { Id = refBankNoteCond.RefBankNoteCondId, Name = refBankNoteCond.Desc });
            return data;
        }
        public IList<RefBankNoteCond> GetRefBankNoteCondAllList()
        {

            var data = context.RefBankNoteConds.ToList();
            return data;
        }
        public RefBankNoteCond FindCondBankForUpdate(long Id) 
        {
            // AsNoTracking means the context does not track the returned entity, so edits to it
            // are not saved through this context unless it is attached. Returns null when no row
            // has that id.
            return this.context.RefBankNoteConds.AsNoTracking().Where(p => p.RefBankNoteCondId == Id).FirstOrDefault();
        }
        public IList<RefBankNoteCond> GetRefBankNoteCondActiveAllList()
        {

            // Keeps only rows whose IsActive equals true.
            var data = context.RefBankNoteConds.Where(x=>x.IsActive==true).ToList();
            return data;
        }

    }
}
