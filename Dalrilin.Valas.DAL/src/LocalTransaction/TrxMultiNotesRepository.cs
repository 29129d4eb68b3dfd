/*
 * Repository for TrxNoteMulti with no members of its own: all data access comes from
 * BaseRepository over the IDbContext Unity resolves as "ValasContext", which the constructor also
 * casts to ValasContext.
 */
using System.Data.Entity;
using System.Linq.Expressions;
using Unity;
using Dalrilin.DAL;
using Dalrilin.DAL.Repositories;

using Dalrilin.Valas.DomainModel;
using Dalrilin.Valas.DomainModel.LocalTransaction;
using Dalrilin.Valas.DAL.DBContext;
using Dalrilin.Valas.DAL.Interface.Multi;

namespace Dalrilin.Valas.DAL.LocalTransaction
{
    public class TrxMultiNotesRepository : BaseRepository<TrxNoteMulti>, ITrxMultiNotesRepository
    {
        private ValasContext context;

        public TrxMultiNotesRepository([Dependency("ValasContext")] IDbContext dbContext)
            : base(dbContext)
        {
            this.context = (ValasContext)dbContext;
        }
    }
}
