/*
 * Wraps a context so that Commit saves its pending changes and Rollback disposes it without
 * saving.
 */
using Dalrilin.DAL.Interface.UnitOfWork;

namespace Dalrilin.DAL.UnitOfWork
{
    public class EFUnitOfWork : IUnitOfWork
    {
        private IDbContext _context;

        public EFUnitOfWork(IDbContext context)
        {
            _context = context;
        }

        public void Commit()
        {
            _context.SaveChanges();
        }

        public void Rollback()
        {
            _context.Dispose();
        }
    }
}
